/*
 * Holds one content entry, made of a prompt, content text and a content ID, under a criteria value
 * record. The owning value is kept as a protected key plus the public OCMCriteriaValue object.
 * Outside code can set the link only through the object, and setting the object does not change
 * the key.
 */
using System;
using System.ServiceModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Cytebex.POC.Framework
{
    public class OCMCriteriaContentValueDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Protected, so only this class or a subclass can write it. The key is a non-nullable long
        /// and starts at 0. Changing it to anything other than the loaded OCMCriteriaValue's ID
        /// sets that object to null.
        /// </summary>
        protected virtual long CriteriaValuePKID
        {
            get { return _criteriaValuePKID; }
            set
            {
                if (_criteriaValuePKID != value)
                {
                    if (OCMCriteriaValue != null && OCMCriteriaValue.ID != value)
                    {
                        OCMCriteriaValue = null;
                    }
                    _criteriaValuePKID = value;
                }
            }
        }
        private long _criteriaValuePKID;
    
        public virtual string Prompt
        {
            get;
            set;
        }
    
        public virtual string Content
        {
            get;
            set;
        }
    
        public virtual string ContentID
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
        /// The check is by reference only, so an equal but distinct instance still replaces the
        /// stored object.
        /// </summary>
        public virtual OCMCriteriaValueDO OCMCriteriaValue
        {
            get { return _oCMCriteriaValue; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaValue, value))
                {
                    _oCMCriteriaValue = value;
                }
            }
        }
        private OCMCriteriaValueDO _oCMCriteriaValue;

        #endregion
    }
}
