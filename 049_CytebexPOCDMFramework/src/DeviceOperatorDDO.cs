/*
 * Holds one operator's details for a device model and facility location, with separate update
 * times and CUD codes for the operator, its location link and its certification.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class DeviceOperatorDDO : BaseDO
	{
		public string OperatorID { get; set; }
		
		public string FirstName { get; set; }
		
		public string MiddleName { get; set; }
		
		public string LastName { get; set; }
		
		public Nullable<DateTimeOffset> ActiveDate { get; set; }
		
		public Nullable<DateTimeOffset> ExpirationDate { get; set; }
		
		public string Permission { get; set; }
		
		public string Password { get; set; }
		
		/// <summary>
		/// These DateTimeOffset and Int32 members are not nullable, so when unset they read as
		/// default(DateTimeOffset) and 0 rather than null.
		/// </summary>
		public DateTimeOffset OprLocationUpdateTime { get; set; }
		
		public Int32 OprLocationCUDCode { get; set; }
		
		public DateTimeOffset OprUpdtateTime { get; set; }
		
		public Int32 OprCUDCode { get; set; }
		
		public DateTimeOffset CertUpdateTime { get; set; }
		
		public Int32 CertCUDCode { get; set; }
		
		public DateTimeOffset IncrIndicatorTime { get; set; }
		
		public Int64 DeviceModelPKID { get; set; }
		
		public Int64 OperatorPKID { get; set; }
		
		public Int64 FacilityLocPKID { get; set; }
		
		public string Active { get; set; }


	}

}
