using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the UnitType data object.
    /// </summary>
    public partial class UnitTypeDO
        : BaseDO
    {
        /// <summary>
        /// Point of creation of the unit type.  I.E. the timestamp that
        /// the object was created in it's current instance.
        /// </summary>
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
        /// <summary>
        /// ReadOnly is nullable, so callers must treat null separately from false.
        /// </summary>
        public virtual System.Nullable<bool> ReadOnly { get; set; }
        /// <summary>
        /// Units starts null and is only replaced when a different collection instance is assigned.
        /// </summary>
        private System.Collections.Generic.ICollection<UnitDO> _units;
        /// <summary>
        /// Public property for the UnitTypeDO ==> UnitDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<UnitDO> Units
        {
            get
            {
                return this._units;
            }
            set
            {
                if ((object.ReferenceEquals(this._units, value) != true))
                {
                    this._units = value;
                }
            }
        }
        /// <summary>
        /// The link rows connecting this unit type to device models start null as well; check
        /// before enumerating.
        /// </summary>
        private System.Collections.Generic.ICollection<UnitTypeByDeviceModelDO> _unitTypeByDeviceModels;
        /// <summary>
        /// Public property for the UnitTypeDO ==> UnitTypeByDeviceModelDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<UnitTypeByDeviceModelDO> UnitTypeByDeviceModels
        {
            get
            {
                return this._unitTypeByDeviceModels;
            }
            set
            {
                if ((object.ReferenceEquals(this._unitTypeByDeviceModels, value) != true))
                {
                    this._unitTypeByDeviceModels = value;
                }
            }
        }
    }
}
