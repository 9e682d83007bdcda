/*
 * Extends CommonTestRecordDDO so that its test type and patient properties keep no storage and
 * forward to SuperSetTestRecord, while LabelUIID, Certified and PanelName are ordinary
 * auto-properties.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;

	public class FailedTestRecordDDO : CommonTestRecordDDO
	{
				
		public string TestTypeName
		{
			set { SuperSetTestRecord.TestTypeName = value; }
			get
			{
				return SuperSetTestRecord.TestTypeName;
			}
		}
		
		public virtual Nullable<DateTime> PatientDOB
	    {
			set { SuperSetTestRecord.PatientDOB = value; }
			get
	        {
	           return SuperSetTestRecord.PatientDOB;
	        }
	    }

		
		public virtual System.Int64 LabelUIID { get; set; }
		
		/// <summary>
		/// TestType and TestTypeName both forward to SuperSetTestRecord.TestTypeName, so setting
		/// TestType to "X" makes TestTypeName return "X" as well.
		/// </summary>
		public virtual string TestType
		{
			set { SuperSetTestRecord.TestTypeName = value; }
			get
			{
				return SuperSetTestRecord.TestTypeName;
			}
		}
		
		public virtual string PatientID
		{
			set { SuperSetTestRecord.PatientID = value; }
			get
			{
				return SuperSetTestRecord.PatientID;
			}
		}
		
		public virtual string PatientName
		{
			set { SuperSetTestRecord.PatientName = value; }
			get
			{
				return SuperSetTestRecord.PatientName;
			}
		}
		
		public virtual string PatientGender
		{
			set { SuperSetTestRecord.PatientGender = value; }
			get
			{
				return SuperSetTestRecord.PatientGender;
			}
		}
		
		public virtual System.Nullable<System.Boolean> Certified { get; set; }
		
		/// <summary>
		/// PanelName is stored on this object, not in SuperSetTestRecord, so it does not share a
		/// value with SuperSetTestRecord.PanelName the way DataLogTestRecordDDO's PanelName does.
		/// </summary>
		public virtual string PanelName { get; set; }


	}


}
