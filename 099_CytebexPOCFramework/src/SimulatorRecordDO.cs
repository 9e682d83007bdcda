/*
 * Describes one simulator run: location, measure start and end, completion time, software and
 * algorithm versions, sequence, status and cartridge load time. It refers to a device, an
 * operator, a cartridge and a simulator by protected nullable keys, but only the simulator key is
 * paired with a loaded object and kept in step with it. The run holds two collections, the
 * per-analyte result items and the extra items, and neither is created here.
 */
namespace Cytebex.POC.Framework
{
using System;
    using System.Collections.Generic;
    
public class SimulatorRecordDO : BaseDO
    {
        /// <summary>
        /// DevicePKID, OperatorPKID and CartridgePKID are plain stored values with no object beside
        /// them, so nothing is cleared when they change.
        /// </summary>
        protected virtual Nullable<long> DevicePKID {
            get;
            set;
        }
        protected virtual Nullable<long> OperatorPKID {
            get;
            set;
        }
        public virtual string LocationName {
            get;
            set;
        }
        /// <summary>
        /// The measurement times use DateTime rather than DateTimeOffset like CreateTime, so they
        /// carry no offset of their own.
        /// </summary>
        public virtual Nullable<System.DateTime> MeasureStartTime {
            get;
            set;
        }
        public virtual Nullable<System.DateTime> MeasureEndTime {
            get;
            set;
        }
        public virtual Nullable<System.DateTime> ExecutionCompleteTime {
            get;
            set;
        }
        public virtual string SoftwareVersionNum {
            get;
            set;
        }
        protected virtual Nullable<long> SimulatorPKID {
            get
            {
                return _simulatorPKID;
            }
            set
            {
                // A changed key drops a loaded Simulator whose ID differs. For example, a
                // Simulator with ID 1 is cleared when the key is set to 4.
                if (_simulatorPKID != value)
                {
                    if (Simulator != null && Simulator.ID != value)
                    {
                        Simulator = null;
                    }
                    _simulatorPKID = value;
                }
            }
        }
        private Nullable<long> _simulatorPKID;
        public virtual string AlgorithmVersionNum {
            get;
            set;
        }
        public virtual Nullable<int> Sequence {
            get;
            set;
        }
        public virtual string Status {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
        protected virtual Nullable<long> CartridgePKID {
            get;
            set;
        }
        /// <summary>
        /// Callers must use this lower-case name; it is a plain stored time.
        /// </summary>
        public virtual Nullable<System.DateTime> cartridgeLoadTime {
            get;
            set;
        }

        private SimulatorDO _simulator;
        private System.Collections.Generic.ICollection<SimulatorRecordItemDO> _simulatorRecordItems;
        private System.Collections.Generic.ICollection<SimulatorExtraItemDO> _simulatorExtraItems;
        /// <summary>
        /// Swapping the simulator object leaves SimulatorPKID as it was, so set both to move the
        /// record.
        /// </summary>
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
        public virtual System.Collections.Generic.ICollection<SimulatorRecordItemDO> SimulatorRecordItems
        {
            get
            {
                return _simulatorRecordItems;
            }
            set
            {
                if (!object.ReferenceEquals(_simulatorRecordItems, value))
                {
                    _simulatorRecordItems = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<SimulatorExtraItemDO> SimulatorExtraItems
        {
            get
            {
                return _simulatorExtraItems;
            }
            set
            {
                if (!object.ReferenceEquals(_simulatorExtraItems, value))
                {
                    _simulatorExtraItems = value;
                }
            }

        }
    }

}
