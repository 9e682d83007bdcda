using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Audit Trail Domain Model to keep audit trail
    /// </summary>
    public class AuditTrailDDO : BaseDO
    {
        /// <summary>
        /// functional type
        /// </summary>
        public virtual string FunctionType { get; set; }

        /// <summary>
        /// Application ID
        /// </summary>
        public virtual string AppID { get; set; }

        /// <summary>
        /// user login id (or maybe operator id), can used to support search for operator transaction
        /// </summary>
        public virtual string UserLogin { get; set; }

        /// <summary>
        /// related object name, e.g. patientTest
        /// </summary>
        public virtual string ObjectName { get; set; }

        /// <summary>
        /// Object id, e.g. ProtocolStepPKID, DevicePKID, DevicePackLotPKID, DevicePackUnitPKID
        /// </summary>
        public virtual string ObjectID { get; set; }

        /// <summary>
        /// event name
        /// </summary>
        public virtual string EventName { get; set; }

        /// <summary>
        /// detail log info
        /// </summary>
        public virtual string Detail { get; set; }

        /// <summary>
        /// exception or not
        /// </summary>
        public virtual Nullable<bool> IsException { get; set; }

        /// <summary>
        /// exception detail log
        /// </summary>
        public virtual string ExceptionDetail { get; set; }

        /// <summary>
        /// log create time
        /// </summary>
        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }
    }
}
