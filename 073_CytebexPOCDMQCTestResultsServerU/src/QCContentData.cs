/*
 * Serializable data contract that bundles the filter configuration, view headers, UI control
 * configuration, grid rows, saved combo-filter settings, message, global filter and labels into
 * one payload.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using System.Runtime.Serialization;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    [Serializable]
    [DataContract]
    public class QCContentData
    {
        /// <summary>
        /// Every member is marked IsRequired, so deserializing data that lacks any of these names
        /// fails.
        /// </summary>
        [DataMember(IsRequired = true, Name = "FilterConfigDO")]
        public QCRecordFilterConfigDO FilterConfigDO { get; set; }
        [DataMember(IsRequired = true, Name = "FilterViewConfigDO")]
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        [DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData { get; set; }
        /// <summary>
        /// The wire name "GridData" differs in case from the property name gridData, so clients
        /// must use the wire name.
        /// </summary>
        [DataMember(IsRequired = true, Name = "GridData")]
        public List<QCTestDTO> gridData { get; set; }
        [DataMember(IsRequired = true, Name = "SavedFilterConfigDO")]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        [DataMember(IsRequired = true, Name = "Msg")]
        public string Msg { get; set; }
        /// <summary>
        /// The wire name "GlobalFilterDTO" differs in case from the property globalFilterDTO.
        /// </summary>
        [DataMember(IsRequired = true, Name = "GlobalFilterDTO")]
        public GlobalFilterDTO globalFilterDTO { get; set; }
		[DataMember(IsRequired = true, Name = "Labels")]
		public List<LabelDTO> Labels { get; set; }
    }
}
