/*
 * Pairs an original test record with its repeat record, each linked by a protected long key
 * starting at 0 and a TestRecordDO navigation reference. Changing either key clears that side's
 * loaded record when its ID differs. The reference setters replace the field only for a different
 * instance and leave the keys alone. The two sides are set independently of each other.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// This entity was used to bundle repeat records, only used in repeat situation.
    /// </summary>
    public partial class RepeatRecordSetDO : BaseDO
    {
        #region fields
        private long _originalRecordPKID = 0;
        private long _repeatRecordPKID = 0;
        #endregion
        #region properties
        protected virtual long OriginalRecordPKID
        {
            get { return _originalRecordPKID; }
            set
            {


                if (_originalRecordPKID != value)
                {
                    // The && short-circuit keeps OriginalRecord.ID from being read when no record
                    // is loaded. Example: with the key at 20 and OriginalRecord.ID 20, setting 21
                    // clears OriginalRecord and stores 21.
                    if ((OriginalRecord != null) && (OriginalRecord.ID !=value))
                    {
                        OriginalRecord=null;
                    }
                    _originalRecordPKID = value;
                }
            }
        }

        protected virtual long RepeatRecordPKID
        {
            get { return _repeatRecordPKID; }
            set
            {

                if (_repeatRecordPKID != value)
                {
                    // Same check for the repeat side; it does not look at OriginalRecord.
                    if ((RepeatRecord != null) && (RepeatRecord.ID !=value))
                    {
                        RepeatRecord=null;
                    }
                    _repeatRecordPKID = value;
                }
            }
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }


        private TestRecordDO _originalRecord = null;
        public virtual TestRecordDO OriginalRecord
        {
            get
            {

                return _originalRecord;


            }
            set
            {
                if (!object.ReferenceEquals(_originalRecord, value))
                {
                    _originalRecord = value;
                }
            }
        }


        private TestRecordDO _repeatRecord = null;
        public virtual TestRecordDO RepeatRecord
        {
            get
            {

                return _repeatRecord;


            }
            set
            {
                // Assigning RepeatRecord leaves RepeatRecordPKID at its old value, and the same
                // holds for OriginalRecord.
                if (!object.ReferenceEquals(_repeatRecord, value))
                {
                    _repeatRecord = value;
                }
            }
        }

        #endregion
        #region constructors
        public RepeatRecordSetDO() : base()
        {
        }
        #endregion


    }
}
