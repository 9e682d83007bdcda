/*
 * Holds report-related strings: view kinds, view modes, template and file names, schedule keys and
 * the attribute names of a report definition. It also holds ReportTemplateTypes, which names the
 * report subjects. Three static fields are filled by calls to GlobalMgr.Localize, which is why
 * GlobalServerManagement is imported.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class ReportConstants
    {
        public const string SavedView = "SavedView";
        public const string BatchableView = "BatchableView";
        public const string AdhocView = "AdhocView";

        /// <summary>
        /// ViewMode_AllReports and ReportsView_All below share the value all, so a string
        /// comparison cannot tell them apart.
        /// </summary>
        public const string ViewMode_AllReports = "all";
        public const string ViewMode_inlineReports = "inline";
        public const string ViewMode_BatchReports = "batch";

        public const string ExcelTemplates = "excel_template";
        public const string CDSTemplates = "CDS_template";
        public const string PeriodDurationType = "PeriodDurationType";

        public const string ScheduleType_Reporting = "REPORTING";
        public const string BatchReportsEXE_Path = "BatchReportsEXE_Path";
        public const string ReportsAssemblyName = "Cytebex.POC.DM.WebReports";
        /// <summary>
        /// The escaped literal yields a single leading backslash before the file name.
        /// </summary>
        public const string ReportTemplateXML = "\\ReportTemplate.xml";
        public const string BatchReports = "BatchReports";
        public const string Step1 = "Step1";
        public const string RunBatchReportsExeName = "Cytebex.POC.DM.RunBatchReports.exe"; 
        
        public const string ReportsView_All = "all";

        public const string UNKNOWNUSER = "UNKNOWN USER";
        public const string InfoHQ = "Info HQ";

        public const string REPORT_SCHD_Daily = "REPORT_SCHD_Daily";
        public const string REPORT_SCHD_FirstDayofWeek = "REPORT_SCHD_First Day of Week";
        public const string REPORT_SCHD_FirstDayofMonth = "REPORT_SCHD_First Day of Month";
        /// <summary>
        /// The first read of any of these three fields runs static initialisation, which calls
        /// GlobalMgr.Localize once per field and keeps the returned text. Reading const members
        /// does not trigger it. If a Localize call throws, the first access fails with a
        /// TypeInitializationException.
        /// </summary>
        public static string WholePeriod = GlobalMgr.Localize("WholePeriod");
        public static string Msg_ScheduleAssigned = GlobalMgr.Localize("ScheduleAssigned");
        public static string Msg_ScheduleRemoved = GlobalMgr.Localize("ScheduleRemoved");

        public const string reportID = "reportID";
        public const string name = "name";
        public const string description = "description";
        public const string viewMode = "viewMode";
        public const string type = "type";
        public const string CountLimit = "CountLimit";
        public const string url = "url";
        public const string reportAssembly = "reportAssembly";
        public const string reportViewClass = "reportViewClass";
        public const string reportDSClass = "reportDSClass";
        public const string filters = "filters";
    }

    /// <summary>
    /// ReportTemplateTypes types
    /// </summary>
    public class ReportTemplateTypes
    {
        /// <summary>
        /// These fields are static and mutable, not const, so they are read at run time.
        /// </summary>
        public static string Operator = "Operator";
        public static string PatientTest = "PatientTest";
        public static string QCTest = "QCTest";
        public static string Patient = "Patient";
        public static string Device = "Device";
    }
}
