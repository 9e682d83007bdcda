/*
 * Records one criterion value: code, status, comment, creator and operator identifiers, event and
 * audit times, a credited flag and a subcategory name. It is tied to an optional certification
 * profile and an optional criteria category, with content entries beneath it. Both links have a
 * protected nullable key, so outside code can attach them only through the OCMCertificationProfile
 * and OCMCriteriaCategory objects. Each key setter drops its object when the new key differs from
 * the object's ID. The object setters never write a key. SubcategoryName is plain text, not a link
 * to a subcategory record.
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
    public class OCMCriteriaValueDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Protected and nullable. Example: the key is 12 and the profile's ID is 12; setting 15
        /// nulls OCMCertificationProfile and stores 15. Setting null also drops the profile, unless
        /// its ID is null.
        /// </summary>
        protected virtual Nullable<long> CertificationProfilePKID
        {
            get { return _certificationProfilePKID; }
            set
            {
                if (_certificationProfilePKID != value)
                {
                    if (OCMCertificationProfile != null && OCMCertificationProfile.ID != value)
                    {
                        OCMCertificationProfile = null;
                    }
                    _certificationProfilePKID = value;
                }
            }
        }
        private Nullable<long> _certificationProfilePKID;
    
        public virtual string Code
        {
            get;
            set;
        }
    
        public virtual string Comment
        {
            get;
            set;
        }
    
        public virtual string Status
        {
            get;
            set;
        }
    
        public virtual string CreatorID
        {
            get;
            set;
        }
    
        public virtual string CreatorName
        {
            get;
            set;
        }
    
        /// <summary>
        /// EventDTT, CreateTime and UpdateTime are nullable DateTimeOffset values that keep their
        /// UTC offset, and none of them is filled here.
        /// </summary>
        public virtual Nullable<System.DateTimeOffset> EventDTT
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }
    
        public virtual string Version
        {
            get;
            set;
        }
    
        /// <summary>
        /// Non-nullable, so a new instance starts as false until it is set.
        /// </summary>
        public virtual bool Active
        {
            get;
            set;
        }
    
        public virtual string OperatorID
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
        /// Same check as CertificationProfilePKID, but against OCMCriteriaCategory. It starts null,
        /// so the first non-null write only drops a loaded category whose ID differs.
        /// </summary>
        protected virtual Nullable<long> CriteriaCategoryPKID
        {
            get { return _criteriaCategoryPKID; }
            set
            {
                if (_criteriaCategoryPKID != value)
                {
                    if (OCMCriteriaCategory != null && OCMCriteriaCategory.ID != value)
                    {
                        OCMCriteriaCategory = null;
                    }
                    _criteriaCategoryPKID = value;
                }
            }
        }
        private Nullable<long> _criteriaCategoryPKID;
    
        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public virtual Nullable<bool> Credited
        {
            get;
            set;
        }
    
        public virtual string SubcategoryName
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        public virtual OCMCertificationProfileDO OCMCertificationProfile
        {
            get { return _oCMCertificationProfile; }
            set
            {
                if (!ReferenceEquals(_oCMCertificationProfile, value))
                {
                    _oCMCertificationProfile = value;
                }
            }
        }
        private OCMCertificationProfileDO _oCMCertificationProfile;

        /// <summary>
        /// Starts null. The setter replaces the whole collection and skips the assignment when the
        /// same instance is passed.
        /// </summary>
        public virtual ICollection<OCMCriteriaContentValueDO> OCMCriteriaContentValues
        {
            get { return _oCMCriteriaContentValues; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaContentValues, value))
                {
                    _oCMCriteriaContentValues = value;
                }
            }
        }
        private ICollection<OCMCriteriaContentValueDO> _oCMCriteriaContentValues;

        public virtual OCMCriteriaCategoryDO OCMCriteriaCategory
        {
            get { return _oCMCriteriaCategory; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaCategory, value))
                {
                    _oCMCriteriaCategory = value;
                }
            }
        }
        private OCMCriteriaCategoryDO _oCMCriteriaCategory;

        #endregion
    }
}
