/*
 * Ties a location and a device model to two OCM profiles, one for initial use and one for recert,
 * keeping each foreign key beside its object. Each key setter drops its object when the new key
 * differs from that object's ID, so key and object cannot disagree, while setting an object leaves
 * its key alone. Unlike the other link classes, the keys here are public, and the two profile keys
 * are nullable.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class LocationOCMProfileDO : BaseDO
    {
        private long _locationPKID;
        private long _deviceModelPKID;
        private Nullable<long> _initOCMProfilePKID;
        private Nullable<long> _recertOCMProfilePKID;

        private DeviceModelDO _deviceModel;
        private LocationDO _location;
        private OCMProfileDO _initOCMProfile;
        private OCMProfileDO _recertOCMProfile;

        /// <summary>
        /// With the key 12 and Location.ID 12, setting 15 clears Location and stores 15, while
        /// setting 12 again is skipped by the first check.
        /// </summary>
        public virtual long LocationPKID
        {
            get { return _locationPKID; }

            set
            {
                if (_locationPKID != value)
                {
                    if (this.Location != null
                        && this.Location.ID != value)
                    {
                        this.Location = null;
                    }

                    _locationPKID = value;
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
                    if (this.DeviceModel != null
                        && this.DeviceModel.ID != value)
                    {
                        this.DeviceModel = null;
                    }

                    _deviceModelPKID = value;
                }
            }
        }

        /// <summary>
        /// Null counts as a value here: null to null is no change, and setting null while
        /// InitOCMProfile has an ID clears the profile, because that ID and null differ. For key 3
        /// with profile ID 3, setting null leaves both the key and the profile null.
        /// </summary>
        public virtual Nullable<long> InitOCMProfilePKID
        { 
            get
            {
                return _initOCMProfilePKID;
            }

            set
            {
                if (_initOCMProfilePKID != value)
                {
                    if (this.InitOCMProfile != null
                        && this.InitOCMProfile.ID != value)
                    {
                        this.InitOCMProfile = null;
                    }

                    _initOCMProfilePKID = value;
                }
            }
       
        }

        /// <summary>
        /// Uses the same null handling as InitOCMProfilePKID, checked against RecertOCMProfile.
        /// </summary>
        public virtual Nullable<long> RecertOCMProfilePKID
        {
            get { return _recertOCMProfilePKID; }

            set
            {
                if (_recertOCMProfilePKID != value)
                {
                    if (this.RecertOCMProfile != null
                        && this.RecertOCMProfile.ID != value)
                    {
                        this.RecertOCMProfile = null;
                    }

                    _recertOCMProfilePKID = value;
                }
            }
       
        }

        public virtual string Updater
        {
            get;
            set;
        }

        /// <summary>
        /// UpdateTime is nullable, while CreateTime is a plain DateTimeOffset that is
        /// DateTimeOffset.MinValue when unset.
        /// </summary>
        public virtual Nullable<DateTimeOffset> UpdateTime
        {
            get;
            set;
        }

        public virtual DateTimeOffset CreateTime
        {
            get;
            set;
        }

        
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

        public virtual LocationDO Location
        {
            get
            {
                return _location;
            }

            set
            {
                if (!Object.ReferenceEquals(_location, value))
                {
                    _location = value;
                }
            }
        }

        /// <summary>
        /// InitOCMProfile and RecertOCMProfile are separate references, and nothing here stops them
        /// from pointing at the same profile object.
        /// </summary>
        public virtual OCMProfileDO InitOCMProfile
        {
            get
            {
                return _initOCMProfile;
            }

            set
            {
                if (!Object.ReferenceEquals(_initOCMProfile, value))
                {
                    _initOCMProfile = value;
                }
            }
        }

        public virtual OCMProfileDO RecertOCMProfile
        {
            get
            {
                return _recertOCMProfile;
            }

            set
            {
                if (!Object.ReferenceEquals(_recertOCMProfile, value))
                {
                    _recertOCMProfile = value;
                }
            }
        }
    }
}
