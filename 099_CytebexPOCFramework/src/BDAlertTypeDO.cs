/*
 * Describes an alert type: its status, action, data, short and severity codes, the permission
 * levels needed to view or act on it, and whether it can be disabled. It also holds the
 * collections of alerts, reminder-option links and configuration items that refer to this type,
 * each set only by assignment.
 */
using System;
using System.Collections.Generic;


namespace Cytebex.POC.Framework
{
    public class BDAlertTypeDO : BaseDO
    {
        public virtual string Status { get; set; }

        public virtual string Action { get; set; }

        public virtual string Data { get; set; }

        public virtual string TerseCode { get; set; }

        public virtual string SeverityCode { get; set; }

        /// <summary>
        /// ViewPermission, ActionPermission and CanDisable are nullable, so null is distinct from
        /// zero or false and callers must decide what an unset value means.
        /// </summary>
        public virtual Nullable<Int32> ViewPermission { get; set; }

        public virtual Nullable<Int32> ActionPermission { get; set; }

        public virtual Nullable<Boolean> CanDisable { get; set; }
        
        /// <summary>
        /// Each collection field starts as null; callers must assign a collection before adding to
        /// it, and the setter keeps the caller's instance.
        /// </summary>
        private System.Collections.Generic.ICollection<BDAlertDO> _bDAlerts;
        
        public virtual System.Collections.Generic.ICollection<BDAlertDO> BDAlerts
        {
            get
            {
                return _bDAlerts;
            }
            set
            {
                if (!object.ReferenceEquals(_bDAlerts, value))
                {
                    _bDAlerts = value;
                }
            }
        }
        
        private System.Collections.Generic.ICollection<BDAlertTypeByReminderOptionDO> _bDAlertTypeByReminderOptions;
        
        public virtual System.Collections.Generic.ICollection<BDAlertTypeByReminderOptionDO> BDAlertTypeByReminderOptions
        {
            get
            {
                return _bDAlertTypeByReminderOptions;
            }
            set
            {
                if (!object.ReferenceEquals(_bDAlertTypeByReminderOptions, value))
                {
                    _bDAlertTypeByReminderOptions = value;
                }
            }
        }
        
        private System.Collections.Generic.ICollection<BDAlertTypeConfigurationDO> _bDAlertTypeConfigurations;
        
        public virtual System.Collections.Generic.ICollection<BDAlertTypeConfigurationDO> BDAlertTypeConfigurations
        {
            get
            {
                return _bDAlertTypeConfigurations;
            }
            set
            {
                if (!object.ReferenceEquals(_bDAlertTypeConfigurations, value))
                {
                    _bDAlertTypeConfigurations = value;
                }
            }
        }
    }

}
