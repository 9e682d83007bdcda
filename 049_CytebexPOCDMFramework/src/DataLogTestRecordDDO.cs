/*
 * Extends CommonTestRecordDDO with status and flag values; TestType and PanelName keep no storage
 * and forward to SuperSetTestRecord.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;

	public class DataLogTestRecordDDO : CommonTestRecordDDO
	{
		public bool Failed { get; set; }
			
		public virtual System.String PatientID { get; set; }
		
		/// <summary>
		/// A set goes straight to SuperSetTestRecord.TestTypeName, so any other reader of that
		/// member sees the same value.
		/// </summary>
		public virtual string TestType
		{
				set { SuperSetTestRecord.TestTypeName = value; }
				get
				{
					return SuperSetTestRecord.TestTypeName;
				}
		}
		
		public virtual string PanelName
		{
			set { SuperSetTestRecord.PanelName = value; }
			get
			{
				return SuperSetTestRecord.PanelName;
			}
		}
		
		public virtual System.String Status { get; set; }
		
		public virtual System.Nullable<System.Boolean> Certified { get; set; }
		
		public virtual System.String TrainingMode { get; set; }


	}

}
