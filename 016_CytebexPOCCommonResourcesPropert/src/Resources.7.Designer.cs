namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string UI_AlertList_Filter_Information {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Information", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Month {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Month", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_New {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_New", resourceCulture);
            }
        }

        public static string UI_AlertList_Filter_Severe {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Severe", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Today {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Today", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Viewed {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Viewed", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Warning {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Warning", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Week {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Week", resourceCulture);
            }
        }
        
        public static string UI_AlertList_HeaderText {
            get {
                return ResourceManager.GetString("UI_AlertList_HeaderText", resourceCulture);
            }
        }
        
        public static string UI_AlertList_ListCount {
            get {
                return ResourceManager.GetString("UI_AlertList_ListCount", resourceCulture);
            }
        }
        
        public static string UI_AlertList_NoAlertsFound {
            get {
                return ResourceManager.GetString("UI_AlertList_NoAlertsFound", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Annotation {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Annotation", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Annotation_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Annotation_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Category {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Category", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Category_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Category_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_CreateTime {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_CreateTime", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_CreateTime_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_CreateTime_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Description {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Description", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Description_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Description_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Operator {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Operator", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Operator_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Operator_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Severity {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Severity", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Severity_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Severity_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Source {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Source", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Source_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Source_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Status {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Status", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_Status_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_Status_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_TerseCode {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_TerseCode", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_TerseCode_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_TerseCode_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_TerseText {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_TerseText", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Search_TerseText_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Search_TerseText_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Sort_CreateTime_Asc {
            get {
                return ResourceManager.GetString("UI_AlertList_Sort_CreateTime_Asc", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Sort_CreateTime_Dsc {
            get {
                return ResourceManager.GetString("UI_AlertList_Sort_CreateTime_Dsc", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Sort_OperatorId_Asc {
            get {
                return ResourceManager.GetString("UI_AlertList_Sort_OperatorId_Asc", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Sort_OperatorId_Dsc {
            get {
                return ResourceManager.GetString("UI_AlertList_Sort_OperatorId_Dsc", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertList_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Alerts_Archive_AreYouSure {
            get {
                return ResourceManager.GetString("UI_Alerts_Archive_AreYouSure", resourceCulture);
            }
        }
        
        public static string UI_Alerts_ArchiveAll_AreYouSure {
            get {
                return ResourceManager.GetString("UI_Alerts_ArchiveAll_AreYouSure", resourceCulture);
            }
        }
        
        public static string UI_Alerts_ClearReminder {
            get {
                return ResourceManager.GetString("UI_Alerts_ClearReminder", resourceCulture);
            }
        }
        
        public static string UI_Alerts_Delete_AreYouSure {
            get {
                return ResourceManager.GetString("UI_Alerts_Delete_AreYouSure", resourceCulture);
            }
        }
        
        public static string UI_Alerts_DeleteAll_AreYouSure {
            get {
                return ResourceManager.GetString("UI_Alerts_DeleteAll_AreYouSure", resourceCulture);
            }
        }
        
        public static string UI_Alerts_Fixup_CouldNotNav {
            get {
                return ResourceManager.GetString("UI_Alerts_Fixup_CouldNotNav", resourceCulture);
            }
        }
        
        public static string UI_AlertSettings {
            get {
                return ResourceManager.GetString("UI_AlertSettings", resourceCulture);
            }
        }
        
        public static string UI_AlertSettingsOptionsSummary {
            get {
                return ResourceManager.GetString("UI_AlertSettingsOptionsSummary", resourceCulture);
            }
        }
        
        public static string UI_All_Enabled_Analytes {
            get {
                return ResourceManager.GetString("UI_All_Enabled_Analytes", resourceCulture);
            }
        }
        
        public static string UI_All_Tests_Previously_Sent {
            get {
                return ResourceManager.GetString("UI_All_Tests_Previously_Sent", resourceCulture);
            }
        }
        
        public static string UI_Allowed {
            get {
                return ResourceManager.GetString("UI_Allowed", resourceCulture);
            }
        }
        
        public static string UI_AllowedwithPassword {
            get {
                return ResourceManager.GetString("UI_AllowedwithPassword", resourceCulture);
            }
        }
        
        public static string UI_AllTypesSupported {
            get {
                return ResourceManager.GetString("UI_AllTypesSupported", resourceCulture);
            }
        }
        
        public static string UI_Alphanumeric {
            get {
                return ResourceManager.GetString("UI_Alphanumeric", resourceCulture);
            }
        }
        
        public static string UI_AM {
            get {
                return ResourceManager.GetString("UI_AM", resourceCulture);
            }
        }
        
        public static string UI_AnalyteContentIsEmpty {
            get {
                return ResourceManager.GetString("UI_AnalyteContentIsEmpty", resourceCulture);
            }
        }
        
        public static string UI_AnalyteCriticalRangeReportStatus {
            get {
                return ResourceManager.GetString("UI_AnalyteCriticalRangeReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AnalyteEdit_ChangeOpLog {
            get {
                return ResourceManager.GetString("UI_AnalyteEdit_ChangeOpLog", resourceCulture);
            }
        }
        
        public static string UI_AnalyteEdit_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteEdit_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteMeasurableRangeReportStatus {
            get {
                return ResourceManager.GetString("UI_AnalyteMeasurableRangeReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AnalyteNickNameExists {
            get {
                return ResourceManager.GetString("UI_AnalyteNickNameExists", resourceCulture);
            }
        }
        
        public static string UI_AnalyteNormalRangeReportStatus {
            get {
                return ResourceManager.GetString("UI_AnalyteNormalRangeReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRange_MenuLink_SubText {
            get {
                return ResourceManager.GetString("UI_AnalyteRange_MenuLink_SubText", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeAgeRange {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeAgeRange", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeAnalytes_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeAnalytes_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeContent_Empty {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeContent_Empty", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeName {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeName", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeName_Exists {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeName_Exists", resourceCulture);
            }
        }

        public static string UI_AnalyteRangeNameExists {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeNameExists", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeNameLabel {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeNameLabel", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRanges {
            get {
                return ResourceManager.GetString("UI_AnalyteRanges", resourceCulture);
            }
        }

        public static string UI_AnalyteRangeSetup_AnalyteRangesSubText {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetup_AnalyteRangesSubText", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetup_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetup_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetup_MenuSubText {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetup_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetupEditAge_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetupEditAge_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetupEditAnalyteStatus_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetupEditAnalyteStatus_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetupEditGender_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetupEditGender_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetupEditLimits_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetupEditLimits_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetupEditName_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetupEditName_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeSetupEditRange_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetupEditRange_MenuSubTitle", resourceCulture);
            }
        }

        public static string UI_AnalyteRangeSetupLimitTypes_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeSetupLimitTypes_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangesSummary {
            get {
                return ResourceManager.GetString("UI_AnalyteRangesSummary", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangesSummarySubLabel {
            get {
                return ResourceManager.GetString("UI_AnalyteRangesSummarySubLabel", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeStatus {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeStatus", resourceCulture);
            }
        }
        
        public static string UI_AnalyteRangeStatusLabel {
            get {
                return ResourceManager.GetString("UI_AnalyteRangeStatusLabel", resourceCulture);
            }
        }
        
        public static string UI_Analytes {
            get {
                return ResourceManager.GetString("UI_Analytes", resourceCulture);
            }
        }
        
        public static string UI_Analytes_MenuLink_SubText {
            get {
                return ResourceManager.GetString("UI_Analytes_MenuLink_SubText", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSettings_AnalyteUnitsLinkSubText {
            get {
                return ResourceManager.GetString("UI_AnalyteSettings_AnalyteUnitsLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSettings_MenuLink {
            get {
                return ResourceManager.GetString("UI_AnalyteSettings_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSettings_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_AnalyteSettings_MenuLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetup_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_AnalyteSetup_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetup_MenuSubText {
            get {
                return ResourceManager.GetString("UI_AnalyteSetup_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetupAnalyteNameExists {
            get {
                return ResourceManager.GetString("UI_AnalyteSetupAnalyteNameExists", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetupAnalyteNameLabel {
            get {
                return ResourceManager.GetString("UI_AnalyteSetupAnalyteNameLabel", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetupAnalyteStatusLabel {
            get {
                return ResourceManager.GetString("UI_AnalyteSetupAnalyteStatusLabel", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetupChangeUnits_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteSetupChangeUnits_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetupEditName_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteSetupEditName_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetupEditNickname_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnalyteSetupEditNickname_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnalyteSetupOptions_MenuSubText {
            get {
                return ResourceManager.GetString("UI_AnalyteSetupOptions_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_AnalytesNamesHaveBeenRestored {
            get {
                return ResourceManager.GetString("UI_AnalytesNamesHaveBeenRestored", resourceCulture);
            }
        }
        
        public static string UI_AnalytesRestoreNamesPrompt {
            get {
                return ResourceManager.GetString("UI_AnalytesRestoreNamesPrompt", resourceCulture);
            }
        }
        
        public static string UI_AnalyteUnits {
            get {
                return ResourceManager.GetString("UI_AnalyteUnits", resourceCulture);
            }
        }
        
        public static string UI_AncillaryTests_MenuItem {
            get {
                return ResourceManager.GetString("UI_AncillaryTests_MenuItem", resourceCulture);
            }
        }
        
        public static string UI_AncillaryTests_Subtext {
            get {
                return ResourceManager.GetString("UI_AncillaryTests_Subtext", resourceCulture);
            }
        }
        
        public static string UI_AnnotationAppendableAttribute {
            get {
                return ResourceManager.GetString("UI_AnnotationAppendableAttribute", resourceCulture);
            }
        }
        
        public static string UI_AnnotationAppendableLabel {
            get {
                return ResourceManager.GetString("UI_AnnotationAppendableLabel", resourceCulture);
            }
        }
        
        public static string UI_AnnotationChartableAttribute {
            get {
                return ResourceManager.GetString("UI_AnnotationChartableAttribute", resourceCulture);
            }
        }
        
        public static string UI_AnnotationChartableLabel {
            get {
                return ResourceManager.GetString("UI_AnnotationChartableLabel", resourceCulture);
            }
        }
        
        public static string UI_AnnotationContentIsEmpty {
            get {
                return ResourceManager.GetString("UI_AnnotationContentIsEmpty", resourceCulture);
            }
        }
        
        public static string UI_AnnotationContentLabel {
            get {
                return ResourceManager.GetString("UI_AnnotationContentLabel", resourceCulture);
            }
        }
        
        public static string UI_AnnotationEdit_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_AnnotationEdit_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_AnnotationExists {
            get {
                return ResourceManager.GetString("UI_AnnotationExists", resourceCulture);
            }
        }
        
        public static string UI_AnnotationMenuSubtitle {
            get {
                return ResourceManager.GetString("UI_AnnotationMenuSubtitle", resourceCulture);
            }
        }
        
        public static string UI_AnnotationNotAppendableAttribute {
            get {
                return ResourceManager.GetString("UI_AnnotationNotAppendableAttribute", resourceCulture);
            }
        }
        
        public static string UI_AnnotationNotChartableAttribute {
            get {
                return ResourceManager.GetString("UI_AnnotationNotChartableAttribute", resourceCulture);
            }
        }
        
        public static string UI_Archive_Complete {
            get {
                return ResourceManager.GetString("UI_Archive_Complete", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_DISK_FULL_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_DISK_FULL_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_DISK_FULL_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_DISK_FULL_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_DISK_FULL_OVERRIDE {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_DISK_FULL_OVERRIDE", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_DISK_FULL_REMINDER {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_DISK_FULL_REMINDER", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_DISK_FULL_WARNING {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_DISK_FULL_WARNING", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_DISK_FULL_WARNING_Message {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_DISK_FULL_WARNING_Message", resourceCulture);
            }
        }
        
        public static string UI_Archive_Failed {
            get {
                return ResourceManager.GetString("UI_Archive_Failed", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_FAILURE_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_FAILURE_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_ARCHIVE_FAILURE_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_ARCHIVE_FAILURE_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_Archive_Progress {
            get {
                return ResourceManager.GetString("UI_Archive_Progress", resourceCulture);
            }
        }
        
        public static string UI_Archive_Tests {
            get {
                return ResourceManager.GetString("UI_Archive_Tests", resourceCulture);
            }
        }
        
        public static string UI_ArchiveAllAlerts {
            get {
                return ResourceManager.GetString("UI_ArchiveAllAlerts", resourceCulture);
            }
        }
        
        public static string UI_ArchiveMessage {
            get {
                return ResourceManager.GetString("UI_ArchiveMessage", resourceCulture);
            }
        }
        
        public static string UI_ArchiveNow_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_ArchiveNow_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_ArchiveNow_MenuSubText {
            get {
                return ResourceManager.GetString("UI_ArchiveNow_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_ArchiveRunning {
            get {
                return ResourceManager.GetString("UI_ArchiveRunning", resourceCulture);
            }
        }
        
        public static string UI_Are_You_Sure_Delete_File {
            get {
                return ResourceManager.GetString("UI_Are_You_Sure_Delete_File", resourceCulture);
            }
        }
        
        public static string UI_Are_You_Sure_To_Delete_Vial {
            get {
                return ResourceManager.GetString("UI_Are_You_Sure_To_Delete_Vial", resourceCulture);
            }
        }

        public static string UI_Are_you_sure_you_want_to_restore_factory_settings {
            get {
                return ResourceManager.GetString("UI_Are_you_sure_you_want_to_restore_factory_settings", resourceCulture);
            }
        }
        
        public static string UI_Are_you_sure_you_want_to_restore_installation_settings {
            get {
                return ResourceManager.GetString("UI_Are_you_sure_you_want_to_restore_installation_settings", resourceCulture);
            }
        }
        
        public static string UI_Are_you_sure_you_want_to_restore_last_saved_settings {
            get {
                return ResourceManager.GetString("UI_Are_you_sure_you_want_to_restore_last_saved_settings", resourceCulture);
            }
        }
        
        public static string UI_Are_you_sure_you_want_to_save_current_settings {
            get {
                return ResourceManager.GetString("UI_Are_you_sure_you_want_to_save_current_settings", resourceCulture);
            }
        }
        
        public static string UI_Are_you_sure_you_want_to_save_installation_settings {
            get {
                return ResourceManager.GetString("UI_Are_you_sure_you_want_to_save_installation_settings", resourceCulture);
            }
        }
        
        public static string UI_AreYouSure_StopAllCalibrations {
            get {
                return ResourceManager.GetString("UI_AreYouSure_StopAllCalibrations", resourceCulture);
            }
        }
        
        public static string UI_AreYouSure_StopAllDiagnostics {
            get {
                return ResourceManager.GetString("UI_AreYouSure_StopAllDiagnostics", resourceCulture);
            }
        }
        
        public static string UI_AreYouSure_StopAllQualityChecks {
            get {
                return ResourceManager.GetString("UI_AreYouSure_StopAllQualityChecks", resourceCulture);
            }
        }
        
        public static string UI_AreYouSure_StopCalibration {
            get {
                return ResourceManager.GetString("UI_AreYouSure_StopCalibration", resourceCulture);
            }
        }
        
        public static string UI_AreYouSure_StopDiagnostic {
            get {
                return ResourceManager.GetString("UI_AreYouSure_StopDiagnostic", resourceCulture);
            }
        }
        
        public static string UI_AreYouSure_StopQualityCheck {
            get {
                return ResourceManager.GetString("UI_AreYouSure_StopQualityCheck", resourceCulture);
            }
        }
        
        public static string UI_AreYouSureCancelChanges {
            get {
                return ResourceManager.GetString("UI_AreYouSureCancelChanges", resourceCulture);
            }
        }
        
        public static string UI_AreYouSureChangeAutoPanelSelection {
            get {
                return ResourceManager.GetString("UI_AreYouSureChangeAutoPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AreYouSureDeleteRange {
            get {
                return ResourceManager.GetString("UI_AreYouSureDeleteRange", resourceCulture);
            }
        }
        
        public static string UI_AreYouSureDiscardChanges {
            get {
                return ResourceManager.GetString("UI_AreYouSureDiscardChanges", resourceCulture);
            }
        }
        
        public static string UI_AttemptToCancelTest {
            get {
                return ResourceManager.GetString("UI_AttemptToCancelTest", resourceCulture);
            }
        }
        
        public static string UI_AttemptToFinishTest {
            get {
                return ResourceManager.GetString("UI_AttemptToFinishTest", resourceCulture);
            }
        }
        
        public static string UI_AttemptToStartTest {
            get {
                return ResourceManager.GetString("UI_AttemptToStartTest", resourceCulture);
            }
        }
        
        public static string UI_AudioConfigurations {
            get {
                return ResourceManager.GetString("UI_AudioConfigurations", resourceCulture);
            }
        }
        
        public static string UI_AudioSettingsOptionSummary {
            get {
                return ResourceManager.GetString("UI_AudioSettingsOptionSummary", resourceCulture);
            }
        }
        
        public static string UI_AudioVolume {
            get {
                return ResourceManager.GetString("UI_AudioVolume", resourceCulture);
            }
        }
        
        public static string UI_AutomaticAlertDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticAlertDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticAlertDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticAlertDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticBackupSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticBackupSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticBackupSchedule_MenuSubText {
            get {
                return ResourceManager.GetString("UI_AutomaticBackupSchedule_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_AutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticBackupStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticBackupTime {
            get {
                return ResourceManager.GetString("UI_AutomaticBackupTime", resourceCulture);
            }
        }
        
        public static string UI_AutomaticCalVerFileDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticCalVerFileDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticCalVerFileDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticCalVerFileDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticCalVerTestingPanel {
            get {
                return ResourceManager.GetString("UI_AutomaticCalVerTestingPanel", resourceCulture);
            }
        }
        
        public static string UI_AutomaticCalVerTestingPanelSelection {
            get {
                return ResourceManager.GetString("UI_AutomaticCalVerTestingPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AutomaticCalVerTestingPanelStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticCalVerTestingPanelStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticCalVerTestRecordDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticCalVerTestRecordDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticCalVerTestRecordDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticCalVerTestRecordDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLinearityFileDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticLinearityFileDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLinearityFileDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticLinearityFileDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLinearityTestingPanelSelection {
            get {
                return ResourceManager.GetString("UI_AutomaticLinearityTestingPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLinearityTestingPanelStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticLinearityTestingPanelStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLinearityTestRecordDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticLinearityTestRecordDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLinearityTestRecordDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticLinearityTestRecordDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLinTestingPanel {
            get {
                return ResourceManager.GetString("UI_AutomaticLinTestingPanel", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLiquidQCFileDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticLiquidQCFileDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLiquidQCFileDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticLiquidQCFileDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLiquidQCTestingPanel {
            get {
                return ResourceManager.GetString("UI_AutomaticLiquidQCTestingPanel", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLiquidQCTestingPanelSelection {
            get {
                return ResourceManager.GetString("UI_AutomaticLiquidQCTestingPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLiquidQCTestingPanelStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticLiquidQCTestingPanelStatus", resourceCulture);
            }
        }
    }
}
