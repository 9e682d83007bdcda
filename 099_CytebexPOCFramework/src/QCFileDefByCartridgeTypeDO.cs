/*
 * Joins one QC file definition to one cartridge type, with an Enabled flag and a creation time on
 * the link. Both keys are protected and non-nullable, and each is kept in line with its reference
 * the same way. A changed key that the attached object's ID does not match clears that object,
 * while assigning an object leaves the key unchanged.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class QCFileDefByCartridgeTypeDO : BaseDO 
    {
        private long _qCFileDefPKID;
        /// <summary>
        /// The field starts at 0, so assigning 0 to a new instance fails the inequality check and
        /// is skipped. In that case an attached QCFileDef is not cleared, even if its ID is not 0.
        /// </summary>
        protected virtual long QCFileDefPKID
        {
			get { return _qCFileDefPKID; }
            set
            {
                if (_qCFileDefPKID != value) 
                {
                    if (this.QCFileDef != null && this.QCFileDef.ID != value) 
                    {
                        this.QCFileDef = null;
                    }
                    _qCFileDefPKID = value;
                }
            }
        }
        private long _cartridgeTypePKID;
        /// <summary>
        /// Same rule for CartridgeType. Example: CartridgeType with ID 8 attached and 9 assigned,
        /// so CartridgeType becomes null and 9 is stored.
        /// </summary>
        protected virtual long CartridgeTypePKID
        {
			get { return _cartridgeTypePKID; }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (this.CartridgeType != null && this.CartridgeType.ID != value) 
                    {
                        this.CartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
           }
        }
        public virtual Nullable<bool> Enabled {get;set;}
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        
        private CartridgeTypeDO _cartridgeType;
        public virtual CartridgeTypeDO CartridgeType 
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
        
        private QCFileDefDO _qCFileDef;
        public virtual QCFileDefDO QCFileDef 
        {
            get { return _qCFileDef; }
            set
            {
                if(!object.ReferenceEquals(_qCFileDef,value))
                {
                    _qCFileDef = value;
                }
            }
            
        }
    }
}
