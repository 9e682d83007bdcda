/*
 * Data object for a maintenance type that holds only a creation time and the MaintenanceDO records
 * of that type.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class MaintenanceTypeDO : BaseDO
    {
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }


        #region Relations

    	private ICollection<MaintenanceDO> _maintenances;
        /// <summary>
        /// The setter stores a new collection reference as is and does not set MaintenaceTypeId on
        /// its items.
        /// </summary>
        public virtual ICollection<MaintenanceDO> Maintenances
        {
            get{return _maintenances;}
    		set
    		{
                if(!ReferenceEquals( _maintenances, value))
                {
                    _maintenances = value;
                }
            }
        }

        #endregion
    }
}
