/*
 * Carries the common data of one test record: record key, test time, training flag, status, test
 * type, operator, reagent, device, test items, and quality-control and note fields. The
 * eight-argument constructor fills the first group in the order its subclasses pass them, and the
 * remaining properties are set afterwards. The parameterless constructor leaves everything at
 * default values. Only members marked DataMember take part in data-contract serialization, and
 * they do so under the property names, so RecordKey and ResultStatus appear under those names
 * rather than the names of their fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class BaseTestRecordInputDTO
    {
        private string _Key;
        private DateTimeOffset _TestTime;
        private bool _IsTraining;
        private ResultStatus _Status;
        private TestResultType _TestTypeName;
        private OperatorInputDTO _OperatorDTO;
        private ReagentInputDTO _ReagentDTO;
        private TestItemInputDTO[] _TestItems;

        /// <summary>
        /// Leaves strings and arrays null, IsTraining false and TestTime at
        /// default(DateTimeOffset).
        /// </summary>
        public BaseTestRecordInputDTO() { }

        public BaseTestRecordInputDTO( OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, string key, DateTimeOffset testTime, TestResultType testTypeName, ResultStatus status, bool isTraining)
        {
            this._OperatorDTO = opr;
            this._ReagentDTO = reagent;
            // The array reference is stored as passed, so later changes to the caller's array show
            // through TestItems.
            this._TestItems = testItems;
            this._Key = key;
            this._TestTime = testTime;
            this._TestTypeName = testTypeName;
            this._Status = status;
            this._IsTraining = isTraining; 
        }
        #region Properties

        [DataMember]
        public string RecordKey 
        {
            get{return this._Key;}
            set{this._Key = value;}
        }
        
        [DataMember]
        public DateTimeOffset TestTime 
        {
            get{return this._TestTime;}
            set{this._TestTime = value;}
        }
      
        [DataMember]
        public bool IsTraining 
        {
            get{return this._IsTraining;}
            set{this._IsTraining = value;}
        }
        
        [DataMember]
        public ResultStatus ResultStatus 
        {
            get{return this._Status;}
            set{this._Status = value;}
        }
        
        [DataMember]
        public TestResultType TestTypeName 
        {
            get{return this._TestTypeName;}
            set{this._TestTypeName = value;}
        }
    
        [DataMember]
        public OperatorInputDTO OperatorDTO 
        {
            get{return this._OperatorDTO;}
            set{this._OperatorDTO = value;}
        }
        [DataMember]
        public ReagentInputDTO ReagentDTO 
        {
            get{return this._ReagentDTO;}
            set{this._ReagentDTO = value;}
        }

        [DataMember]
        public TestItemInputDTO[] TestItems 
        {
            get{return this._TestItems;}
            set{this._TestItems = value;}
        }
      
        /// <summary>
        /// DeviceDTO and the properties after it have no constructor parameter and stay null or
        /// false until assigned.
        /// </summary>
        [DataMember]
        public DeviceInputDTO DeviceDTO{get;set;}

        [DataMember]
        public string QCCCode { get; set; }

        [DataMember]
        public string QCCDescription { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public List<string> Notes { get; set; }

        [DataMember]
        public Boolean HasStarValue { get; set; }
        [DataMember]
        public string TestResultLocation { get; set; }
        
        #endregion
    }
}
