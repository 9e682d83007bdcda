/*
 * Data object for inventory warning settings: a warning level, remaining days and a material type.
 * It also has optional keys to a material and a cartridge type, each with a loaded object. Each
 * key setter clears its loaded object when the key moves to a different ID, while the object
 * setters leave the keys alone. Both loaded objects are excluded from serialization.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class InventoryAdminDO : BaseDO
    {
        public virtual int? WarningLevel
        {
            get;
            set;
        }
        
        public virtual int? RemainingDays
        {
            get;
            set;
        }
        
        public virtual string MaterialType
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

        private long? _materialPKID;
        /// <summary>
        /// Nullable key. Setting it to null while a Material whose ID has a value is loaded clears
        /// Material, because the two are now unequal. Setting null over null changes nothing.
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
        private long? _cartridgeTypePKID;
        /// <summary>
        /// Same rule for the cartridge type. Example: changing the key from 3 to 4 while
        /// cartridgeType.ID is 3 clears cartridgeType and then stores 4.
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
        
    	[NonSerialized]
    	private CartridgeTypeDO _cartridgeType;
        /// <summary>
        /// The lower-case name is the declared name, and callers must use it exactly. Setting this
        /// property does not change CartridgeTypePKID.
        /// </summary>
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
    	private MaterialDO _material;
        /// <summary>
        /// Setting Material leaves MaterialPKID untouched, and that key is protected. The object
        /// and the key can therefore differ until the key is next changed.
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

        #endregion
    }
}
