/*
 * Link record tying one test record to one label UI entry, holding both keys, both references and
 * a creation time. Changing either key clears a loaded reference whose ID no longer matches, while
 * setting a reference never changes its key.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class TestRecordByLabelUIDO : BaseDO
    {
        #region Properties
        private Int64 _labelUIPKID;

        /// <summary>
        /// Non-nullable, so an unset key is 0. Example: with LabelUI loaded at ID 12, setting the
        /// key from 0 to 12 keeps the reference, while setting it to 15 clears LabelUI before
        /// storing 15.
        /// </summary>
        protected virtual Int64 LabelUIPKID
        { 
            get { return _labelUIPKID; }
            set
            {
                if (_labelUIPKID != value)
                {
                    if (this.LabelUI != null && this.LabelUI.ID != value)
                    {
                        this.LabelUI = null;
                    }

                    _labelUIPKID = value;
                }
            }
        }
        private Int64 _testrecordPKID;

        /// <summary>
        /// Same rule for the test record: a new key that differs from TestRecord.ID drops the
        /// loaded TestRecord before the key is stored.
        /// </summary>
        protected virtual Int64 TestrecordPKID
        { 
            get { return _testrecordPKID; }
            set
            {
                if (_testrecordPKID != value)
                {
                    if (this.TestRecord != null && this.TestRecord.ID != value)
                    {
                        this.TestRecord = null;
                    }

                    _testrecordPKID = value;
                }
            }
        }

        public virtual DateTime CreateTime { get; set; }


        private LabelUIDO _labelUI; 

        public virtual LabelUIDO LabelUI
        { 
            get
            {
                return _labelUI;
            }
            set
            { 
                if (!object.ReferenceEquals(_labelUI, value))
                {
                    _labelUI = value;
                }
            }
        } 

        private TestRecordDO _testRecord; 

        public virtual TestRecordDO TestRecord
        { 
            get
            {
                return _testRecord;
            }
            set
            { 
                if (!object.ReferenceEquals(_testRecord, value))
                {
                    _testRecord = value;
                }
            }
        } 
        #endregion

    }
}
