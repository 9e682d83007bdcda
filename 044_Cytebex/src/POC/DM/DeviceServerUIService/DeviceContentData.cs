/*
 * Bundles everything a device tab sends back in one serializable reply: the user's record filter
 * settings, the saved view headers, the grid control layout, the device rows and a saved combined
 * filter. Every member is marked IsRequired, so the DataContractSerializer rejects serialized data
 * that lacks any of them when reading it back. The grid rows are exposed as gridData but
 * serialized under the name GridData.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// Device Tab Content Data contains filter configuration and grid data (list of DeviceTabDTO objects)
    /// </summary>

    [DataContract]
    [Serializable]
    public class DeviceContentData
    {
        //filter config for the device tab
        [DataMember(IsRequired = true, Name = "FilterConfigDO")]
        public DeviceRecordFilterConfigDO FilterConfigDO
        {
            get;
            set;
        }

        /// <summary>
        /// One header per saved view. A null value and an empty array both serialize and satisfy
        /// IsRequired.
        /// </summary>
        [DataMember(IsRequired = true, Name = "FilterViewConfigDO")]
        public MyViewHeader[] FilterViewConfigDO
        {
            get;
            set;
        }

        //control config for device tab
        [DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData
        {
            get;
            set;
        }

        //Device grid data list
        [DataMember(IsRequired = true, Name = "GridData")]
        public List<DeviceDTO> gridData
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the combined filter of a saved view the rows came from, kept apart from the user's
        /// current FilterConfigDO.
        /// </summary>
        [DataMember(IsRequired = true, Name = "SavedFilterConfigDO")]
        public ComboFilterConfigDO SavedFilterConfigDO
        {
            get;
            set;
        }
    }
}
