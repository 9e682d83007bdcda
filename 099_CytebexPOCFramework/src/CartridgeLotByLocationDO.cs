/*
 * Links one cartridge lot to one location, keeping a key and a loaded object for each side along
 * with a creation time. Each key setter clears its loaded object when the new key differs from
 * that object's ID, so a key and its object can't disagree. Setting an object leaves its key as it
 * was. Both keys are protected, so code outside this class and its subclasses reaches the link
 * only through the two objects.
 */
using System;


namespace Cytebex.POC.Framework
{
    public class CartridgeLotByLocationDO : BaseDO
    {
        private long _locationPKID;

        private long _cartridgeLotPKID;

        private CartridgeLotDO _cartridgeLot;

        private LocationDO _location;
        #region Primitive Properties

        protected virtual long LocationPKID
        {
            get
            {
                return _locationPKID;
            }
            set
            {
                if (_locationPKID != value)
                {
                    // Example: Location has ID 3 and the key is set to 4, so Location becomes null
                    // before the field takes 4. Setting 4 again changes nothing, because the first
                    // test fails.
                    if (Location != null && Location.ID != value)
                    {
                        Location = null;
                    }
                    _locationPKID = value;
                }
            }
        }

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
                if (!object.ReferenceEquals(_cartridgeLot, value))
                {
                    _cartridgeLot = value;
                }
            }
        }

        public virtual LocationDO Location
        {
            get
            {
                return _location;
            }
            set
            {
                if (!object.ReferenceEquals(_location, value))
                {
                    _location = value;
                }
            }
        }

        #endregion
    }
}
