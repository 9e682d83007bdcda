/*
 * Supplies report titles, column and toolbar captions, and audit-trail function-type names, mostly
 * as static strings resolved through GlobalMgr.Localize once when the type initializes. A few
 * members are const and hold raw resource keys instead of translated text, so whatever consumes
 * them receives the untranslated key. The function-type labels are keyed by the names of
 * AuditTrailFunctionType members, which ties their text to that enum's member names.
 */
using System;

using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Instances carry no state; every member is static or const, so the class is only ever read
    /// through its type name.
    /// </summary>
    public class ReportLabelConstants
    {
        /// <summary>
        /// Each report title is captured once; these are plain static fields, not readonly, so any
        /// code can overwrite them for the rest of the process.
        /// </summary>
        public static string AuditTrailReport = GlobalMgr.Localize("AuditTrailReport");
        public static string DataLogReport = GlobalMgr.Localize("DataLogReport");
        public static string DeviceListReport = GlobalMgr.Localize("DeviceListReport");
        public static string InvalidPatientLISReport = GlobalMgr.Localize("InvalidPatientLISReport");
        public static string ExtendedPatientTestReport = GlobalMgr.Localize("ExtendedPatientTestReport");
        public static string PatientTestListReport = GlobalMgr.Localize("PatientTestListReport");
        public static string PatientTestReport = GlobalMgr.Localize("PatientTestReport");
        public static string OperatorListReport = GlobalMgr.Localize("OperatorListReport");
        public static string QCTestListReport = GlobalMgr.Localize("QCTestListReport");
        public static string QCTestReport = GlobalMgr.Localize("QCTestReport");
        public static string PatientListReport = GlobalMgr.Localize("PatientListReport");
        public static string QualityCheckListReport = GlobalMgr.Localize("QualityCheckListReport");
        public static string LotInventoryReport = GlobalMgr.Localize("LotInventoryReport");
        public static string LotQCComplianceReport = GlobalMgr.Localize("LotQCComplianceReport");
        public static string LISRejectedReport = GlobalMgr.Localize("LISRejectedReport");
        public static string InvalidPatientIDSummary = GlobalMgr.Localize("InvalidPatientIDSummary");
        public static string LocationsReport = GlobalMgr.Localize("LocationsReport");
        public static string MonthlySummaryReport = GlobalMgr.Localize("MonthlySummaryReport");
        public static string MonthlySummarybyOperatorReport = GlobalMgr.Localize("MonthlySummarybyOperatorReport");
        public static string OperatorCertificationReport = GlobalMgr.Localize("OperatorCertificationReport");
        public static string iSTATQualityCheckbyLocation = GlobalMgr.Localize("iSTATQualityCheckbyLocation");
        public static string iSTATQualityCheckbyLocationandOperator = GlobalMgr.Localize("iSTATQualityCheckbyLocationandOperator");
        public static string ReagentUsageReport = GlobalMgr.Localize("ReagentUsageReport");
        public static string OperatorCompetencyHistoryReport = GlobalMgr.Localize("OperatorCompetencyHistoryReport");
        public static string OperatorCompetencyProgressReport = GlobalMgr.Localize("OperatorCompetencyProgressReport");
        public static string LeveyJenningsReport = GlobalMgr.Localize("LeveyJenningsReport");
        public static string LinearityReport = GlobalMgr.Localize("LinearityReport");

        public static string DateRange = GlobalMgr.Localize("DateRange");
        public static string To = GlobalMgr.Localize("To");
        public static string Test = GlobalMgr.Localize("Test");

        public static string Result = GlobalMgr.Localize("Result");
        public static string Range = GlobalMgr.Localize("Range");

        public static string Name = GlobalMgr.Localize("Name");
        public static string Value = GlobalMgr.Localize("Value");
        public static string PanelName = GlobalMgr.Localize("PanelName");
        public static string ReagentLot = GlobalMgr.Localize("ReagentLot");
        public static string Label = GlobalMgr.Localize("Label");

        public static string DisplaySearchWindow = GlobalMgr.Localize("DisplaySearchWindow");
        public static string PrintReport = GlobalMgr.Localize("PrintReport");
        public static string PrintTheCurrentPage = GlobalMgr.Localize("PrintTheCurrentPage");
        public static string FirstPage = GlobalMgr.Localize("FirstPage");
        public static string PreviousPage = GlobalMgr.Localize("PreviousPage");
        /// <summary>
        /// PageLabel carries the translated text for key "Page", while the const Page below keeps
        /// the bare key "Page"; the two are not interchangeable.
        /// </summary>
        public static string PageLabel = GlobalMgr.Localize("Page");
        public static string Of = GlobalMgr.Localize("Of");
        public static string NextPage = GlobalMgr.Localize("NextPage");
        public static string LastPage = GlobalMgr.Localize("LastPage");
        public static string ExportReportAndSaveIttoDisk = GlobalMgr.Localize("ExportReportAndSaveIttoDisk");

        public static string Scheduling = GlobalMgr.Localize("Scheduling");
        public static string NewBatchReport = GlobalMgr.Localize("NewBatchReport");
        public static string runbyscheduling = GlobalMgr.Localize("runbyscheduling");
        public static string Created = GlobalMgr.Localize("Created");

        /// <summary>
        /// const strings are copied into calling assemblies at compile time, so changing one of
        /// these values needs those callers rebuilt; they are handed out untranslated, unlike the
        /// static fields around them.
        /// </summary>
        public const string Page = "Page";
        public const string Totalnumberofrecords = "Totalnumberofrecords";
        public const string Signature = "Signature";

        public static string Ph = GlobalMgr.Localize("Ph");
        public static string Fax = GlobalMgr.Localize("Fax");

        /// <summary>
        /// Like Page and Signature, these are keys rather than display text, and ReportCreatedBy
        /// and Totalnumberofrows reach the caller exactly as spelled here.
        /// </summary>
        public const string ReportCreatedBy = "ReportCreatedBy";
        public const string Totalnumberofrows = "Totalnumberofrows";
        /// <summary>
        /// The value is a space followed by a colon, so appending it to Totals gives "Totals :".
        /// </summary>
        public const string SemiColonSeparator = " :";
        public const string Totals = "Totals";

        /// <summary>
        /// Localized from the key "Loc", not "Location"; TestRecordLabelConstants.Location uses
        /// "Location", so the two Location labels can carry different text.
        /// </summary>
        public static string Location = GlobalMgr.Localize("Loc");

        public static string Undetermined = GlobalMgr.Localize("Undetermined");

        // Label for Function Type
        public static string FuncTypePatientTest = GlobalMgr.Localize(AuditTrailFunctionType.PatientTest.ToString());
        /// <summary>
        /// Enum ToString returns the member name, so FuncTypeQC looks up the key "QC"; renaming an
        /// AuditTrailFunctionType member silently changes the resource key used here.
        /// </summary>
        public static string FuncTypeQC = GlobalMgr.Localize(AuditTrailFunctionType.QC.ToString());
        public static string FuncTypeOperator = GlobalMgr.Localize(AuditTrailFunctionType.Operator.ToString());
        public static string FuncTypeDevice = GlobalMgr.Localize(AuditTrailFunctionType.Device.ToString());
        public static string FuncTypeSystemConfig = GlobalMgr.Localize(AuditTrailFunctionType.SystemConfig.ToString());
        public static string FuncTypeLabel = GlobalMgr.Localize(AuditTrailFunctionType.Label.ToString());
        public static string FuncTypeTestRecord = GlobalMgr.Localize(AuditTrailFunctionType.TestRecord.ToString());
        /// <summary>
        /// Despite its name, this label is keyed by the Inventory member, so its text is whatever
        /// the key "Inventory" translates to.
        /// </summary>
        public static string FuncTypeInventory_ControlLot = GlobalMgr.Localize(AuditTrailFunctionType.Inventory.ToString());
        public static string FuncTypeLocation = GlobalMgr.Localize(AuditTrailFunctionType.Location.ToString());
        /// <summary>
        /// The key is passed with the enum member's exact spelling, here "iStatDE" with a lowercase
        /// first letter.
        /// </summary>
        public static string FuncTypeiStatDE = GlobalMgr.Localize(AuditTrailFunctionType.iStatDE.ToString());
        public static string FuncTypeReports = GlobalMgr.Localize(AuditTrailFunctionType.Reports.ToString());
        public static string FuncTypeDataTrimming = GlobalMgr.Localize(AuditTrailFunctionType.DataTrimming.ToString());
        public static string FuncTypeUser = GlobalMgr.Localize(AuditTrailFunctionType.User.ToString());
        public static string FuncTypeConnectivity = GlobalMgr.Localize(AuditTrailFunctionType.Connectivity.ToString());
        public static string FuncTypePatientADT = GlobalMgr.Localize(AuditTrailFunctionType.PatientADT.ToString());
        public static string FuncTypeBackup = GlobalMgr.Localize(AuditTrailFunctionType.Backup.ToString());
        public static string FuncTypeRestore = GlobalMgr.Localize(AuditTrailFunctionType.Restore.ToString());
        public static string FuncTypeClientError = GlobalMgr.Localize(AuditTrailFunctionType.ClientError.ToString());
        public static string FuncTypeCompetencyCriteria = GlobalMgr.Localize(AuditTrailFunctionType.CompetencyCriteria.ToString());
        public static string FuncTypeCompetencyProfile = GlobalMgr.Localize(AuditTrailFunctionType.CompetencyProfile.ToString());
        public static string FuncTypeCompetencyTracker = GlobalMgr.Localize(AuditTrailFunctionType.CompetencyTracker.ToString());
        /// <summary>
        /// Underscores in member names pass through ToString unchanged, so the key here is
        /// "Device_ProfileCategory".
        /// </summary>
        public static string FuncTypeDevice_ProfileCategory = GlobalMgr.Localize(AuditTrailFunctionType.Device_ProfileCategory.ToString());
        public static string FuncTypeDevice_ProfileMgmt = GlobalMgr.Localize(AuditTrailFunctionType.Device_ProfileMgmt.ToString());
    }
}
