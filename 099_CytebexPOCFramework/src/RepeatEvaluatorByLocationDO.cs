/*
 * Per-location repeat hold setting for a cartridge type, holding a RepeatHoldType string and a
 * creation time and linked to a location and a cartridge type. Each link is a protected long key
 * starting at 0 plus a public navigation reference. Changing a key drops a loaded reference whose
 * ID differs, while setting a reference never updates the key, so code that assigns only the
 * references leaves the keys at their old values.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class RepeatEvaluatorByLocationDO : BaseDO
    {
        #region fields
        private long _locationPKID = 0;
        private long _cartridgeTypePKID = 0;
        #endregion
        #region properties
        protected virtual long LocationPKID
        {
            get { return _locationPKID; }
            set
            {


                // Example: with the key at 0 and Location.ID 12, setting 12 keeps Location and
                // stores 12; setting 15 instead clears Location first.
                if (_locationPKID != value)
                {
                    if (this.Location != null)
                    {
                        if (this.Location.ID != value)
                        {
                            this.Location = null;
                        }
                    }


                    _locationPKID = value;

                }
            }
        }


        protected virtual long CartridgeTypePKID
        {
            get { return _cartridgeTypePKID; }
            set
            {

                // Same rule for CartridgeType; a key of 0 is not treated specially and is compared
                // like any other value.
                if (_cartridgeTypePKID != value)
                {
                    if (CartridgeType != null)
                    {
                        if (CartridgeType.ID != value)
                        {
                            CartridgeType = null;
                        }
                    }


                    _cartridgeTypePKID = value;

                }
            }
        }




        /// <summary>
        /// This value shows repeat policy type
        /// </summary>
        public virtual string RepeatHoldType
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }


        private CartridgeTypeDO _cartridgeType = null;
        public virtual CartridgeTypeDO CartridgeType
        {
            get
            {

                return _cartridgeType;

            }
            set
            {
                // Reference check only, so a different object with the same ID still replaces
                // CartridgeType.
                if (!object.ReferenceEquals(_cartridgeType, value))
                {
                    _cartridgeType = value;
                }
            }
        }


        private LocationDO _location = null;
        public virtual LocationDO Location
        {
            get
            {

                return _location;

            }
            set
            {
                // Setting Location does not change LocationPKID.
                if (!object.ReferenceEquals(_location, value))
                {
                    _location = value;
                }
            }
        }

        #endregion
        #region constructors
        public RepeatEvaluatorByLocationDO() : base()
        {
        }
        #endregion


    }
}
