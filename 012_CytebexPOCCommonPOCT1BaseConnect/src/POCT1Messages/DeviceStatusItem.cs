using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Device status payload; the optional CRC and update-time fields let the receiver detect that
    /// its operator, patient or lot lists have gone out of date.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DeviceStatusItem
    {
        /// <summary>
        /// Required. This field is used to indicate the current time on the POC device.
        /// </summary>
        [XmlElement("DST.status_dttm")]
        public HL7V3_TS StatusTime { get; set; }

        /// <summary>
        /// Optional other TORRELIX customized element for LIS. 
        /// The number of new observations that are available since the last status message or the last end observation topic message was received from the POC device.
        /// </summary>
        [XmlElement("DST.new_observations_qty")]
        public HL7V3_INT NewObservationsQty { get; set; }

        /// <summary>
        /// Optional other TORRELIX customized element for LIS. 
        /// The number of new event messages that are available since the last status message or the last End Events topic message was received from the POC device.
        /// </summary>
        [XmlElement("DST.new_events_qty")]
        public HL7V3_INT NewEventsQty { get; set; }

        /// <summary>
        /// Optional other TORRELIX customized element for LIS. 
        /// </summary>
        [XmlElement("DST.torrelix_new_dfe_qty")]
        public HL7V3_INT TorrelixNewDFEQty { get; set; }

        /// <summary>
        /// Optional. Can be one of 'ALRM', 'BUSY', 'NRML', 'USER' or 'UNKN'.
        /// </summary>
        [XmlElement("DST.condition_cd")]
        public HL7V3_CV ConditionCode { get; set; }
        
        /// <summary>
        /// Optional. The time that the associated observation topic was generated, if known. This field is only used when the dependency is checked in '[Reject Observations](sad_cb.html#Reject-Observations)' step or '[Reject Observation States](sad_cb.html#Reject-Observation-States)' step.
        /// </summary>
        [XmlElement("DST.observations_update_dttm")]
        public HL7V3_TS ObservationsUpdateTime { get; set; }

        /// <summary>
        /// Optional. The time that the associated events topic was generated. This field is only used when the dependency is checked in '[Reject Events](sad_cb.html#Reject-Events)' step.        
        /// </summary>
        [XmlElement("DST.events_update_dttm")]
        public HL7V3_TS EventsUpdateTime { get; set; }
        
        /// <summary>
        /// Optional. The time that the associated DFE topic update occurred. This field is used when the dependency is checked in the '[Reject Update Forms](sad_cb.html#Reject-Update-Forms)' step.        
        /// </summary>
        [XmlElement("DST.torrelix_dfe_update_dttm")]
        public HL7V3_TS TorrelixDFEUpdateTime { get; set; }

        /// <summary>
        /// Optional. The time that the operator cache on the POCT device was last updated(i.e., the date and time of last operator added, operator deleted or some change happend). 
        /// </summary>
        [XmlElement("DST.operators_update_dttm")]
        public HL7V3_TS OperatorsUpdateTime { get; set; }

        /// <summary>
        /// Optional. The CRC-16 (USB: CMMT CRC_16_USB Operator) value of the current list of operator IDs in the POC device cache. This field is generated when the operator information changes, operator added, operator deleted or some change happend. This field is only used when the Reject Observation for operator ID is not implemented or deferred.
        /// </summary>
        [XmlElement("DST.torrelix_op_crc")]
        public HL7V3_INT TorrelixOpCRC { get; set; }

        /// <summary>
        /// Optional. The time that the patients list cache on the POCT device was last updated(i.e., the date and time of last patient added, patient deleted or some change happend). 
        /// </summary>
        [XmlElement("DST.patients_update_dttm")]
        public HL7V3_TS PatientsUpdateTime { get; set; }

        /// <summary>
        /// Optional. The CRC-32 (ISO-HDLC) value of the current list of patients in the POC device cache. This field is generated when the patient information changes, patient added, patient deleted or some change happend. This field is Required when the Reject Observation for patient is not deferred.
        /// </summary>
        [XmlElement("DST.torrelix_patid_crc")]
        public HL7V3_INT TorrelixPatIdCRC {get; set;}

        /// <summary>
        /// Optional. The time that the reagent lots and control list cache on the POCT device was last updated(i.e., date and time of last RGL topic was saved).
        /// </summary>
        [XmlElement("DST.torrelix_lotlist_update_dttm")]
        public HL7V3_TS TorrelixLotListUpdateTime { get; set; }

        /// <summary>
        /// Optional. The CRC-16 (USB: CMMT CRC_16_USB Operator) value of the current list of RGL and control reagent lots IDs in the POC device cache. Specifically this will be done only if the QC or CAL-VER lot ID's are included with the test observations.
        /// </summary>
        [XmlElement("DST.torrelix_lotlist_crc")]
        public HL7V3_INT TorrelixLotListCRC { get; set; }

        /// <summary>
        /// Only these three members are created; every other optional field stays null and is left
        /// out of the XML, so NewEventsQty must be set explicitly when it is sent.
        /// </summary>
        public DeviceStatusItem()
        {
            StatusTime = new HL7V3_TS();
            NewObservationsQty = new HL7V3_INT();
            ConditionCode = new HL7V3_CV();
        }
    }
}
