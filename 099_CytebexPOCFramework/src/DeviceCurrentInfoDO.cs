/*
 * Records the current operator and device, holding both their key values and the linked OperatorDO
 * and DeviceDO objects. Changing a key to a value that differs from the linked object's ID drops
 * that object, so a changed key does not leave a stale object attached.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents the device current info, A stored table maintained for itself. 
    /// </summary>
    public  class DeviceCurrentInfoDO : BaseDO
    {
        private Int64 _userPKID;
        private Int64 _devicePKID;

        private DeviceDO _device;
        private OperatorDO _operator;

        protected virtual Int64 UserPKID
        {
            get { return _userPKID; }
            set
            {
                // Only a real change is acted on, so setting 5 when the key is already 5 leaves
                // Operator as it is.
                if (_userPKID != value)
                {
                    // If Operator has ID 7 and the key is set to 9, Operator becomes null; if its
                    // ID is 9, it is kept.
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _userPKID = value;
                }
            }
        }

        protected virtual Int64 DevicePKID
        {
            get { return _devicePKID; }
            set
            {
                if (_devicePKID != value)
                {
                    // Same rule as UserPKID, applied to Device.
                    if (Device != null && Device.ID != value)
                    {
                        Device = null;
                    }
                    _devicePKID = value;
                }
            }
        }

        public virtual string UserRole { get; set; }

        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }

        public virtual DeviceDO Device
        {
            get { return _device; }
            set
            {
                // Assigning the same instance does nothing, and this setter never changes
                // DevicePKID.
                if (!System.Object.ReferenceEquals(_device, value))
                {
                    _device = value;
                }
            }
        }

        public virtual OperatorDO Operator
        {
            get { return _operator; }
            set
            {
                if (!System.Object.ReferenceEquals(_operator, value))
                {
                    _operator = value;
                }
            }
        }
    }    
}
