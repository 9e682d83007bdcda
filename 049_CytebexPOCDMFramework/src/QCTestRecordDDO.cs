///<summary>
/// 
/// QCC Record data transfer object.
/// This class inherits the BaseDO class
/// 
/// Reference:
///     Communication Protocol Specification v0.9.13
/// 
/// History:
///     Mar.6th, 2012: Refactor this class base on the specification
///</summary>
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// This class represent the Quality Control Test. It includes QCC or I-QC, Bench or QC record.
	/// 
	/// Mar.7, 2012
	/// </summary>
    public class QCTestRecordDDO : CommonTestRecordDDO
	{

        /// <summary>
        /// Assay Name of the Quality Control.
        /// </summary>
        public string TestTypeName { get { return base.SuperSetTestRecord.TestTypeName; } set { base.SuperSetTestRecord.TestTypeName = value; } }

        /// <summary>
        /// ControlLotNum of the Quality Control.
        /// </summary>
        public virtual string ControlLotNum { get { return base.SuperSetTestRecord.ControlLotNum; } set { base.SuperSetTestRecord.ControlLotNum = value; } }

        /// <summary>
        /// QC level of the Quality Control
        /// </summary>
        public virtual string QCLevel { get { return base.SuperSetTestRecord.QCLevel; } set { base.SuperSetTestRecord.QCLevel = value; } }

        /// <summary>
        /// Indicate if this QC record shall be included as exclusion in calcuation such as CV.
        /// </summary>
        public virtual Boolean? Excluded { get { return base.SuperSetTestRecord.Excluded; } set { base.SuperSetTestRecord.Excluded = value; } }

        /// <summary>
        /// Result status of the Quality Control. It should be Pass/Fail.
        /// </summary>
        public virtual String Status { get; set; }

        /// <summary>
        /// Consumable Expiration Date
        /// </summary>
        public virtual DateTime? ControlExpiredDate { get; set; }

        #region Patient
        /// <summary>
        /// PatientID and the other members in this region store nothing themselves; they read and
        /// write through base.SuperSetTestRecord. A value set here is therefore the value seen on
        /// that shared object, and a change made there shows here. That object must be assigned
        /// before any of these properties is touched. Status, ControlExpiredDate, TransferStatus
        /// and the members in the regions below are this class's own auto-properties.
        /// ControlExpiredDate also exists on the superset object and is not forwarded, so the two
        /// copies can differ.
        /// </summary>
        public virtual String PatientID { get { return base.SuperSetTestRecord.PatientID; } set { base.SuperSetTestRecord.PatientID = value; } }

        /// <summary>
        /// Patient Name
        /// </summary>
        public virtual String PatientName { get { return base.SuperSetTestRecord.PatientName; } set { base.SuperSetTestRecord.PatientName = value; } }

        /// <summary>
        /// Patient Manual Entry flag
        /// </summary>
        public virtual String PatientDataInputType { get { return base.SuperSetTestRecord.PatientDataInputType; } set { base.SuperSetTestRecord.PatientDataInputType = value; } }

        /// <summary>
        /// DOB
        /// </summary>
        public virtual DateTime? PatientDOB { get { return base.SuperSetTestRecord.PatientDOB; } set { base.SuperSetTestRecord.PatientDOB = value; } }

        /// <summary>
        /// Patient Gender (acquired from Sex option)
        /// </summary>
        public virtual String PatientGender { get { return base.SuperSetTestRecord.PatientGender; } set { base.SuperSetTestRecord.PatientGender = value; } }

        /// <summary>
        /// Patient Sex
        /// </summary>
        public virtual String PatientSex { get { return base.SuperSetTestRecord.PatientSex; } set { base.SuperSetTestRecord.PatientSex = value; } }

        /// <summary>
        /// Patient Age
        /// </summary>
        public virtual short? Age { get { return base.SuperSetTestRecord.Age; } set { base.SuperSetTestRecord.Age = value; } }

        /// <summary>
        /// Patient Age Unit
        /// </summary>
        public virtual String AgeUnit { get { return base.SuperSetTestRecord.AgeUnit; } set { base.SuperSetTestRecord.AgeUnit = value; } }

        /// <summary>
        /// Patient Weight
        /// </summary>
        public virtual String Weight { get { return base.SuperSetTestRecord.Weight; } set { base.SuperSetTestRecord.Weight = value; } }

        /// <summary>
        /// Patient Weight Unit
        /// </summary>
        public virtual String WeightUnit { get { return base.SuperSetTestRecord.WeightUnit; } set { base.SuperSetTestRecord.WeightUnit = value; } }

        /// <summary>
        /// Patient Height
        /// </summary>
        public virtual String Height { get { return base.SuperSetTestRecord.Height; } set { base.SuperSetTestRecord.Height = value; } }

        /// <summary>
        /// Height Unit
        /// </summary>
        public virtual String HeightUnit { get { return base.SuperSetTestRecord.HeightUnit; } set { base.SuperSetTestRecord.HeightUnit =value; } }

        /// <summary>
        /// Patient Location
        /// </summary>
        public virtual String PatientLocation { get { return base.SuperSetTestRecord.PatientLocation; } set { base.SuperSetTestRecord.PatientLocation = value; } }
        #endregion
        #region Cloud Properties
        /// <summary>
        /// This property indicates if the record is transfered to CLOUD or not.
        /// 0 -- default, not transferred yet
        /// 1 -- transfer failed, config later
        /// 2 -- transfer ok
        /// </summary>
        public override String TransferStatus { get; set; }
        /// <summary>
        /// This property returns the message from CLOUD when transfer fails.
        /// </summary>
        public virtual String TransferMsg { get; set; }
        #endregion
        #region LIS Properties

        /// <summary>
        /// This is the usage reference ID on LIS.
        /// </summary>
        public virtual String LISID { get; set; }

        /// <summary>
        /// TransferTime indicates the time that the record cached in the database and waiting for transfer to server.
        /// </summary>
        public virtual DateTimeOffset? TransferTime { get; set; }

        /// <summary>
        /// LIS Acknolegde Time
        /// </summary>
        public virtual DateTimeOffset? LISAckTime { get; set; }

        #endregion LIS Properties

        #region IDCL
        /// <summary>
        /// LabelUIID of this QC record from DMUI WCF.
        /// </summary>
        public virtual long LabelUIID { get; set; }
        /// <summary>
        /// The pkid of Test Record.
        /// </summary>
        public virtual long TestRecordPKID { get; set; }
        /// <summary>
        /// Level description
        /// </summary>
        public virtual String LevelDescription { get; set; }
        /// <summary>
        /// Indicate if there is an alert for specific QC record.
        /// </summary>
        public virtual Int64? Alert { get; set; }
        /// <summary>
        /// The name  of the alert.
        /// </summary>
        public virtual String AlertName { get; set; }
        /// <summary>
        /// Indicate if the QC has alert.
        /// </summary>
        public virtual Boolean? AlertStatus { get; set; }
        /// <summary>
        /// The pkid of the QCFile
        /// </summary>
        public virtual long? QCFileDefPKID { get; set; }

        #endregion IDCL        
	}
}
