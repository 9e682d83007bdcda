/*
 * Data object holding extra details for a test record: hazard score text, status strings, an image
 * path and a doctor, plus a record link kept as both a nullable key and a loaded object.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class TestRecordInfoDO : BaseDO
	{
        private Nullable<long> _testRecordPKID;

		#region Extra Properties

        public virtual string HazardScores { get; set; }

        /// <summary>
        /// Unlike the other data objects, this key is public, so any caller that changes it drops a
        /// loaded TestRecord whose ID differs; setting TestRecord never updates the key.
        /// </summary>
        public virtual Nullable<long> TestRecordPKID
        {
            get { return _testRecordPKID; }
            set
            {
                if (_testRecordPKID != value)
                {
                    if ((TestRecord != null) && (TestRecord.ID != value))
                    {
                        TestRecord = null;
                    }
                    _testRecordPKID = value;
                }
            }
        }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual String ReadyToSendStatus { get; set; }

        public virtual String ImagePath { get; set; }

        public virtual String Doctor { get; set; }

        public virtual string ArchiveStatus { get; set; }

        public virtual string CompactStatus { get; set; }
		#endregion

        #region Extended Relationship Properties
        private TestRecordDO _testRecord;
        public virtual TestRecordDO TestRecord
        {
            get { return _testRecord;}
            set
            {
                if (!Object.ReferenceEquals(_testRecord,value))
                {
                    _testRecord = value;
                }
            }
        }
        #endregion
    }
}
