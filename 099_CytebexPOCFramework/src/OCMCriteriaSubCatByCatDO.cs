/*
 * Joins one criteria category to one criteria subcategory. It is the element type of the
 * OCMCriteriaSubCatByCats collections on both OCMCriteriaCategoryDO and OCMCriteriaSubCategoryDO.
 * Both keys are protected, so outside code connects the two sides only through the
 * OCMCriteriaCategory and OCMCriteriaSubCategory objects. Those object setters leave the keys as
 * they were.
 */
using System;
using System.ServiceModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Cytebex.POC.Framework
{
    public class OCMCriteriaSubCatByCatDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Protected and non-nullable, so it starts at 0. Changing it to a number other than the
        /// loaded category's ID sets OCMCriteriaCategory to null before the value is stored.
        /// </summary>
        protected virtual long CriteriaCategoryPKID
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
        /// Same check, but against OCMCriteriaSubCategory. The two keys are handled independently,
        /// so changing one never drops the other object.
        /// </summary>
        protected virtual long CriteriaSubCategoryPKID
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
    
        public virtual Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// The check is by reference only, so an equal but distinct instance still replaces the
        /// stored category.
        /// </summary>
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

        #endregion
    }
}
