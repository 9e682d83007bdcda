/*
 * Holds a product registration record: serial number, organization, current version and
 * registration ID, plus the outcome of registration as a success flag, a received message and a
 * waiting state. Every member is a plain auto-property over BaseDO with no validation.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Product Registration Information
    /// </summary>
    public partial class ProductRegDO : BaseDO
    {
        #region properties
        public virtual string SerialNum
        {
            get;
            set;
        }
        public virtual string OrganizationName
        {
            get;
            set;
        }
        public virtual string CurrVersion
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        public virtual string RegistrationID
        {
            get;
            set;
        }
        /// <summary>
        /// A plain bool, so a new object reads as not successful, and likewise not waiting, until a
        /// value is set.
        /// </summary>
        public virtual bool RegSuccess
        {
            get;
            set;
        }
        public virtual string RegReceivedMsg
        {
            get;
            set;
        }
        public virtual bool WaitingState
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so unlike the other two flags it can stay null rather than defaulting to
        /// false.
        /// </summary>
        public virtual Nullable<bool> IsInitial
        {
            get;
            set;
        }
        #endregion
        #region constructors
        public ProductRegDO()
            : base()
        {
        }
        #endregion
    }
}
