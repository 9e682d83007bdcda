/*
 * Joins one control type to one cartridge type, and records a creation time. Each side is held as
 * a protected numeric key and as a public object reference. Changing either key drops its
 * reference if that object's ID no longer matches, while setting a reference never updates the
 * key.
 */
using System;
namespace Cytebex.POC.Framework
{
    public class ControlTypeByCartridgeTypeDO:BaseDO
    {
        private long _controlTypePKID;
        private long _cartridgeTypePKID;
        private CartridgeTypeDO _cartridgeType;
        private ControlTypeDO _controlType;
        /// <summary>
        /// Returns early when the key is unchanged, so setting the same id again keeps ControlType
        /// even if its ID differs.
        /// </summary>
        protected virtual long ControlTypePKID
        {
            get { return _controlTypePKID; }
            set
            {
                if (_controlTypePKID != value)
                {
                    if (ControlType != null && ControlType.ID != value)
                        ControlType = null;
                    _controlTypePKID = value;
                }
            }
        }
        protected virtual long CartridgeTypePKID
        {
            get { return _cartridgeTypePKID; }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (CartridgeType != null && CartridgeType.ID != value)
                        CartridgeType = null;
                    _cartridgeTypePKID = value;
                }
            }
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
    
        /// <summary>
        /// The ReferenceEquals check only skips reassigning the same object; the field ends up
        /// holding the value either way.
        /// </summary>
        public virtual CartridgeTypeDO CartridgeType
        {
            get { return _cartridgeType; }
            set
            {
                if (!ReferenceEquals(_cartridgeType, value))
                {                	
            	    _cartridgeType = value;
                }
            }
        }
    
        public virtual ControlTypeDO ControlType
        {
            get { return _controlType; }
            set
            {
                if (!ReferenceEquals(_controlType, value))
                {                	
            	    _controlType = value;
                }
            }
        }
    }
}
