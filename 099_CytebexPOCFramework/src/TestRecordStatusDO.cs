using System;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the TestRecordStatus data object.
    /// </summary>
    public partial class TestRecordStatusDO
        : BaseDO
    {
        private System.Nullable<System.Int64> _testRecordPKID;
        private System.Nullable<System.Int64> _processingStatusPKID;
        /// <summary>
        /// Public constructor
        /// </summary>
        public TestRecordStatusDO()
            :
            base()
        {
        }
        /// <summary>
        /// Public Foreign key for the 
        /// TestRecordStatusDO ==> TestRecordDO relationship.
        /// </summary>
        public virtual System.Nullable<System.Int64> TestRecordPKID
        {
            get { return _testRecordPKID; }
            set
            {
                // Assigning the same value is a no-op, so a loaded TestRecord survives repeated
                // sets of an unchanged key.
                if (_testRecordPKID != value)
                {
                    // Changing the key to a different ID drops a loaded TestRecord that no longer
                    // matches, so the key and the navigation property never point at different
                    // rows.
                    if (this.TestRecord != null && this.TestRecord.ID != value)
                    {
                        // Only the reference is cleared; the key keeps the new value, and nothing
                        // here loads the matching TestRecordDO.
                        this.TestRecord = null;
                    }
                    _testRecordPKID = value;
                }
            }
        }
        /// <summary>
        /// Public Foreign key for the 
        /// TestRecordStatus ==> ProcessingStatus relationship.
        /// </summary>
        public virtual System.Nullable<System.Int64> ProcessingStatusPKID
        {
            get { return _processingStatusPKID; }
            set
            {
                if (_processingStatusPKID != value)
                {
                    // Same rule as for TestRecordPKID: a loaded ProcessingStatu whose ID differs
                    // from the new key is detached. Setting the key to null also detaches it
                    // unless its ID is null too.
                    if (this.ProcessingStatu != null && this.ProcessingStatu.ID != value)
                    {
                        this.ProcessingStatu = null;
                    }
                    _processingStatusPKID = value;
                }
            }
        }
        /// <summary>
        /// Time of status change.
        /// </summary>
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
        private ProcessingStatusDO _processingStatu;
        /// <summary>
        /// Public property for the TestRecordStatusDO ==> ProcessingStatusDO relationship.
        /// </summary>
        public virtual ProcessingStatusDO ProcessingStatu
        {
            get { return _processingStatu; }
            set
            {
                // Setting the navigation property does not update ProcessingStatusPKID, so the key
                // can still hold the old ID until it is set separately.
                if (!(object.ReferenceEquals(_processingStatu, value)))
                {
                    _processingStatu = value;
                }
            }
        }
        private TestRecordDO _testRecord;
        /// <summary>
        /// Public property for the TestRecordStatusDO ==> TestRecordDO relationship.
        /// </summary>
        public virtual TestRecordDO TestRecord
        {
            get { return _testRecord; }
            set
            {
                // Assigning a TestRecord leaves TestRecordPKID unchanged; keep both in step when
                // building a status entry by hand.
                if (!(object.ReferenceEquals(_testRecord, value)))
                {
                    _testRecord = value;
                }
            }
        }
    }
}
