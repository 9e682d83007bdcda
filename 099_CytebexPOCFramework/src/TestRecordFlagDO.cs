/*
 * Links a FlagDO to the TestRecordDO it belongs to, with an optional second TestRecordDO
 * reference, a creation time, reviewer, error and service identifiers, and corrected and
 * acknowledged states. Each of the three key properties drops its loaded navigation when set to a
 * value that differs from that object's ID. The navigation setters store references only and leave
 * the keys unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Cytebex.POC.Framework
{
    public class TestRecordFlagDO : BaseDO
    {
        private Int64 _flagPKID;
        private Int64 _testRecordPKID;
        private System.Nullable<long> _referenceRecordPKID;
        private FlagDO _flag;
        private TestRecordDO _testRecord;
        private TestRecordDO _referenceTestRecord;
        /// <summary>
        /// Corrected and Acknowledged start as false rather than null, though either can later be
        /// set to null.
        /// </summary>
        private bool? _Corrected = false;
        private bool? _Ack = false;

        #region Properties.
        /// <summary>
        /// For example, changing the flag key from 3 to 4 while Flag.ID is 3 clears Flag; setting 3
        /// again does nothing.
        /// </summary>
        public virtual Int64 FlagPKID
        {
            get
            {
                return _flagPKID;
            }
            set
            {
                if (_flagPKID != value)
                {
                    if (this.Flag != null && this.Flag.ID != value)
                    {
                        this.Flag = null;
                    }

                    _flagPKID = value;
                }
            }
        }

        public virtual Int64 TestRecordPKID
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

        public virtual DateTimeOffset? CreateTime { get; set; }

        public virtual Boolean? Corrected
        {
            get
            {
                return this._Corrected;
            }
            set
            {
                this._Corrected = value;
            }
        }

        public virtual Boolean? Acknowledged
        {
            get
            {
                return this._Ack;
            }
            set
            {
                this._Ack = value;
            }
        }

        /// <summary>
        /// Protected and nullable, so null is allowed here. A change clears a loaded
        /// ReferenceTestRecord with a different ID.
        /// </summary>
        protected virtual System.Nullable<long> ReferenceRecordPKID
        {
            get
            {
                return _referenceRecordPKID;
            }
            set
            {
                if (_referenceRecordPKID != value)
                {
                    if (this.ReferenceTestRecord != null && this.ReferenceTestRecord.ID != value)
                    {
                        this.ReferenceTestRecord = null;
                    }

                    _referenceRecordPKID = value;
                }
            }
        }

        public virtual String Reviewer { get; set; }
        public virtual String ErrorID { get; set; }
        public virtual String ServiceID { get; set; }

        public virtual FlagDO Flag
        {
            get
            {
                return _flag;
            }
            set
            {
                if (!Object.ReferenceEquals(_flag, value))
                    _flag = value;
            }
        }

        /// <summary>
        /// TestRecordDO holds two collections of this type, TestRecordFlags and
        /// TestRecordFlagsReference, alongside the two references here.
        /// </summary>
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

        /// <summary>
        /// Stored independently of TestRecord; assigning one never changes the other or either key.
        /// </summary>
        public virtual TestRecordDO ReferenceTestRecord
        {
            get
            {
                return _referenceTestRecord;
            }
            set
            {
                if (!Object.ReferenceEquals(_referenceTestRecord, value))
                    _referenceTestRecord = value;
            }
        }
        #endregion
    }
}
