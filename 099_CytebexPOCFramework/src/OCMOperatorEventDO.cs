/*
 * Records one operator event: who created it, when, its status and comment, and the operator,
 * device model, category and subcategory it concerns. It also holds a list of content entries.
 * Only the device model key is paired with an object and guarded by the clear-on-mismatch setter.
 * The operator, category and subcategory keys are plain values, and the subcategory and operator
 * also appear as text codes. Nothing in the class keeps those keys and codes consistent.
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
    public class OCMOperatorEventDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Plain nullable value with no Operator object in this class, so setting it has no side
        /// effect.
        /// </summary>
        public virtual Nullable<long> OperatorPKID
        {
            get;
            set
                ;
        }
    
        public virtual long DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
                // Example: the key is 4 and DeviceModel.ID is 4; setting 6 nulls DeviceModel and
                // stores 6. Setting DeviceModel to another model does not change this key.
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
    
        /// <summary>
        /// Non-nullable, while CriteriaSubCategoryPKID below is nullable. Every event therefore
        /// carries a category number (0 if unset) but may have no subcategory.
        /// </summary>
        public virtual long CriteriaCategoryPKID
        {
            get;
            set;
        }
    
        public virtual Nullable<long> CriteriaSubCategoryPKID
        {
            get;
            set;
        }
    
        /// <summary>
        /// Non-nullable, so an unset value is default(DateTimeOffset), not null. EventTime is the
        /// separate nullable time.
        /// </summary>
        public virtual System.DateTimeOffset CreateTime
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
    
        public virtual string Status
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> EventTime
        {
            get;
            set;
        }
    
        public virtual string Comment
        {
            get;
            set;
        }
    
        public virtual string CriteriaSubCategoryCode
        {
            get;
            set;
        }
    
        public virtual string OperatorID
        {
            get;
            set;
        }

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
        /// Starts null until assigned. Each OCMOperatorEventContentDO item carries its own
        /// OperatorEventPKID, which this setter does not write.
        /// </summary>
        public virtual ICollection<OCMOperatorEventContentDO> OCMOperatorEventContents
        {
            get { return _oCMOperatorEventContents; }
            set
            {
                if (!ReferenceEquals(_oCMOperatorEventContents, value))
                {
                    _oCMOperatorEventContents = value;
                }
            }
        }
        private ICollection<OCMOperatorEventContentDO> _oCMOperatorEventContents;

        #endregion
    }
}
