/*
 * Holds one patient's demographics, measurements, facility and location, update time, CUDCode and
 * discharge date, as plain settable properties on BaseDO.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class PatientADT4ConnDDO : BaseDO
	{
		public long ID { get; set; }
		
		public string FirstName { get; set; }
		
		public string MiddleName { get; set; }
		
		public string LastName { get; set; }
		
		public string FullName { get; set; }
		
		public string PatientID { get; set; }
		
		public string Gender { get; set; }
		
		public Nullable<DateTime> BirthDate { get; set; }
		
		/// <summary>
		/// Weight and Height are Int32 values with their units in separate strings, so fractional
		/// values cannot be held and 0 also stands for unset.
		/// </summary>
		public int Weight { get; set; }
		
		public int Height { get; set; }
		
		public string WeightUnit { get; set; }
		
		public string HeightUnit { get; set; }
		
		public virtual Nullable<System.Int64> FacilityPKID { get; set; }
		
		public string FacilityLocationName { get; set; }
		
		public string PatientLocation { get; set; }
		
		public Nullable<DateTimeOffset> Updatetime { get; set; }
		
		public Int32 CUDCode { get; set; }
		
		public Nullable<System.DateTimeOffset> DischargeDate { get; set; }


	}

}
