/*
 * Holds every field that any kind of test record may need in one object: location and facility,
 * test and capture times, QC code details, patient demographics, device, reagent, operator, sample
 * and result flags. QCTestRecordDDO reads and writes many of its properties through such an object
 * instead of storing them itself. Every member is a virtual auto-property with no validation, so a
 * value is whatever was last assigned. Nullable members can tell unknown apart from false or zero.
 * Plain bool and long members, such as ReagentScanned, TestSubjectIDScanned or FacilityPKID, read
 * false or 0 when never set, which looks like real data.
 */
using System;

namespace Cytebex.POC.DM.Framework 
{
    /// <summary>
    /// The SuperSetTestRecord which provides a superset for all kind of test record.It is super Class of each test record object.
    /// </summary>
    public class SuperSetTestRecordDDO
	{
        ///<summary>
        /// Location of the technician who ran the QC.
        ///</summary>
        public virtual string Location { get; set; }
        /// <summary>
        /// Facility identifier
        /// </summary>
        public virtual long FacilityPKID { get; set; }
        /// <summary>
        /// Department Identifier.
        /// </summary>
        public virtual long DeptPKID { get; set; }
        /// <summary>
        /// Time when the test ran.
        /// </summary>
        public virtual DateTimeOffset? TestTime { get; set; }
        /// <summary>
        /// Time when the test record is captured.
        /// </summary>
        public virtual DateTimeOffset? CreateTime { get; set; }
        /// <summary>
        /// QC code for this test.
        /// </summary>
        public virtual string QCCCode { get; set; }
        /// <summary>
        /// QC Code type key(barcode, QR or label)
        /// </summary>
        public virtual string QCCCodeTypeKey { get; set; }
        /// <summary>
        /// description of QC code type(barcode, QR or label)
        /// </summary>
        public virtual string QCCCodeTypeLabel { get; set; }

        /// <summary>
        /// Kept apart from Location, and nothing here derives one from the other, so a record may
        /// carry both, either or neither. The patient measurements below are loose strings with
        /// separate unit strings, for example Weight "70" with WeightUnit "kg", and this type does
        /// no conversion or checking. Gender and Sex are separate fields, and so are PatientID and
        /// OriginalPatientID: setting one leaves the other unchanged.
        /// </summary>
        public virtual string PhysicalLocation { get; set; }
        /// <summary>
        /// Descriptive text for QC code.
        /// </summary>
        public virtual string QCCDescription { get; set; }
        /// <summary>
        /// Manual Input Type.
        /// </summary>
        public virtual string PatientDataInputType { get; set; }
        /// <summary>
        /// Test Result comment.
        /// </summary>
        public virtual string Comment { get; set; }
        /// <summary>
        /// Operator Name that ran the test
        /// </summary>
        public virtual string OperatorName { get; set; }

        #region Patient
        /// <summary>
        /// DOB
        /// </summary>
        public virtual DateTime? PatientDOB { get; set; }

        /// <summary>
        /// Patient Gender (acquired from Sex option)
        /// </summary>
        public virtual String PatientGender { get; set; }

        /// <summary>
        /// Patient Sex
        /// </summary>
        public virtual String PatientSex { get; set; }

        /// <summary>
        /// Patient Age
        /// </summary>
        public virtual short? Age { get; set; }

        /// <summary>
        /// Patient Age Unit
        /// </summary>
        public virtual String AgeUnit { get; set; }

        /// <summary>
        /// Patient Weight
        /// </summary>
        public virtual String Weight { get; set; }

        /// <summary>
        /// Patient Weight Unit
        /// </summary>
        public virtual String WeightUnit { get; set; }

        /// <summary>
        /// Patient Height
        /// </summary>
        public virtual String Height { get; set; }

        /// <summary>
        /// Height Unit
        /// </summary>
        public virtual String HeightUnit { get; set; }

        /// <summary>
        /// Patient Location
        /// </summary>
        public virtual String PatientLocation { get; set; }

        #endregion

        #region Denormalization fields

        /// <summary>
        /// Flag to indicate if the operator was certified or not at the time of the test.
        /// </summary>
        public virtual Nullable<Boolean> OperatorCertified { get; set; }
        /// <summary>
        /// Indicate if this test has "InvalidOperator" issue.
        /// </summary>
        public virtual Nullable< Int32> InvalidOperator { get; set; }
        /// <summary>
        /// Reagent Cartridge Expired Date
        /// </summary>
        public virtual DateTime? CartridgeExpiredDate { get; set; }
        /// <summary>
        /// Reagent On-Board Room Temp Expired Date.
        /// </summary>
        public virtual DateTime? RMTempExpiredDate { get; set; }
        /// <summary>
        /// Control Expired Date
        /// </summary>
        public virtual DateTime? ControlExpiredDate { get; set; }
        /// <summary>
        /// Device Model Name of this test record
        /// </summary>
        public virtual String DeviceModelName { get; set; }
        /// <summary>
        /// Device Model Description of this test record
        /// </summary>
        public virtual String DeviceModelDescription { get; set; }
        /// <summary>
        /// Device location that run this record.
        /// </summary>
        public virtual long DeviceLocationPKID{ get; set; }
        /// <summary>
        /// Device alias that run this record.
        /// </summary>
        public virtual String DeviceComputerName { get; set; }
        /// <summary>
        /// Connectivity Order number that result in this test record.
        /// </summary>
        public virtual String OrderNumber { get; set; }
        /// <summary>
        /// Sample ID when operator run the test. NOTE: This TEST field supports maximum 20 characters.
        /// </summary>
        public virtual String SampleID { get; set; }
        /// <summary>
        /// The Type of the test sample
        /// </summary>
        public virtual String SampleType { get; set; }

