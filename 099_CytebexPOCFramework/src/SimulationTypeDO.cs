/*
 * Simulation type data object with a creation time and the test records of that type. TestRecords
 * starts null and is replaced only when a different collection instance is assigned.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{

    public partial class SimulationTypeDO : BaseDO
    {
        #region properties
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }



        /// <summary>
        /// Callers must handle null before enumerating it.
        /// </summary>
        private ICollection<TestRecordDO> _testRecords = null;
        public virtual ICollection<TestRecordDO> TestRecords
        {
            get
            {

                return _testRecords;


            }
            set
            {
                if (!object.ReferenceEquals(_testRecords, value))
                {
                    _testRecords = value;
                }
            }
        }




        #endregion
        #region constructors
        public SimulationTypeDO() : base()
        {
        }
        #endregion


    }
}
