/*
 * A log entry with time, severity, category, text, troubleshooting hint and source, linked to a
 * device and an operator both by raw key and by loaded object. The keys are protected, so only
 * subclasses set them. Changing a key clears a loaded object that no longer matches, while setting
 * a navigation object never changes its key, so the two can disagree until the key is set.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// One entry of a device's operation log: when, how severe, what happened and which operator.
    /// </summary>
    public class OperationLogDO : BaseDO
    {
        #region Primitive properties

        public virtual DateTimeOffset CreateTime { get; set; }

        public virtual string SeverityCode { get; set; }

        public virtual string Category { get; set; }

        public virtual string VerboseText { get; set; }

        public virtual string TroubleShooting { get; set; }

        public virtual string OperationLogSource { get; set; }

        private Nullable<long> _devicePKID;
        /// <summary>
        /// Setting the same key again does nothing. For example, with key 5 and a loaded Device of
        /// ID 5, setting 7 clears Device and then stores 7.
        /// </summary>
        protected virtual Nullable<long> DevicePKID
        {
            get { return _devicePKID; }
            set
            {
                if (_devicePKID != value)
                {
                    // A loaded Device whose ID differs from the new key is dropped.
                    if (Device != null && Device.ID != value)
                    {
                        Device = null;
                    }
                    _devicePKID = value;
                }
            }
        }

        private Nullable<long> _userPKID;
        protected virtual Nullable<long> UserPKID
        {
            get { return _userPKID; }
            set
            {
                if (_userPKID != value)
                {
                    // A loaded Operator whose ID differs from the new key is dropped.
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _userPKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private DeviceDO _device;
        /// <summary>
        /// Only a new reference is stored, and DevicePKID is not updated to match.
        /// </summary>
        public virtual DeviceDO Device
        {
            get { return _device; }
            set
            {
                if (!ReferenceEquals(_device, value))
                {
                    _device = value;
                }
            }
        }

        private OperatorDO _operator;
        public virtual OperatorDO Operator
        {
            get { return _operator; }
            set
            {
                if (!ReferenceEquals(_operator, value))
                {
                    _operator = value;
                }
            }
        }

        #endregion
    }
}
