namespace Cytebex.POC.Framework
{
    using System;
    
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class AuditTrailDO : BaseDO
    {
        /// <summary>
        /// Both keys are protected. They are tied to Exception and TORRELIXDevice: changing a key
        /// clears the object when the IDs differ.
        /// </summary>
        private System.Nullable<long> _exceptionPKID;
        private System.Nullable<long> _devicePKID;
        private ExceptionDO _exception;
        private DeviceDO _torreLixDevice;
        #region Primitive Properties
        public virtual string FunctionType
        {
            get;
            set;
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public virtual string UserID
        {
            get;
            set;
        }
        public virtual string ObjectName
        {
            get;
            set;
        }
        public virtual string ObjectID
        {
            get;
            set;
        }
        /// <summary>
        /// 事件名称
        /// </summary>
        public virtual string EventName
        {
            get;
            set;
        }
        /// <summary>
        /// 审计消息
        /// </summary>
        public virtual string Detail
        {
            get;
            set;
        }
        /// <summary>
        /// 是否异常
        /// </summary>
        public virtual System.Nullable<bool> IsException
        {
            get;
            set;
        }
        protected virtual System.Nullable<long> ExceptionPKID
        {
            get
            {
                return _exceptionPKID;
            }
            set
            {
                // A new key, or null, clears an Exception whose ID no longer matches.
                if (_exceptionPKID != value)
                {
                    if (Exception != null && Exception.ID != value)
                    {
                        Exception = null;
                    }
                    _exceptionPKID = value;
                }
            }
        }
        /// <summary>
        /// 异常是否处理
        /// </summary>
        public virtual System.Nullable<bool> Acked
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        /// <summary>
        /// This key belongs to the TORRELIXDevice navigation, not to a property named Device.
        /// </summary>
        protected virtual System.Nullable<long> DevicePKID
        {
            get
            {
                return _devicePKID;
            }
            set
            {
                if (_devicePKID != value)
                {
                    // A DevicePKID change clears a TORRELIXDevice whose ID differs, so the two
                    // stay in step.
                    if (TORRELIXDevice != null && TORRELIXDevice.ID != value)
                    {
                        TORRELIXDevice = null;
                    }
                    _devicePKID = value;
                }
            }
        }
        /// <summary>
        /// 日志是否传送到Server端
        /// </summary>
        public virtual System.Nullable<bool> SPTransferred
        {
            get;
            set;
        }
        /// <summary>
        /// 申请号
        /// </summary>
        public virtual string AppID
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
        /// <summary>
        /// Parent ExceptionDO Child AuditTrailDO where [AuditTrail].[ExceptionPKID] = [Exception].[ID]
        /// </summary>
        public virtual ExceptionDO Exception
        {
            get
            {
                return _exception;
            }
            set
            {
                if (!object.ReferenceEquals(_exception, value))
                {
                    _exception = value;
                }
            }
        }
        /// <summary>
        /// Parent TORRELIXDeviceDO Child AuditTrailDO where [AuditTrail].[DevicePKID] = [TORRELIXDevice].[ID]
        /// </summary>
        public virtual DeviceDO TORRELIXDevice
        {
            // Setting the object does not write DevicePKID, so callers that assign a device must
            // set the key as well.
            get
            {
                return _torreLixDevice;
            }
            set
            {
                if (!object.ReferenceEquals(_torreLixDevice, value))
                {
                    _torreLixDevice = value;
                }
            }
        }

        #endregion
    }
}
