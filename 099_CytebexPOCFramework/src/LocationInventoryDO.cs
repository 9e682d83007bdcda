/*
 * Data object for inventory held at a location. It records a material type, a count, a current
 * level, an allowed flag, and unscanned and unaccounted counts. It links to a location, a
 * cartridge type and a material through nullable keys with loaded objects, and also holds a
 * cartridge lot key and a collection of per-event rows. Each key setter clears its loaded object
 * when the new key no longer matches that object's ID, and assigning an object never updates its
 * key. The single loaded objects are marked NonSerialized, while the collection field is not.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class LocationInventoryDO : BaseDO
    {
        public virtual string MaterialType
        {
            get;
            set;
        }
        
        /// <summary>
        /// Count is a long, while Unscanned and Unaccounted are ints. All of them are nullable, so
        /// null means no value rather than zero.
        /// </summary>
        public virtual long? Count
        {
            get;
            set;
        }
        
        public virtual int? CurrrentLevel
        {
            get;
            set;
        }
        
        public virtual bool? Allowed
        {
            get;
            set;
        }
        
        public virtual int? Unscanned
        {
            get;
            set;
        }
        
        public virtual int? Unaccounted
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

        private long? _locationPKID;
        /// <summary>
        /// On a change, a loaded Location whose ID differs is dropped, so a stale location is not
        /// kept next to the new key. Example: changing the key from 4 to null clears a Location
        /// whose ID is 4.
        /// </summary>
        protected virtual long? LocationPKID
        {
            get{return _locationPKID;}
            set
            {
                if (_locationPKID != value)
                    { 
                        if(Location != null)
                	    {
    			            if(Location.ID != value)
    			            {
    				            Location = null;
    			            }
                        }
                    	_locationPKID = value;
                    }
            }
        }
        private long? _cartridgeTypePKID;
        /// <summary>
        /// Same pattern for the cartridge type, checked through the lower-case cartridgeType
        /// property.
        /// </summary>
        protected virtual long? CartridgeTypePKID
        {
            get{return _cartridgeTypePKID;}
            set
            {
                if (_cartridgeTypePKID != value)
                    { 
                        if(cartridgeType != null)
                	    {
    			            if(cartridgeType.ID != value)
    			            {
    				            cartridgeType = null;
    			            }
                        }
                    	_cartridgeTypePKID = value;
                    }
            }
        }
        /// <summary>
        /// There is no related object for this key, so it is stored without any check.
        /// </summary>
        protected virtual long? CartridgeLotPKID
        {
            get;
            set;
        }
        private long? _materialPKID;
        /// <summary>
        /// Material is cleared when its ID differs from the new key; if the ID matches, Material is
        /// kept.
        /// </summary>
        protected virtual long? MaterialPKID
        {
            get{return _materialPKID;}
            set
            {
                if (_materialPKID != value)
                    { 
                        if(Material != null)
                	    {
    			            if(Material.ID != value)
    			            {
    				            Material = null;
    			            }
                        }
                    	_materialPKID = value;
                    }
            }
        }
        
    	/// <summary>
    	/// Skipped by serialization that honors NonSerializedAttribute; only the key field remains.
    	/// </summary>
    	[NonSerialized]
    	private CartridgeTypeDO _cartridgeType;
        public virtual CartridgeTypeDO cartridgeType 
        {
            get{return _cartridgeType;}
    		set
    		{
                if(!ReferenceEquals( _cartridgeType, value))
                {
                    _cartridgeType = value;
                }
            }
        }
        
    	[NonSerialized]
    	private LocationDO _location;
        /// <summary>
        /// Only a different reference is stored, and LocationPKID is not touched.
        /// </summary>
        public virtual LocationDO Location 
        {
            get{return _location;}
    		set
    		{
                if(!ReferenceEquals( _location, value))
                {
                    _location = value;
                }
            }
        }
        
    	[NonSerialized]
    	private MaterialDO _material;
        /// <summary>
        /// Assigning Material leaves MaterialPKID as it was.
        /// </summary>
        public virtual MaterialDO Material 
        {
            get{return _material;}
    		set
    		{
                if(!ReferenceEquals( _material, value))
                {
                    _material = value;
                }
            }
        }

    	/// <summary>
    	/// Unlike the single-object fields above, this collection field has no NonSerialized mark.
    	/// Its setter stores the reference only.
    	/// </summary>
    	private ICollection<LocationInventoryByEventDO> _locationInventoryByEvents;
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
