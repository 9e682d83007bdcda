using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Links an operator to a location the operator works at, with the device type the link is for.
    /// CUDCode tells whether the link was added, changed or deleted since the last download.
    /// </summary>
    public class OperatorByLocationDO : BaseDO
    {
        #region Primitive properties

        public virtual Nullable<short> CUDCode { get; set; }

        public virtual Guid OperatorByLocationGuid { get; set; }

        public virtual Nullable<DateTimeOffset> StartDate { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual Nullable<DateTimeOffset> UpdateTime { get; set; }

        private Nullable<long> _userPKID;
        public virtual Nullable<long> UserPKID
        {
            get { return _userPKID; }
            set
            {
                if (_userPKID != value)
                {
                    // A loaded Operator whose ID differs from the new key is dropped.
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _userPKID = value;
                }
            }
        }

        private Nullable<long> _facilityLocPKID;
        public virtual Nullable<long> FacilityLocPKID
        {
            get { return _facilityLocPKID; }
            set
            {
                if (_facilityLocPKID != value)
                {
                    // A loaded FacilityLocation whose ID differs from the new key is dropped.
                    if (FacilityLocation != null && FacilityLocation.ID != value)
                    {
                        FacilityLocation = null;
                    }
                    _facilityLocPKID = value;
                }
            }
        }

        private Nullable<long> _locationPKID;
        public virtual Nullable<long> LocationPKID
        {
            get { return _locationPKID; }
            set
            {
                if (_locationPKID != value)
                {
                    // A loaded Location whose ID differs from the new key is dropped.
                    if (Location != null && Location.ID != value)
                    {
                        Location = null;
                    }
                    _locationPKID = value;
                }
            }
        }

        private Nullable<long> _deviceTypePKID;
        protected virtual Nullable<long> DeviceTypePKID
        {
            get { return _deviceTypePKID; }
            set
            {
                if (_deviceTypePKID != value)
                {
                    // A loaded DeviceType whose ID differs from the new key is dropped.
                    if (DeviceType != null && DeviceType.ID != value)
                    {
                        DeviceType = null;
                    }
                    _deviceTypePKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private OperatorDO _operator;
        public virtual OperatorDO Operator
        {
            get { return _operator; }
            set
            {
                if (!ReferenceEquals(_operator, value))
                {
                    _operator = value;
                }
            }
        }

        private LocationDO _facilityLocation;
        public virtual LocationDO FacilityLocation
        {
            get { return _facilityLocation; }
            set
            {
                if (!ReferenceEquals(_facilityLocation, value))
                {
                    _facilityLocation = value;
                }
            }
        }

        private LocationDO _location;
        public virtual LocationDO Location
        {
            get { return _location; }
            set
            {
                if (!ReferenceEquals(_location, value))
                {
                    _location = value;
                }
            }
        }

        private DeviceTypeDO _deviceType;
        public virtual DeviceTypeDO DeviceType
        {
            get { return _deviceType; }
            set
            {
                if (!ReferenceEquals(_deviceType, value))
                {
                    _deviceType = value;
                }
            }
        }

        #endregion
    }
}
