/*
 * Logs one transfer of a test record to a receiver, with the method, date, acknowledgement,
 * result, status, received message and the operator who made it. The test record and operator
 * relations are key and reference pairs. Changing a key clears the attached reference when its ID
 * differs, while assigning a reference leaves the key alone. TestRecordPKID is public, so callers
 * can set it directly; OperatorPKID and ExceptionPKID are protected.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class RecordTransferDO : BaseDO 
    {
        private Nullable<long> _testRecordPKID;
        /// <summary>
        /// Public, unlike OperatorPKID. Example: with a TestRecord of ID 20 attached, assigning 21
        /// sets TestRecord to null and stores 21.
        /// </summary>
        public virtual Nullable<long> TestRecordPKID
        {
			get { return _testRecordPKID; }
            set
            {
                if (_testRecordPKID != value)
                {
                    if (this.TestRecord != null && this.TestRecord.ID != value) 
                    {
                        this.TestRecord = null;
                    }
                    _testRecordPKID = value;
                }
           }
        }
        private Nullable<long> _operatorPKID;
        /// <summary>
        /// Protected key for Operator. It clears the reference on a mismatched ID, just as the test
        /// record key does.
        /// </summary>
        protected virtual Nullable<long> OperatorPKID
        {
			get { return _operatorPKID; }
            set
            {
                if (_operatorPKID != value)
                {
                    if (this.Operator != null && this.Operator.ID != value) 
                    {
                        this.Operator = null;
                    }
                    _operatorPKID = value;
                }
           }
        }
        public virtual String ReceiverName {get;set;}
        public virtual String TransferMethod {get;set;}
        public virtual Nullable<DateTimeOffset> TransferDate {get;set;}
        public virtual String Acknowledge {get;set;}
        public virtual Nullable<bool> Success {get;set;}
        /// <summary>
        /// Non-nullable, so a new transfer starts with false here, while Success stays null until
        /// it is set.
        /// </summary>
        public virtual Boolean WaitingState {get;set;}
        /// <summary>
        /// A protected key with no paired reference, so nothing is cleared when it changes.
        /// </summary>
        protected virtual Nullable<long> ExceptionPKID {get;set;}
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        public virtual String ReceivedMessage {get;set;}
        public virtual String Status {get;set;}
        public virtual String Type {get;set;}
        public virtual String RecordID {get;set;}
        
        private TestRecordDO _testRecord;
        public virtual TestRecordDO TestRecord 
        {
            get { return _testRecord; }
            set
            {
                // Reference equality decides replacement. TestRecordPKID is not updated to match
                // the new object's ID.
                if(!object.ReferenceEquals(_testRecord,value))
                {
                    _testRecord = value;
                }
            }
            
        }
        
        private OperatorDO _operator;
        public virtual OperatorDO Operator 
        {
            get { return _operator; }
            set
            {
                if(!object.ReferenceEquals(_operator,value))
                {
                    _operator = value;
                }
            }
            
        }
    }
}
