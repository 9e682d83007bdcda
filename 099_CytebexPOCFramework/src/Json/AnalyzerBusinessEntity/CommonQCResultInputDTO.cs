/*
 * Extends the common result with a control object, a repeat count and a patient ID, and forwards
 * the eight shared constructor arguments to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Qc result
    /// </summary>
    [DataContract]
    public class CommonQCResultInputDTO : CommonResultInputDTO
    {
        private ControlInputDTO _controlDTO;
        /// <summary>
        /// DataMember sits on the field, so data-contract serialization writes this value under the
        /// name _patientID; the PatientID property itself is not marked.
        /// </summary>
        [DataMember]
        private string _patientID;

        public CommonQCResultInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, string key, DateTimeOffset testTime, TestResultType testTypeName, ResultStatus status, bool isTraining, ControlInputDTO control)
            : base(opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
        {
            this._controlDTO = control;
        }
        [DataMember]
        public ControlInputDTO ControlDTO 
        {
            get{return this._controlDTO;}
            set{this._controlDTO = value;}
        }

        /// <summary>
        /// Defaults to 0, because the constructor never sets it.
        /// </summary>
        [DataMember]
        public int CalVerRepeat { get; set; }
        /// <summary>
        /// 兼容性字段
        /// </summary>
        public string PatientID 
        {
            get { return this._patientID; }
            set { this._patientID = value; } 
        }
    }
}
