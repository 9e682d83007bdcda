/*
 * Links a specimen type to a device model and stores a specimen type name and a creation time. The
 * long keys are public, start at 0, and when changed clear a loaded navigation reference whose ID
 * differs. The navigation setters replace their field only for a different instance and never
 * update the keys.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class SpecimenTypeByDevicemodelDO : BaseDO
    {
        #region fields
        private long _specimenTypePKID = 0;
        private long _deviceModelPKID = 0;
        #endregion
        #region properties
        public virtual long SpecimenTypePKID
        {
            get { return _specimenTypePKID; }
            set
            {
                // Example: with the key at 2 and SpecimenType.ID 2, setting 9 clears SpecimenType
                // and stores 9; with no SpecimenType loaded, only the key changes.
                if (_specimenTypePKID != value)
                {
                    if ((SpecimenType != null) && (SpecimenType.ID !=value))
                    {
                        SpecimenType=null;
                    }
                    _specimenTypePKID = value;
                }
            }
        }
        public virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
                if (_deviceModelPKID != value)
                {
                    // The && stops DeviceModel.ID from being read when no DeviceModel is loaded.
                    if ((DeviceModel != null) && (DeviceModel.ID !=value))
                    {
                        DeviceModel=null;
                    }
                    _deviceModelPKID = value;
                }
            }
        }
        public virtual string SpecimenTypeName
        {
            get;
            set;
        }
        /// <summary>
        /// A non-nullable DateTimeOffset, so it defaults to DateTimeOffset.MinValue, unlike the
        /// nullable CreateTime of similar objects.
        /// </summary>
        public virtual DateTimeOffset CreateTime
        {
            get;
            set;
        }

        private DeviceModelDO _deviceModel;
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
        private SpecimenTypeDO _specimenType;
        public virtual SpecimenTypeDO SpecimenType
        {
            get
            {
                return _specimenType;
            }
            set
            {
                // Assigning SpecimenType leaves SpecimenTypePKID unchanged, as assigning
                // DeviceModel leaves DeviceModelPKID.
                if (!object.ReferenceEquals(_specimenType, value))
                {
                    _specimenType = value;
                }
            }
        }
        #endregion
        #region constructors
        public SpecimenTypeByDevicemodelDO() : base()
        {
        }
        #endregion
    }
}
