/*
 * Carries the filter settings, view headers, control configuration, grid rows, labels, saved combo
 * filter and a message as a single serializable result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// DataContract makes the serializer include only members marked DataMember, under the names
    /// given there.
    /// </summary>
    [DataContract]
    [Serializable]
    public class TestResultContentData
    {
        /// <summary>
        /// IsRequired makes DataContractSerializer reject input that lacks this element when
        /// deserializing.
        /// </summary>
        [DataMember(IsRequired = true, Name = "FilterConfigDO")]
        public PatientRecordFilterConfigDO FilterConfigDO { get; set; }
        [DataMember(IsRequired = true, Name = "FilterViewConfigDO")]
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        [DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData { get; set; }
        /// <summary>
        /// The explicit Name means the lower-case property still appears as GridData in serialized
        /// output.
        /// </summary>
        [DataMember(IsRequired = true, Name = "GridData")]
        public List<PatientTestDTO> gridData { get; set; }
        [DataMember(IsRequired = true, Name = "Labels")]
        public List<LabelDTO> Labels { get; set; }
        [DataMember(IsRequired = true, Name = "SavedFilterConfigDO")]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        [DataMember(IsRequired = true, Name = "Msg")]
        public string Msg { get; set; }
    }
}
