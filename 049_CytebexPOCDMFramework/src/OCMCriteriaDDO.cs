/*
 * Links a criteria category and subcategory, by key and name, to a device model and version, with
 * the updater and update time.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class OCMCriteriaDDO : BaseDO
	{
		public virtual System.Int64 CriteriaCategoryPKID { get; set; }
		
		public virtual System.Int64 CriteriaSubCategoryPKID { get; set; }
		
		/// <summary>
		/// Version is text, so "10" sorts before "9" when values are ordered as strings.
		/// </summary>
		public virtual System.String Version { get; set; }
		
		public virtual System.Int64 DeviceModelPKID { get; set; }
		
		public virtual System.String Updater { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> UpdateTime { get; set; }
		
		public virtual System.String DeviceModelName { get; set; }
		
		public virtual System.String DMDescription { get; set; }
		
		public virtual System.String CategoryName { get; set; }
		
		public virtual System.String SubcategoryName { get; set; }


	}

}
