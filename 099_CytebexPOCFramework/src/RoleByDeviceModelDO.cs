/*
 * Links a role to a device model with an Active value, using nullable protected keys that start
 * null alongside Role and DeviceModel navigation references. A key change clears a loaded
 * reference whose ID differs from the new key. Reference assignment replaces the field only for a
 * different instance and does not touch the keys.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class RoleByDeviceModelDO : BaseDO
    {
        #region fields
        private Nullable<long> _rolePKID = null;
        private Nullable<long> _deviceModelPKID = null;
        #endregion
        #region properties
        protected virtual Nullable<long> RolePKID
        {
            get { return _rolePKID; }
            set
            {

                // Lifted comparison: null to null skips the block, while null to 5 or 5 to null
                // enters it.
                if (_rolePKID != value)
                {
                    if (Role != null)
                    {
                        // Setting the key to null clears any loaded Role with a non-null ID, since
                        // a value never equals null.
                        if (Role.ID != value)
                        {
                            Role = null;
                        }
                    }


                    _rolePKID = value;

                }
            }
        }

        protected virtual Nullable<long> DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {

                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null)
                    {
                        // Same rule for DeviceModel. Example: with DeviceModel.ID 3, setting the
                        // key to 7 clears DeviceModel and then stores 7.
                        if (DeviceModel.ID != value)
                        {
                            DeviceModel = null;
                        }
                    }


                    _deviceModelPKID = value;

                }
            }
        }




        /// <summary>
        /// A string rather than a bool; the code here applies no format or allowed values to it.
        /// </summary>
        public virtual string Active
        {
            get;
            set;
        }


        private DeviceModelDO _deviceModel = null;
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


        private RoleDO _role = null;
        public virtual RoleDO Role
        {
            get
            {

                return _role;

            }
            set
            {
                if (!object.ReferenceEquals(_role, value))
                {
                    _role = value;
                }
            }
        }

        #endregion
        #region constructors
        public RoleByDeviceModelDO() : base()
        {
        }
        #endregion


    }
}
