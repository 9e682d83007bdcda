using System;
using System.Collections.Generic;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Used to hold common test result, which shared by patient test result report and QC test result report. 
    /// </summary>
    public class CommonTestRecordDTO
    {
        /// <summary>
        /// Test location path.
        /// </summary>
        public string TestLocationPath { get; set; }
        /// <summary>
        /// Test location.
        /// </summary>
        public string TestLocation { get; set; }
        /// <summary>
        /// Test location id.
        /// </summary>
        public int TestLocationID { get; set; }
        /// <summary>
        /// Test date and time.
        /// </summary>
        public Nullable<DateTime> TestDateTime { get; set; }
        /// <summary>
        /// Formatted test date and time
        /// </summary>
        public string FormattedTestDateTime { get; set; }
        /// <summary>
        /// Operator ID.
        /// </summary>
        public string OperatorID { get; set; }

        /// <summary>
        /// The operator ID as first received, kept apart from OperatorID, which may be changed
        /// later. Both default to "-".
        /// </summary>
        public string OrigianlOperatorID { get; set; }

        /// <summary>
        /// Very original out of RE server
        /// </summary>
        public string OperatorLastName { get; set; }

        /// <summary>
        /// Very original out of RE server
        /// </summary>
        public string OperatorFirstName { get; set; }
        /// <summary>
        /// Operator name.
        /// </summary>
        public string OperatorName { get; set; }

        /// <summary>
        /// Operator have been certified or not.
        /// </summary>
        public bool OperatorCertified { get; set; }

        /// <summary>
        /// Invalid Operator ID.
        /// </summary>
        public bool InvalidOperatorID { get; set; }
        /// <summary>
        /// If the test mode is training mode.
        /// </summary>
        public Nullable<bool> TrainingMode { get; set; }

        /// <summary>
        /// Is this test record QC Test
        /// </summary>
        public Nullable<bool> IsQCTest { get; set; }

        /// <summary>
        /// Cartridge name.
        /// </summary>
        public string CartridgeName { get; set; }

        /// <summary>
        /// Cartridge lot.
        /// </summary>
        public string CartridgeLotNo { get; set; }
        /// <summary>
        /// Cartridge expiring date.
        /// </summary>
        public string CartridgeExpiringDate { get; set; }
        /// <summary>
        /// If it's been expired.
        /// </summary>
        public bool CartridgeExpired { get; set; }
        /// <summary>
        /// If it's hem device.
        /// </summary>
        public bool IsHemDevice { get; set; }
        /// <summary>
        /// If it's control.
        /// </summary>
        public bool IsControlTest { get; set; }
        /// <summary>
        /// Device model name.
        /// </summary>
        public string DeviceModelName { get; set; }
        /// <summary>
        /// Device serial no.
        /// </summary>
        public string DeviceSerialNo { get; set; }

        /// <summary>
        /// TestMethod carries no default, so it stays null until it is set.
        /// </summary>
        public string TestMethod { get; set; }
        /// <summary>
        /// device comment.
        /// </summary>


        public string FirstDeviceComment { get; set; }

        /// <summary>
        /// This is a collection of former "device comment" in detail information of Result Viewer
        /// </summary>
        public List<DMCommentDTO> OperatorComments {get;set;}

        /// <summary>
        /// Test type.
        /// </summary>
        public string TestType { get; set; }
        /// <summary>
        /// Result status.
        /// </summary>
        public string ResultStatus { get; set; }

        /// <summary>
        /// HasAlert is nullable and has no default, so null means the alert state is unknown, which
        /// differs from false.
        /// </summary>
        public Nullable<bool> HasAlert { get; set; }


        /// <summary>
        /// QCC code
        /// </summary>
        public string QCCCode { get; set; }
        /// <summary>
        /// QCC type.
        /// </summary>
        public string QCCType { get; set; }
        /// <summary>
        /// QCC description.
        /// </summary>
        public string QCCDescription { get; set; }
        /// <summary>
        /// Grouped test items.
        /// </summary>
        public List<GroupedTestItemsDTO> GroupedTestItems { get; set; }

        /// <summary>
        /// Test items.
        /// </summary>
        public List<TestItemDTO> TestItems { get; set; }

        /// <summary>
        /// TestRecordExtraItemDTO
        /// </summary>
        public List<TestRecordExtraItemDTO> ExtraItems { get; set; }

        /// <summary>
        /// If the result is excluded.
        /// </summary>
        public string Excluded { get; set; }

        /// <summary>
        /// If the result is reviewed.
        /// </summary>
        public string Reviewed { get; set; }

        /// <summary>
        /// If it's been sent to LIS.
        /// </summary>
        public string SentToLIS { get; set; }

        /// <summary>
        /// Source: DateTime when the result is sent to LIS
        /// </summary>
        public string SentToLISDateTime { get; set; }

        /// <summary>
        /// LIS message.
        /// </summary>
        public string LISMessage { get; set; }

        /// <summary>
        /// The time when the result's received by DM.
        /// </summary>
        public Nullable<DateTime> ReceivingTime { get; set; }

        /// <summary>
        /// A collection of review comments.
        /// </summary>
        public List<string> ReviewComments { get; set; }

        /// <summary>
        /// Review comment.
        /// </summary>
        public string ReviewComment { get; set; }

        /// <summary>
        /// test record audit trail info.
        /// </summary>
        public List<AuditTrailDTO> AuditTrail { get; set; }

        /// <summary>
        /// Test record alerts.
        /// </summary>
        public List<TestRecordFlagDTO> Alerts { get; set; }

        /// <summary>
        /// Test Record's Alert status
        /// </summary>
        public string AlertStatus { get; set; }

        /// <summary>
        /// Test record primary key.
        /// </summary>
        public int TestRecordID { get; set; }

        /// <summary>
        /// GroupedTestResults starts as null, unlike the other lists, so callers must check it for
        /// null.
        /// </summary>
        public List<GroupedTestResultDTO> GroupedTestResults { get; set; }

        

        /// <summary>
        /// The defaults ensure that a record missing data still renders: text fields show "-" or
        /// empty, and the lists start empty.
        /// </summary>
        public CommonTestRecordDTO() {

            this.TestLocationPath = "";
            this.TestLocation = "";
            this.TestDateTime = null;
            this.OperatorID = "-";
            this.OrigianlOperatorID = "-";
            this.OperatorLastName = "";
            this.OperatorFirstName = "";
            this.OperatorName = "-";
            // A new record treats the operator as invalid and uncertified until the real values
            // are filled in.
            this.InvalidOperatorID = true;
            this.OperatorCertified = false;
            this.TrainingMode = false;
            this.CartridgeName = "-";
            this.CartridgeLotNo = "-";
            this.CartridgeExpired = false;
            this.CartridgeExpiringDate = "-";
            // IsHemDevice defaults to true.
            this.IsHemDevice = true;
            this.DeviceModelName = "-";
            this.DeviceSerialNo = "-";
            // OperatorComments starts as null, not as an empty list.
            this.OperatorComments = null;
            this.FirstDeviceComment = "-";
            this.ResultStatus = "-";
            this.TestItems = new List<TestItemDTO>();
            this.ExtraItems = new List<TestRecordExtraItemDTO>();
            this.Reviewed = "No";
            this.Excluded = "No";
            // Stored as the name of the flag, so comparisons must use the same ToString form.
            this.SentToLIS = TransferStatusFlag.NotSent.ToString();
            this.LISMessage = "-";
            this.ReviewComments = new List<string>();
            this.AuditTrail = new List<AuditTrailDTO>();
            this.Alerts = new List<TestRecordFlagDTO>();
            this.AlertStatus = string.Empty;
            this.GroupedTestResults = null;
            this.TestRecordID = 0;
        }
    }

    /// <summary>
    /// A row of the data log list.
    /// </summary>
    public class DataLogDTO
    {
        public bool Failed { get; set; }

        public string TestType { get; set; }

        public string TestTypeLabel { get; set; }

        public string TestTime { get; set; }

        public string TestLocation { get; set; }

        public string OperatorID { get; set; }

        public string OperatorName { get; set; }

        public string DeviceModelName { get; set; }

        public string DeviceSerialNo { get; set; }

        public string CartridgeName { get; set; }

        public string CartridgeLotNo { get; set; }

        public string PatientID { get; set; }

        public int TestRecordID { get; set; }
    }
}
