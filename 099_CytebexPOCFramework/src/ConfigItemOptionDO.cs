/*
 * Defines one selectable option for a device type config item, with a display name, an instrument
 * code, a default flag, a creation time and the category values that chose it. Its parent item is
 * held as a protected key plus a reference. Changing the key clears a loaded parent whose ID
 * differs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
public

      class ConfigItemOptionDO : BaseDO
      {       
                  #region Attributes

             public virtual String DisplayName { get; set; }

             public virtual String InstCode { get; set; }

              /// <summary>
              /// Plain flag. Nothing in this class stops several options of one item from all being
              /// true.
              /// </summary>
              public virtual Boolean IsDefault { get; set; }

              public virtual DateTimeOffset? CreateTime { get; set; }

                    #endregion Attributes
   
        #region Association Fields
        
	       private Int64 _deviceTypeConfigItemPKID;
	       
      protected virtual System.Int64 DeviceTypeConfigItemPKID { 
                    get { return _deviceTypeConfigItemPKID;  }
                    set
                    {              	   
                       if (_deviceTypeConfigItemPKID != value)
                       {
                          // Example: DeviceTypeConfigItem is loaded with ID 3 and the key is
                          // changed to 5, so the reference is set to null and then 5 is stored.
                          // Setting 3 again would change nothing.
                          if (DeviceTypeConfigItem != null && DeviceTypeConfigItem.ID != value)
                          {
                              DeviceTypeConfigItem = null;
                          }
                          
                          _deviceTypeConfigItemPKID = value;
                       }
                        
                    }                    
                      }

        private ICollection<ConfigCategoryValueDO> _configCategoryValues;
        public virtual ICollection<ConfigCategoryValueDO> ConfigCategoryValues
        {
            get { return _configCategoryValues; }
            set
            {
                // Stored by reference, null allowed. The values' own ConfigItemOption is not set.
                if (!ReferenceEquals(_configCategoryValues, value))
                {
                        _configCategoryValues = value;                    

                }              
            }
        }
		private DeviceTypeConfigItemDO _deviceTypeConfigItem;
        public virtual DeviceTypeConfigItemDO DeviceTypeConfigItem
        {
          get { return _deviceTypeConfigItem; }
          set
          {
                   // Assigning the parent does not update DeviceTypeConfigItemPKID.
                   if (!ReferenceEquals(_deviceTypeConfigItem, value))
                   {                         
                       _deviceTypeConfigItem = value;                     
                   }			  
          }
        }

        #endregion Association Fields

      }

}
