/*
 * Holds one criteria subcategory: a code, an optional device model, a group number, and three
 * child collections. The collections hold category links, criteria and attribute definitions.
 * Device model handling matches OCMCriteriaCategoryDO. The nullable key setter drops a DeviceModel
 * whose ID no longer matches, and the DeviceModel setter leaves the key alone.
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
    public class OCMCriteriaSubCategoryDO: BaseDO
    {
        #region Primitive Properties
    
        public virtual string Code
        {
            get;
            set
                ;
        }
    
        public virtual Nullable<long> DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
                // Example: the key is 8 and DeviceModel.ID is 8; setting it to null drops the
                // model and stores null. Setting 8 again when the key is already 8 does nothing.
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
        private Nullable<long> _deviceModelPKID;
    
        public virtual Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }
    
        /// <summary>
        /// Nullable int with no range check, so null and any integer are accepted.
        /// </summary>
        public virtual Nullable<int> Group
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Assigning a model does not copy its ID into DeviceModelPKID.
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

        public virtual ICollection<OCMCriteriaSubCatByCatDO> OCMCriteriaSubCatByCats
        {
            get { return _oCMCriteriaSubCatByCats; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaSubCatByCats, value))
                {
                    _oCMCriteriaSubCatByCats = value;
                }
            }
        }
        private ICollection<OCMCriteriaSubCatByCatDO> _oCMCriteriaSubCatByCats;

        public virtual ICollection<OCMCriteriaDO> OCMCriterias
        {
            get { return _oCMCriterias; }
            set
            {
                if (!ReferenceEquals(_oCMCriterias, value))
                {
                    _oCMCriterias = value;
                }
            }
        }
        private ICollection<OCMCriteriaDO> _oCMCriterias;

        /// <summary>
        /// All three collections start null and are replaced only as a whole. Each
        /// OCMCriteriaSubCatAttributeDO item carries its own CriteriaSubCategoryPKID key, which
        /// this setter does not write.
        /// </summary>
        public virtual ICollection<OCMCriteriaSubCatAttributeDO> OCMCriteriaSubCatAttributes
        {
            get { return _oCMCriteriaSubCatAttributes; }
            set
            {
                if (!ReferenceEquals(_oCMCriteriaSubCatAttributes, value))
                {
                    _oCMCriteriaSubCatAttributes = value;
                }
            }
        }
        private ICollection<OCMCriteriaSubCatAttributeDO> _oCMCriteriaSubCatAttributes;

        #endregion
    }
}
