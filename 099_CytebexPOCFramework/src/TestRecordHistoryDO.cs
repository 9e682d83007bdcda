/*
 * Records one entry of activity against a test record: an action string, detail text, login name
 * and creation time. A changed key clears a loaded TestRecord whose ID differs, while assigning
 * TestRecord leaves the key untouched.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Cytebex.POC.Framework
{
    public class TestRecordHistoryDO : BaseDO
    {
        private Int64 _testRecordPKID;
        private TestRecordDO _testRecord;

        #region Properties.
        /// <summary>
        /// Protected, so code outside this class and its subclasses can set the link only through
        /// TestRecord, which does not update this key.
        /// </summary>
        protected virtual Int64 TestRecordPKID
        {
            get
            {
                return _testRecordPKID;
            }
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

        public virtual String Action { get; set; }

        public virtual String Detail { get; set; }

        public virtual DateTimeOffset? CreateTime { get; set; }

        public virtual String LoginName { get; set; }

        public virtual TestRecordDO TestRecord
        {
            get
            {
                return _testRecord;
            }
            set
            {
                if (!Object.ReferenceEquals(_testRecord, value))
                    _testRecord = value;
            }
        }
        #endregion
    }
}