        /// <summary>
        /// The Device Name.
        /// </summary>
        public virtual String DeviceName { get; set; }
        /// <summary>
        /// PKID of the Device Model.
        /// </summary>
        public virtual long DeviceModelPKID { get; set; }

        /// <summary>
        /// Reagent Cartridge Lot Number
        /// </summary>
        public virtual String CartridgeLotNum { get; set; }

        /// <summary>
        /// Cartridge Type Name
        /// </summary>
        public virtual String CartridgeTypeName { get; set; }

        /// <summary>
        /// Operator First Name
        /// </summary>
        public virtual String OperatorFN { get; set; }
        /// <summary>
        /// Operator Last Name
        /// </summary>
        public virtual string OperatorLN { get; set; }
        /// <summary>
        /// Operator ID on HOST.
        /// </summary>
        public virtual string OperatorID { get; set; }
        /// <summary>
        /// Operator Primary Key for detail operator information retrieve.
        /// </summary>
        public virtual Nullable<long> OperatorPKID { get; set; }
        /// <summary>
        /// Operator Home Location Primary Key. Could be NULL if no operator granted access on the dirty test run on the test.
        /// </summary>
        public virtual Nullable<long> OperatorHomeLocationPKID { get; set; }
        /// <summary>
        /// Alert
        /// </summary>
        public virtual Nullable<Boolean> HasAlert { get; set; }
        /// <summary>
        /// Serial ID
        /// </summary>
        public virtual string SerialID { get; set; }
        /// <summary>
        /// Manual Entry Flag to indicate if the Operator ID manual entry or not.
        /// </summary>
        public virtual string OperatorDataInputType { get; set; }
        /// <summary>
        /// Indicate if current reagent cartridge lot is validated or not. Reagent Sled features is only available on Pro and LifeCare
        /// </summary>
        public virtual Nullable<Int32> ReagentValidated { get; set; }
        /// <summary>
        /// bool flag to indicate if the reagent lot was scanned.
        /// </summary>
        public virtual bool ReagentScanned { get; set; }
        /// <summary>
        /// This attribute indicates if PatientID verified or not. For Connectivity only feature.
        /// </summary>
        public virtual Nullable<Int32> PatientIDVerified { get; set; }
        /// <summary>
        /// This attribute indicates if the Patient ID actual scanned.
        /// </summary>
        public virtual bool TestSubjectIDScanned { get; set; }
        /// <summary>
        /// Indicates if the meter temperature is in range.
        /// </summary>
        public virtual bool MeterTempInRange { get; set; }
        /// <summary>
        /// Indicates if the strip temperature is in range.
        /// </summary>
        public virtual bool StripTempInRange { get; set; }
        /// <summary>
        /// Operator Config Profile When the operator run the test.
        /// </summary>
        public virtual String ConfigProfileName { get; set; }
        /// <summary>
        /// Patient Name.
        /// </summary>
        public virtual string PatientName { get; set; }
        /// <summary>
        /// PatientID associated with the test record.
        /// </summary>
        public virtual string PatientID { get; set; }
        /// <summary>
        /// This is the Patient test result original patientid assigned by operators when he/she do the test.
        /// It is used to capture the original patient id in case patient id is updated for further statistics
        /// analysis if required.
        /// </summary>
        public virtual String OriginalPatientID { get; set; }
        /// <summary>
        /// Panel Name associated with the test record.
        /// </summary>
        public virtual String PanelName { get; set; }
        /// <summary>
        /// Assay Name from Device
        /// </summary>
        public virtual String TestTypeName { get; set; }
        /// <summary>
        /// Assay label from config level ("CM","i-STAT1","Picollo") depending on device chem file in use
        /// </summary>
        public virtual String TestTypeLabel { get; set; }
        /// <summary>
        /// Device Generated Record Label
        /// </summary>
        public virtual String LabelUICode { get; set; }
        /// <summary>
        /// Transfer status of the record test.
        /// </summary>
        public virtual string TransferStatus { get; set; }
        /// <summary>
        /// The test record key using to identify a test record,. the detail algorimth refers to the recordkey.
        /// </summary>
        public virtual String RecordKey { get; set; }
        /// <summary>
        /// Exclusion Flag
        /// </summary>
        public virtual Boolean? Excluded { get; set; }

        /// <summary>
        /// ControlLotNum of the Quality Control.
        /// </summary>
        public virtual string ControlLotNum { get; set; }

        /// <summary>
        /// QC level of the Quality Control
        /// </summary>
        public virtual string QCLevel { get; set;}

        /// <summary>
        /// this field indicates the overall result status of the patient test.
        /// </summary>
        public virtual String ResultStatus { get; set; }
        /// <summary>
        /// This field indicates hold the decision status of the patient test. 
        /// </summary>
        public virtual String StatusDecision { get; set; }
        #endregion Denormalization fields
	}
}
