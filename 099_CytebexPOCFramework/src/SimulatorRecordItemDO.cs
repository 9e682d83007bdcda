/*
 * Holds one analyte result inside a simulator record: a numeric quantity value, a text quality
 * value and a creation time. The analyte and the record are each held by a protected nullable key
 * and a loaded object. Writing a key that differs from the loaded object's ID clears that object.
 * Writing the object never updates the key, so the key side is the one that keeps the two
 * consistent.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class SimulatorRecordItemDO : BaseDO
    {
        protected virtual Nullable<long> AnalytePKID {
            get
            {
                return _analytePKID;
            }
            set
            {
                if (_analytePKID != value)
                {
                    if (this.Analyte != null && this.Analyte.ID != value)
                    {
                        this.Analyte = null;
                    }
                    _analytePKID = value;
                }
            }
        }
        private Nullable<long> _analytePKID;
        /// <summary>
        /// QuantityValue and QualityValue are independent, so either, both or neither may be set.
        /// </summary>
        public virtual Nullable<decimal> QuantityValue {
            get;
            set;
        }
        public virtual string QualityValue {
            get;
            set;
        }
        protected virtual Nullable<long> SimulatorRecordPKID {
            get
            {
                return _simulatorRecordPKID;
            }
            set
            {
                if (_simulatorRecordPKID != value)
                {
                    // Example: SimulatorRecord is loaded with ID 20 and the key is set to 21, so
                    // SimulatorRecord becomes null.
                    if (SimulatorRecord != null && SimulatorRecord.ID != value)
                    {
                        SimulatorRecord = null;
                    }
                    _simulatorRecordPKID = value;
                }
            }
        }
        private Nullable<long> _simulatorRecordPKID;
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }

        private AnalyteDO _analyte;
        private SimulatorRecordDO _simulatorRecord;
        public virtual AnalyteDO Analyte
        {
            get
            {
                return _analyte;
            }
            set
            {
                if (!object.ReferenceEquals(_analyte, value))
                {
                    _analyte = value;
                }
            }

        }
        /// <summary>
        /// Adding this item to a record's SimulatorRecordItems does not set this reference, so both
        /// sides are assigned separately.
        /// </summary>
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
