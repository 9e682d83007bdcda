/*
 * Lookup entry with a QCC code, comment, type and cause text, tied to a device model by a
 * protected key and a navigation reference. Changing the key clears a loaded DeviceModel whose ID
 * no longer matches, so the key and the reference agree after a key change.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class QCCLookupDO : BaseDO
    {

        #region fields
        private long _deviceModelPKID;
        #endregion


        #region properties
        public virtual string QCCCode
        {
            get;
            set;
        }

        protected virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {


                // Example: with the key at 3 and DeviceModel.ID 3, setting 4 sets DeviceModel to
                // null and then stores 4; setting 3 while the key is already 3 skips the whole
                // block.
                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null)
                    {
                        if (DeviceModel.ID != value)
                        {
                            DeviceModel = null;
                        }
                    }


                    _deviceModelPKID = value;

                }
            }
        }
        public virtual string Comment
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        public virtual string Type
        {
            get;
            set;
        }
        public virtual string Cause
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
                // Assigning a DeviceModel does not update the key; only the key setter reconciles
                // the two.
                if (!object.ReferenceEquals(_deviceModel, value))
                {
                    _deviceModel = value;
                }
            }
        }


        #endregion
        #region constructors
        public QCCLookupDO() : base()
        {
        }
        #endregion


    }
}
