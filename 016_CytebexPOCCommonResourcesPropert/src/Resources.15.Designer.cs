namespace Cytebex.POC.Common.Resources.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to No Result.
        /// </summary>
        public static string UI_NoResult {
            get {
                return ResourceManager.GetString("UI_NoResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Result.
        /// </summary>
        public static string UI_NoResults {
            get {
                return ResourceManager.GetString("UI_NoResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string UI_Normal {
            get {
                return ResourceManager.GetString("UI_Normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string UI_Not_Available {
            get {
                return ResourceManager.GetString("UI_Not_Available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not logged in.
        /// </summary>
        public static string UI_Not_Logged_In {
            get {
                return ResourceManager.GetString("UI_Not_Logged_In", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not run yet.
        /// </summary>
        public static string UI_Not_Run_Yet {
            get {
                return ResourceManager.GetString("UI_Not_Run_Yet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Allowed.
        /// </summary>
        public static string UI_Notallowed {
            get {
                return ResourceManager.GetString("UI_Notallowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Certified.
        /// </summary>
        public static string UI_NotCertified {
            get {
                return ResourceManager.GetString("UI_NotCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Test ID or controls selected.
        /// </summary>
        public static string UI_NoTestData {
            get {
                return ResourceManager.GetString("UI_NoTestData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Test ID Found.
        /// </summary>
        public static string UI_NoTestFound {
            get {
                return ResourceManager.GetString("UI_NoTestFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Recognized.
        /// </summary>
        public static string UI_NotRecognized {
            get {
                return ResourceManager.GetString("UI_NotRecognized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Required.
        /// </summary>
        public static string UI_NotRequired {
            get {
                return ResourceManager.GetString("UI_NotRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Specified.
        /// </summary>
        public static string UI_NotSpecified {
            get {
                return ResourceManager.GetString("UI_NotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Valid Vials Found.
        /// </summary>
        public static string UI_NoValidVials_Found {
            get {
                return ResourceManager.GetString("UI_NoValidVials_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No valid vials found in file. File name:.
        /// </summary>
        public static string UI_NoValidVialsInFile_Alert {
            get {
                return ResourceManager.GetString("UI_NoValidVialsInFile_Alert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operators.
        /// </summary>
        public static string UI_Num_Operators {
            get {
                return ResourceManager.GetString("UI_Num_Operators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tests.
        /// </summary>
        public static string UI_Num_Tests {
            get {
                return ResourceManager.GetString("UI_Num_Tests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Tests:.
        /// </summary>
        public static string UI_Number_Of_Tests {
            get {
                return ResourceManager.GetString("UI_Number_Of_Tests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numeric.
        /// </summary>
        public static string UI_Numeric {
            get {
                return ResourceManager.GetString("UI_Numeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Enter numbers in Euro Format).
        /// </summary>
        public static string UI_NumericEuroFormat {
            get {
                return ResourceManager.GetString("UI_NumericEuroFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Enter numbers only).
        /// </summary>
        public static string UI_NumericIDOnly {
            get {
                return ResourceManager.GetString("UI_NumericIDOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Enter numbers in US Format).
        /// </summary>
        public static string UI_NumericUSFormat {
            get {
                return ResourceManager.GetString("UI_NumericUSFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string UI_OK {
            get {
                return ResourceManager.GetString("UI_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Older.
        /// </summary>
        public static string UI_Older {
            get {
                return ResourceManager.GetString("UI_Older", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Omit.
        /// </summary>
        public static string UI_Omit {
            get {
                return ResourceManager.GetString("UI_Omit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 Level.
        /// </summary>
        public static string UI_One_Level {
            get {
                return ResourceManager.GetString("UI_One_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least one analyte must be enabled.
        /// </summary>
        public static string UI_OneAnalyteEnabled {
            get {
                return ResourceManager.GetString("UI_OneAnalyteEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opportunity occurs in country.
        /// </summary>
        public static string UI_OPCC {
            get {
                return ResourceManager.GetString("UI_OPCC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System has sensed patient may have changed..
        /// </summary>
        public static string UI_OPCPatientInfo_Mismatch_ManualyEnteredPatient_Information {
            get {
                return ResourceManager.GetString("UI_OPCPatientInfo_Mismatch_ManualyEnteredPatient_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select at least one Log Type.
        /// </summary>
        public static string UI_OpearationLogList_Filter_Information {
            get {
                return ResourceManager.GetString("UI_OpearationLogList_Filter_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select at least one Date.
        /// </summary>
        public static string UI_OpearationLogList_Filter_Warning {
            get {
                return ResourceManager.GetString("UI_OpearationLogList_Filter_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Expired.
        /// </summary>
        public static string UI_OpenExpiredOn {
            get {
                return ResourceManager.GetString("UI_OpenExpiredOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening Door.
        /// </summary>
        public static string UI_Opening_Door {
            get {
                return ResourceManager.GetString("UI_Opening_Door", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Date.
        /// </summary>
        public static string UI_OperationLog_EndDate {
            get {
                return ResourceManager.GetString("UI_OperationLog_EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        public static string UI_OperationLog_StartDate {
            get {
                return ResourceManager.GetString("UI_OperationLog_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application:.
        /// </summary>
        public static string UI_OperationLogDetails_Application {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Application", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type:.
        /// </summary>
        public static string UI_OperationLogDetails_Category {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class:.
        /// </summary>
        public static string UI_OperationLogDetails_Class {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Class", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message:.
        /// </summary>
        public static string UI_OperationLogDetails_Description {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LogId:.
        /// </summary>
        public static string UI_OperationLogDetails_ID {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method:.
        /// </summary>
        public static string UI_OperationLogDetails_Method {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial:.
        /// </summary>
        public static string UI_OperationLogDetails_Serial {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Serial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source:.
        /// </summary>
        public static string UI_OperationLogDetails_Source {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StackTrace:.
        /// </summary>
        public static string UI_OperationLogDetails_StackTrace {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_StackTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time:.
        /// </summary>
        public static string UI_OperationLogDetails_Time {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbose:.
        /// </summary>
        public static string UI_OperationLogDetails_Type {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Id:.
        /// </summary>
        public static string UI_OperationLogDetails_User {
            get {
                return ResourceManager.GetString("UI_OperationLogDetails_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DIAGNOSTICS.
        /// </summary>
        public static string UI_OperationLogList_DiagnosticsMenuLink {
            get {
                return ResourceManager.GetString("UI_OperationLogList_DiagnosticsMenuLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access diagnostic log files.
        /// </summary>
        public static string UI_OperationLogList_DiagnosticsMenuLinkSubtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_DiagnosticsMenuLinkSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fatal Errors.
        /// </summary>
        public static string UI_OperationLogList_Filter_Fatal {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Filter_Fatal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Month.
        /// </summary>
        public static string UI_OperationLogList_Filter_Month {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Filter_Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Severe Errors.
        /// </summary>
        public static string UI_OperationLogList_Filter_Severe {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Filter_Severe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select date range:.
        /// </summary>
        public static string UI_OperationLogList_Filter_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Filter_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter Operation Log.
        /// </summary>
        public static string UI_OperationLogList_Filter_Title {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Filter_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string UI_OperationLogList_Filter_Today {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Filter_Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week.
        /// </summary>
        public static string UI_OperationLogList_Filter_Week {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Filter_Week", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Operation Log.
        /// </summary>
        public static string UI_OperationLogList_HeaderText {
            get {
                return ResourceManager.GetString("UI_OperationLogList_HeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity:.
        /// </summary>
        public static string UI_OperationLogList_ListCount {
            get {
                return ResourceManager.GetString("UI_OperationLogList_ListCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOG.
        /// </summary>
        public static string UI_OperationLogList_LogMenuLink {
            get {
                return ResourceManager.GetString("UI_OperationLogList_LogMenuLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Log Found.
        /// </summary>
        public static string UI_OperationLogList_NoLogsFound {
            get {
                return ResourceManager.GetString("UI_OperationLogList_NoLogsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Creation Time.
        /// </summary>
        public static string UI_OperationLogList_Search_CreateTime {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_CreateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply search to Creation Time.
        /// </summary>
        public static string UI_OperationLogList_Search_CreateTime_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_CreateTime_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Operator.
        /// </summary>
        public static string UI_OperationLogList_Search_Operator {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply search to Operator column.
        /// </summary>
        public static string UI_OperationLogList_Search_Operator_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Operator_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Severity.
        /// </summary>
        public static string UI_OperationLogList_Search_Severity {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Severity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply search to Severity column.
        /// </summary>
        public static string UI_OperationLogList_Search_Severity_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Severity_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Source.
        /// </summary>
        public static string UI_OperationLogList_Search_Source {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply search to Source column.
        /// </summary>
        public static string UI_OperationLogList_Search_Source_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Source_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only fields with checkmark will be used to search. Select Filter button to change.
        /// </summary>
        public static string UI_OperationLogList_Search_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Terse Code.
        /// </summary>
        public static string UI_OperationLogList_Search_TerseCode {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_TerseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply search to Terse Code column.
        /// </summary>
        public static string UI_OperationLogList_Search_TerseCode_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_TerseCode_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Terse Text.
        /// </summary>
        public static string UI_OperationLogList_Search_TerseText {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_TerseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply search to Terse Text column.
        /// </summary>
        public static string UI_OperationLogList_Search_TerseText_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_TerseText_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Operation Log.
        /// </summary>
        public static string UI_OperationLogList_Search_Title {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Verbose Code.
        /// </summary>
        public static string UI_OperationLogList_Search_Verbose {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Verbose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply search to Verbose Code column.
        /// </summary>
        public static string UI_OperationLogList_Search_Verbose_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Search_Verbose_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter terse code below.
        /// </summary>
        public static string UI_OperationLogList_SearchTerse {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SearchTerse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter terse text below.
        /// </summary>
        public static string UI_OperationLogList_SearchTerseText {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SearchTerseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Operation Log Type.
        /// </summary>
        public static string UI_OperationLogList_SelectType {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SelectType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (Oldest First).
        /// </summary>
        public static string UI_OperationLogList_Sort_CreateTime_Asc {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Sort_CreateTime_Asc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (Newest First).
        /// </summary>
        public static string UI_OperationLogList_Sort_CreateTime_Dsc {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Sort_CreateTime_Dsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID (A-Z).
        /// </summary>
        public static string UI_OperationLogList_Sort_OperatorId_Asc {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Sort_OperatorId_Asc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID (Z-A).
        /// </summary>
        public static string UI_OperationLogList_Sort_OperatorId_Dsc {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Sort_OperatorId_Dsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please choose only one sorting method.
        /// </summary>
        public static string UI_OperationLogList_Sort_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Sort_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort Operation Log.
        /// </summary>
        public static string UI_OperationLogList_Sort_Title {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Sort_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string UI_OperationLogList_SortCategory {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string UI_OperationLogList_SortCreation {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string UI_OperationLogList_SortDescription {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string UI_OperationLogList_SortSerial {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string UI_OperationLogList_SortSource {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stack Trace.
        /// </summary>
        public static string UI_OperationLogList_SortStackTrace {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortStackTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terse Code.
        /// </summary>
        public static string UI_OperationLogList_SortTerse {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortTerse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terse Text.
        /// </summary>
        public static string UI_OperationLogList_SortTerseText {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortTerseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbose.
        /// </summary>
        public static string UI_OperationLogList_SortType {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        public static string UI_OperationLogList_SortUserName {
            get {
                return ResourceManager.GetString("UI_OperationLogList_SortUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Or, select one from the list below.
        /// </summary>
        public static string UI_OperationLogList_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperationLogList_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        public static string UI_Operator {
            get {
                return ResourceManager.GetString("UI_Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string UI_Operator_Active {
            get {
                return ResourceManager.GetString("UI_Operator_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active/Inactive.
        /// </summary>
        public static string UI_Operator_Active_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Active_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add New/Default Location.
        /// </summary>
        public static string UI_Operator_AddNewLocation {
            get {
                return ResourceManager.GetString("UI_Operator_AddNewLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        public static string UI_Operator_Advanced {
            get {
                return ResourceManager.GetString("UI_Operator_Advanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit additional options.
        /// </summary>
        public static string UI_Operator_AdvancedSubtext {
            get {
                return ResourceManager.GetString("UI_Operator_AdvancedSubtext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certfication Requirement Enabled.
        /// </summary>
        public static string UI_Operator_AutomaticRetire {
            get {
                return ResourceManager.GetString("UI_Operator_AutomaticRetire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Force operator to be retired based on setup parameters.
        /// </summary>
        public static string UI_Operator_AutomaticRetire_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_AutomaticRetire_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot Change Active Status.
        /// </summary>
        public static string UI_Operator_CannotChangeActiveStatus {
            get {
                return ResourceManager.GetString("UI_Operator_CannotChangeActiveStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot change default operator.
        /// </summary>
        public static string UI_Operator_CannotChangeDefaultOperatorID {
            get {
                return ResourceManager.GetString("UI_Operator_CannotChangeDefaultOperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot change ID (System Generated).
        /// </summary>
        public static string UI_Operator_CannotChangeID {
            get {
                return ResourceManager.GetString("UI_Operator_CannotChangeID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certification Dates.
        /// </summary>
        public static string UI_Operator_CertificationDates {
            get {
                return ResourceManager.GetString("UI_Operator_CertificationDates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certification Dates.
        /// </summary>
        public static string UI_Operator_CertificationDates_Title {
            get {
                return ResourceManager.GetString("UI_Operator_CertificationDates_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certification Expiration Date.
        /// </summary>
        public static string UI_Operator_CertificationExpirationDate {
            get {
                return ResourceManager.GetString("UI_Operator_CertificationExpirationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Certified.
        /// </summary>
        public static string UI_Operator_Certified {
            get {
                return ResourceManager.GetString("UI_Operator_Certified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot change operator name below because the operator already has certifications and/or tests.
        /// </summary>
        public static string UI_Operator_ChangeName_HasTests {
            get {
                return ResourceManager.GetString("UI_Operator_ChangeName_HasTests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Certification Date.
        /// </summary>
        public static string UI_Operator_CurrentCertificationDate {
            get {
                return ResourceManager.GetString("UI_Operator_CurrentCertificationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate Operator.
        /// </summary>
        public static string UI_Operator_DeactivateOperator {
            get {
                return ResourceManager.GetString("UI_Operator_DeactivateOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Operator.
        /// </summary>
        public static string UI_Operator_Default {
            get {
                return ResourceManager.GetString("UI_Operator_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Operator ID.
        /// </summary>
        public static string UI_Operator_DefaultID {
            get {
                return ResourceManager.GetString("UI_Operator_DefaultID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Operator ID Format.
        /// </summary>
        public static string UI_Operator_DefaultIDFormat {
            get {
                return ResourceManager.GetString("UI_Operator_DefaultIDFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Operator cannot be deleted.  Are you sure you want to proceed?.
        /// </summary>
        public static string UI_Operator_DefaultOperatorDelete_AreYouSure {
            get {
                return ResourceManager.GetString("UI_Operator_DefaultOperatorDelete_AreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default RFID.
        /// </summary>
        public static string UI_Operator_DefaultRFID {
            get {
                return ResourceManager.GetString("UI_Operator_DefaultRFID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Operator.
        /// </summary>
        public static string UI_Operator_Delete {
            get {
                return ResourceManager.GetString("UI_Operator_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dose Manager Attached.
        /// </summary>
        public static string UI_Operator_DMAttached {
            get {
                return ResourceManager.GetString("UI_Operator_DMAttached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Operator details below:.
        /// </summary>
        public static string UI_Operator_EditOperatorDetailsBelow {
            get {
                return ResourceManager.GetString("UI_Operator_EditOperatorDetailsBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string UI_Operator_Email {
            get {
                return ResourceManager.GetString("UI_Operator_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Enter ID on the right).
        /// </summary>
        public static string UI_Operator_Email_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Email_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Address:.
        /// </summary>
        public static string UI_Operator_Email_Title {
            get {
                return ResourceManager.GetString("UI_Operator_Email_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode ID is required.
        /// </summary>
        public static string UI_Operator_EmptyBarcodeID {
            get {
                return ResourceManager.GetString("UI_Operator_EmptyBarcodeID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Name is required.
        /// </summary>
        public static string UI_Operator_EmptyFirstName {
            get {
                return ResourceManager.GetString("UI_Operator_EmptyFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Name is required.
        /// </summary>
        public static string UI_Operator_EmptyLastName {
            get {
                return ResourceManager.GetString("UI_Operator_EmptyLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID is required.
        /// </summary>
        public static string UI_Operator_EmptyOperatorID {
            get {
                return ResourceManager.GetString("UI_Operator_EmptyOperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Password is required.
        /// </summary>
        public static string UI_Operator_EmptyPassword {
            get {
                return ResourceManager.GetString("UI_Operator_EmptyPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RFID is required.
        /// </summary>
        public static string UI_Operator_EmptyRFID {
            get {
                return ResourceManager.GetString("UI_Operator_EmptyRFID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entered.
        /// </summary>
        public static string UI_Operator_Entered {
            get {
                return ResourceManager.GetString("UI_Operator_Entered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Entered.
        /// </summary>
        public static string UI_Operator_ExpirationNotEntered {
            get {
                return ResourceManager.GetString("UI_Operator_ExpirationNotEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Has Expired.
        /// </summary>
        public static string UI_Operator_Expired {
            get {
                return ResourceManager.GetString("UI_Operator_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire In 1 Month.
        /// </summary>
        public static string UI_Operator_ExpireIn1Month {
            get {
                return ResourceManager.GetString("UI_Operator_ExpireIn1Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire In 1 Week.
        /// </summary>
        public static string UI_Operator_ExpireIn1Week {
            get {
                return ResourceManager.GetString("UI_Operator_ExpireIn1Week", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire In 24 Hours.
        /// </summary>
        public static string UI_Operator_ExpireIn24Hours {
            get {
                return ResourceManager.GetString("UI_Operator_ExpireIn24Hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Operator Archive.
        /// </summary>
        public static string UI_Operator_Export_Archive {
            get {
                return ResourceManager.GetString("UI_Operator_Export_Archive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Operator to storage device.
        /// </summary>
        public static string UI_Operator_Export_Archive_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Export_Archive_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Name.
        /// </summary>
        public static string UI_Operator_FirstName {
            get {
                return ResourceManager.GetString("UI_Operator_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group Profiles.
        /// </summary>
        public static string UI_Operator_GroupProfiles {
            get {
                return ResourceManager.GetString("UI_Operator_GroupProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home Department.
        /// </summary>
        public static string UI_Operator_HomeDepartment {
            get {
                return ResourceManager.GetString("UI_Operator_HomeDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home Location.
        /// </summary>
        public static string UI_Operator_HomeLocation {
            get {
                return ResourceManager.GetString("UI_Operator_HomeLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home Location:.
        /// </summary>
        public static string UI_Operator_HomeLocation_Title {
            get {
                return ResourceManager.GetString("UI_Operator_HomeLocation_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Display ID below).
        /// </summary>
        public static string UI_Operator_ID_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_ID_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID Format.
        /// </summary>
        public static string UI_Operator_IDFormat {
            get {
                return ResourceManager.GetString("UI_Operator_IDFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Inactive.
        /// </summary>
        public static string UI_Operator_Inactive {
            get {
                return ResourceManager.GetString("UI_Operator_Inactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The entered Certification Expiration Date is not a valid date.  Please click the Return button and enter a valid date..
        /// </summary>
        public static string UI_Operator_InvalidCertificationExpirationDate {
            get {
                return ResourceManager.GetString("UI_Operator_InvalidCertificationExpirationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The entered Current Certification Date is not a valid date.  Please click the Return button and enter a valid date..
        /// </summary>
        public static string UI_Operator_InvalidCurrentCertificationDate {
            get {
                return ResourceManager.GetString("UI_Operator_InvalidCurrentCertificationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Email Address.
        /// </summary>
        public static string UI_Operator_InvalidEmailAddress {
            get {
                return ResourceManager.GetString("UI_Operator_InvalidEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid ID.
        /// </summary>
        public static string UI_Operator_InvalidID {
            get {
                return ResourceManager.GetString("UI_Operator_InvalidID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must enter a valid number..
        /// </summary>
        public static string UI_Operator_InvalidMessage {
            get {
                return ResourceManager.GetString("UI_Operator_InvalidMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The entered Original Certification Date is not a valid date.  Please click the Return button and enter a valid date..
        /// </summary>
        public static string UI_Operator_InvalidOriginalCertificationDate {
            get {
                return ResourceManager.GetString("UI_Operator_InvalidOriginalCertificationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Number.
        /// </summary>
        public static string UI_Operator_InvalidTitle {
            get {
                return ResourceManager.GetString("UI_Operator_InvalidTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Default Operator.
        /// </summary>
        public static string UI_Operator_IsDefault {
            get {
                return ResourceManager.GetString("UI_Operator_IsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Default Operator.
        /// </summary>
        public static string UI_Operator_IsDefault_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_IsDefault_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Name.
        /// </summary>
        public static string UI_Operator_LastName {
            get {
                return ResourceManager.GetString("UI_Operator_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Select/highlight new location).
        /// </summary>
        public static string UI_Operator_Location_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Location_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Login.
        /// </summary>
        public static string UI_Operator_Login {
            get {
                return ResourceManager.GetString("UI_Operator_Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (50 chars max).
        /// </summary>
        public static string UI_Operator_MaxCharsEmail {
            get {
                return ResourceManager.GetString("UI_Operator_MaxCharsEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (30 characters max).
        /// </summary>
        public static string UI_Operator_MaxCharsFirst {
            get {
                return ResourceManager.GetString("UI_Operator_MaxCharsFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (16 chars max).
        /// </summary>
        public static string UI_Operator_MaxCharsID {
            get {
                return ResourceManager.GetString("UI_Operator_MaxCharsID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (30 chars max).
        /// </summary>
        public static string UI_Operator_MaxCharsLast {
            get {
                return ResourceManager.GetString("UI_Operator_MaxCharsLast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (30 chars max).
        /// </summary>
        public static string UI_Operator_MaxCharsMiddle {
            get {
                return ResourceManager.GetString("UI_Operator_MaxCharsMiddle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (50 chars max).
        /// </summary>
        public static string UI_Operator_MaxCharsPassword {
            get {
                return ResourceManager.GetString("UI_Operator_MaxCharsPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (50 chars max).
        /// </summary>
        public static string UI_Operator_MaxCharsRFID {
            get {
                return ResourceManager.GetString("UI_Operator_MaxCharsRFID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle Name.
        /// </summary>
        public static string UI_Operator_MiddleName {
            get {
                return ResourceManager.GetString("UI_Operator_MiddleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default operator must be certified. Please uncheck Is Default box above..
        /// </summary>
        public static string UI_Operator_MustCertifyDefault {
            get {
                return ResourceManager.GetString("UI_Operator_MustCertifyDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name below.
        /// </summary>
        public static string UI_Operator_Name_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Name_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter new Operator details below:.
        /// </summary>
        public static string UI_Operator_NewOperatorDetailsBelow {
            get {
                return ResourceManager.GetString("UI_Operator_NewOperatorDetailsBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Certified.
        /// </summary>
        public static string UI_Operator_NotCertified {
            get {
                return ResourceManager.GetString("UI_Operator_NotCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Entered.
        /// </summary>
        public static string UI_Operator_NotEntered {
            get {
                return ResourceManager.GetString("UI_Operator_NotEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Expired.
        /// </summary>
        public static string UI_Operator_NotExpired {
            get {
                return ResourceManager.GetString("UI_Operator_NotExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your are not logged in. Please select an Operator and follow the instructions below.
        ///        Please select an operator profile or select &quot;Add&quot; to create one..
        /// </summary>
        public static string UI_Operator_NotSelected {
            get {
                return ResourceManager.GetString("UI_Operator_NotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to deactivate this operator?.
        /// </summary>
        public static string UI_Operator_OperatorDelete_AreYouSure {
            get {
                return ResourceManager.GetString("UI_Operator_OperatorDelete_AreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Successfully Deleted.
        /// </summary>
        public static string UI_Operator_OperatorDeleted {
            get {
                return ResourceManager.GetString("UI_Operator_OperatorDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID.
        /// </summary>
        public static string UI_Operator_OperatorID {
            get {
                return ResourceManager.GetString("UI_Operator_OperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID:.
        /// </summary>
        public static string UI_Operator_OperatorID_Title {
            get {
                return ResourceManager.GetString("UI_Operator_OperatorID_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The employee id belongs to another person, please contact your administrator.
        /// </summary>
        public static string UI_Operator_OperatorIDAlreadyInUse {
            get {
                return ResourceManager.GetString("UI_Operator_OperatorIDAlreadyInUse", resourceCulture);
            }
        }
        
        public static string UI_Operator_OperatorName {
            get {
                return ResourceManager.GetString("UI_Operator_OperatorName", resourceCulture);
            }
        }
        
        public static string UI_Operator_OperatorRFID {
            get {
                return ResourceManager.GetString("UI_Operator_OperatorRFID", resourceCulture);
            }
        }
        
        public static string UI_Operator_OriginalCertificationDate {
            get {
                return ResourceManager.GetString("UI_Operator_OriginalCertificationDate", resourceCulture);
            }
        }
        
        public static string UI_Operator_Password {
            get {
                return ResourceManager.GetString("UI_Operator_Password", resourceCulture);
            }
        }
        
        public static string UI_Operator_Password_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Password_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Operator_Password_Title {
            get {
                return ResourceManager.GetString("UI_Operator_Password_Title", resourceCulture);
            }
        }
        
        public static string UI_Operator_Permission_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Permission_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Operator_Review {
            get {
                return ResourceManager.GetString("UI_Operator_Review", resourceCulture);
            }
        }
        
        public static string UI_Operator_ReviewOperatorDetailsBelow {
            get {
                return ResourceManager.GetString("UI_Operator_ReviewOperatorDetailsBelow", resourceCulture);
            }
        }
        
        public static string UI_Operator_ReviewSubtext {
            get {
                return ResourceManager.GetString("UI_Operator_ReviewSubtext", resourceCulture);
            }
        }
        
        public static string UI_Operator_RFIDAlreadyInUse {
            get {
                return ResourceManager.GetString("UI_Operator_RFIDAlreadyInUse", resourceCulture);
            }
        }
        
        public static string UI_Operator_Saved {
            get {
                return ResourceManager.GetString("UI_Operator_Saved", resourceCulture);
            }
        }
        
        public static string UI_Operator_Scan_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Scan_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Operator_ScanOrTypeBelow {
            get {
                return ResourceManager.GetString("UI_Operator_ScanOrTypeBelow", resourceCulture);
            }
        }
        
        public static string UI_Operator_Search_Expiration {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Expiration", resourceCulture);
            }
        }
    }
}
