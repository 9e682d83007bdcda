/*
 * Represents a configuration category item with an optional display order, a creation time, and
 * two collections of the headers and device-model config items that belong to it. It holds no keys
 * of its own. Its collection setters store whatever collection is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
public

      class ConfigCategoryItemDO : BaseDO
      {       
                  #region Attributes

             /// <summary>
             /// Nullable, so an item may have no display order at all. Nothing here supplies a
             /// default.
             /// </summary>
             public virtual Nullable<Int32> DisplayOrder { get; set; }

              public virtual DateTimeOffset? CreateTime { get; set; }

                    #endregion Attributes
   
        #region Association Fields
        

        private ICollection<ConfigCategoryHeaderDO> _configCategoryHeaders;
        public virtual ICollection<ConfigCategoryHeaderDO> ConfigCategoryHeaders
        {
            get { return _configCategoryHeaders; }
            set
            {
                // A null assignment is accepted and stored as is. The headers' own
                // ConfigCategoryItem is not set.
                if (!ReferenceEquals(_configCategoryHeaders, value))
                {
                        _configCategoryHeaders = value;                    

                }              
            }
        }
        private ICollection<DeviceModelConfigItemDO> _deviceModelConfigItems;
        public virtual ICollection<DeviceModelConfigItemDO> DeviceModelConfigItems
        {
            get { return _deviceModelConfigItems; }
            set
            {
                if (!ReferenceEquals(_deviceModelConfigItems, value))
                {
                        _deviceModelConfigItems = value;                    

                }              
            }
        }

        #endregion Association Fields

      }

}
