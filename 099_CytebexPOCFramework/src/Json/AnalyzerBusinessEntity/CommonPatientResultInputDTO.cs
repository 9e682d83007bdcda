/*
 * Extends the common result with a patient, a specimen type and an order number. Its only
 * constructor forwards the eight shared arguments unchanged to the base and keeps specimenType and
 * patient here; OrderNumber stays null until set.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// 病人相关的Result
    /// </summary>
    public class CommonPatientResultInputDTO : CommonResultInputDTO
    {
        private PatientInputDTO _patientDTO;
        private string _sepcimenType;
        private string _orderNumber;

        public CommonPatientResultInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, string key, DateTimeOffset testTime, TestResultType testTypeName, ResultStatus status, bool isTraining, string specimenType, PatientInputDTO patient)
            : base(opr, reagent, testItems, key,testTime, testTypeName, status, isTraining)
        {
            this._patientDTO = patient;
            this._sepcimenType = specimenType;
        }

        #region Properties

        /// <summary>
        /// The patient object is stored by reference, as passed.
        /// </summary>
        [DataMember]
        public PatientInputDTO PatientDTO 
        {
            get{return this._patientDTO;}
            set{this._patientDTO = value;}
        }
        
        /// <summary>
        /// Holds the value passed to the constructor as specimenType.
        /// </summary>
        [DataMember]
        public string SepcimenType 
        {
            get{return this._sepcimenType;}
            set{this._sepcimenType = value;}
        }
        [DataMember]
        public string OrderNumber 
        {
            get{return this._orderNumber;}
            set{this._orderNumber = value;}
        }
        #endregion
    }
}
