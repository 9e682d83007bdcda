/*
 * Models a consumption record: a date and a count linked to a device, test type, cartridge type,
 * cartridge lot, location and consumption type. Each link pairs a protected nullable key with a
 * public navigator object. Setting a key to a new value drops that link's navigator when its ID
 * disagrees, so an object is not kept after its key changes. Setting a navigator stores only the
 * reference and leaves the key as it was.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class ConsumptionDO : BaseDO
    {
        #region Members
        private Nullable<Int64> _devicePKID;

        private Nullable<Int64> _testTypePKID;

        private Nullable<Int64> _cartridgeTypePKID;

        private Nullable<Int64> _cartridgeLotPKID;

        private Nullable<Int64> _locationPKID;

        private Nullable<Int64> _consumptionTypePKID;
        #endregion

        #region Properties

        public virtual Nullable<DateTime> ConsumeDate
        {
            get;
            set;
        }

        protected virtual Nullable<Int64> DevicePKID
        {
            get
            {
                return this._devicePKID;
            }
            set
            {
                // Nullable equality treats two nulls as equal and a value against null as unequal,
                // so setting the same key again, null included, does nothing. Example: key 3 with
                // Device.ID 3, set to 8, clears Device and stores 8. Setting null instead also
                // clears it, since a non-null ID differs from null.
                if (!(this._devicePKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.Device != null && this.Device.ID != value)
                    {
                        this.Device = null;
                    }

                    // Handle the primary key
                    this._devicePKID = value;
                }
            }
        }

        protected virtual Nullable<Int64> TestTypePKID
        {
            get
            {
                return this._testTypePKID;
            }
            set
            {
                // Same rule as the device key: a changed key clears TestType only when it is
                // loaded and its ID differs from the new value.
                if (!(this._testTypePKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.TestType != null && this.TestType.ID != value)
                    {
                        this.TestType = null;
                    }

                    // Handle the primary key
                    this._testTypePKID = value;
                }
            }
        }

        protected virtual Nullable<Int64> CartridgeTypePKID
        {
            get
            {
                return this._cartridgeTypePKID;
            }
            set
            {
                // Example: a cartridgeType with ID 4 is assigned first, then the key is set from
                // null to 4; the IDs match, so the object stays.
                if (!(this._cartridgeTypePKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.cartridgeType != null && this.cartridgeType.ID != value)
                    {
                        this.cartridgeType = null;
                    }

                    // Handle the primary key
                    this._cartridgeTypePKID = value;
                }
            }
        }

        protected virtual Nullable<Int64> CartridgeLotPKID
        {
            get
            {
                return this._cartridgeLotPKID;
            }
            set
            {
                // A loaded CartridgeLot survives a key change only if its ID already equals the
                // new key.
                if (!(this._cartridgeLotPKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.CartridgeLot != null && this.CartridgeLot.ID != value)
                    {
                        this.CartridgeLot = null;
                    }

                    // Handle the primary key
                    this._cartridgeLotPKID = value;
                }
            }
        }
        protected virtual Nullable<Int64> LocationPKID
        {
            get
            {
                return this._locationPKID;
            }
            set
            {
                // Setting the location key to null clears a loaded Location with a non-null ID.
                if (!(this._locationPKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.Location != null && this.Location.ID != value)
                    {
                        this.Location = null;
                    }

                    // Handle the primary key
                    this._locationPKID = value;
                }
            }
        }


        public virtual Nullable<Int64> Count
        {
            get;
            set;
        }

        protected virtual Nullable<Int64> ConsumptionTypePKID
        {
            get
            {
                return this._consumptionTypePKID;
            }
            set
            {
                // Same guard for the consumption type link; ConsumptionTypeDO.Consumptions is the
                // collection side of this relation.
                if (!(this._consumptionTypePKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.ConsumptionType != null && this.ConsumptionType.ID != value)
                    {
                        this.ConsumptionType = null;
                    }

                    // Handle the primary key
                    this._consumptionTypePKID = value;
                }
            }
        }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        #endregion

        #region	Navigator properties
        /// <summary>
        /// ReferenceEquals skips the write when the same instance is assigned again. No key is
        /// touched here, so after a different lot is assigned, CartridgeLotPKID keeps its old value
        /// until it is set separately.
        /// </summary>
        private CartridgeLotDO _cartridgeLot;
        public virtual CartridgeLotDO CartridgeLot
        {
            get
            {
                return this._cartridgeLot;
            }

            set
            {
                if (!ReferenceEquals(this._cartridgeLot, value))
                {
                    this._cartridgeLot = value;
                }
            }
        }

        private CartridgeTypeDO _cartridgeType;
        public virtual CartridgeTypeDO cartridgeType
        {
            get
            {
                return this._cartridgeType;
            }

            set
            {
                if (!ReferenceEquals(this._cartridgeType, value))
                {
                    this._cartridgeType = value;
                }
            }
        }

        private ConsumptionTypeDO _consumptionType;
        public virtual ConsumptionTypeDO ConsumptionType
        {
            get
            {
                return this._consumptionType;
            }

            set
            {
                if (!ReferenceEquals(this._consumptionType, value))
                {
                    this._consumptionType = value;
                }
            }
        }

        private DeviceDO _device;
        public virtual DeviceDO Device
        {
            get
            {
                return this._device;
            }

            set
            {
                // Assigning a device leaves DevicePKID unchanged, so key and navigator can
                // disagree until the key is set.
                if (!ReferenceEquals(this._device, value))
                {
                    this._device = value;
                }
            }
        }

        private LocationDO _location;
        public virtual LocationDO Location
        {
            get
            {
                return this._location;
            }

            set
            {
                if (!ReferenceEquals(this._location, value))
                {
                    this._location = value;
                }
            }
        }

        private TestTypeDO _testType;
        public virtual TestTypeDO TestType
        {
            get
            {
                return this._testType;
            }

            set
            {
                if (!ReferenceEquals(this._testType, value))
                {
                    this._testType = value;
                }
            }
        }

        #endregion
    }
}
