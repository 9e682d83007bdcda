/*
 * Ties one configuration item to a device model, linking to a DeviceTypeConfigItemDO, a
 * ConfigCategoryItemDO, a ConfigItemGroupDO and a DeviceModelDO, with a display order, creation
 * time and a collection of ConfigCategoryValueDO. Each single link is held both as a protected key
 * and as an object reference. Changing a key clears the matching reference when its ID no longer
 * agrees, while assigning a reference never updates the key, so code that swaps a related object
 * should also set its key.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
	public class DeviceModelConfigItemDO : BaseDO
	{
		#region Field Members
		/// <summary>
		/// Required keys are plain Int64 and default to 0; the category item and group keys are
		/// nullable because those links are optional.
		/// </summary>
		private Int64 _deviceTypeConfigItemPKID;
		private Nullable<Int64> _configCategoryItemPKID;
		private Nullable<Int64> _configItemGroupPKID;
		private Int64 _deviceModelPKID;
		private ConfigCategoryItemDO _configCategoryItem;
		private ConfigItemGroupDO _configItemGroup;
		private DeviceModelDO _deviceModel;
		/// <summary>
		/// No constructor assigns it, so it is null until a caller sets a collection.
		/// </summary>
		private System.Collections.Generic.ICollection<ConfigCategoryValueDO> _configCategoryValues;
		private DeviceTypeConfigItemDO _deviceTypeConfigItem;
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		/// <summary>
		/// Example: with DeviceTypeConfigItem.ID 11, setting 14 clears DeviceTypeConfigItem and
		/// stores 14; setting 11 leaves the reference.
		/// </summary>
		protected virtual Int64 DeviceTypeConfigItemPKID
        {
            get { return _deviceTypeConfigItemPKID;  }
            set
            {
                if (_deviceTypeConfigItemPKID != value)
                {
                    if(DeviceTypeConfigItem != null && DeviceTypeConfigItem.ID !=value )
                    {
                        DeviceTypeConfigItem = null;
                    }
                    
                    _deviceTypeConfigItemPKID = value;
                }
            }
        }
		/// <summary>
		/// Setting null while a loaded ConfigCategoryItem has a non-null ID clears the reference,
		/// because a lifted comparison with null is unequal.
		/// </summary>
		protected virtual Nullable<Int64> ConfigCategoryItemPKID
        {
            get { return _configCategoryItemPKID;  }
            set
            {
                if (_configCategoryItemPKID != value)
                {
                    if(ConfigCategoryItem != null && ConfigCategoryItem.ID !=value )
                    {
                        ConfigCategoryItem = null;
                    }
                    
                    _configCategoryItemPKID = value;
                }
            }
        }
		/// <summary>
		/// Same rule as ConfigCategoryItemPKID: a new value, including null, drops a loaded
		/// ConfigItemGroup whose ID differs.
		/// </summary>
		protected virtual Nullable<Int64> ConfigItemGroupPKID
        {
            get { return _configItemGroupPKID;  }
            set
            {
                if (_configItemGroupPKID != value)
                {
                    if(ConfigItemGroup != null && ConfigItemGroup.ID !=value )
                    {
                        ConfigItemGroup = null;
                    }
                    
                    _configItemGroupPKID = value;
                }
            }
        }
		/// <summary>
		/// Example: with DeviceModel.ID 1, setting 2 clears DeviceModel; with DeviceModel null,
		/// only the key is stored.
		/// </summary>
		protected virtual Int64 DeviceModelPKID
        {
            get { return _deviceModelPKID;  }
            set
            {
                if (_deviceModelPKID != value)
                {
                    if(DeviceModel != null && DeviceModel.ID !=value )
                    {
                        DeviceModel = null;
                    }
                    
                    _deviceModelPKID = value;
                }
            }
        }

		/// <summary>
		/// Nullable, so items without an order are kept apart from order 0; nothing here sorts by
		/// it.
		/// </summary>
		public virtual Nullable<int> DisplayOrder 
        {
            get;
            set;
        }
		public virtual Nullable<System.DateTimeOffset> CreateTime 
        {
            get;
            set;
        }

				public virtual ConfigCategoryItemDO ConfigCategoryItem
		{
		  get
		  {
				return _configCategoryItem;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_configCategoryItem, value)) _configCategoryItem = value; 
		  }
		}
		public virtual ConfigItemGroupDO ConfigItemGroup
		{
		  get
		  {
				return _configItemGroup;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_configItemGroup, value)) _configItemGroup = value; 
		  }
		}
		public virtual DeviceModelDO DeviceModel
		{
		  get
		  {
				return _deviceModel;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_deviceModel, value)) _deviceModel = value; 
		  }
		}
		/// <summary>
		/// A collection held by reference; assigning the same instance is ignored and nothing
		/// copies the items.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<ConfigCategoryValueDO> ConfigCategoryValues
		{
		  get
		  {
				return _configCategoryValues; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_configCategoryValues, value)) _configCategoryValues = value; 
		  }
		}
		public virtual DeviceTypeConfigItemDO DeviceTypeConfigItem
		{
		  get
		  {
				return _deviceTypeConfigItem;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_deviceTypeConfigItem, value)) _deviceTypeConfigItem = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
