/*
 * QC test record in the data-contract family, adding the control, a CalVerRepeat count, a patient
 * ID and extra name-value items. Only the control comes through the constructor. The rest are set
 * through properties and start as null or 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class DFQCTestInputDTO : DFTestRecordInputDTO
    {
        private ControlInputDTO _controlDTO;
        /// <summary>
        /// The attribute sits on the private field, so the contract serializes the patient ID under
        /// the field's name, while the PatientID property itself is not a data member.
        /// </summary>
        [DataMember]
        private string _patientID;
        public DFQCTestInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems
            , string key, DateTimeOffset testTime, TestResultType testTypeName, ResultStatus status, bool isTraining
            , ControlInputDTO control)
            : base(opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
        {
            _controlDTO = control;
        }
        [DataMember]
        public ControlInputDTO ControlDTO
        {
            get
            {
                return _controlDTO;
            }
            set
            {
                _controlDTO = value;
            }
        }
        [DataMember]
        public int CalVerRepeat { get; set; }
        public string PatientID { get { return _patientID; } set { _patientID = value; } }
        #region US98654-POCT1A - QC Info Additional Items
        [DataMember]
        public List<ExtraItemInputDTO> ExtraItems { get; set; }
        #endregion
    }
}
