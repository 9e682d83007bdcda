/*
 * Holds one criteria category record: a code, an active flag, an optional device model, and two
 * collections of related rows. Members are virtual, so a derived class such as an Entity Framework
 * proxy can override them. The device model is stored twice, as the nullable DeviceModelPKID key
 * and as the DeviceModel object. The key setter drops a loaded DeviceModel whose ID no longer
 * matches the new key. The DeviceModel setter never touches the key, so linking a model through
 * the object alone leaves DeviceModelPKID as it was.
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
    public class OCMCriteriaCategoryDO: BaseDO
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
                // Only a real change goes further. Example: the key is 5 and DeviceModel.ID is 5;
                // setting 7 sets DeviceModel to null and stores 7. Setting null while a model is
                // loaded also drops the model, unless that model's ID is null.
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
    
        public virtual bool Active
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
        /// Both collections start null, and nothing here creates them. The setter replaces the
        /// whole collection and skips the assignment when the same instance is passed.
        /// </summary>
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

        #endregion
    }
}
