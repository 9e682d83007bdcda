/*
 * Models a connection status linked to one device, keeping a device key and a device navigator in
 * step. Changing the key drops a loaded device whose ID no longer matches. Both key properties are
 * protected, so outside code reaches the device only through the navigator.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class ConnectionStatusDO : BaseDO
    {
        #region Members
        private Int64 _devicePKID;
        #endregion

        #region Properties
        protected virtual Int64 ConnectionStatusPKID { get; set; }

        public virtual String Connected
        {
            get;
            set;
        }

        protected virtual Int64 DevicePKID
        {
            get
            {
                return this._devicePKID;
            }
            set
            {
                // Only a real change runs this block. Example: key 5 with Device.ID 5, set to 7,
                // clears Device; setting 5 again leaves it alone.
                if (this._devicePKID != value)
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

        public virtual Nullable<DateTime> LastConnectedTime { get; set; }

        public virtual byte[] TimeStamp { get; set; }
        #endregion

        #region	Navigator properties

        private DeviceDO _device;

        public virtual DeviceDO Device
        {
            get
            {
                return this._device;
            }
            set
            {
                // Assigning the navigator does not update _devicePKID, so the two can differ until
                // the key is set.
                if (!ReferenceEquals(this._device, value))
                {
                    this._device = value;
                }
            }
        }
        #endregion
    }
}
