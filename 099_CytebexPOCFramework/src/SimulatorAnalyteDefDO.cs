/*
 * For one simulator and one analyte, defines the expected mean, deviation and limit as nullable
 * decimals. Both keys are protected, and each is paired with a loaded object. Writing a key that
 * differs from the loaded object's ID clears that object, so a stale Analyte or Simulator is not
 * kept after the key moves. Setting either object swaps only the reference and leaves its key
 * unchanged.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class SimulatorAnalyteDefDO : BaseDO
    {
        protected virtual Nullable<long> AnalytePKID {
            get
            {
                return _analytePKID;
            }
            set
            {
                // Nothing happens when the value equals the current key, so reassigning the same
                // key keeps a loaded Analyte.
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
        protected virtual Nullable<long> SimulatorPKID {
            get
            {
                return _simulatorPKID;
            }
            set
            {
                if (_simulatorPKID != value)
                {
                    // Example: Simulator is loaded with ID 2 and the key is set to 5, so Simulator
                    // is set to null.
                    if (Simulator != null && Simulator.ID != value)
                    {
                        Simulator = null;
                    }
                    _simulatorPKID = value;
                }
            }
        }
        private Nullable<long> _simulatorPKID;
        /// <summary>
        /// The class stores these figures without checking them against each other or against any
        /// measured value.
        /// </summary>
        public virtual Nullable<decimal> ExpectedMean {
            get;
            set;
        }
        public virtual Nullable<decimal> ExpectedDeviation {
            get;
            set;
        }
        public virtual Nullable<decimal> ExpectedLimit {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }

        private AnalyteDO _analyte;
        private SimulatorDO _simulator;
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
        public virtual SimulatorDO Simulator
        {
            get
            {
                return _simulator;
            }
            set
            {
                if (!object.ReferenceEquals(_simulator, value))
                {
                    _simulator = value;
                }
            }

        }
    }

}
