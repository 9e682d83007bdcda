/*
 * Holds an alert definition with its type text and creation time, plus three collections reached
 * from it: device alerts, device alert history entries, and per-device-type links.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class DMAlertDO : BaseDO 
    {
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
        public virtual string Type{set;get;}
                      
        /// <summary>
        /// Every collection field starts null and changes only by assignment. The getter hands out
        /// the stored instance, so adding to it changes this object's collection.
        /// </summary>
        ICollection<DeviceAlertDO> _deviceAlerts;
        public virtual ICollection<DeviceAlertDO> DeviceAlerts{
            get {
                return _deviceAlerts; 
            }
            set {
                if(!object.ReferenceEquals(_deviceAlerts, value))
                {
                    _deviceAlerts = value; 
                }
            }
        }
                      
        ICollection<DeviceAlertHistoryDO> _deviceAlertHistories;
        public virtual ICollection<DeviceAlertHistoryDO> DeviceAlertHistories{
            get {
                return _deviceAlertHistories; 
            }
            set {
                if(!object.ReferenceEquals(_deviceAlertHistories, value))
                {
                    _deviceAlertHistories = value; 
                }
            }
        }
                      
        /// <summary>
        /// Each DMAlertByDeviceTypeDO element pairs one alert with one device type through its
        /// DMAlert and DeviceType properties.
        /// </summary>
        ICollection<DMAlertByDeviceTypeDO> _dMAlertByDeviceTypes;
        public virtual ICollection<DMAlertByDeviceTypeDO> DMAlertByDeviceTypes{
            get {
                return _dMAlertByDeviceTypes; 
            }
            set {
                if(!object.ReferenceEquals(_dMAlertByDeviceTypes, value))
                {
                    _dMAlertByDeviceTypes = value; 
                }
            }
        }
    }
}
