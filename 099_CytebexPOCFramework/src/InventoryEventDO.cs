/*
 * Data object for an inventory event: free-text details, a creation time, and the
 * LocationInventoryByEventDO rows recorded for it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class InventoryEventDO : BaseDO
    {
        public virtual string EventDetails
        {
            get;
            set;
        }
        
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }


        #region Relations

    	private ICollection<LocationInventoryByEventDO> _locationInventoryByEvents;
        /// <summary>
        /// Collection of linking rows. The setter stores a new collection reference without copying
        /// it and does not set InventoryEvent on the items.
        /// </summary>
        public virtual ICollection<LocationInventoryByEventDO> LocationInventoryByEvents
        {
            get{return _locationInventoryByEvents;}
    		set
    		{
                if(!ReferenceEquals( _locationInventoryByEvents, value))
                {
                    _locationInventoryByEvents = value;
                }
            }
        }

        #endregion
    }
}
