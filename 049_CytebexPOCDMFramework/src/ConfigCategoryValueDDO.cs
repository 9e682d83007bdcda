using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Defines the Domain Model object for an Config Item associated with a Config Category
	/// </summary>
    /// <remarks></remarks>
	public class ConfigCategoryValueDDO : BaseDO
    {      
	
		/// <summary>
		/// Config category header PKID
		/// </summary>
		public virtual Int64 ConfigCategoryHeaderPKID { get; set; }

        /// <summary>
        /// Config category device model setting PKID
        /// </summary>
        public virtual Int64 DeviceModelConfigItemPKID { get; set; }

        /// <summary>
        /// Config category device type setting PKID
        /// </summary>
        public virtual Int64 DeviceTypeConfigItemPKID { get; set; }
        
        /// <summary>
        /// Config category item PKID
        /// </summary>
        public virtual Int64 ConfigCategoryItemPKID { get; set; }
       
        /// <summary>
        /// Config category item option PKID
        /// </summary>
        public virtual Nullable<Int64> ConfigItemOptionPKID { get; set; }
        
        /// <summary>
        /// DeviceModelPKID
        /// </summary>
        public virtual Nullable<Int64> DeviceModelPKID { get; set; }

        /// <summary>
        /// Institution code
        /// </summary>
        public virtual string InstCode { set; get; }
       
        /// <summary>
		/// the configuration setting's value.
		/// </summary>
        public virtual string DisplayValue { get; set; }
      
		/// <summary>
		/// config category device model item's name		
		/// </summary>
		public virtual string ItemName { get; set; }

		/// <summary>
		/// the config category's description.
		/// </summary>
		public virtual string ItemDescription { get; set; }       
	
		/// <summary>
		/// ConfigCode
		/// </summary>
		public virtual string ConfigCode{ get; set; }

        /// <summary>
        /// KeyValueType
        /// </summary>
        public virtual string KeyValueType { get; set; }
  
		/// <summary>
		/// config category device model item' value type
		/// </summary>
        public virtual string UIType { get; set; }


		/// <summary>
		/// setting's item order in the category
		/// </summary>
		public int ItemDisplayOrder { get; set; }

		/// <summary>
		/// the setting item's markup style
		/// </summary>
		public virtual string ItemMarkupStyle { get; set; }

		/// <summary>
		/// the number setting's Minmul value
		/// </summary>
		public virtual Nullable<int> Min { get; set; }

		/// <summary>
		/// the number setting's maximum value
		/// </summary>
		public virtual Nullable<int> Max { get; set; }

		/// <summary>
		/// the item's height.
		/// </summary>
        public virtual Int32 ColSpan { get; set; }

		
		/// <summary>
		/// isRequired
		/// </summary>
		public virtual Nullable<Boolean> IsRequired { get; set; }

		/// <summary>
		/// SetName
		/// </summary>
		public virtual string SetName { get; set; }

		/// <summary>
		/// StakeholderText
		/// </summary>
		public virtual string StakeholderText { get; set; }

		/// <summary>
		/// LayoutPosition
		/// </summary>
		public virtual string LayoutPosition { get; set; }
		
		/// <summary>
		/// DisabledByAttrib
		/// </summary>
        public virtual Nullable<Int64> DisabledByAttrib { get; set; }

        /// <summary>
        /// DisabledByAttribValue
        /// </summary>
        public virtual string DisabledByAttribValue { get; set; }


        /// <summary>
        /// SpecialInstruction
        /// </summary>
        public virtual string SpecialInstruction { get; set; }

        /// <summary>
        /// GroupDisplayOrder
        /// </summary>
        public virtual Nullable<int> GroupDisplayOrder { get; set; }

        /// <summary>
        /// GroupName
        /// </summary>
        public virtual string GroupName { get; set; }

        /// <summary>
        /// GroupMarkupStyle
        /// </summary>
        public virtual string GroupMarkupStyle { get; set; }

        /// <summary>
        /// GroupLayoutGrid
        /// </summary>
        public virtual string GroupLayoutGrid { get; set; }
      
        /// <summary>
        /// AllowChangeState
        /// </summary>
        public virtual bool AllowChangeState { get; set; }
	}
}
