/*
 * Holds one operator's institution, department, name parts, permission and start and end dates for
 * a device model and facility location.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class OperatorCert4InstrDDO : BaseDO
	{
		public string Institution { get; set; }
		
		public string Dept { get; set; }
		
		public string OperatorID { get; set; }
		
		/// <summary>
		/// FullName is stored apart from the name parts and is not built from them, so all four
		/// must be set to stay consistent.
		/// </summary>
		public string FullName { get; set; }
		
		public string FirstName { get; set; }
		
		public string MiddleInitial { get; set; }
		
		public string LastName { get; set; }
		
		public string Permission { get; set; }
		
		public DateTime StartDate { get; set; }
		
		public DateTime EndDate { get; set; }
		
		public long DeviceModelPKID { get; set; }
		
		public string DeviceModelName { get; set; }
		
		public long FacilityLocPKID { get; set; }


	}

}
