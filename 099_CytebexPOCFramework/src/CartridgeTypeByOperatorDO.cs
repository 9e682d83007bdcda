/*
 * Links one cartridge type to one operator, each with a protected key and a loaded object, plus a
 * creation time. A key setter clears its object only when the new key differs from that object's
 * ID. Setting an object leaves the key alone, so keys and objects are kept in step only in that
 * one direction.
 */
using System;


namespace Cytebex.POC.Framework
{
    public class CartridgeTypeByOperatorDO : BaseDO
    {
        private long _operatorPKID;

        private long _cartridgeTypePKID;

        private CartridgeTypeDO _cartridgeType;

        private OperatorDO _operator;
        #region Primitive Properties

        protected virtual long OperatorPKID
        {
            get
            {
                return _operatorPKID;
            }
            set
            {
                if (_operatorPKID != value)
                {
                    // Example: Operator has ID 8 and OperatorPKID is set to 9, so Operator becomes
                    // null and the key becomes 9. With no Operator loaded, the key just changes.
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _operatorPKID = value;
                }
            }
        }

        protected virtual long CartridgeTypePKID
        {
            get
            {
                return _cartridgeTypePKID;
            }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (CartridgeType != null && CartridgeType.ID != value)
                    {
                        CartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
            }
        }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #endregion
        #region Navigation Properties

        /// <summary>
        /// The reference test makes a repeat assignment of the same instance do nothing, and null
        /// is accepted.
        /// </summary>
        public virtual CartridgeTypeDO CartridgeType
        {
            get
            {
                return _cartridgeType;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeType, value))
                {
                    _cartridgeType = value;
                }
            }
        }

        public virtual OperatorDO Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                if (!object.ReferenceEquals(_operator, value))
                {
                    _operator = value;
                }
            }
        }

        #endregion
    }
}
