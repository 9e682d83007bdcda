/*
 * Holds one analyte result on top of CommonTestRecordDDO as plain get/set properties with no
 * validation or conversion; each property is virtual, so a subclass can override any of them.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using System.ServiceModel;

	public class AnalyteResultDDO : CommonTestRecordDDO
	{
		public virtual System.String QCLevel { get; set; }
		
		public virtual System.String Status { get; set; }
		
		public virtual System.String PatientID { get; set; }
		
		public virtual System.String PatientName { get; set; }

		public virtual System.String PatientSex { get; set; }
		
		public virtual System.Nullable<System.DateTime> PatientDOB { get; set; }

		public virtual System.String AnalyteName { get; set; }

		/// <summary>
		/// AnalyteValue, RefLow and RefHigh are all strings, so comparing them as text puts "10"
		/// before "9"; parse them to numbers before any range check.
		/// </summary>
		public virtual System.String AnalyteValue { get; set; }
		
		public virtual System.String RefLow { get; set; }
		
		public virtual System.String RefHigh { get; set; }
		
		public virtual System.String UnitLabel { get; set; }
		
		public virtual System.String AnalyteNotes { get; set; }
		
		public virtual System.String FlagAbbr { get; set; }
		
		public virtual System.Int64 QCFileDefPKID { get; set; }
		
		public virtual Nullable<DateTimeOffset> TransferTime { get; set; }


	}

}
