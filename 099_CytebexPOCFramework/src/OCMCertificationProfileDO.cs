/*
 * Stores one certification-to-profile link with its certifier and audit fields. The two protected
 * keys pair with the Certification and OCMProfile objects. A key setter drops its paired object
 * when that object's ID no longer matches the new key. The object setters and the criteria-value
 * collection setter only replace references and never read or write the keys. Every other member
 * is an auto-property with no validation, so null, empty or out-of-order values are stored as
 * given.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A certification attached to a competency profile, with its validity window and criteria
    /// values.
    /// </summary>
    public class OCMCertificationProfileDO : BaseDO
    {
        private long _profilePKID;
        private long _certificationPKID;

        private CertificationDO _certification;
        private OCMProfileDO _oCMProfile;

        private ICollection<OCMCriteriaValueDO> _oCMCriteriaValues;

        /// <summary>
        /// A key that differs from OCMProfile.ID clears OCMProfile.
        /// </summary>
        protected virtual long ProfilePKID
        {
            get { return _profilePKID; }

            set
            {
                if (_profilePKID != value)
                {
                    // The object is cleared before the new key is stored, and only when an object
                    // is loaded. With OCMProfile null, setting the key to 4 just stores 4.
                    if (this.OCMProfile != null
                        && this.OCMProfile.ID != value)
                    {
                        this.OCMProfile = null;
                    }

                    _profilePKID = value;
                }
            }
        }

        /// <summary>
        /// A key that differs from Certification.ID clears Certification.
        /// </summary>
        protected virtual long CertificationPKID
        {
            get { return _certificationPKID; }

            set
            {
                if (_certificationPKID != value)
                {
                    if (this.Certification != null
                        && this.Certification.ID != value)
                    {
                        this.Certification = null;
                    }

                    _certificationPKID = value;
                }
            }
        }

        public virtual string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Both dates are nullable and nothing here checks that the start comes before the end.
        /// </summary>
        public virtual Nullable<DateTime> CertStartDate
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> CertEndDate
        {
            get;
            set;
        }

        /// <summary>
        /// AutoCertified is a non-nullable bool, so a row that never sets it reads false. Nothing
        /// links it to the CertifiedBy text.
        /// </summary>
        public virtual bool AutoCertified
        {
            get;
            set;
        }

        public virtual string CertifiedBy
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
        /// UpdateTime and the two certificate dates are DateTime values without an offset, while
        /// CreateTime is a DateTimeOffset. Compare them only after bringing them to a common basis.
        /// </summary>
        public virtual Nullable<DateTime> UpdateTime
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        
        public virtual CertificationDO Certification
        {
            get
            {
                return _certification;
            }

            set
            {
                // Assigning a Certification leaves CertificationPKID untouched. Example: with the
                // key at 2, assigning an object with ID 6 keeps the key at 2. Setting the key to 2
                // again is skipped, so the mismatch stays until the key is set to 6. At that point
                // the object is kept, because its ID equals the new key.
                if (!Object.ReferenceEquals(_certification, value))
                {
                    _certification = value;
                }
            }
        }

        public virtual OCMProfileDO OCMProfile
        {
            get
            {
                return _oCMProfile;
            }

            set
            {
                if (!Object.ReferenceEquals(_oCMProfile, value))
                {
                    _oCMProfile = value;
                }
            }
        }

        /// <summary>
        /// Starts null. The setter replaces the collection reference without copying.
        /// </summary>
        public virtual ICollection<OCMCriteriaValueDO> OCMCriteriaValues
        {
            get
            {
                return _oCMCriteriaValues;
            }

            set
            {
                if (!Object.ReferenceEquals(_oCMCriteriaValues, value))
                {
                    _oCMCriteriaValues = value;
                }
            }
        }
    }
}
