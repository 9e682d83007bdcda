/*
 * Shapes what the control-lot page receives. ControlPageDTO bundles filter settings, saved views,
 * UI configuration, grid rows, a message result and the supported device-model mapping. DataMember
 * attributes give the first five properties names that differ from the property names, for example
 * GridData for testRecordDTOList. The other classes nest lot types and reagent types with their
 * analytes under each device model, and group messages by the HTML element they belong to.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class ControlPageDTO
    {
        [DataMember(IsRequired = true, Name = "FilterConfigDO")]
        public ControlFilterConfigDO filterConfigDO { get; set; }

        [DataMember(IsRequired = true, Name = "FilterViewConfigDO")]
        public MyViewHeader[] FilterViewConfigDO { get; set; }

        [DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData { get; set; }

        [DataMember(IsRequired = true, Name = "SavedFilterConfigDO")]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }

        /// <summary>
        /// Grid rows use the summary ControlLotDTO, not the detail type with analyte ranges.
        /// </summary>
        [DataMember(IsRequired = true, Name = "GridData")]
        public List<ControlLotDTO> testRecordDTOList { get; set; }

        /// <summary>
        /// MsgResult, ReloadPage and SupportedDMListMapping carry no DataMember attribute, unlike
        /// the properties above.
        /// </summary>
        public UIMessageDTO MsgResult { get; set; }

        public bool ReloadPage { get; set; }

        public List<DeviceModel_LotType_ReagentType> SupportedDMListMapping { get; set; }

    }

    public class DeviceModel_LotType_ReagentType
    {
        public string DMName { get; set; }
        public string DMID { get; set; }

        public string DMLabel { get; set; }
        public List<DataElement> LotTypeList { get; set; }
        /// <summary>
        /// Reagent types carry their own analyte lists, while lot types are plain DataElements.
        /// </summary>
        public List<ControlType_AnalyteList> ReagentTypeList { get; set; }
    }

    public class ControlType_AnalyteList
    {
        public string ID { get; set; }
        public string Label { get; set; }
        public List<DataElement> AnalyteList { get; set; }
    }

    public class UIMessageDTO
    {
        public String MsgType { get; set; }

        public List<MessageObj> MessageList { get; set; }
    }

    public class MessageObj
    {
        public String ClassName { get; set; }

        public String HTMLElement { get; set; }

        /// <summary>
        /// Because MsgString is a list, one MessageObj can carry several messages for the same
        /// element.
        /// </summary>
        public List<string> MsgString { get; set; }
    }
}
