/*
 * Describes a device type with an optional Active flag, type text and creation time. It holds
 * collections of device models, alert subscription links and config items, and each element class
 * refers back through its own DeviceType property.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class DeviceTypeDO : BaseDO 
    {
        /// <summary>
        /// Active is nullable here, so an unset type reads null rather than false, unlike
        /// DeviceModelDO.Active.
        /// </summary>
        public virtual System.Nullable<System.Boolean> Active{set;get;}
        public virtual string Type{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
                      
        ICollection<DeviceModelDO> _deviceModels;
        public virtual ICollection<DeviceModelDO> DeviceModels{
            get {
                return _deviceModels; 
            }
            set {
                if(!object.ReferenceEquals(_deviceModels, value))
                {
                    _deviceModels = value; 
                }
            }
        }
                      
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
                      
        ICollection<DeviceTypeConfigItemDO> _torreLixDeviceTypeConfigItems;
        /// <summary>
        /// The property name differs in case from its backing field, so reflection or mapping by
        /// name must match TORRELIXDeviceTypeConfigItems exactly.
        /// </summary>
        public virtual ICollection<DeviceTypeConfigItemDO> TORRELIXDeviceTypeConfigItems{
            get {
                return _torreLixDeviceTypeConfigItems; 
            }
            set {
                if(!object.ReferenceEquals(_torreLixDeviceTypeConfigItems, value))
                {
                    _torreLixDeviceTypeConfigItems = value; 
                }
            }
        }
    }
}
