using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the UnitTypeByDeviceModel data object.
    /// </summary>
    public partial class UnitTypeByDeviceModelDO
        : BaseDO
    {
        /// <summary>
        /// Both keys are non-nullable longs starting at 0, so this link row always holds a value
        /// for each side.
        /// </summary>
        private long _unitTypePKID;
        private long _deviceModelPKID;
        /// <summary>
        /// Protected Foreign key for the 
        /// UnitTypeByDeviceModel ==> UnitType relationship.
        /// </summary>
        protected virtual long UnitTypePKID
        {
            get { return _unitTypePKID; }
            set
            {
                if (_unitTypePKID != value)
                {
                    // Changing the UnitType key detaches a loaded UnitType whose ID differs, so
                    // the row never refers to two unit types at once.
                    if (this.UnitType != null && this.UnitType.ID != value)
                    {
                        this.UnitType = null;
                    }
                    _unitTypePKID = value;
                }
            }
        }
        /// <summary>
        /// Protected Foreign key for the 
        /// UnitTypeByDeviceModel ==> DeviceModel relationship.
        /// </summary>
        protected virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
                if (_deviceModelPKID != value)
                {
                    // Same rule for the DeviceModel key: a mismatched loaded DeviceModel is
                    // cleared and must be reloaded by the caller.
                    if (this.DeviceModel != null && this.DeviceModel.ID != value)
                    {
                        this.DeviceModel = null;
                    }
                    _deviceModelPKID = value;
                }
            }
        }
        /// <summary>
        /// Point of creation of the object.  I.E. the timestamp that
        /// the object was created in it's current instance.
        /// </summary>
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
        private DeviceModelDO _deviceModel;
        /// <summary>
        /// Public property for the UnitTypeByDeviceModelDO ==> DeviceModelDO relationship.
        /// </summary>
        public virtual DeviceModelDO DeviceModel
        {
            get { return _deviceModel; }
            set
            {
                // Assigning DeviceModel leaves DeviceModelPKID unchanged; set the key as well when
                // linking by hand.
                if (!(object.ReferenceEquals(_deviceModel, value)))
                {
                    _deviceModel = value;
                }
            }
        }
        private UnitTypeDO _unitType;
        /// <summary>
        /// Public property for the UnitTypeByDeviceModelDO ==> UnitTypeDO relationship.
        /// </summary>
        public virtual UnitTypeDO UnitType
        {
            get { return _unitType; }
            set
            {
                if (!(object.ReferenceEquals(_unitType, value)))
                {
                    _unitType = value;
                }
            }
        }
    }
}
