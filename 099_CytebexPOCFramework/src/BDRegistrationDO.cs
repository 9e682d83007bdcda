/*
 * Holds registration contact details, phone, address and email as unchecked strings, for a device
 * referenced by a nullable key and a loaded DeviceDO.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class BDRegistrationDO : BaseDO
    {
        public virtual string Phone
        {
            get;
            set;
        }

        public virtual string Address
        {
            get;
            set;
        }

        public virtual string Email
        {
            get;
            set;
        }
        private Nullable<Int64> _devicePKID;

        /// <summary>
        /// Setting a key that no longer matches the loaded Device's ID drops that Device: with
        /// Device ID 10, setting 11 leaves Device null. Assigning Device leaves this key as it is.
        /// </summary>
        public virtual Nullable<Int64> DevicePKID
        {
            get { return this._devicePKID; }
            set
            {
                if (this._devicePKID != value)
                {
                    if (this.Device != null)
                        if (this.Device.ID != value)
                            this.Device = null;
                    this._devicePKID = value;
                }
            }
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        private DeviceDO _device;
        
        public virtual DeviceDO Device
        {
            get { return this._device; }
            set
            {
                if (!object.ReferenceEquals(this._device, value))
                {
                    this._device = value;
                }
            }
        }
    }
}
