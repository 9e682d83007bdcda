/*
 * Records a replenishment of material or cartridges, moving a quantity from one location to
 * another with a note, supplier and type strings. Four relations are keyed: the from and to
 * locations, the cartridge type and the material. Each has a protected nullable key and a public
 * reference. A key change clears its reference only when that reference's ID no longer matches,
 * and setting a reference never updates its key. UserPKID is a bare protected key with no
 * reference to check.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class ReplenishDO : BaseDO 
    {
        private Nullable<long> _fromLocationPKID;
        /// <summary>
        /// FromLocationPKID and ToLocationPKID both refer to LocationDO rows, but each clears only
        /// its own reference. Example: with FromLocation and ToLocation both attached with ID 2,
        /// assigning 3 to ToLocationPKID nulls ToLocation and leaves FromLocation in place.
        /// </summary>
        protected virtual Nullable<long> FromLocationPKID
        {
			get { return _fromLocationPKID; }
            set
            {
                if (_fromLocationPKID != value)
                {
                    if (this.FromLocation != null && this.FromLocation.ID != value) 
                    {
                        this.FromLocation = null;
                    }
                    _fromLocationPKID = value;
                }
           }
        }
        private Nullable<long> _toLocationPKID;
        protected virtual Nullable<long> ToLocationPKID
        {
			get { return _toLocationPKID; }
            set
            {
                if (_toLocationPKID != value)
                {
                    if (this.ToLocation != null && this.ToLocation.ID != value) 
                    {
                        this.ToLocation = null;
                    }
                    _toLocationPKID = value;
                }
           }
        }
        protected virtual Nullable<long> UserPKID {get;set;}
        public virtual String Note {get;set;}
        private Nullable<long> _cartridgeTypePKID;
        /// <summary>
        /// Paired with the lower-case cartridgeType property, which the check reads. An attached
        /// cartridge type whose ID differs from the new key is set to null.
        /// </summary>
        protected virtual Nullable<long> CartridgeTypePKID
        {
			get { return _cartridgeTypePKID; }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (this.cartridgeType != null && this.cartridgeType.ID != value) 
                    {
                        this.cartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
           }
        }
        private Nullable<long> _materialPKID;
        /// <summary>
        /// Same rule for Material. Assigning null clears an attached Material, because its ID has a
        /// value.
        /// </summary>
        protected virtual Nullable<long> MaterialPKID
        {
			get { return _materialPKID; }
            set
            {
                if (_materialPKID != value)
                {
                    if (this.Material != null && this.Material.ID != value) 
                    {
                        this.Material = null;
                    }
                    _materialPKID = value;
                }
           }
        }
        public virtual String MaterialType {get;set;}
        public virtual String ReplenishType {get;set;}
        /// <summary>
        /// A nullable long with no range check, so zero, negative and null values are all stored as
        /// given.
        /// </summary>
        public virtual Nullable<long> Quantity {get;set;}
        public virtual String SupplierName {get;set;}
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        
        private CartridgeTypeDO _cartridgeType;
        /// <summary>
        /// Reference equality decides replacement, so a distinct instance with an equal ID is still
        /// stored. CartridgeTypePKID is not changed.
        /// </summary>
        public virtual CartridgeTypeDO cartridgeType 
        {
            get { return _cartridgeType; }
            set
            {
                if(!object.ReferenceEquals(_cartridgeType,value))
                {
                    _cartridgeType = value;
                }
            }
            
        }
        
        private LocationDO _fromLocation;
        public virtual LocationDO FromLocation 
        {
            get { return _fromLocation; }
            set
            {
                if(!object.ReferenceEquals(_fromLocation,value))
                {
                    _fromLocation = value;
                }
            }
            
        }
        
        private LocationDO _toLocation;
        public virtual LocationDO ToLocation 
        {
            get { return _toLocation; }
            set
            {
                if(!object.ReferenceEquals(_toLocation,value))
                {
                    _toLocation = value;
                }
            }
            
        }
        
        private MaterialDO _material;
        public virtual MaterialDO Material 
        {
            get { return _material; }
            set
            {
                if(!object.ReferenceEquals(_material,value))
                {
                    _material = value;
                }
            }
            
        }
    }
}
