/*
 * Links an operator to a device model, with a creation time. The operator key is nullable, while
 * the device model key is a plain Int64 that starts at 0. On a real change, each key setter drops
 * a loaded navigator whose ID differs. Each navigator setter stores only the reference.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DeviceModelByOperatorDO : BaseDO
    {
        #region Members
        private Nullable<Int64> _userPKID;

        private Int64 _deviceModelPKID;
        #endregion

        #region Properties


        protected virtual Nullable<Int64> UserPKID
        {
            get
            {
                return this._userPKID;
            }
            set
            {
                // Nullable comparison: null to null is no change. Example: Operator with ID 9 and
                // key set from 9 to null; this clears Operator, because a non-null ID differs from
                // null.
                if (!(this._userPKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.Operator != null && this.Operator.ID != value)
                    {
                        this.Operator = null;
                    }

                    // Handle the primary key
                    this._userPKID = value;
                }
            }
        }

        protected virtual Int64 DeviceModelPKID
        {
            get
            {
                return this._deviceModelPKID;
            }
            set
            {
                // The key starts at 0, so setting 0 on a new object skips this block. Example:
                // DeviceModel with ID 4 loaded, key set from 0 to 4, keeps it; setting 6 would
                // clear it.
                if (this._deviceModelPKID != value)
                {
                    // Nullify the navigator property of referred table.
                    if (this.DeviceModel != null && this.DeviceModel.ID != value)
                    {
                        this.DeviceModel = null;
                    }

                    // Handle the primary key
                    this._deviceModelPKID = value;
                }
            }
        }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        #endregion

        #region	Navigator properties

        private DeviceModelDO _deviceModel;
        public virtual DeviceModelDO DeviceModel
        {
            get
            {
                return this._deviceModel;
            }

            set
            {
                // Assigning a model leaves DeviceModelPKID unchanged, so the key can still read 0
                // after a model is set.
                if (!ReferenceEquals(this._deviceModel, value))
                {
                    this._deviceModel = value;
                }
            }
        }

        private OperatorDO _operator;
        public virtual OperatorDO Operator
        {
            get
            {
                return this._operator;
            }

            set
            {
                // Same for Operator: UserPKID is not updated from the assigned object.
                if (!ReferenceEquals(this._operator, value))
                {
                    this._operator = value;
                }
            }
        }

        #endregion
    }
}
