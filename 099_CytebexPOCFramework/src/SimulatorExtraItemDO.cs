/*
 * Stores one extra value for a simulator record: a string value, an integer type code, a
 * byte-array timestamp and a creation time. The record key is a non-nullable long, so it reads as
 * 0 until set. Changing it to a value that differs from the loaded record's ID clears
 * SimulatorRecord.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class SimulatorExtraItemDO : BaseDO
    {
        protected virtual long SimulatorRecordPKID {
            get
            {
                return _simulatorRecordPKID;
            }
            set
            {
                if (_simulatorRecordPKID != value)
                {
                    if (SimulatorRecord != null && SimulatorRecord.ID != value)
                    {
                        SimulatorRecord = null;
                    }
                    _simulatorRecordPKID = value;
                }
            }
        }
        private long _simulatorRecordPKID;
        public virtual string Value {
            get;
            set;
        }
        public virtual Nullable<int> TypeCode {
            get;
            set;
        }
        /// <summary>
        /// Held as a raw byte array that the class never reads or compares.
        /// </summary>
        public virtual byte[] TimeStamp {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }

        private SimulatorRecordDO _simulatorRecord;
        public virtual SimulatorRecordDO SimulatorRecord
        {
            get
            {
                return _simulatorRecord;
            }
            set
            {
                if (!object.ReferenceEquals(_simulatorRecord, value))
                {
                    _simulatorRecord = value;
                }
            }

        }
    }

}
