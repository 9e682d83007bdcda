/*
 * Describes one profile for a device model: version, phase, interval and credit window numbers,
 * default and auto-certification flags, and audit fields. It has an optional link to another
 * OCMProfileDO and a LinkedProfiles collection of the same type. It also holds collections of
 * locations and location-profile rows, each split into initial and recert sets. Further
 * collections hold criteria-by-profile rows and two separate sets of operator competencies.
 * DeviceModelPKID and LinkedProfileID use setters that drop their object when the key moves to
 * another ID. The object setters and every collection setter only swap references, and nothing
 * here fills a collection.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Cytebex.POC.Framework
{
    public class OCMProfileDO: BaseDO
    {
        #region Primitive Properties
    
        public virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
                // Non-nullable, so a profile with no device model set carries 0. A change to a
                // value other than DeviceModel.ID sets DeviceModel to null first.
                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null && DeviceModel.ID != value)
                    {
                        DeviceModel = null;
                    }
                    _deviceModelPKID = value;
                }
            }
        }
        private long _deviceModelPKID;
    
        public virtual string Comment
        {
            get;
            set;
        }
    
        /// <summary>
        /// Nullable int here, whereas OCMCriteriaDO.Version is a string.
        /// </summary>
        public virtual Nullable<int> Version
        {
            get;
            set;
        }
    
        public virtual string CertPhase
        {
            get;
            set;
        }
    
        /// <summary>
        /// Nullable, so an unset value stays distinct from false. AutoCertEnabled below is a plain
        /// bool that starts false.
        /// </summary>
        public virtual Nullable<bool> IsOrganizationDefault
        {
            get;
            set;
        }
    
        public virtual bool AutoCertEnabled
        {
            get;
            set;
        }
    
        public virtual string Updater
        {
            get;
            set;
        }
    
        /// <summary>
        /// UpdateTime and CreateTime are non-nullable, so an unset value is default(DateTimeOffset)
        /// rather than null.
        /// </summary>
        public virtual System.DateTimeOffset UpdateTime
        {
            get;
            set;
        }
    
        public virtual System.DateTimeOffset CreateTime
        {
            get;
            set;
        }
    
        /// <summary>
        /// Plain int with no range check, so it is 0 until set. CreditWindow, by contrast, may be
        /// null.
        /// </summary>
        public virtual int CertInterval
        {
            get;
            set;
        }
    
        public virtual Nullable<int> CreditWindow
        {
            get;
            set;
        }
    
        public virtual Nullable<long> LinkedProfileID
        {
            get { return _linkedProfileID; }
            set
            {
                // Self-reference to another OCMProfileDO. Example: the key is 20 and
                // LinkedProfile.ID is 20; setting 21 nulls LinkedProfile and stores 21. Nothing
                // stops the key from equalling this profile's own ID.
                if (_linkedProfileID != value)
                {
                    if (LinkedProfile != null && LinkedProfile.ID != value)
                    {
                        LinkedProfile = null;
                    }
                    _linkedProfileID = value;
                }
            }
        }
        private Nullable<long> _linkedProfileID;

        #endregion
        #region Navigation Properties
    
        public virtual DeviceModelDO DeviceModel
        {
            get { return _deviceModel; }
            set
            {
                if (!ReferenceEquals(_deviceModel, value))
                {
                    _deviceModel = value;
                }
            }
        }
        private DeviceModelDO _deviceModel;

        /// <summary>
        /// InitCertLocations and RecertLocations are separate sets of LocationDO. A location may
        /// appear in both, since nothing here compares them.
        /// </summary>
        public virtual ICollection<LocationDO> InitCertLocations
        {
            get { return _InitCertLocations; }
            set
            {
                if (!ReferenceEquals(_InitCertLocations, value))
                {
                    _InitCertLocations = value;
                }
            }
        }
        private ICollection<LocationDO> _InitCertLocations;

        public virtual ICollection<LocationDO> RecertLocations
        {
            get { return _RecertLocations; }
            set
            {
                if (!ReferenceEquals(_RecertLocations, value))
                {
                    _RecertLocations = value;
                }
            }
        }
        private ICollection<LocationDO> _RecertLocations;

        public virtual ICollection<OCMCriteriaByProfileDO> OCMCriteriaByProfiles
        {
            get { return _oCMCriteriaByProfiles; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaByProfiles, value))
                {
                    _oCMCriteriaByProfiles = value;
                }
            }
        }
        private ICollection<OCMCriteriaByProfileDO> _oCMCriteriaByProfiles;

        /// <summary>
        /// Setting this collection touches neither LinkedProfile nor LinkedProfileID. Setting
        /// LinkedProfile does not add this profile to the other profile's collection.
        /// </summary>
        public virtual ICollection<OCMProfileDO> LinkedProfiles
        {
            get { return _LinkedProfiles; }
            set
            {
                if (!ReferenceEquals(_LinkedProfiles, value))
                {
                    _LinkedProfiles = value;
                }
            }
        }
        private ICollection<OCMProfileDO> _LinkedProfiles;

        public virtual OCMProfileDO LinkedProfile
        {
            get { return _linkedProfile; }
            set
            {
                if (!ReferenceEquals(_linkedProfile, value))
                {
                    _linkedProfile = value;
                }
            }
        }
        private OCMProfileDO _linkedProfile;

        /// <summary>
        /// OCMOperatorCompetencyDO holds two OCMProfileDO references, OCMProfile and
        /// OCMRecertProfile. This class holds two collections of that type, OperatorCompetencies
        /// and RecertOperatorCompetencies, kept apart and never filled here.
        /// </summary>
        public virtual ICollection<OCMOperatorCompetencyDO> OperatorCompetencies
        {
            get { return _OperatorCompetencies; }
            set
            {
                if (!ReferenceEquals(_OperatorCompetencies, value))
                {
                    _OperatorCompetencies = value;
                }
            }
        }
        private ICollection<OCMOperatorCompetencyDO> _OperatorCompetencies;

        public virtual ICollection<OCMOperatorCompetencyDO> RecertOperatorCompetencies
        {
            get { return _RecertOperatorCompetencies; }
            set
            {
                if (!ReferenceEquals(_RecertOperatorCompetencies, value))
                {
                    _RecertOperatorCompetencies = value;
                }
            }
        }
        private ICollection<OCMOperatorCompetencyDO> _RecertOperatorCompetencies;

        /// <summary>
        /// Typed LocationOCMProfileDO and split like the location sets. The initial and recert
        /// collections are stored and replaced independently.
        /// </summary>
        public virtual ICollection<LocationOCMProfileDO> InitLocationOCMProfiles
        {
            get { return _InitLocationOCMProfiles; }
            set
            {
                if (!ReferenceEquals(_InitLocationOCMProfiles, value))
                {
                    _InitLocationOCMProfiles = value;
                }
            }
        }
        private ICollection<LocationOCMProfileDO> _InitLocationOCMProfiles;

        public virtual ICollection<LocationOCMProfileDO> RecertLocationOCMProfiles
        {
            get { return _RecertLocationOCMProfiles; }
            set
            {
                if (!ReferenceEquals(_RecertLocationOCMProfiles, value))
                {
                    _RecertLocationOCMProfiles = value;
                }
            }
        }
        private ICollection<LocationOCMProfileDO> _RecertLocationOCMProfiles;

        #endregion
    }
}
