/*
 * Extends CommonTestRecordDDO with patient, transfer and label details for a test record. The
 * patient properties and LabelUICode keep no storage and read and write the matching members of
 * SuperSetTestRecord, so this object and SuperSetTestRecord show the same values for them. The
 * remaining members, such as LISID, PanelName, Temperature and the transfer fields, are ordinary
 * auto-properties stored on this object alone.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using System.Collections.Generic;

	public class TestRecordDDO : CommonTestRecordDDO
	{
		public virtual string LISID { get; set; }
				
		/// <summary>
		/// HistoryRecordList has no initializer, so it is null until a list is assigned; callers
		/// must assign one before adding to it.
		/// </summary>
		public List<CommonTestRecordDDO> HistoryRecordList { get; set; }
				
		public virtual string PatientName
		{
			set { SuperSetTestRecord.PatientName = value; }
			get
			{
				return SuperSetTestRecord.PatientName;
			}
		}
		
		public virtual string PatientDataInputType
		{
			set { SuperSetTestRecord.PatientDataInputType = value; }
			get
			{
			   return SuperSetTestRecord.PatientDataInputType;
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
		
		public virtual string OriginalPatientID
		{
			set { SuperSetTestRecord.OriginalPatientID = value; }
			get
			{
				return SuperSetTestRecord.OriginalPatientID;
			}
		}
		
		/// <summary>
		/// PanelName is stored here, not in SuperSetTestRecord, so it behaves differently from
		/// DataLogTestRecordDDO's PanelName, which forwards.
		/// </summary>
		public virtual string PanelName { get; set; }
		
		public virtual string PatientGender
		{
			set { SuperSetTestRecord.PatientGender = value; }
			get
			{
				return SuperSetTestRecord.PatientGender;
			}
		}
		
		/// <summary>
		/// PatientSex and PatientGender forward to two different SuperSetTestRecord members, so
		/// setting one leaves the other unchanged.
		/// </summary>
		public virtual string PatientSex
		{
			set { SuperSetTestRecord.PatientSex = value; }
			get
			{
				return SuperSetTestRecord.PatientSex;
			}
		}
		
		/// <summary>
		/// Age is a nullable short, so it holds null or whole values from -32768 to 32767, with its
		/// unit kept apart in AgeUnit.
		/// </summary>
		public virtual short? Age
		{
			set { SuperSetTestRecord.Age = value; }
			get
			{
				return SuperSetTestRecord.Age;
			}
		}
		
		public virtual string AgeUnit
		{
			set { SuperSetTestRecord.AgeUnit = value; }
			get
			{
				return SuperSetTestRecord.AgeUnit;
			}
		}
		
		/// <summary>
		/// Weight and Height are strings with separate unit strings, unlike the Int32 fields in
		/// PatientADT4ConnDDO, so copying between the two needs parsing.
		/// </summary>
		public virtual string Weight
		{
			set { SuperSetTestRecord.Weight = value; }
			get
			{
				return SuperSetTestRecord.Weight;
			}
		}
		
		public virtual string WeightUnit
		{
			set { SuperSetTestRecord.WeightUnit = value; }
			get
			{
				return SuperSetTestRecord.WeightUnit;
			}
		}
		
		public virtual string Height
		{
			set { SuperSetTestRecord.Height = value; }
			get
			{
				return SuperSetTestRecord.Height;
			}
		}
		
		public virtual string HeightUnit
		{
			set { SuperSetTestRecord.HeightUnit = value; }
			get
			{
				return SuperSetTestRecord.HeightUnit;
			}
		}
		
		public virtual string PatientLocation
		{
			set { SuperSetTestRecord.PatientLocation = value; }
			get
			{
				return SuperSetTestRecord.PatientLocation;
			}
		}

        public string Temperature { get; set; }

        public string TemperatureUnit { get; set; }		
				
        public virtual Nullable<System.DateTime> PatientDOB
        {
            set { SuperSetTestRecord.PatientDOB = value; }
            get
            {
               return SuperSetTestRecord.PatientDOB;
            }
        }
				
		/// <summary>
		/// TransferStatus overrides a base member as an auto-property, so reads and writes through
		/// this type use this object's own storage.
		/// </summary>
		public override System.String TransferStatus{ get; set; }
				
		public virtual System.String TransferMsg { get; set; }
		
		public virtual System.String TransferAcked { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> TransferTime { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> LISAckTime { get; set; }
		
		public virtual System.Int64? LabelID { get; set; }
		
		public virtual System.String LabelUICode{ 
			set { SuperSetTestRecord.LabelUICode = value; }
			get
			{
				return SuperSetTestRecord.LabelUICode;
			}
		}
		
		public virtual System.Nullable<System.DateTime> DeviceLastQC { get; set; }

		public string SampleID { get; set; }

		public virtual Nullable<bool> Excluded { get; set; }

		public virtual Nullable<bool> LISTransferSuccess { get; set; }

		public virtual string Status { get; set; }
	}


}
