/*
 * Holds one annotation on a test record: a code, value, type, source, commentator, input phase,
 * and flags for device origin, charting and review. The test record is held by a protected
 * nullable key and a loaded object. A key change that no longer matches the loaded record's ID
 * clears the object. LISComment is derived from the inherited Name and this class's Value.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class TestAnnotationDO : BaseDO
    {
        protected virtual Nullable<long> TestRecordPKID {
            get
            {
                return _testRecordPKID;
            }
            set
            {
                if (_testRecordPKID != value)
                {
                    if (TestRecord != null && TestRecord.ID != value)
                    {
                        TestRecord = null;
                    }
                    _testRecordPKID = value;
                }
            }
        }
        private Nullable<long> _testRecordPKID;
        public virtual Nullable<bool> FromDevice {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
        public virtual string InputPhase {
            get;
            set;
        }
        /// <summary>
        /// Unlike the other properties, this one is not virtual. It returns "Name=Value", showing a
        /// null Value as empty; for example, Name "Temp" with a null Value gives "Temp=", and a
        /// null or empty Name gives an empty string. The setter discards what is assigned, so the
        /// text always follows Name and Value.
        /// </summary>
        public string LISComment
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Name))
                {
                    var temp = this.Value == null ? string.Empty : this.Value;
                    return this.Name + "=" + temp;
                }
                else
                {
                    return string.Empty;
                }
            }
            set { }
        }
        public virtual string Code {
            get;
            set;
        }
        public virtual Nullable<bool> Chartable {
            get;
            set;
        }
        public virtual string Value {
            get;
            set;
        }
        public virtual Nullable<bool> FlagForReview {
            get;
            set;
        }
        public virtual string CommentatorName {
            get;
            set;
        }
        public virtual string Source {
            get;
            set;
        }
        public virtual string Type {
            get;
            set;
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
    }

}
