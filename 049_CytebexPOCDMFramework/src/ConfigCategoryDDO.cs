using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Defines the Domain Model object for an Config Category
	/// </summary>
	/// <remarks></remarks>
	public class ConfigCategoryDDO : BaseDO
	{      
		/// <summary>
		/// Config category header name
		/// </summary>
		public virtual string CategoryHeaderName { get; set; }

        /// <summary>
        /// Config category item PKID
        /// </summary>
        public virtual Int64 ConfigCategoryItemPKID { get; set; }

		/// <summary>
		/// current version
		/// </summary>
        public Int32 Version { get; set; }

        /// <summary>
        /// CategoryTypeName
        /// </summary>
        public virtual string CategoryTypeName { get; set; }

        /// <summary>
        /// DeviceModelPKID
        /// </summary>
        public virtual Int64 DeviceModelPKID { get; set; }

        /// <summary>
        /// DeviceModelName
        /// </summary>
        public virtual string DeviceModelName { get; set; }

        /// <summary>
        /// if it is the default version
        /// </summary>
        public virtual bool IsFactoryDefault { get; set; }

        /// <summary>
        /// Updater
        /// </summary>
        public virtual string Updater { get; set; }

        /// <summary>
        /// card assigned
        /// </summary>
        public virtual string Assigned { get; set; }

        /// <summary>
        /// UpdateTime
        /// </summary>
        public virtual Nullable<DateTimeOffset> UpdateTime { get; set; }

        /// <summary>
        /// Localize
        /// </summary>
        public virtual Nullable<Boolean> Localize { get; set; }
	}
}
