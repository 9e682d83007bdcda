/*
 * Holds one row of text fields tied to a TestRecordDO: a channel, a configuration, a unit, three L
 * values each with an outcome, an analyte and a creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class InternalSim4DFDO : BaseDO
    {
        private long _testRecordPKID;
        private TestRecordDO _testRecord;
        /// <summary>
        /// Changing the key drops a TestRecord whose ID differs from the new value, so the key and
        /// the object cannot point at different records; setting an equal key does nothing. Because
        /// the key is protected, only this class or a subclass can set it.
        /// </summary>
        protected virtual long TestRecordPKID
        {
            get { return _testRecordPKID; }

            set
            {
                if (_testRecordPKID != value)
                {
                    if (this.TestRecord != null
                        && this.TestRecord.ID != value)
                    {
                        this.TestRecord = null;
                    }

                    _testRecordPKID = value;
                }
            }
        }
        
      
       


        /// <summary>
        /// The measurement fields are free strings with no checks, so values and units are stored
        /// exactly as given.
        /// </summary>
        public virtual string channel
        {
            get;
            set;
        }

        public virtual string Config
        {
            get;
            set;
        }

        public virtual string chanOutcome
        {
            get;
            set;
        }

        public virtual string ChanUnit
        {
            get;
            set;
        }

        public virtual string L1
        {
            get;
            set;
        }

        public virtual string L1Outcome
        {
            get;
            set;
        }

        public virtual string L2
        {
            get;
            set;
        }

        public virtual string L2Outcome
        {
            get;
            set;
        }

        public virtual string L3
        {
            get;
            set;
        }

        public virtual string L3Outcome
        {
            get;
            set;
        }

        public virtual string Analyte
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        
        /// <summary>
        /// Assigning a record leaves TestRecordPKID as it was.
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
                {
                    _testRecord = value;
                }
            }
        }
    }
}
