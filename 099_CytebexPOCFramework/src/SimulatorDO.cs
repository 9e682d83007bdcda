/*
 * Holds a simulator type and creation time, plus two collections: the analyte definitions that set
 * expected values for this simulator, and the records it has produced. Neither collection is
 * created here, so both are null until assigned. Each setter replaces the reference only when a
 * different one is given.
 */
namespace Cytebex.POC.Framework
{
using System;
    using System.Collections.Generic;
    
public class SimulatorDO : BaseDO
    {
        public virtual string SimulatorType {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }

        private System.Collections.Generic.ICollection<SimulatorAnalyteDefDO> _simulatorAnalyteDefs;
        private System.Collections.Generic.ICollection<SimulatorRecordDO> _simulatorRecords;
        /// <summary>
        /// The entries keep their own Simulator reference, and assigning this collection does not
        /// update them.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<SimulatorAnalyteDefDO> SimulatorAnalyteDefs
        {
            get
            {
                return _simulatorAnalyteDefs;
            }
            set
            {
                if (!object.ReferenceEquals(_simulatorAnalyteDefs, value))
                {
                    _simulatorAnalyteDefs = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<SimulatorRecordDO> SimulatorRecords
        {
            get
            {
                return _simulatorRecords;
            }
            set
            {
                if (!object.ReferenceEquals(_simulatorRecords, value))
                {
                    _simulatorRecords = value;
                }
            }

        }
    }

}
