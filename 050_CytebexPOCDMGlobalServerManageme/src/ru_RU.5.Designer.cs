namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    using System;
    
    
    internal partial class ru_RU {
        
        internal static string select {
            get {
                return ResourceManager.GetString("select", resourceCulture);
            }
        }
        
        internal static string SelectADTLocation {
            get {
                return ResourceManager.GetString("SelectADTLocation", resourceCulture);
            }
        }
        
        internal static string Selectall {
            get {
                return ResourceManager.GetString("Selectall", resourceCulture);
            }
        }
        
        internal static string SelectCategory {
            get {
                return ResourceManager.GetString("SelectCategory", resourceCulture);
            }
        }
        
        internal static string SelectCategoryType {
            get {
                return ResourceManager.GetString("SelectCategoryType", resourceCulture);
            }
        }
        
        internal static string SelectedLocations {
            get {
                return ResourceManager.GetString("SelectedLocations", resourceCulture);
            }
        }
        
        internal static string SelectedOperator {
            get {
                return ResourceManager.GetString("SelectedOperator", resourceCulture);
            }
        }
        
        internal static string selectinterval {
            get {
                return ResourceManager.GetString("selectinterval", resourceCulture);
            }
        }
        
        internal static string Selection {
            get {
                return ResourceManager.GetString("Selection", resourceCulture);
            }
        }
        
        internal static string SelectLocation {
            get {
                return ResourceManager.GetString("SelectLocation", resourceCulture);
            }
        }
        
        internal static string SelectReport {
            get {
                return ResourceManager.GetString("SelectReport", resourceCulture);
            }
        }
        
        internal static string SelectReports {
            get {
                return ResourceManager.GetString("SelectReports", resourceCulture);
            }
        }
        
        internal static string SelectWidgets {
            get {
                return ResourceManager.GetString("SelectWidgets", resourceCulture);
            }
        }
        
        internal static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        internal static string SendEmail {
            get {
                return ResourceManager.GetString("SendEmail", resourceCulture);
            }
        }
        
        internal static string SendRetries {
            get {
                return ResourceManager.GetString("SendRetries", resourceCulture);
            }
        }
        
        internal static string SendRetry {
            get {
                return ResourceManager.GetString("SendRetry", resourceCulture);
            }
        }
        
        internal static string SendTestRecordNumber {
            get {
                return ResourceManager.GetString("SendTestRecordNumber", resourceCulture);
            }
        }
        
        internal static string SendTimeout {
            get {
                return ResourceManager.GetString("SendTimeout", resourceCulture);
            }
        }
        
        internal static string SendTimeoutseconds {
            get {
                return ResourceManager.GetString("SendTimeoutseconds", resourceCulture);
            }
        }
        
        internal static string SendtoLIS {
            get {
                return ResourceManager.GetString("SendtoLIS", resourceCulture);
            }
        }
        
        internal static string SensorCode {
            get {
                return ResourceManager.GetString("SensorCode", resourceCulture);
            }
        }
        
        internal static string Sent {
            get {
                return ResourceManager.GetString("Sent", resourceCulture);
            }
        }
        
        internal static string SentFailed {
            get {
                return ResourceManager.GetString("SentFailed", resourceCulture);
            }
        }
        
        internal static string Serial_No {
            get {
                return ResourceManager.GetString("Serial_No", resourceCulture);
            }
        }
        
        internal static string SerialID {
            get {
                return ResourceManager.GetString("SerialID", resourceCulture);
            }
        }
        
        internal static string SerialNo {
            get {
                return ResourceManager.GetString("SerialNo", resourceCulture);
            }
        }
        
        internal static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        internal static string ServerName {
            get {
                return ResourceManager.GetString("ServerName", resourceCulture);
            }
        }
        
        internal static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }
        
        internal static string ServiceMgrDown {
            get {
                return ResourceManager.GetString("ServiceMgrDown", resourceCulture);
            }
        }
        
        internal static string SessionExpireWarning {
            get {
                return ResourceManager.GetString("SessionExpireWarning", resourceCulture);
            }
        }
        
        internal static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }
        
        internal static string Settimerisclicked {
            get {
                return ResourceManager.GetString("Settimerisclicked", resourceCulture);
            }
        }
        
        internal static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SevenDays {
            get {
                return ResourceManager.GetString("SevenDays", resourceCulture);
            }
        }
        
        internal static string Severity {
            get {
                return ResourceManager.GetString("Severity", resourceCulture);
            }
        }
        
        internal static string Shallweopenamodelesswindowshowingthecompletedetailsoftheselectedtestrecordnumber {
            get {
                return ResourceManager.GetString("Shallweopenamodelesswindowshowingthecompletedetailsoftheselectedtestrecordnumber", resourceCulture);
            }
        }
        
        internal static string Shandong {
            get {
                return ResourceManager.GetString("Shandong", resourceCulture);
            }
        }
        
        internal static string Shanghai {
            get {
                return ResourceManager.GetString("Shanghai", resourceCulture);
            }
        }
        
        internal static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }
        
        internal static string ShowAlertScreens {
            get {
                return ResourceManager.GetString("ShowAlertScreens", resourceCulture);
            }
        }
        
        internal static string Signature {
            get {
                return ResourceManager.GetString("Signature", resourceCulture);
            }
        }
        
        internal static string SimulateEndlessADT {
            get {
                return ResourceManager.GetString("SimulateEndlessADT", resourceCulture);
            }
        }
        
        internal static string SimulateEndlessDeData {
            get {
                return ResourceManager.GetString("SimulateEndlessDeData", resourceCulture);
            }
        }
        
        internal static string Simulator {
            get {
                return ResourceManager.GetString("Simulator", resourceCulture);
            }
        }
        
        internal static string Simulator_Temperature {
            get {
                return ResourceManager.GetString("Simulator_Temperature", resourceCulture);
            }
        }
        
        internal static string SimulatorID {
            get {
                return ResourceManager.GetString("SimulatorID", resourceCulture);
            }
        }
        
        internal static string Sixmonth {
            get {
                return ResourceManager.GetString("Sixmonth", resourceCulture);
            }
        }
        
        internal static string SmithJones {
            get {
                return ResourceManager.GetString("SmithJones", resourceCulture);
            }
        }
        
        internal static string SMTPPort {
            get {
                return ResourceManager.GetString("SMTPPort", resourceCulture);
            }
        }
        
        internal static string SMTPServer {
            get {
                return ResourceManager.GetString("SMTPServer", resourceCulture);
            }
        }
        
        internal static string Software {
            get {
                return ResourceManager.GetString("Software", resourceCulture);
            }
        }
        
        internal static string SoftwareCLEW {
            get {
                return ResourceManager.GetString("SoftwareCLEW", resourceCulture);
            }
        }
        
        internal static string SoftwareLocationPath {
            get {
                return ResourceManager.GetString("SoftwareLocationPath", resourceCulture);
            }
        }
        
        internal static string SoftwareUpdate {
            get {
                return ResourceManager.GetString("SoftwareUpdate", resourceCulture);
            }
        }
        
        internal static string SoftwareupdateTab {
            get {
                return ResourceManager.GetString("SoftwareupdateTab", resourceCulture);
            }
        }
        
        internal static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        internal static string SP {
            get {
                return ResourceManager.GetString("SP", resourceCulture);
            }
        }
        
        internal static string Spanish {
            get {
                return ResourceManager.GetString("Spanish", resourceCulture);
            }
        }
        
        internal static string SPatientResultsAMRFlagPatientResultsAMRFlags {
            get {
                return ResourceManager.GetString("SPatientResultsAMRFlagPatientResultsAMRFlags", resourceCulture);
            }
        }
        
        internal static string SpecimenType {
            get {
                return ResourceManager.GetString("SpecimenType", resourceCulture);
            }
        }
        
        internal static string SpecSheet {
            get {
                return ResourceManager.GetString("SpecSheet", resourceCulture);
            }
        }
        
        internal static string SQL_Edition {
            get {
                return ResourceManager.GetString("SQL_Edition", resourceCulture);
            }
        }
        
        internal static string SQLEdition {
            get {
                return ResourceManager.GetString("SQLEdition", resourceCulture);
            }
        }
        
        internal static string SQLServerAgentisnotrunningpleaseenableit {
            get {
                return ResourceManager.GetString("SQLServerAgentisnotrunningpleaseenableit", resourceCulture);
            }
        }
        
        internal static string Standby {
            get {
                return ResourceManager.GetString("Standby", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string startandexpdatearenotvalid {
            get {
                return ResourceManager.GetString("startandexpdatearenotvalid", resourceCulture);
            }
        }
        
        internal static string StartAt {
            get {
                return ResourceManager.GetString("StartAt", resourceCulture);
            }
        }
        
        internal static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        
        internal static string StartDate_1 {
            get {
                return ResourceManager.GetString("StartDate_1", resourceCulture);
            }
        }
        
        internal static string StartDateFormatted {
            get {
                return ResourceManager.GetString("StartDateFormatted", resourceCulture);
            }
        }
        
        internal static string Starting {
            get {
                return ResourceManager.GetString("Starting", resourceCulture);
            }
        }
        
        internal static string StartingConnection {
            get {
                return ResourceManager.GetString("StartingConnection", resourceCulture);
            }
        }
        
        internal static string StartServiceAction {
            get {
                return ResourceManager.GetString("StartServiceAction", resourceCulture);
            }
        }
        
        internal static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        internal static string StartTrim {
            get {
                return ResourceManager.GetString("StartTrim", resourceCulture);
            }
        }
        
        internal static string StartTrimming {
            get {
                return ResourceManager.GetString("StartTrimming", resourceCulture);
            }
        }
        
        internal static string Stat_Notes {
            get {
                return ResourceManager.GetString("Stat_Notes", resourceCulture);
            }
        }
        
        internal static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        internal static string StateProvince {
            get {
                return ResourceManager.GetString("StateProvince", resourceCulture);
            }
        }
        
        internal static string StatNote {
            get {
                return ResourceManager.GetString("StatNote", resourceCulture);
            }
        }
        
        internal static string STATNotes {
            get {
                return ResourceManager.GetString("STATNotes", resourceCulture);
            }
        }
        
        internal static string Stats {
            get {
                return ResourceManager.GetString("Stats", resourceCulture);
            }
        }
        
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        internal static string Status_1 {
            get {
                return ResourceManager.GetString("Status_1", resourceCulture);
            }
        }
        
        internal static string StatusReason {
            get {
                return ResourceManager.GetString("StatusReason", resourceCulture);
            }
        }
        
        internal static string StockStatus {
            get {
                return ResourceManager.GetString("StockStatus", resourceCulture);
            }
        }
        
        internal static string StockStatusBar {
            get {
                return ResourceManager.GetString("StockStatusBar", resourceCulture);
            }
        }
        
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string Stopping {
            get {
                return ResourceManager.GetString("Stopping", resourceCulture);
            }
        }
        
        internal static string StoppingConnection {
            get {
                return ResourceManager.GetString("StoppingConnection", resourceCulture);
            }
        }
        
        internal static string StopShowingWarningMesgs {
            get {
                return ResourceManager.GetString("StopShowingWarningMesgs", resourceCulture);
            }
        }
        
        internal static string Street {
            get {
                return ResourceManager.GetString("Street", resourceCulture);
            }
        }
        
        internal static string StripLot {
            get {
                return ResourceManager.GetString("StripLot", resourceCulture);
            }
        }
        
        internal static string StripLotNo {
            get {
                return ResourceManager.GetString("StripLotNo", resourceCulture);
            }
        }
        
        internal static string StripLotTempRange {
            get {
                return ResourceManager.GetString("StripLotTempRange", resourceCulture);
            }
        }
        
        internal static string SubCategory {
            get {
                return ResourceManager.GetString("SubCategory", resourceCulture);
            }
        }
        
        internal static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        internal static string Submit {
            get {
                return ResourceManager.GetString("Submit", resourceCulture);
            }
        }
        
        internal static string Subscription {
            get {
                return ResourceManager.GetString("Subscription", resourceCulture);
            }
        }
        
        internal static string success {
            get {
                return ResourceManager.GetString("success", resourceCulture);
            }
        }
        
        internal static string Successdeletedtheview {
            get {
                return ResourceManager.GetString("Successdeletedtheview", resourceCulture);
            }
        }
        
        internal static string Successful {
            get {
                return ResourceManager.GetString("Successful", resourceCulture);
            }
        }
        
        internal static string SuccessfulPatientTest {
            get {
                return ResourceManager.GetString("SuccessfulPatientTest", resourceCulture);
            }
        }
        
        internal static string SuccessfulPatientTests {
            get {
                return ResourceManager.GetString("SuccessfulPatientTests", resourceCulture);
            }
        }
        
        internal static string SuccessfulQC {
            get {
                return ResourceManager.GetString("SuccessfulQC", resourceCulture);
            }
        }
        
        internal static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }
        
        internal static string SummaryReport {
            get {
                return ResourceManager.GetString("SummaryReport", resourceCulture);
            }
        }
        
        internal static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        internal static string SuperUser {
            get {
                return ResourceManager.GetString("SuperUser", resourceCulture);
            }
        }
        
        internal static string Supervisor {
            get {
                return ResourceManager.GetString("Supervisor", resourceCulture);
            }
        }
        
        internal static string SuppressWarningMesgs {
            get {
                return ResourceManager.GetString("SuppressWarningMesgs", resourceCulture);
            }
        }
        
        internal static string SuppressWarnMsg {
            get {
                return ResourceManager.GetString("SuppressWarnMsg", resourceCulture);
            }
        }
        
        internal static string Swedish {
            get {
                return ResourceManager.GetString("Swedish", resourceCulture);
            }
        }
        
        internal static string SWUpdate {
            get {
                return ResourceManager.GetString("SWUpdate", resourceCulture);
            }
        }
        
        internal static string SWVersion {
            get {
                return ResourceManager.GetString("SWVersion", resourceCulture);
            }
        }
        
        internal static string SYS {
            get {
                return ResourceManager.GetString("SYS", resourceCulture);
            }
        }
        
        internal static string SysConfig {
            get {
                return ResourceManager.GetString("SysConfig", resourceCulture);
            }
        }
        
        internal static string SysInfo {
            get {
                return ResourceManager.GetString("SysInfo", resourceCulture);
            }
        }
        
        internal static string System {
            get {
                return ResourceManager.GetString("System", resourceCulture);
            }
        }
        
        internal static string SystemAlerts {
            get {
                return ResourceManager.GetString("SystemAlerts", resourceCulture);
            }
        }
        
        internal static string SystemAuditTrail {
            get {
                return ResourceManager.GetString("SystemAuditTrail", resourceCulture);
            }
        }
        
        internal static string SystemConfig {
            get {
                return ResourceManager.GetString("SystemConfig", resourceCulture);
            }
        }
        
        internal static string SystemConfigRange {
            get {
                return ResourceManager.GetString("SystemConfigRange", resourceCulture);
            }
        }
        
        internal static string SystemInfo {
            get {
                return ResourceManager.GetString("SystemInfo", resourceCulture);
            }
        }
        
        internal static string SystemInformation {
            get {
                return ResourceManager.GetString("SystemInformation", resourceCulture);
            }
        }
        
        internal static string SystemMessageErrorAlert {
            get {
                return ResourceManager.GetString("SystemMessageErrorAlert", resourceCulture);
            }
        }
        
        internal static string SystemStatus {
            get {
                return ResourceManager.GetString("SystemStatus", resourceCulture);
            }
        }
        
        internal static string TableName {
            get {
                return ResourceManager.GetString("TableName", resourceCulture);
            }
        }
        
        internal static string TargetInformation {
            get {
                return ResourceManager.GetString("TargetInformation", resourceCulture);
            }
        }
        
        internal static string Temp {
            get {
                return ResourceManager.GetString("Temp", resourceCulture);
            }
        }
        
        internal static string Temperature {
            get {
                return ResourceManager.GetString("Temperature", resourceCulture);
            }
        }
        
        internal static string TemperatureMonitor {
            get {
                return ResourceManager.GetString("TemperatureMonitor", resourceCulture);
            }
        }
        
        internal static string TemperatureStrip {
            get {
                return ResourceManager.GetString("TemperatureStrip", resourceCulture);
            }
        }
        
        internal static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        internal static string TempMonitor {
            get {
                return ResourceManager.GetString("TempMonitor", resourceCulture);
            }
        }
        
        internal static string TerminateErrorAlert {
            get {
                return ResourceManager.GetString("TerminateErrorAlert", resourceCulture);
            }
        }
        
        internal static string Test {
            get {
                return ResourceManager.GetString("Test", resourceCulture);
            }
        }
        
        internal static string Testalarmstitlebar {
            get {
                return ResourceManager.GetString("Testalarmstitlebar", resourceCulture);
            }
        }
        
        internal static string TestComment {
            get {
                return ResourceManager.GetString("TestComment", resourceCulture);
            }
        }
        
        internal static string TestConnection {
            get {
                return ResourceManager.GetString("TestConnection", resourceCulture);
            }
        }
        
        internal static string TestCount {
            get {
                return ResourceManager.GetString("TestCount", resourceCulture);
            }
        }
        
        internal static string TestDate_Time {
            get {
                return ResourceManager.GetString("TestDate_Time", resourceCulture);
            }
        }
        
        internal static string TestDateTime {
            get {
                return ResourceManager.GetString("TestDateTime", resourceCulture);
            }
        }
        
        internal static string TestError {
            get {
                return ResourceManager.GetString("TestError", resourceCulture);
            }
        }
        
        internal static string TestFailed {
            get {
                return ResourceManager.GetString("TestFailed", resourceCulture);
            }
        }
        
        internal static string TestingDueTime {
            get {
                return ResourceManager.GetString("TestingDueTime", resourceCulture);
            }
        }
        
        internal static string TestingDueTimeFormatMsg {
            get {
                return ResourceManager.GetString("TestingDueTimeFormatMsg", resourceCulture);
            }
        }
        
        internal static string TestLocation {
            get {
                return ResourceManager.GetString("TestLocation", resourceCulture);
            }
        }
        
        internal static string TestNotes {
            get {
                return ResourceManager.GetString("TestNotes", resourceCulture);
            }
        }
        
        internal static string TestRecord {
            get {
                return ResourceManager.GetString("TestRecord", resourceCulture);
            }
        }
        
        internal static string TestRecords {
            get {
                return ResourceManager.GetString("TestRecords", resourceCulture);
            }
        }
        
        internal static string TestRejected {
            get {
                return ResourceManager.GetString("TestRejected", resourceCulture);
            }
        }
        
        internal static string TestResult {
            get {
                return ResourceManager.GetString("TestResult", resourceCulture);
            }
        }
        
        internal static string TestResults {
            get {
                return ResourceManager.GetString("TestResults", resourceCulture);
            }
        }
        
        internal static string TestResultsOverview {
            get {
                return ResourceManager.GetString("TestResultsOverview", resourceCulture);
            }
        }
        
        internal static string Tests {
            get {
                return ResourceManager.GetString("Tests", resourceCulture);
            }
        }
        
        internal static string TestTime {
            get {
                return ResourceManager.GetString("TestTime", resourceCulture);
            }
        }
        
        internal static string TestType {
            get {
                return ResourceManager.GetString("TestType", resourceCulture);
            }
        }
        
        internal static string The {
            get {
                return ResourceManager.GetString("The", resourceCulture);
            }
        }
        
        internal static string ThermalContact {
            get {
                return ResourceManager.GetString("ThermalContact", resourceCulture);
            }
        }
        
        internal static string ThermalProbeCheck {
            get {
                return ResourceManager.GetString("ThermalProbeCheck", resourceCulture);
            }
        }
        
        internal static string Third {
            get {
                return ResourceManager.GetString("Third", resourceCulture);
            }
        }
        
        internal static string ThirtyDays {
            get {
                return ResourceManager.GetString("ThirtyDays", resourceCulture);
            }
        }
        
        internal static string Thiswidgetwillberemoved {
            get {
                return ResourceManager.GetString("Thiswidgetwillberemoved", resourceCulture);
            }
        }
        
        internal static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        internal static string Tianjing {
            get {
                return ResourceManager.GetString("Tianjing", resourceCulture);
            }
        }
        
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        internal static string TimeFormat {
            get {
                return ResourceManager.GetString("TimeFormat", resourceCulture);
            }
        }
        
        internal static string TimeFrequency {
            get {
                return ResourceManager.GetString("TimeFrequency", resourceCulture);
            }
        }
        
        internal static string TimeInterval {
            get {
                return ResourceManager.GetString("TimeInterval", resourceCulture);
            }
        }
        
        internal static string TimeOfDay {
            get {
                return ResourceManager.GetString("TimeOfDay", resourceCulture);
            }
        }
        
        internal static string TimePeriod {
            get {
                return ResourceManager.GetString("TimePeriod", resourceCulture);
            }
        }
        
        internal static string TimeRange {
            get {
                return ResourceManager.GetString("TimeRange", resourceCulture);
            }
        }
        
        internal static string TimeWindow {
            get {
                return ResourceManager.GetString("TimeWindow", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        internal static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        internal static string ToColon {
            get {
                return ResourceManager.GetString("ToColon", resourceCulture);
            }
        }
        
        internal static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        internal static string Todaytrainingtitlebar {
            get {
                return ResourceManager.GetString("Todaytrainingtitlebar", resourceCulture);
            }
        }
        
        internal static string Todotitlebar {
            get {
                return ResourceManager.GetString("Todotitlebar", resourceCulture);
            }
        }
        
        internal static string toLIS {
            get {
                return ResourceManager.GetString("toLIS", resourceCulture);
            }
        }
        
        internal static string ToNone {
            get {
                return ResourceManager.GetString("ToNone", resourceCulture);
            }
        }
        
        internal static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        internal static string Tooltip_AcknowledgeBehaviorFailedQC {
            get {
                return ResourceManager.GetString("Tooltip_AcknowledgeBehaviorFailedQC", resourceCulture);
            }
        }
        
        internal static string Tooltip_AcknowledgeBehaviorInvalidPatientID {
            get {
                return ResourceManager.GetString("Tooltip_AcknowledgeBehaviorInvalidPatientID", resourceCulture);
            }
        }
        
        internal static string Tooltip_AcknowledgeBehaviorOutOfRange {
            get {
                return ResourceManager.GetString("Tooltip_AcknowledgeBehaviorOutOfRange", resourceCulture);
            }
        }
        
        internal static string Tooltip_AcknowledgeBehaviorQC {
            get {
                return ResourceManager.GetString("Tooltip_AcknowledgeBehaviorQC", resourceCulture);
            }
        }
        
        internal static string Tooltip_AcknowledgeBehaviorRepeatTest {
            get {
                return ResourceManager.GetString("Tooltip_AcknowledgeBehaviorRepeatTest", resourceCulture);
            }
        }
        
        internal static string Tooltip_AcknowledgeBehaviorTests {
            get {
                return ResourceManager.GetString("Tooltip_AcknowledgeBehaviorTests", resourceCulture);
            }
        }
        
        internal static string Tooltip_EditPatientIDBehaviorAlert {
            get {
                return ResourceManager.GetString("Tooltip_EditPatientIDBehaviorAlert", resourceCulture);
            }
        }
        
        internal static string Tooltip_EditPatientIDBehaviorTests {
            get {
                return ResourceManager.GetString("Tooltip_EditPatientIDBehaviorTests", resourceCulture);
            }
        }
        
        internal static string Tooltip_EditPatientIDBehaviorTestsPopUp {
            get {
                return ResourceManager.GetString("Tooltip_EditPatientIDBehaviorTestsPopUp", resourceCulture);
            }
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        internal static string Total_Cartridges {
            get {
                return ResourceManager.GetString("Total_Cartridges", resourceCulture);
            }
        }
        
        internal static string Total_QualityCheck {
            get {
                return ResourceManager.GetString("Total_QualityCheck", resourceCulture);
            }
        }
        
        internal static string TotalCartridges {
            get {
                return ResourceManager.GetString("TotalCartridges", resourceCulture);
            }
        }
        
        internal static string TotalDevices {
            get {
                return ResourceManager.GetString("TotalDevices", resourceCulture);
            }
        }
        
        internal static string TotalnoAlertValues {
            get {
                return ResourceManager.GetString("TotalnoAlertValues", resourceCulture);
            }
        }
        
        internal static string TotalNoAlertValuesWoComents {
            get {
                return ResourceManager.GetString("TotalNoAlertValuesWoComents", resourceCulture);
            }
        }
        
        internal static string TotalNoInvalidPatientID {
            get {
                return ResourceManager.GetString("TotalNoInvalidPatientID", resourceCulture);
            }
        }
        
        internal static string TotalNoManuallyEntered {
            get {
                return ResourceManager.GetString("TotalNoManuallyEntered", resourceCulture);
            }
        }
        
        internal static string TotalNOofCertifiedOperators {
            get {
                return ResourceManager.GetString("TotalNOofCertifiedOperators", resourceCulture);
            }
        }
        
        internal static string TotalNOofExpiredOperators {
            get {
                return ResourceManager.GetString("TotalNOofExpiredOperators", resourceCulture);
            }
        }
        
        internal static string TotalNOofNewOperators {
            get {
                return ResourceManager.GetString("TotalNOofNewOperators", resourceCulture);
            }
        }
        
        internal static string TotalNoofOperators {
            get {
                return ResourceManager.GetString("TotalNoofOperators", resourceCulture);
            }
        }
        
        internal static string TotalNoofOperatorsExpiringinNext30Days {
            get {
                return ResourceManager.GetString("TotalNoofOperatorsExpiringinNext30Days", resourceCulture);
            }
        }
        
        internal static string TotalNoofOperatorsExpiringinNext60Days {
            get {
                return ResourceManager.GetString("TotalNoofOperatorsExpiringinNext60Days", resourceCulture);
            }
        }
        
        internal static string TotalNoofOperatorsExpiringinNext90Days {
            get {
                return ResourceManager.GetString("TotalNoofOperatorsExpiringinNext90Days", resourceCulture);
            }
        }
        
        internal static string TotalNoPatientIDEntryErrors {
            get {
                return ResourceManager.GetString("TotalNoPatientIDEntryErrors", resourceCulture);
            }
        }
        
        internal static string TotalNoPatientSamples {
            get {
                return ResourceManager.GetString("TotalNoPatientSamples", resourceCulture);
            }
        }
        
        internal static string TotalNoQCOutliersSamples {
            get {
                return ResourceManager.GetString("TotalNoQCOutliersSamples", resourceCulture);
            }
        }
        
        internal static string TotalNoQCOutliersWoComments {
            get {
                return ResourceManager.GetString("TotalNoQCOutliersWoComments", resourceCulture);
            }
        }
        
        internal static string TotalNoQCPerformed {
            get {
                return ResourceManager.GetString("TotalNoQCPerformed", resourceCulture);
            }
        }
        
        internal static string TotalNumberofAnalytes {
            get {
                return ResourceManager.GetString("TotalNumberofAnalytes", resourceCulture);
            }
        }
        
        internal static string Totalnumberofrecords {
            get {
                return ResourceManager.GetString("Totalnumberofrecords", resourceCulture);
            }
        }
        
        internal static string Totalnumberofrows {
            get {
                return ResourceManager.GetString("Totalnumberofrows", resourceCulture);
            }
        }
        
        internal static string TotalQualityCheck {
            get {
                return ResourceManager.GetString("TotalQualityCheck", resourceCulture);
            }
        }
        
        internal static string TotalQuantity {
            get {
                return ResourceManager.GetString("TotalQuantity", resourceCulture);
            }
        }
        
        internal static string TotalResultsPerformed {
            get {
                return ResourceManager.GetString("TotalResultsPerformed", resourceCulture);
            }
        }
        
        internal static string Totals {
            get {
                return ResourceManager.GetString("Totals", resourceCulture);
            }
        }
        
        internal static string TotalTestResults {
            get {
                return ResourceManager.GetString("TotalTestResults", resourceCulture);
            }
        }
        
        internal static string Training {
            get {
                return ResourceManager.GetString("Training", resourceCulture);
            }
        }
        
        internal static string TrainingModePatient {
            get {
                return ResourceManager.GetString("TrainingModePatient", resourceCulture);
            }
        }
        
        internal static string Transfer {
            get {
                return ResourceManager.GetString("Transfer", resourceCulture);
            }
        }
        
        internal static string TransferTime {
            get {
                return ResourceManager.GetString("TransferTime", resourceCulture);
            }
        }
        
        internal static string TransmissionIPAddress {
            get {
                return ResourceManager.GetString("TransmissionIPAddress", resourceCulture);
            }
        }
        
        internal static string TransmissionLocation {
            get {
                return ResourceManager.GetString("TransmissionLocation", resourceCulture);
            }
        }
        
        internal static string TrimmingErrorMsg {
            get {
                return ResourceManager.GetString("TrimmingErrorMsg", resourceCulture);
            }
        }
        
        internal static string TrimmingJobQueued {
            get {
                return ResourceManager.GetString("TrimmingJobQueued", resourceCulture);
            }
        }
        
        internal static string TrimmingThresholdReachedAlert {
            get {
                return ResourceManager.GetString("TrimmingThresholdReachedAlert", resourceCulture);
            }
        }
        
        internal static string TrustedOperator {
            get {
                return ResourceManager.GetString("TrustedOperator", resourceCulture);
            }
        }
        
        internal static string TRUSTEDUSER {
            get {
                return ResourceManager.GetString("TRUSTEDUSER", resourceCulture);
            }
        }
        
        internal static string TryAgainLater {
            get {
                return ResourceManager.GetString("TryAgainLater", resourceCulture);
            }
        }
        
        internal static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        internal static string Turkish {
            get {
                return ResourceManager.GetString("Turkish", resourceCulture);
            }
        }
        
        internal static string Twelvemonth {
            get {
                return ResourceManager.GetString("Twelvemonth", resourceCulture);
            }
        }
        
        internal static string TwoDays {
            get {
                return ResourceManager.GetString("TwoDays", resourceCulture);
            }
        }
        
        internal static string TwoxSD {
            get {
                return ResourceManager.GetString("TwoxSD", resourceCulture);
            }
        }
        
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        internal static string UA {
            get {
                return ResourceManager.GetString("UA", resourceCulture);
            }
        }
        
        internal static string UIColumnSeparator {
            get {
                return ResourceManager.GetString("UIColumnSeparator", resourceCulture);
            }
        }
    }
}
