/*
 * Holds one flat record pairing an operator's name and ID with an event code, a criteria
 * subcategory and a device model, as virtual string properties plus the model's Int64 key.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class OCMOprCmpCriteriaExportDDO : BaseDO
	{
		public virtual System.String LastName { get; set; }
		
		public virtual System.String FirstName { get; set; }
		
		public virtual System.String OperatorID { get; set; }
		
		public virtual System.String EventCode { get; set; }
		
		public virtual System.String SubCategoryName { get; set; }
		
		public virtual System.String SubCategoryDescription { get; set; }
		
		public virtual System.String DeviceModelName { get; set; }
		
		public virtual System.String DeviceModelDescription { get; set; }
		
		public virtual System.Int64 DeviceModelPKID { get; set; }


	}

}
