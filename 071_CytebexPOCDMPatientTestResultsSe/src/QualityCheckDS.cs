/*
 * Declares the data-contract payload for a quality check screen. It holds the filter configuration
 * and its view headers, the UI control data, the grid rows, a saved filter, a message and labels,
 * and every member is marked IsRequired.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Runtime.Serialization;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    [DataContract()]
    [Serializable()]
    public class QualityCheckContentData
    {
        [DataMember(Name = "FilterConfigDO", IsRequired = true)]
        public QualityCheckRecordFilterConfigDO FilterConfigDO { get; set; }

        [DataMember(Name = "FilterViewConfigDO", IsRequired = true)]
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        [DataMember(Name = "ConfigData", IsRequired = true)]
        public UIControlDO ConfigData { get; set; }
        /// <summary>
        /// The serialized name is GridData, even though the property is gridData, so consumers of
        /// the contract see GridData.
        /// </summary>
        [DataMember(Name = "GridData", IsRequired = true)]
        public List<QualityCheckDTO> gridData { get; set; }
        [DataMember(Name = "SavedFilterConfigDO", IsRequired = true)]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        /// <summary>
        /// Message text carried with the payload.
        /// </summary>
        [DataMember(Name = "Msg", IsRequired = true)]
        public String Msg { get; set; }

        [DataMember(Name = "Labels", IsRequired = true)]
        public List<LabelDTO> Labels { get; set; }
    }

    /// <summary>
    /// Adds no members to UIControlDO and only gives it a separate type marked Serializable.
    /// </summary>
    [Serializable()]
    public class QualityCheckControlDO : UIControlDO
    {
    }
}
