/*
 * Holds one configured value within a category header: an instrument code, display text, a
 * creation time and a flag for whether the value may change state. It is linked to its header, to
 * a device model config item and to an optional config item option. Each association is a
 * protected key plus a public reference, and changing a key drops a loaded reference whose ID
 * differs. The option key is nullable, so a value can exist without any chosen option.
 */
using System;

namespace Cytebex.POC.Framework
{
public

      class ConfigCategoryValueDO : BaseDO
      {       
                  #region Attributes

                 
        #region InstCode

        /// <summary>
        /// Given an initial value, so a new instance reads a non-null InstCode until a caller
        /// assigns null.
        /// </summary>
        String _InstCode = "";
        public virtual String InstCode
        {
            get { return _InstCode; }
            set { _InstCode = value; }
        }

        #endregion InstCode

              public virtual String DisplayValue { get; set; }

              public virtual DateTimeOffset? CreateTime { get; set; }

        /// <summary>
        /// Starts as true, so new values allow state changes unless a caller turns the flag off.
        /// </summary>
        private Boolean _AllowChangeState = true;
        public virtual Boolean AllowChangeState
        {
            get { return _AllowChangeState; }
            set { _AllowChangeState = value; }
        }
                    #endregion Attributes
   
        #region Association Fields
        
	        private Int64 _configCategoryHeaderPKID;
	       
      protected virtual System.Int64 ConfigCategoryHeaderPKID { 
                    get { return _configCategoryHeaderPKID;  }
                    set
                    {              	   
                       // A repeated key returns early. The reference is examined only when the
                       // number actually changes.
                       if (_configCategoryHeaderPKID != value)
                       {
                          // Example: ConfigCategoryHeader is loaded with ID 10 and the key is set
                          // to 11, so the header reference is cleared before 11 is stored.
                          if (ConfigCategoryHeader != null && ConfigCategoryHeader.ID != value)
                          {
                              ConfigCategoryHeader = null;
                          }
                          
                          _configCategoryHeaderPKID = value;
                       }
                        
                    }                    
                      }
	        private Int64 _deviceModelConfigItemPKID;
	       
      protected virtual System.Int64 DeviceModelConfigItemPKID { 
                    get { return _deviceModelConfigItemPKID;  }
                    set
                    {              	   
                       if (_deviceModelConfigItemPKID != value)
                       {
                          // If the loaded config item already has the new ID, it is kept and only
                          // the key changes.
                          if (DeviceModelConfigItem != null && DeviceModelConfigItem.ID != value)
                          {
                              DeviceModelConfigItem = null;
                          }
                          
                          _deviceModelConfigItemPKID = value;
                       }
                        
                    }                    
                      }
	       private Nullable<Int64> _configItemOptionPKID;
	       
     protected virtual System.Nullable<System.Int64> ConfigItemOptionPKID { 
                   get { return _configItemOptionPKID;  }
                   set
                   {  
                      // Lifted comparison on a nullable key: null to 8 and 8 to null are both
                      // changes, while null to null is not.
                      if (_configItemOptionPKID != value)
                      {
                         if (ConfigItemOption != null && ConfigItemOption.ID != value)
                         {
                             ConfigItemOption = null;
                         }
                         
                         _configItemOptionPKID = value;
                      }
                   }                   
                 }
		private ConfigCategoryHeaderDO _configCategoryHeader;
        public virtual ConfigCategoryHeaderDO ConfigCategoryHeader
        {
          get { return _configCategoryHeader; }
          set
          {
                   if (!ReferenceEquals(_configCategoryHeader, value))
                   {                         
                       _configCategoryHeader = value;                     
                   }			  
          }
        }
		private ConfigItemOptionDO _configItemOption;
        public virtual ConfigItemOptionDO ConfigItemOption
        {
          get { return _configItemOption; }
          set
          {
                   // Only identity is compared, and ConfigItemOptionPKID is not updated, so
                   // assigning an option leaves the key at its old value.
                   if (!ReferenceEquals(_configItemOption, value))
                   {                         
                       _configItemOption = value;                     
                   }			  
          }
        }
		private DeviceModelConfigItemDO _deviceModelConfigItem;
        public virtual DeviceModelConfigItemDO DeviceModelConfigItem
        {
          get { return _deviceModelConfigItem; }
          set
          {
                   if (!ReferenceEquals(_deviceModelConfigItem, value))
                   {                         
                       _deviceModelConfigItem = value;                     
                   }			  
          }
        }

        #endregion Association Fields

      }

}
