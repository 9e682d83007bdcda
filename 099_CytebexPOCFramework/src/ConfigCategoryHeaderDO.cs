/*
 * Holds one configuration category header: a comment, update and creation times, a localize flag,
 * a version, a factory-default flag and a user name. It is tied to a device model, a category item
 * and a config status, and it owns the category values and profile-category links that reference
 * it. Each single association is a protected key plus a public reference, and a key change clears
 * a loaded reference with a different ID. A new instance starts with UpdateTime at construction
 * time and ConfigStatusPKID at 3 with ConfigStatus null. Until a status object is assigned, only
 * the key carries the status.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
public

      class ConfigCategoryHeaderDO : BaseDO
      {       
                  #region Attributes

             #region Comment

         String _Comment;
        public virtual String Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        #endregion Comment

        /// <summary>
        /// Set to DateTimeOffset.Now when the object is created, so a new header carries a
        /// timestamp without the caller setting one. Nothing in this class refreshes it when other
        /// properties change later.
        /// </summary>
        private Nullable<DateTimeOffset> _UpdateTime = DateTimeOffset.Now;
        public virtual Nullable<DateTimeOffset> UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

              public virtual Nullable<Boolean> Localize { get; set; }

              /// <summary>
              /// Plain value: nothing in this class increments it when the header's other
              /// properties change.
              /// </summary>
              public virtual Int32 Version { get; set; }

              public virtual DateTimeOffset? CreateTime { get; set; }

              public virtual Boolean IsFactoryDefault { get; set; }

              public virtual string User { get; set; }
                    #endregion Attributes
   
        #region Association Fields
        
	        private Int64 _deviceModelPKID;
	       
      protected virtual System.Int64 DeviceModelPKID { 
                    get { return _deviceModelPKID;  }
                    set
                    {              	   
                       // A key set to its current value returns here, so the reference check below
                       // runs only on a real change.
                       if (_deviceModelPKID != value)
                       {
                          // Example: DeviceModel is loaded with ID 4 and the key changes from 4 to
                          // 6, so the reference is set to null and the key becomes 6.
                          if (DeviceModel != null && DeviceModel.ID != value)
                          {
                              DeviceModel = null;
                          }
                          
                          _deviceModelPKID = value;
                       }
                        
                    }                    
                      }
	        private Int64 _configCategoryItemPKID;
	       
      protected virtual System.Int64 ConfigCategoryItemPKID { 
                    get { return _configCategoryItemPKID;  }
                    set
                    {              	   
                       if (_configCategoryItemPKID != value)
                       {
                          // The same rule applies to the category item: a loaded item whose ID
                          // differs from the new key is dropped before the key is stored.
                          if (ConfigCategoryItem != null && ConfigCategoryItem.ID != value)
                          {
                              ConfigCategoryItem = null;
                          }
                          
                          _configCategoryItemPKID = value;
                       }
                        
                    }                    
                      }
		private ConfigCategoryItemDO _configCategoryItem;
        public virtual ConfigCategoryItemDO ConfigCategoryItem
        {
          get { return _configCategoryItem; }
          set
          {
                   if (!ReferenceEquals(_configCategoryItem, value))
                   {                         
                       _configCategoryItem = value;                     
                   }			  
          }
        }
		private DeviceModelDO _deviceModel;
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

        /// <summary>
        /// Stored as passed, even null. The items are not given a back reference to this header.
        /// </summary>
        private ICollection<ConfigProfileCategoryDO> _configProfileCategories;
        public virtual ICollection<ConfigProfileCategoryDO> ConfigProfileCategories
        {
            get { return _configProfileCategories; }
            set
            {
                if (!ReferenceEquals(_configProfileCategories, value))
                {
                        _configProfileCategories = value;                    

                }              
            }
        }
	    /// <summary>
	    /// Starts at 3 as the initial status key. The ConfigStatus reference is still null then, so
	    /// the setter's mismatch check cannot clear anything until a status object is assigned.
	    /// </summary>
	    private Int64 _configStatusPKID = 3L;
	       
      protected virtual System.Int64 ConfigStatusPKID { 
                    get { return _configStatusPKID;  }
                    set
                    {              	   
                       if (_configStatusPKID != value)
                       {
                          // On a new instance, setting the key to 3 is not a change and returns at
                          // the outer check, so this line is not reached.
                          if (ConfigStatus != null && ConfigStatus.ID != value)
                          {
                              ConfigStatus = null;
                          }
                          
                          _configStatusPKID = value;
                       }
                        
                    }                    
                      }
		private ConfigStatusDO _configStatus;
        public virtual ConfigStatusDO ConfigStatus
        {
          get { return _configStatus; }
          set
          {
                   // Assigning ConfigStatus does not move ConfigStatusPKID from its current value,
                   // so the two can differ until the key is set.
                   if (!ReferenceEquals(_configStatus, value))
                   {                         
                       _configStatus = value;                     
                   }			  
          }
        }

        /// <summary>
        /// Stored by reference, null allowed. The setter does not point each value's
        /// ConfigCategoryHeader back at this header.
        /// </summary>
        private ICollection<ConfigCategoryValueDO> _configCategoryValues;
        public virtual ICollection<ConfigCategoryValueDO> ConfigCategoryValues
        {
            get { return _configCategoryValues; }
            set
            {
                if (!ReferenceEquals(_configCategoryValues, value))
                {
                        _configCategoryValues = value;                    

                }              
            }
        }

        #endregion Association Fields

      }

}
