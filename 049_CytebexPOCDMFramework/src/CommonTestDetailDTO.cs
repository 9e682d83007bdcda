/*
 * Holds the detail of one test record: place and time of the test, operator, cartridge, device,
 * comments, results, review state, transfer status and alerts. The constructor sets most display
 * strings to "-" or empty text and most lists to empty lists, leaving a few null, so a record
 * whose fields were never loaded still has values to show. Callers overwrite these defaults with
 * what they load. Derived patient and QC detail types add their own fields and run this
 * constructor first.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
    public class CommonTestDetailDTO
    {
        public CommonTestDetailDTO()
        {
            // Location strings start empty rather than "-", unlike most other text defaults.
            TestLocationPath = string.Empty;
            TestLocation = string.Empty;
            TestDateTime = null;
            // "-" stands for a missing value in both operator ID fields and in OperatorName, while
            // the first and last names start empty.
            OperatorID = "-";
            OrigianlOperatorID = "-";
            OperatorLastName = string.Empty;
            OperatorFirstName = string.Empty;
            OperatorName = "-";
            // The operator counts as invalid and uncertified until a caller sets these flags
            // otherwise.
            InvalidOperatorID = true;
            OperatorCertified = false;
            // TrainingMode is nullable but starts at false, whereas IsQCTest, HasAlert and
            // ReadOnly start null.
            TrainingMode = false;
            
            CartridgeName = "-";
            CartridgeLotNo = "-";
            CartridgeExpired = false;
            CartridgeExpiringDate = "-";
            // Starts true, so a caller that never sets it gets true.
            IsHemDevice = true;

            DeviceModelName = "-";
            DeviceSerialNo = "-";

            // OperatorComments starts null, not empty, so readers must check for null before
            // iterating.
            OperatorComments = null;
            FirstDeviceComment = "-";
            ResultStatus = "-";
            // These lists start empty so callers can add to them directly. GroupedTestItems is
            // never set here and stays null.
            TestItems = new List<TestItemDTO>();
            ExtraItems = new List<TestRecordExtraItemDTO>();
            ResultNotes = new List<TestRecordResultNotesDTO>();
            Env = new List<TestRecordEnvDTO>();
            InternalSim = new List<TestRecordInternalSimDTO>();
            DetailTabsList = new DetailTabsByDeviceModelDTO();
            // Enum members are turned into their names, so Reviewed and Excluded start as "No" and
            // SentToLIS as "NotSent".
            Reviewed = YesOrNo.No.ToString();
            Excluded = YesOrNo.No.ToString();
            SentToLIS = TransferStatusFlag.NotSent.ToString();
            LISMessage = "-";
            ReviewComments = new List<string>();
            AuditTrail = new List<AuditTrailDTO>();
            Alerts = new List<TestRecordFlagDTO>();
            AlertStatus = string.Empty;
            // GroupedTestResults starts null and TestRecordID starts at 0, which is also the value
            // of an unset int.
            GroupedTestResults = null;
            TestRecordID = 0;
        }
        
        #region Test Information
        /// <summary>
        /// Test Path, path of the test, for example /US/MainCampus/ICU
        /// </summary>
        public string TestLocationPath { get; set; }
        /// <summary>
        /// Location name where test is performed, for example, ICU 
        /// </summary>
        public string TestLocation { get; set; }

        /// <summary>
        /// Test Location, the first one is for PPID, and the second is for QC Test
        /// </summary>
        public string TransmissionLocation { get; set; }

        /// <summary>
        /// Not set by the constructor, so 0 until assigned; TransmissionLocation and
        /// FormattedTestDateTime likewise start null.
        /// </summary>
        public int TestLocationID { get; set; }

        /// <summary>
        /// Test datetime
        /// </summary>
        public DateTime? TestDateTime { get; set; }

        public string FormattedTestDateTime { get; set; }
        #endregion

        #region Operator Information
        /// <summary>
        /// Operator ID
        /// </summary>
        public string OperatorID { get; set; }

        /// <summary>
        /// OrigianlOperatorID is a separate field from OperatorID. The constructor gives both "-",
        /// and nothing here keeps them in step.
        /// </summary>
        public string OrigianlOperatorID { get; set; }
        /// <summary>
        /// Original operator last name
        /// </summary>
        public string OperatorLastName { get; set; }
        /// <summary>
        /// Original operator first name
        /// </summary>
        public string OperatorFirstName { get; set; }

        public string OperatorName { get; set; }

        /// <summary>
        /// Operator certified
        /// </summary>
        public bool OperatorCertified { get; set; }

        public bool InvalidOperatorID { get; set; }
        #endregion

        #region Cartridge Information
        /// <summary>
        /// Training mode flag
        /// </summary>
        public bool? TrainingMode { get; set; }
        /// <summary>
        /// Is QC Test
        /// </summary>
        public bool? IsQCTest { get; set; }
        /// <summary>
        /// Cartridge Type Name
        /// </summary>
        public string CartridgeName { get; set; }
        /// <summary>
        /// Cartridge Lot Number
        /// </summary>
        public string CartridgeLotNo { get; set; }
        /// <summary>
        /// Cartridge expiring date
        /// </summary>
        public string CartridgeExpiringDate { get; set; }
        /// <summary>
        /// Cartridge expired flag
        /// </summary>
        public bool CartridgeExpired { get; set; }
        /// <summary>
        /// Is hem device
        /// </summary>
        public bool IsHemDevice { get; set; }
        
        public bool IsControlTest { get; set; }
        #endregion

        #region Device Information
        /// <summary>
        /// Device model name
        /// </summary>
        public string DeviceModelName { get; set; }
        /// <summary>
        /// Device Serial Number
        /// </summary>
        public string DeviceSerialNo { get; set; }

        public string TestMethod { get; set; }
        #endregion

        public string FirstDeviceComment { get; set; }

        public List<DMCommentDTO> OperatorComments { get; set; }

        public string TestType { get; set; }

        public string ResultStatus { get; set; }
        
        public bool? HasAlert { get; set; }
        
        public string QualityCode { get; set; }

        public string CauseAction { get; set; }

        public string Description { get; set; }

        public List<GroupedTestItemsDTO> GroupedTestItems { get; set; }
        public List<TestItemDTO> TestItems { get; set; }
        public List<TestRecordExtraItemDTO> ExtraItems { get; set; }

        public string Excluded { get; set; }
        public string Reviewed { get; set; }
        
        public string SentToLIS { get; set; }
        public string SentToLISDateTime { get; set; }
        public string LISMessage { get; set; }

        public DateTime? ReceivingTime { get; set; }

        public List<string> ReviewComments { get; set; }
        /// <summary>
        /// ReviewComment is a single string kept apart from the ReviewComments list. The
        /// constructor does not set it, so it starts null.
        /// </summary>
        public string ReviewComment { get; set; }

        public List<AuditTrailDTO> AuditTrail { get; set; }
        public List<TestRecordFlagDTO> Alerts { get; set; }

        public string AlertStatus { get; set; }

        public int TestRecordID { get; set; }

        public List<GroupedTestResultDTO> GroupedTestResults { get; set; }

        /// <summary>
        /// DetailViewDTO, STATNotesViewDTO and ExtraDataViewDTO start null, while DetailTabsList
        /// gets a new instance in the constructor.
        /// </summary>
        public DetailViewDTO DetailViewDTO { get; set; }

        public DetailViewDTO STATNotesViewDTO { get; set; }

        public DetailViewDTO ExtraDataViewDTO { get; set; }

        public DetailTabsByDeviceModelDTO DetailTabsList { get; set; }

        public bool? ReadOnly { get; set; }

        public List<TestRecordResultNotesDTO> ResultNotes { get; set; }

        public List<TestRecordEnvDTO> Env { get; set; }

        public List<TestRecordInternalSimDTO> InternalSim { get; set; }
    }
}
