/*
 * Defines the data carriers the test results UI reads for a record's summary and detail, for its
 * alerts, and for its patient, extra-item and extended device data. The constructors set display
 * defaults so that an unfilled field shows a dash or an empty value instead of null. They also
 * create empty lists for the collections callers append to. The copy constructors copy each
 * property one at a time, so a copy can be edited without changing the source object.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Marked [Serializable]; a new alert starts with an empty description and is neither
    /// acknowledged nor cleared.
    /// </summary>
    [Serializable]
    public class AlertDTO
    {
        public string Description { get; set; }
        public bool Acknowledged { get; set; }
        public bool Cleared { get; set; }

        public AlertDTO()
        {
            Description = string.Empty;
            Acknowledged = false;
            Cleared = false;
        }

        /// <summary>
        /// clone an alert
        /// </summary>
        /// <param name="alert"></param>
        public AlertDTO(AlertDTO alert)
        {
            // The alert passed in must not be null. All three values are copied, so a later change
            // to either object does not show in the other.
            Description = alert.Description;
            Acknowledged = alert.Acknowledged;
            Cleared = alert.Cleared;
        }

        /// <summary>
        /// Wraps a message as a new alert that is neither acknowledged nor cleared; the text is
        /// stored exactly as given, null included.
        /// </summary>
        public AlertDTO(string alert)
        {
            Description = alert;
            Acknowledged = false;
            Cleared = false;
        }
    }

    /// <summary>
    /// Represent test record information in summary view
    /// </summary>
    public class TestRecordDTO
    {
        //Changed to string refer the datatable defination
        public string TestLocationPath { get; set; }
        public string TestLocation { get; set; }
        public int TestLocationID { get; set; }
        //Changed to datetime accoring to the datatable defination
        public DateTime? TestDateTime { get; set; }
        public string FormattedTestDateTime { get; set; }
        public string OperatorID { get; set; }
        public string OrigianlOperatorID { get; set; }
        public string OperatorLastName { get; set; }
        public string OperatorFirstName { get; set; }
        public string OperatorName { get; set; }
        public bool OperatorCertified { get; set; }
        public bool InvalidOperatorID { get; set; }
        public bool? TrainingMode { get; set; }

        //Added is QCTest
        public bool? IsQCTest { get; set; }

        public string CartridgeName { get; set; }
        public string CartridgeLotNo { get; set; }
        public string CartridgeExpiringDate { get; set; }
        public bool CartridgeExpired { get; set; }
        public bool IsHemDevice { get; set; }
        public bool IsControlTest { get; set; }
        public string DeviceModelName { get; set; }
        public string DeviceSerialNo { get; set; }
        public string TestMethod { get; set; }
        public string FirstDeviceComment { get; set; }
        public List<DMCommentDTO> OperatorComments{ get; set; }
        public string QualityCode { get; set; }
        public string QualityCodeDescription { get; set; }
        public string TestType { get;  set; }        
        public string ResultStatus { get; set; }
        public bool? HasAlert { get; set; }

        public List<GroupedTestItemsDTO> GroupedTestItems { get; set; }
       
        public List<TestItemDTO> TestItems { get; set; }
        public List<ExtraItemDTO> ExtraItems { get; set; }
        public string Excluded { get; set; }
        public string Reviewed { get; set; }
        public string SentToLIS { get; set; }
        public string SentToLISDateTime { get; set; }
        public string LISMessage { get; set; }
        public DateTime? ReceivingTime { get; set; }
        public List<string> ReviewComments { get; set; }
        public string ReviewComment { get; set; }
        public List<AuditTrailDTO> AuditTrail { get; set; }
        public List<AlertDTO> Alerts { get; set; }
        public List<AlertDTO> VerificationAlerts { get; set; }
        public string AlertStatus { get; set; }
        public int TestRecordID { get; set; }

        public TestRecordExDTO Ex { get; set; }

        //View Configuration Plan:View DTO
        public List<GroupedTestResultDTO> GroupedTestResults { get;  set; }

        /// <summary>
        /// Gives most display strings a "-" or empty default and creates the lists that callers add
        /// to, so the summary view can render an unfilled record. OperatorComments, Ex and
        /// GroupedTestResults are set to null here. GroupedTestItems, IsQCTest, HasAlert and
        /// FormattedTestDateTime are left at their language default of null, so code that reads
        /// them must check for null.
        /// </summary>
        public TestRecordDTO()
        {            
            TestLocationPath = string.Empty;
            TestLocation = string.Empty;
            TestDateTime = null;
            OperatorID = "-";
            OrigianlOperatorID = "-";
            OperatorLastName = string.Empty;
            OperatorFirstName = string.Empty;
            OperatorName = "-";
            // The operator ID counts as invalid, and the operator as uncertified, until a caller
            // sets these flags.
            InvalidOperatorID = true;
            OperatorCertified = false;
            TrainingMode = false;

            CartridgeName = "-";
            CartridgeLotNo = "-";
            CartridgeExpired = false;
            CartridgeExpiringDate = "-";
            // IsHemDevice starts true, unlike the other device and cartridge flags, which start
            // false.
            IsHemDevice = true;
            DeviceModelName = "-";
            DeviceSerialNo = "-";
            OperatorComments = null;
            FirstDeviceComment = "-";
            ResultStatus = "-";
            TestItems = new List<TestItemDTO>();
            ExtraItems = new List<ExtraItemDTO>();
            Reviewed = "No";
            Excluded = "No";
            // The LIS send state starts at the not-sent constant from TestRecordConstants, while
            // Reviewed and Excluded use the plain text "No".
            SentToLIS = TestRecordConstants.TestTransferStatus_LISNotSent;
            LISMessage = "-";
            ReviewComments = new List<string>();
            AuditTrail = new List<AuditTrailDTO>();
            Alerts = new List<AlertDTO>();
            VerificationAlerts = new List<AlertDTO>();
            AlertStatus = string.Empty;
            Ex = null;

            //View Configuration Plan:View DTO
            GroupedTestResults = null;

            TestRecordID = 0;
        }
    }

    /// <summary>
    /// Adds patient, order and physician fields to the summary record. The base constructor runs
    /// first, so all TestRecordDTO defaults are already in place before the patient defaults are
    /// set.
    /// </summary>
    public class PatientTestRecordDTO : TestRecordDTO
    {    
        public bool Failed { get; set; }
        public bool InvalidPatientID { get; set; }
        public bool PatientVerified { get; set; }
        public string PatientID { get; set; }
        public string OriginalPatientID { get; set; }
        public string PatientFullName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientGender { get; set; }
        public string PatientDOB { get; set; }
        public string MRN { get; set; }
        public string SampleSource { get; set; }
        public string PanelName { get; set; }
        public string OrderNo { get; set; }
        public string Physician { get; set; }        
        public List<ExtraItemDTO> StatNotes { get; set; }
        public CriticalCallbackNote CritialNote { get; set; }

        /// <summary>
        /// Constructor for test record
        /// </summary>
        public PatientTestRecordDTO() : base()
        {       
             // The patient ID counts as invalid and the patient as unverified until a caller sets
             // them. Failed and CritialNote keep their language defaults of false and null.
             PatientFullName = "-";
            PatientID = "-";
            OriginalPatientID = "-";
            InvalidPatientID = true;
            PatientVerified = false;
            PatientLastName = "-";
            PatientFirstName = string.Empty;
            PatientGender = "-";
            PatientDOB = "-";
            MRN = "-";
            SampleSource = "-";
            PanelName = "-";
            OrderNo = "-";
            Physician = "-";
            StatNotes = new List<ExtraItemDTO>();  
            #region Support for Mask Icon
            bool showMaskIcon = false;
            if (showMaskIcon)
            {
                ExtraItemDTO sampleQualityMask = new ExtraItemDTO() { Name = "Mask", Value = "Facial" };

                StatNotes.Add(sampleQualityMask);
                ExtraItems.Add(sampleQualityMask);
            }
            #endregion
        }

    }

    /// <summary>
    /// A plain display pair used for ExtraItems and StatNotes; neither property gets a default, so
    /// both start null.
    /// </summary>
    public class ExtraItemDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Holds the extended details that TestRecordDTO exposes through its Ex property. The
    /// parameterless constructor leaves DeviceUseCount at 0 and every other property null.
    /// </summary>
    public class TestRecordExDTO
    {
        public int DeviceUseCount { get; set; }
        public String DeviceSoftwareVersion { get; set; }
        public String DeviceAlgorithmVersion { get; set; }
        public DateTime? SampleLoadTime { get; set; }
        public DateTime? CartridgeLoadTime { get; set; }
        public DateTime? MeasurementStartTime { get; set; }
        public string OriginalPatientID { get; set; }
        public string OriginalOperatorID { get; set; }
        public string PatientDataInputType { get; set; }
        public string OperatorDataInputType { get; set; }

        public TestRecordExDTO() { }

        /// <summary>
        /// Copies all ten properties from dto, which must not be null. The values are strings, an
        /// int and nullable DateTimes, so the copy shares no changeable state with the source.
        /// </summary>
        public TestRecordExDTO(TestRecordExDTO dto)
        {
            DeviceUseCount = dto.DeviceUseCount;
            DeviceSoftwareVersion = dto.DeviceSoftwareVersion;
            DeviceAlgorithmVersion = dto.DeviceAlgorithmVersion;
            SampleLoadTime = dto.SampleLoadTime;
            CartridgeLoadTime = dto.CartridgeLoadTime;
            MeasurementStartTime = dto.MeasurementStartTime;
            OriginalPatientID = dto.OriginalPatientID;
            OriginalOperatorID = dto.OriginalOperatorID;
            PatientDataInputType = dto.PatientDataInputType;
            OperatorDataInputType = dto.OperatorDataInputType;

        }
    }

}
