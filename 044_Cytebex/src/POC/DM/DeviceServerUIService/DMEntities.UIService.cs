/*
 * Holds the data shapes that the device UI service exchanges for devices, device events and device
 * models. DeviceEventsContentData is the only data contract here: it bundles event rows with
 * filter, grid and saved-filter settings. The other classes are plain property bags.
 * DeviceEventsDTO rows are filled by DeviceDTOConverter.DOtoDTO from a device's event records.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using System;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// To send all device events data and grid view config params to the UI
    /// </summary>
    [DataContract]
    [Serializable]
    public class DeviceEventsContentData
    {
        /// <summary>
        /// Every member is marked IsRequired, so DataContractSerializer rejects an incoming payload
        /// that lacks any of these five elements. Element names come from the Name values, not from
        /// the property names.
        /// </summary>
        [DataMember(Name = "FilterConfigDO", IsRequired = true)]
        public DeviceEventsRecordFilterConfigDO FilterConfigDO { get; set; }

        [DataMember(Name = "FilterViewConfigDO", IsRequired = true)]
        public Cytebex.POC.DM.Framework.MyViewHeader[] FilterViewConfigDO { get; set; }

        [DataMember(Name = "ConfigData", IsRequired = true)]
        public UIControlDO ConfigData { get; set; }

        /// <summary>
        /// On the wire this is GridData even though the property is named gridData, so clients must
        /// use the contract name.
        /// </summary>
        [DataMember(Name = "GridData", IsRequired = true)]
        public List<DeviceEventsDTO> gridData { get; set; }

        [DataMember(Name = "SavedFilterConfigDO", IsRequired = true)]
        public Cytebex.POC.DM.Framework.ComboFilterConfigDO SavedFilterConfigDO { get; set; }
    }
    //Wrapper class to take Device Events filter from UI and send back Device Events records and Device events filter config class  
    public class DeviceEventsRecordDTOandFilterConfigDTO
    {
        /// <summary>
        /// These are public fields, and the class carries no DataContract attributes.
        /// </summary>
        public DeviceEventsRecordFilterConfigDO filterConfigDO;
        public List<DeviceEventsDTO> testRecordDTOList;
    }

    public class DeviceEventsDTO
    {
        public long ID { get; set; }

        public string EventType { get; set; }

        public string Description { get; set; }

        public string Severity { get; set; }

        public string OperatorID { get; set; }

        /// <summary>
        /// Times travel as preformatted strings. DOtoDTO leaves EventDateTime empty when the source
        /// event has no time.
        /// </summary>
        public string EventDateTime { get; set; }

        public string DeviceModelName { get; set; }

        public string DeviceModelDescription { get; set; }

        public string SerialNum { get; set; }

        public string Location { get; set; }

        public bool Acknowledged { get; set; }

        public string AcknowledgedBy { get; set; }

        public string AcknowledgedDateTime { get; set; }
    }

    public class DeviceModelDTO
    {
        public DateTime? CreateTime { get; set; }
        public string Name { get; set; }

        public int ID { get; set; }
        /// <summary>
        /// Device Model Type
        /// </summary>
        public string Type { get; set; }

        public string Description { get; set; }

        public string Connectivity { get; set; }

        public int? DefaultPort { get; set; }

        public long? MaxMessageSize { get; set; }

        public string HWVersion { get; set; }

        public string SWVersion { get; set; }

        public string Manufacturer { get; set; }

        public bool Managed { get; set; }
    }
}
