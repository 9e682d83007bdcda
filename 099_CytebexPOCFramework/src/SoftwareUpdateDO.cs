/*
 * Software update record that tracks type, distribution ID, execution status and tries, entry
 * point, version, severity, location path, delivery and due dates, the install outcome,
 * notification and acknowledgment flags, the customer action and reminders. Every member is a
 * plain virtual auto-property with no logic beyond BaseDO.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class SoftwareUpdateDO : BaseDO
    {
        #region properties
        public virtual string SoftwareType
        {
            get;
            set;
        }

        public virtual string DistributionID
        {
            get;
            set;
        }
        public virtual string ExecutionStatus
        {
            get;
            set;
        }
        /// <summary>
        /// An Int32 with no bounds check; a new object starts at 0 tries.
        /// </summary>
        public virtual Int32 ExecutionTries
        {
            get;
            set;
        }
        public virtual string EntryPoint
        {
            get;
            set;
        }
        public virtual string version
        {
            get;
            set;
        }
        public virtual Nullable<Int32> Severity
        {
            get;
            set;
        }
        public virtual string SoftwareLocationPath
        {
            get;
            set;
        }
        public virtual Nullable<System.DateTime> DeliveryDTT
        {
            get;
            set;
        }
        /// <summary>
        /// A non-nullable DateTime, so an unset due date reads as DateTime.MinValue, unlike the
        /// nullable delivery and install times.
        /// </summary>
        public virtual System.DateTime DueDTT
        {
            get;
            set;
        }
        /// <summary>
        /// Plain bools, so Installed, Success, SPNotified and DMAcked all read as false on a new
        /// object.
        /// </summary>
        public virtual bool Installed
        {
            get;
            set;
        }
        public virtual string InstalledBy
        {
            get;
            set;
        }
        public virtual Nullable<System.DateTime> InstallDTT
        {
            get;
            set;
        }
        public virtual bool Success
        {
            get;
            set;
        }
        public virtual bool SPNotified
        {
            get;
            set;
        }
        public virtual bool DMAcked
        {
            get;
            set;
        }
        /// <summary>
        /// A non-nullable DateTime rather than the DateTimeOffset used by similar objects, so it
        /// defaults to DateTime.MinValue.
        /// </summary>
        public virtual System.DateTime CreateTime
        {
            get;
            set;
        }

        public virtual string CustomerAction
        {
            get;
            set;
        }

        /// <summary>
        /// Both start null, and nothing here increments ReminderTimes or sets LastReminderTime.
        /// </summary>
        public virtual Nullable<int> ReminderTimes
        {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> LastReminderTime
        {
            get;
            set;
        }
        #endregion


        #region constructors
        public SoftwareUpdateDO() : base()
        {
        }
        #endregion


    }
}
