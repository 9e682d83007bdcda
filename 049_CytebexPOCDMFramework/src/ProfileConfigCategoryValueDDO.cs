/*
 * One row of a profile's configuration. It records the category header and config item the row
 * belongs to, the device model or type it applies to, the chosen option and its display value, the
 * parameter name and value type, and the ordering within its display group. All members are plain
 * auto-properties with no validation.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.Framework 
{

/// <summary>
/// Category List Data Transfer Object
/// </summary>

	public class ProfileConfigCategoryValueDDO: BaseDO
    {
		public virtual long ConfigCategoryHeaderPKID
		{
            get;
            set ;
		}
        public virtual long DeviceModelConfigItemPKID
		{
            get;
            set;
		}
        public virtual long DeviceTypeConfigItemPKID
        {
            get;
            set;
        }
        public virtual long ConfigCategoryTypePKID
        {
            get ;
            set;
        }
        public virtual string CategoryTypeDescription
        {
            get;
            set;
        }
        public virtual long ProfilePKID
        {
            get ;
            set ;
        }
        /// <summary>
        /// Nullable, so a row may have no device model. DeviceModelConfigItemPKID is a plain long
        /// and reads 0 when unset.
        /// </summary>
        public virtual long? DeviceModelPKID
        {
            get;
            set;
        }
        public virtual string DeviceModelDescription
        {
            get;
            set;
        }
        public virtual string  CustomCategoryName
        {
            get ;
            set ;
        }
        /// <summary>
        /// Nullable: a row without a chosen option keeps null here, and DisplayValue carries
        /// whatever text was set.
        /// </summary>
        public virtual long? ConfigItemOptionPKID
        {
            get ;
            set ;
        }
        public virtual string InstCode
        {
            get;
            set;
        }
        public virtual string DisplayValue
        {
            get;
            set;
        }
        public virtual string ParameterName
        {
            get;
            set;
        }
        public virtual string ParameterDescription
        {
            get ;
            set ;
        }
        public virtual string KeyValueType
        {
            get ;
            set ;
        }
        public virtual string UIType
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the other members this one is not virtual, so subclasses cannot override it. It
        /// defaults to 0, while GroupDisplayOrder is nullable.
        /// </summary>
        public int ItemDisplayOrder
        {
            get ;
            set ;
        }
        public virtual int? GroupDisplayOrder
        {
            get;
            set;
        }
        public virtual string GroupDescription
        {
            get;
            set;
        }

    }
}
