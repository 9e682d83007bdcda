/*
 * Holds a typed comment entry tied to one cartridge lot through a protected key and a loaded lot
 * object. Changing the key to a value other than the loaded lot's ID clears that object, while
 * assigning the object does not touch the key.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class CartridgeLotCommentDO : BaseDO
    {
        private long _cartridgeLotPKID;

        private CartridgeLotDO _cartridgeLot;
        #region Primitive Properties

        protected virtual long CartridgeLotPKID
        {
            get
            {
                return _cartridgeLotPKID;
            }
            set
            {
                if (_cartridgeLotPKID != value)
                {
                    if (CartridgeLot != null && CartridgeLot.ID != value)
                    {
                        CartridgeLot = null;
                    }
                    _cartridgeLotPKID = value;
                }
            }
        }

        public virtual string Type { get; set; }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #endregion
        #region Navigation Properties

        public virtual CartridgeLotDO CartridgeLot
        {
            get
            {
                return _cartridgeLot;
            }
            set
            {
                // The reference test skips the write only when the same instance, or null over
                // null, is assigned again.
                if (!object.ReferenceEquals(_cartridgeLot, value))
                {
                    _cartridgeLot = value;
                }
            }
        }

        #endregion
    }
}
