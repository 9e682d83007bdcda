/*
 * Holds a reminder option identified by a resource ID, together with the alerts that use it and
 * its links to alert types through BDAlertTypeByReminderOptionDO.
 */
using System.Collections.Generic;


namespace Cytebex.POC.Framework
{
    public class BDAlertReminderOptionDO : BaseDO
    {
        public virtual string ResourceID
        {
            get;
            set;
        }
        
        /// <summary>
        /// No initializer, so BDAlerts is null until a collection is assigned; the setter stores
        /// the caller's collection reference itself.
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
        
        /// <summary>
        /// Also null until a collection is assigned.
        /// </summary>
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
    }
}
