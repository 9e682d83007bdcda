/*
 * Describes one criterion tied to a category, a subcategory and a device model, with version and
 * audit fields. It also links to attribute values and per-profile rows. Each of the three links is
 * stored twice, as a non-nullable long key and as a navigation object. Every key setter checks its
 * own object and sets it to null when that object's ID differs from the new key, so after a key
 * write the two cannot disagree. The object setters only swap the reference and never write a key.
 * If an object is assigned first and its key is later set to a different number, the object is
 * lost.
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
    public class OCMCriteriaDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Example: the key is 3 and OCMCriteriaCategory.ID is 3; setting 4 nulls the category and
        /// stores 4. If the field is 0 and the loaded category's ID is 3, setting 3 keeps the
        /// category.
        /// </summary>
        public virtual long CriteriaCategoryPKID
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
        private long _criteriaCategoryPKID;
    
        /// <summary>
        /// Same check as CriteriaCategoryPKID, but against OCMCriteriaSubCategory. Changing one key
        /// never drops the other key's object.
        /// </summary>
        public virtual long CriteriaSubCategoryPKID
        {
            get { return _criteriaSubCategoryPKID; }
            set
            {
                if (_criteriaSubCategoryPKID != value)
                {
                    if (OCMCriteriaSubCategory != null && OCMCriteriaSubCategory.ID != value)
                    {
                        OCMCriteriaSubCategory = null;
                    }
                    _criteriaSubCategoryPKID = value;
                }
            }
        }
        private long _criteriaSubCategoryPKID;
    
        public virtual string Version
        {
            get;
            set;
        }
    
        /// <summary>
        /// This key is a long, unlike the nullable DeviceModelPKID on the category and subcategory
        /// classes. Every criterion therefore carries a device model number, which is 0 until set.
        /// </summary>
        public virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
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
    
        public virtual string Updater
        {
            get;
            set;
        }
    
        /// <summary>
        /// UpdateTime and CreateTime are nullable, and nothing in this class fills them.
        /// </summary>
        public virtual Nullable<System.DateTimeOffset> UpdateTime
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Assigning a different model leaves DeviceModelPKID unchanged. Reassigning the same
        /// instance is skipped by the reference check.
        /// </summary>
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

        public virtual OCMCriteriaSubCategoryDO OCMCriteriaSubCategory
        {
            get { return _oCMCriteriaSubCategory; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaSubCategory, value))
                {
                    _oCMCriteriaSubCategory = value;
                }
            }
        }
        private OCMCriteriaSubCategoryDO _oCMCriteriaSubCategory;

        /// <summary>
        /// Both collections start null and are only ever replaced as a whole. The setter neither
        /// copies nor merges items.
        /// </summary>
        public virtual ICollection<OCMCriteriaAttributeValueDO> OCMCriteriaAttributeValues
        {
            get { return _oCMCriteriaAttributeValues; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaAttributeValues, value))
                {
                    _oCMCriteriaAttributeValues = value;
                }
            }
        }
        private ICollection<OCMCriteriaAttributeValueDO> _oCMCriteriaAttributeValues;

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

        #endregion
    }
}
