/*
 * Records one maintenance task for a device: its resource-name ID, when it last ran, the interval
 * between runs, its sort position and its creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class BDMaintenanceDO : BaseDO
    {
        public virtual string MaintenanceNameResID
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> LastExecuteDate
        {
            get;
            set;
        }

        /// <summary>
        /// A nullable Int32 with no unit attached in this class; null is distinct from zero.
        /// </summary>
        public virtual Nullable<Int32> TimeBetweenExecute
        {
            get;
            set;
        }

        public virtual Nullable<Int32> SortOrder
        {
            get;
            set;
        }
        
        private Nullable<Int64> _devicePKID;

        /// <summary>
        /// Public here, unlike the protected keys on BDAlertDO; a new value that differs from
        /// Device.ID clears Device, while assigning Device never updates this key.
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
