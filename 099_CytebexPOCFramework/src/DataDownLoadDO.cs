/*
 * Models a data download record for a device: a type, update time, row timestamp and a
 * full-operator-download flag. Unlike ConsumptionDO and ContactDO, its device key is public.
 * Setting that key to a new value drops a loaded Device whose ID differs.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DataDownLoadDO:BaseDO
    {
        #region Members
        private Nullable<Int64> _devicePKID;

        /// <summary>
        /// Starts false; FullOperatorDownload reads and writes this field directly, with no other
        /// logic.
        /// </summary>
        private bool _FullOprDownload=false;
        #endregion

        #region Properties
        public virtual Int64 DataDownLoadPKID
        {
            get;
            set;
        }

        public virtual Nullable<Int64> DevicePKID
        {
            get
            {
                return this._devicePKID;
            }
            set
            {
                // Example: key null and a Device with ID 2 assigned, then the key is set to 2; the
                // IDs match, so Device is kept. Setting 5 instead would clear Device.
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

        public virtual String Type
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> UpdateTime
        {
            get;
            set;
        }

        public virtual byte[] TimeStamp { get; set; }
        public virtual bool FullOperatorDownload
        {
            get
            {
                return this._FullOprDownload;
            }
            set
            {
                this._FullOprDownload = value;
            }
        }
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
                // Stores only the reference; DevicePKID keeps whatever value it had.
                if (!ReferenceEquals(this._device, value))
                {
                    this._device = value;
                }
            }
        }
        #endregion
    }
}
