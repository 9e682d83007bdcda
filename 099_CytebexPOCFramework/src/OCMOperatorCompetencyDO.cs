/*
 * Ties one operator to a device model and to two OCMProfileDO links, with tracking start and end
 * times, audit fields and a source string per profile. One profile link goes through ProfilePKID
 * and OCMProfile, the other through RecertProfilePKID and OCMRecertProfile. The operator key and
 * both profile keys use setters that drop their matching object when the key changes to a
 * different ID. DeviceModelPKID is a plain value with no object behind it in this class. Object
 * setters never update keys, so an object assigned after its key keeps its own ID, which may
 * differ from the key.
 */
using System;
using System.ServiceModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Cytebex.POC.Framework
{
    public class OCMOperatorCompetencyDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Plain long with no navigation object here, so changing it clears nothing.
        /// </summary>
        public virtual long DeviceModelPKID
        {
            get;
            set;
        }
    
        /// <summary>
        /// Non-nullable, so an unset operator key is 0. Example: the key is 2 and Operator.ID is 2;
        /// setting 9 nulls Operator and stores 9.
        /// </summary>
        public virtual long OperatorPKID
        {
            get { return _operatorPKID; }
            set
            {
                if (_operatorPKID != value)
                {
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _operatorPKID = value;
                }
            }
        }
        private long _operatorPKID;
    
        /// <summary>
        /// Nullable. Setting null drops a loaded OCMProfile unless that profile's ID is null.
        /// </summary>
        public virtual Nullable<long> ProfilePKID
        {
            get { return _profilePKID; }
            set
            {
                if (_profilePKID != value)
                {
                    if (OCMProfile != null && OCMProfile.ID != value)
                    {
                        OCMProfile = null;
                    }
                    _profilePKID = value;
                }
            }
        }
        private Nullable<long> _profilePKID;
    
        /// <summary>
        /// Both tracking times are nullable, and nothing here keeps the end after the start.
        /// </summary>
        public virtual Nullable<System.DateTimeOffset> TrackingStartDate
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> TrackingEndDate
        {
            get;
            set;
        }
    
        public virtual string Updater
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> UpdateTime
        {
            get;
            set;
        }
    
        /// <summary>
        /// Non-nullable, unlike UpdateTime, so an unset value is default(DateTimeOffset) rather
        /// than null.
        /// </summary>
        public virtual System.DateTimeOffset CreateTime
        {
            get;
            set;
        }
    
        public virtual string ProfileSource
        {
            get;
            set;
        }
    
        /// <summary>
        /// Checked only against OCMRecertProfile, never OCMProfile, so both keys may hold the same
        /// number.
        /// </summary>
        public virtual Nullable<long> RecertProfilePKID
        {
            get { return _recertProfilePKID; }
            set
            {
                if (_recertProfilePKID != value)
                {
                    if (OCMRecertProfile != null && OCMRecertProfile.ID != value)
                    {
                        OCMRecertProfile = null;
                    }
                    _recertProfilePKID = value;
                }
            }
        }
        private Nullable<long> _recertProfilePKID;
    
        public virtual string RecertProfileSource
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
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
        private OperatorDO _operator;

        public virtual OCMProfileDO OCMProfile
        {
            get { return _oCMProfile; }
            set
            {
                if (!ReferenceEquals(_oCMProfile, value))
                {
                    _oCMProfile = value;
                }
            }
        }
        private OCMProfileDO _oCMProfile;

        /// <summary>
        /// A second OCMProfileDO reference stored apart from OCMProfile. The two may point at the
        /// same profile or at different ones.
        /// </summary>
        public virtual OCMProfileDO OCMRecertProfile
        {
            get { return _oCMRecertProfile; }
            set
            {
                if (!ReferenceEquals(_oCMRecertProfile, value))
                {
                    _oCMRecertProfile = value;
                }
            }
        }
        private OCMProfileDO _oCMRecertProfile;

        #endregion
    }
}
