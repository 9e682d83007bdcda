/*
 * Patient test record in the data-contract family, adding the patient, a critical notification, a
 * specimen type and an order number to the shared test-record fields. The constructor forwards the
 * shared fields to the base and stores three of its own. OrderNumber is set only through its
 * property. All four additions are data members with plain getters and setters.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class DFPatientTestInputDTO : DFTestRecordInputDTO
    {
        private PatientInputDTO _patientDTO;
        private CriticalNotificationInputDTO _criticalNotificationDTO;
        private string _sepcimenType;
        private string _orderNumber;
        /// <summary>
        /// specimenType comes before patient and criticalNotification in the argument list, unlike
        /// the order of the fields.
        /// </summary>
        public DFPatientTestInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems
            , string key, DateTimeOffset testTime, TestResultType testTypeName, ResultStatus status, bool isTraining
            , string specimenType, PatientInputDTO patient, CriticalNotificationInputDTO criticalNotification)
            : base(opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
        {
            _patientDTO = patient;
            _criticalNotificationDTO = criticalNotification;
            _sepcimenType = specimenType;
        }
        [DataMember]
        public PatientInputDTO PatientDTO
        {
            get
            {
                return _patientDTO;
            }
            set
            {
                _patientDTO = value;
            }
        }
        [DataMember]
        public CriticalNotificationInputDTO CriticalNotificationDTO
        {
            get
            {
                return _criticalNotificationDTO;
            }
            set
            {
                _criticalNotificationDTO = value;
            }
        }
        /// <summary>
        /// The serialized member name follows the property name as written, so renaming it changes
        /// the contract that other parties read.
        /// </summary>
        [DataMember]
        public string SepcimenType
        {
            get
            {
                return _sepcimenType;
            }
            set
            {
                _sepcimenType = value;
            }
        }
        [DataMember]
        public string OrderNumber
        {
            get
            {
                return _orderNumber;
            }
            set
            {
                _orderNumber = value;
            }
        }
    }
}
