/*
 * Ties a stored value to a criterion and to a sub-category attribute, each held both as a long key
 * and as a loaded object. Only the key setters reconcile a key with its object. The object setters
 * swap references without reading or writing the keys, so assigning objects directly can leave a
 * key pointing at a different ID than the loaded object. Value and CreateTime carry no checks.
 */
using System;


namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The value given for one attribute of one competency criterion. Value is stored as a string.
    /// </summary>
    public class OCMCriteriaAttributeValueDO : BaseDO
    {
        private long _criteriaPKID;
        private long _criteriaSubCatAttributePKID;

        private OCMCriteriaSubCatAttributeDO _oCMCriteriaSubCatAttribute;
        private OCMCriteriaDO _oCMCriteria;

        /// <summary>
        /// Public key. Setting an ID that differs from OCMCriteria.ID clears OCMCriteria.
        /// </summary>
        public virtual long CriteriaPKID
        {
            get { return _criteriaPKID; }

            set
            {
                // Equal values skip the whole block, so re-setting the current key never clears
                // OCMCriteria, even when that object's ID differs from the key.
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

        /// <summary>
        /// Setting an ID that differs from OCMCriteriaSubCatAttribute.ID clears that reference.
        /// </summary>
        public virtual long CriteriaSubCatAttributePKID
        {
            get { return _criteriaSubCatAttributePKID; }

            set
            {
                if (_criteriaSubCatAttributePKID != value)
                {
                    if (this.OCMCriteriaSubCatAttribute != null
                        && this.OCMCriteriaSubCatAttribute.ID != value)
                    {
                        this.OCMCriteriaSubCatAttribute = null;
                    }

                    _criteriaSubCatAttributePKID = value;
                }
            }
        }

        /// <summary>
        /// Null and empty strings are accepted as given. No format check ties Value to the kind of
        /// attribute it belongs to.
        /// </summary>
        public virtual string Value
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        public virtual OCMCriteriaSubCatAttributeDO OCMCriteriaSubCatAttribute
        {
            get
            {
                return _oCMCriteriaSubCatAttribute;
            }

            set
            {
                // Assigning null clears the reference but keeps CriteriaSubCatAttributePKID, so
                // the key can still name an attribute that is no longer loaded.
                if (!Object.ReferenceEquals(_oCMCriteriaSubCatAttribute, value))
                {
                    _oCMCriteriaSubCatAttribute = value;
                }
            }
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
    }
}
