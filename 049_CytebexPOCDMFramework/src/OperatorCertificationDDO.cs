using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// An operator together with one certification, its location and its expiry.
    /// </summary>
    public class OperatorCertificationDDO : BaseDO
    {
        public virtual long OperatorPKID { get; set; }
        public virtual string FirstName { get; set; }
        public virtual string DeviceModelLabel { get; set; }
        public virtual string MiddleName { get; set; }
        public virtual bool IsManager { get; set; }
        public virtual string WorkPhone { get; set; }
        public virtual string ManagerID { get; set; }
        public virtual string LastName { get; set; }
        public virtual string OperatorID { get; set; }
        /// <summary>
        /// Lockout is nullable, so an unset lockout can be told apart from false.
        /// </summary>
        public virtual bool? Lockout { get; set; }
        public virtual string Status { get; set; }
        public virtual string Active { get; set; }
        public virtual string Location { get; set; }
        public virtual string Email { get; set; }
        public virtual long LocationPKID { get; set; }
        /// <summary>
        /// Null when the certification has no expiration date.
        /// </summary>
        public virtual DateTimeOffset? ExpirationDate { get; set; }
        public virtual DateTimeOffset CreateTime { get; set; }
        public virtual long LabelUIID { get; set; }
    }
}
