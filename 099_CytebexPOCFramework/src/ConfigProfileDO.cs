/*
 * Domain object for a configuration profile tied to a device model and a configuration status,
 * with its categories and devices held as collections. Each foreign-key property is paired with a
 * navigation reference. Changing the key drops a loaded reference whose ID no longer matches, so
 * key and reference do not disagree. Navigation and collection setters replace the stored
 * reference only when a different instance is given. New instances start with UpdateTime set to
 * the moment of construction and with status key 3.
 */
namespace Cytebex.POC.Framework
{
    using System;
    using System.Collections.Generic;

    public class ConfigProfileDO : BaseDO
    {
        #region Domain Attributes

        /// <summary>
        /// Captured from the local clock, with its offset, when the object is created; until
        /// UpdateTime is assigned it holds that creation moment.
        /// </summary>
        private System.Nullable<System.DateTimeOffset> _UpdateTime = System.DateTimeOffset.Now;
        private long _deviceModelPKID ;
        private long _configStatusPKID = 3;
        #endregion

        #region Domain Properties
        protected virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            // Example: key 5 with a DeviceModel whose ID is 5; setting 7 clears DeviceModel and
            // stores 7, while setting 5 again changes nothing because the values match.
            set
            {
                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null && DeviceModel.ID != value)
                    {
                        DeviceModel = null;
                    }
                    _deviceModelPKID = value;
                }
            }
        }
        public virtual string Comment { get; set; }
        
        public virtual int Version { get; set; }
        
        public virtual bool localize { get; set; }
        public virtual string Type { get; set; }
        
        public virtual bool IsOrganizationDefault { get; set; }
        
        public virtual Nullable<bool> IsFactoryDefault { get; set; }
        public virtual Nullable<System.DateTimeOffset> UpdateTime 
        { 
            get { return _UpdateTime ; } 
            set { _UpdateTime = value; } 
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
        
        public virtual string User { get; set; }
        
        /// <summary>
        /// Protected, so only this class and its subclasses can read or change the key; outside
        /// code sees only the ConfigStatus reference.
        /// </summary>
        protected virtual long ConfigStatusPKID
        {
            get { return _configStatusPKID; }
            set
            {
                if (_configStatusPKID != value)
                {
                    // A null ConfigStatus is left alone; only a loaded status whose ID differs
                    // from the new key is cleared.
                    if (ConfigStatus != null && ConfigStatus.ID != value)
                    {
                        ConfigStatus = null;
                    }
                    _configStatusPKID = value;
                }
            }
        }

        public virtual ICollection<ConfigProfileCategoryDO> ConfigProfileCategories
        {
            get
            {
                return _configProfileCategories;
            }
            set
            {
                if (!object.ReferenceEquals(_configProfileCategories, value))
                {
                    _configProfileCategories = value;
                }
            }
        }

        public virtual ICollection<DeviceDO> Devices
        {
            get
            {
                return _devices;
            }
            set
            {
                if (!object.ReferenceEquals(_devices, value))
                {
                    _devices = value;
                }
            }
        }

        public virtual DeviceModelDO DeviceModel
        {
            get
            {
                return _deviceModel;
            }
            set
            {
                if (!object.ReferenceEquals(_deviceModel, value))
                {
                    _deviceModel = value;
                }
            }
        }

        public virtual ConfigStatusDO ConfigStatus
        {
            get
            {
                return _configStatus;
            }
            set
            {
                if (!object.ReferenceEquals(_configStatus, value))
                {
                    _configStatus = value;
                }
            }
        }
        private ICollection<ConfigProfileCategoryDO> _configProfileCategories;
        private ICollection<DeviceDO> _devices;
        private DeviceModelDO _deviceModel;
        private ConfigStatusDO _configStatus;
        #endregion
    }
}
