/*
 * Defines one attribute of a criteria subcategory: its code, value type and field, a multi-select
 * marker, display order, and names used for a validator lookup. It links up to a subcategory
 * through a key and a navigation object. It links down to the attribute values recorded against
 * it. MultiSelect, ValueType and the validator fields are plain strings with no parsing or checks
 * here, so their allowed values depend on the code that reads them.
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
    public class OCMCriteriaSubCatAttributeDO: BaseDO
    {
        #region Primitive Properties
    
        public virtual string Code
        {
            get;
            set;
        }
    
        /// <summary>
        /// Stored as a string, not a bool. This class gives no meaning to its contents.
        /// </summary>
        public virtual string MultiSelect
        {
            get;
            set;
        }
    
        public virtual string OptionDOType
        {
            get;
            set;
        }
    
        /// <summary>
        /// ValidatorObjectName, ValidatorColName and ValidatorRowKey are stored independently, and
        /// nothing here requires them to be set together.
        /// </summary>
        public virtual string ValidatorObjectName
        {
            get;
            set;
        }
    
        public virtual string ValidatorColName
        {
            get;
            set;
        }
    
        public virtual string ValidatorRowKey
        {
            get;
            set;
        }
    
        /// <summary>
        /// Setting a number other than the loaded subcategory's ID sets OCMCriteriaSubCategory to
        /// null before the value is stored. Assigning the object later does not update this key,
        /// which starts at 0.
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
    
        public virtual string ValueType
        {
            get;
            set;
        }
    
        public virtual string ValueField
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }
    
        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public virtual Nullable<bool> IsMappingKey
        {
            get;
            set;
        }
    
        /// <summary>
        /// Nullable with no range check. Ordering among attributes with a null or repeated value is
        /// not decided here.
        /// </summary>
        public virtual Nullable<int> DisplayOrder
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Starts null until assigned. The setter replaces the collection only when a different
        /// instance is passed.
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
