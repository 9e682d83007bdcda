/*
 * Data object that links an inventory event to a location inventory record. It carries a status,
 * an action, event and action dates, a note and a creation time. Its two required keys are
 * non-nullable longs, so they default to 0 until set, and each key setter clears the matching
 * loaded object when that object's ID differs from the new key. The recipient key has no object.
 * Both loaded objects are excluded from serialization and can be assigned without changing the
 * keys.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class LocationInventoryByEventDO : BaseDO
    {
        public virtual string Status
        {
            get;
            set;
        }
        
        public virtual string Action
        {
            get;
            set;
        }
        
        public virtual DateTime? EventDate
        {
            get;
            set;
        }
        
        public virtual DateTime? ActionDate
        {
            get;
            set;
        }
        
        public virtual string Note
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

        private long _inventoryEventPKID;
        /// <summary>
        /// Required key that starts at 0, so setting 0 first does nothing. Example: changing it
        /// from 10 to 12 while InventoryEvent.ID is 10 clears InventoryEvent and stores 12.
        /// </summary>
        protected virtual long InventoryEventPKID
        {
            get{return _inventoryEventPKID;}
            set
            {
                if (_inventoryEventPKID != value)
                    { 
                        if(InventoryEvent != null)
                	    {
    			            if(InventoryEvent.ID != value)
    			            {
    				            InventoryEvent = null;
    			            }
                        }
                    	_inventoryEventPKID = value;
                    }
            }
        }
        private long _locationInventoryPKID;
        /// <summary>
        /// Same check against LocationInventory. If the loaded record already has the new ID it is
        /// kept, so loading the object first and then setting its key leaves both in place.
        /// </summary>
        protected virtual long LocationInventoryPKID
        {
            get{return _locationInventoryPKID;}
            set
            {
                if (_locationInventoryPKID != value)
                    { 
                        if(LocationInventory != null)
                	    {
    			            if(LocationInventory.ID != value)
    			            {
    				            LocationInventory = null;
    			            }
                        }
                    	_locationInventoryPKID = value;
                    }
            }
        }
        /// <summary>
        /// Plain nullable key with no loaded object and no consistency check.
        /// </summary>
        protected virtual long? RecipientPKID
        {
            get;
            set;
        }
        
    	/// <summary>
    	/// Excluded from serialization that honors the mark, so only the key field is written. The
    	/// property setter never updates InventoryEventPKID.
    	/// </summary>
    	[NonSerialized]
    	private InventoryEventDO _inventoryEvent;
        public virtual InventoryEventDO InventoryEvent 
        {
            get{return _inventoryEvent;}
    		set
    		{
                if(!ReferenceEquals( _inventoryEvent, value))
                {
                    _inventoryEvent = value;
                }
            }
        }
        
    	[NonSerialized]
    	private LocationInventoryDO _locationInventory;
        /// <summary>
        /// Setting LocationInventory does not update LocationInventoryPKID.
        /// </summary>
        public virtual LocationInventoryDO LocationInventory 
        {
            get{return _locationInventory;}
    		set
    		{
                if(!ReferenceEquals( _locationInventory, value))
                {
                    _locationInventory = value;
                }
            }
        }

        #endregion
    }
}
