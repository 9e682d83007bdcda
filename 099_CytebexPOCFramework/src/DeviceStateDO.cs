/*
 * Records one change of a device's state: the old and new values as raw bytes with their own
 * timestamps, the device by key and object, and a creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DeviceStateDO : BaseDO 
    {
		System.Nullable<Int64> _devicePKID;
        /// <summary>
        /// Changing the key drops a loaded Device whose ID differs, and a null key also drops one
        /// whose ID has a value.
        /// </summary>
        protected virtual System.Nullable<Int64> DevicePKID{
            get { return _devicePKID; }
            set {
                if(_devicePKID != value)
                {
                    if (Device != null && Device.ID != value)
                        Device = null;
                    _devicePKID = value;
                }
            }
        }
                      
        /// <summary>
        /// Arrays are stored by reference, so editing a returned array in place changes this
        /// record.
        /// </summary>
        public virtual byte[] OldValue{set;get;}
        public virtual byte[] NewValue{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> OldValueDateTime{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> NewValueDateTime{set;get;}
        DeviceDO _device;
        public virtual DeviceDO Device{ get{return _device;} set{
                if(!object.ReferenceEquals(_device, value))
                {
                    _device = value;
                }
            }}
    }
}
