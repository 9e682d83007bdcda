/*
 * Records a notification about one analyte of a test record. It holds the patient name, the
 * caregiver notified, the time and user action of the notice, whether it was read back, a comment
 * and a creation time. The test record is held by public key and by reference, and changing the
 * key drops a reference with a different ID.
 */
using System;
namespace Cytebex.POC.Framework
{
    public class CriticalNotificationDO:BaseDO
    {
        private long _testRecordPKID;
        private TestRecordDO _testRecord;
        public virtual string AnalyteName { get; set; }
    
        public virtual string PatientFullName { get; set; }
    
        public virtual string NotifiedCareGiver { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> NotifiedDTTM { get; set; }
    
        public virtual string NotifedDTTUserAction { get; set; }
    
        /// <summary>
        /// ReadBack is a nullable bool, so an unset null stays distinct from false.
        /// </summary>
        public virtual Nullable<bool> ReadBack { get; set; }
    
        public virtual string Comment { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        public virtual long TestRecordPKID
        {
            get { return _testRecordPKID; }
            set
            {
                if (_testRecordPKID != value)
                {
                    if (TestRecord != null && TestRecord.ID != value)
                        TestRecord = null;
                    _testRecordPKID = value;
                }
            }
        }
    
    
        public virtual TestRecordDO TestRecord
        {
            get { return _testRecord; }
            set
            {
                if (!ReferenceEquals(_testRecord, value))
                {                	
            	    _testRecord = value;
                }
            }
        }
    
    
    }
}
