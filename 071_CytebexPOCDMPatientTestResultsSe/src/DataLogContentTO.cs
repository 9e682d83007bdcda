/*
 * Data contracts for the data log view: one bundle that carries the filter settings, saved filter
 * views, grid configuration, grid rows and a message, and an empty UIControlDO subtype.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using System.Runtime.Serialization;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    [Serializable]
    [DataContract]
    public class DataLogContentData
    {
        [DataMember(Name = "FilterConfigDO", EmitDefaultValue = true, IsRequired = true)]
        public DataLogRecordFilterConfigDO FilterConfigDO
        {
            get;
            set;
        }

        [DataMember(Name = "FilterViewConfigDO", EmitDefaultValue = true, IsRequired = true)]
        public MyViewHeader[] FilterViewConfigDO
        {
            get;
            set;
        }
        [DataMember(Name = "ConfigData", EmitDefaultValue = true, IsRequired = true)]
        public DM.Framework.UIControlDO ConfigData
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized under the name GridData even though the property is gridData; the Name
        /// values, not the property names, are what appear in the serialized data.
        /// </summary>
        [DataMember(Name = "GridData", EmitDefaultValue = true, IsRequired = true)]
        public List<DataLogDTO> gridData
        {
            get;
            set;
        }

        [DataMember(Name = "Msg", EmitDefaultValue = true, IsRequired = true)]
        public string Msg
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Adds no members; it exists as a separate serializable type derived from UIControlDO.
    /// </summary>
    [Serializable]
    public class DataLogControlDO : UIControlDO
    {

    }
}
