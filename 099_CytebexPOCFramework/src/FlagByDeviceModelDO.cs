/*
 * Links a FlagDO to a DeviceModelDO and keeps each foreign key beside the object it refers to; the
 * key setters drop an object whose ID no longer matches.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class FlagByDeviceModelDO:BaseDO
    {
        private long _flagPKID;
        private long _deviceModelPKID;
        private DeviceModelDO _deviceModel;
        private FlagDO _torreLixFlag;
        /// <summary>
        /// Changing the key while TORRELIXFlag points at a different ID drops the reference, so the
        /// object and the key never disagree. Setting the same value leaves both untouched.
        /// </summary>
        protected virtual long FlagPKID
        {
            get { return _flagPKID; }

            set
            {
                if (_flagPKID != value)
                {
                    if (this.TORRELIXFlag != null
                        && this.TORRELIXFlag.ID != value)
                    {
                        this.TORRELIXFlag = null;
                    }

                    _flagPKID = value;
                }
            }
        }

        /// <summary>
        /// The same rule applies to DeviceModel: with the key 5 and DeviceModel.ID 5, setting 7
        /// clears DeviceModel and stores 7, while setting 7 when DeviceModel.ID is already 7 keeps
        /// the object.
        /// </summary>
        protected virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }

            set
            {
                if (_deviceModelPKID != value)
                {
                    if (this.DeviceModel != null
                        && this.DeviceModel.ID != value)
                    {
                        this.DeviceModel = null;
                    }

                    _deviceModelPKID = value;
                }
            }
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        
        /// <summary>
        /// Setting DeviceModel does not update DeviceModelPKID, so the key keeps its old value
        /// until it is set on its own; assigning the same reference again changes nothing.
        /// </summary>
        public virtual DeviceModelDO DeviceModel
        {
            get
            {
                return _deviceModel;
            }

            set
            {
                if (!Object.ReferenceEquals(_deviceModel, value))
                {
                    _deviceModel = value;
                }
            }
        }

        /// <summary>
        /// As with DeviceModel, assigning a flag leaves FlagPKID unchanged.
        /// </summary>
        public virtual FlagDO TORRELIXFlag
        {
            get
            {
                return _torreLixFlag;
            }

            set
            {
                if (!Object.ReferenceEquals(_torreLixFlag, value))
                {
                    _torreLixFlag = value;
                }
            }
        }


       

    }
}
