/*
 * Keeps a criterion-to-profile pairing as two long keys alongside the two loaded objects, with a
 * nullable CreateTime. Only the key setters reconcile each pair. The object setters swap
 * references without reading or writing the keys, so assigning objects directly can leave keys and
 * objects disagreeing until each key is set to the new object's ID.
 */
using System;


namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Join row linking a criterion to a competency profile. Both keys are public and clear their
    /// object when it no longer matches.
    /// </summary>
    public class OCMCriteriaByProfileDO : BaseDO
    {
        private long _criteriaPKID;

        private long _profilePKID;

        private OCMCriteriaDO _oCMCriteria;
        private OCMProfileDO _oCMProfile;


        public virtual long CriteriaPKID
        {
            get { return _criteriaPKID; }

            set
            {
                // Example: with the key at 10 and OCMCriteria.ID at 10, setting 12 drops
                // OCMCriteria and stores 12. Had OCMCriteria.ID been 12, the object would be kept
                // and the key would become 12.
                if (_criteriaPKID != value)
                {
                    if (this.OCMCriteria != null
                        && this.OCMCriteria.ID != value)
                    {
                        this.OCMCriteria = null;
                    }

                    _criteriaPKID = value;
                }
            }
        }

        public virtual long ProfilePKID
        {
            get { return _profilePKID; }

            set
            {
                if (_profilePKID != value)
                {
                    if (this.OCMProfile != null
                        && this.OCMProfile.ID != value)
                    {
                        this.OCMProfile = null;
                    }

                    _profilePKID = value;
                }
            }
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        public virtual OCMCriteriaDO OCMCriteria
        {
            get
            {
                return _oCMCriteria;
            }

            set
            {
                if (!Object.ReferenceEquals(_oCMCriteria, value))
                {
                    _oCMCriteria = value;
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
                // Assigning the same instance is skipped. Assigning a different one, or null,
                // leaves ProfilePKID unchanged.
                if (!Object.ReferenceEquals(_oCMProfile, value))
                {
                    _oCMProfile = value;
                }
            }
        }
      
    }
}
