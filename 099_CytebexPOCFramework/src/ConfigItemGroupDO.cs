/*
 * Describes a group of device model config items with a layout grid string, an optional display
 * order, a markup style and a creation time. The group owns only a collection of config items,
 * which its setter stores as given, null included.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
public

      class ConfigItemGroupDO : BaseDO
      {       
                  #region Attributes

             public virtual String LayoutGrid { get; set; }

             /// <summary>
             /// Nullable, so a group may have no order. No default is set here.
             /// </summary>
             public virtual Nullable<Int32> DisplayOrder { get; set; }

             public virtual String MarkupStyle { get; set; }

              public virtual DateTimeOffset? CreateTime { get; set; }

                    #endregion Attributes
   
        #region Association Fields
        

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
