/*
 * Supplies user-interface text through read-only static string properties. Each property looks up
 * one named entry by passing a key and resourceCulture to ResourceManager.GetString. No property
 * stores its result, so every read repeats the lookup and reflects whatever resourceCulture holds
 * at that moment. In every getter the key is a string literal spelled the same as the property
 * name, and that literal alone decides which entry is read. The properties share no state beyond
 * ResourceManager and resourceCulture, so they can be read in any order.
 */
namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Reading this property twice, with resourceCulture changed in between, can give two
        /// different texts. The value is fetched on each get and not kept in a field.
        /// </summary>
        public static string UI_TestingDataEntryValidation {
            get {
                // The lookup is driven by this literal, not by the property name. Renaming the
                // property leaves the key in place, while editing only the literal points the
                // getter at a different entry, or at none.
                return ResourceManager.GetString("UI_TestingDataEntryValidation", resourceCulture);
            }
        }

        /// <summary>
        /// This property and the two after it start with the same key text but are separate
        /// entries. Each literal is matched as a whole, so a shared beginning creates no link
        /// between their values.
        /// </summary>
        public static string UI_TestingSettings {
            get {
                return ResourceManager.GetString("UI_TestingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore before AnalyteUnitsLinkSubText is part of the key. Without it the literal
        /// names a different entry, so the property and the literal must keep it together.
        /// </summary>
        public static string UI_TestingSettings_AnalyteUnitsLinkSubText {
            get {
                return ResourceManager.GetString("UI_TestingSettings_AnalyteUnitsLinkSubText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key reads "OptionsSummary", while the workflow key below reads "OptionSummary". Each
        /// literal copies its own property letter for letter. Copying one spelling into the other
        /// getter would read a different entry, or none, with no check here.
        /// </summary>
        public static string UI_TestingSettingsOptionsSummary {
            get {
                return ResourceManager.GetString("UI_TestingSettingsOptionsSummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// The workflow and workflow-configurations keys are independent entries. Nothing in either
        /// getter derives one text from the other.
        /// </summary>
        public static string UI_TestingWorkflow {
            get {
                return ResourceManager.GetString("UI_TestingWorkflow", resourceCulture);
            }
        }
        
        public static string UI_TestingWorkflowConfigurations {
            get {
                return ResourceManager.GetString("UI_TestingWorkflowConfigurations", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Option" spelling here must match the stored entry exactly. The getter passes the
        /// literal straight through with no normalising of plural or singular forms.
        /// </summary>
        public static string UI_TestingWorkflowOptionSummary {
            get {
                return ResourceManager.GetString("UI_TestingWorkflowOptionSummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// UI_TestInterval and UI_TimeInterval further down are different keys. Each getter returns
        /// only its own entry, so editing one text leaves the other unchanged.
        /// </summary>
        public static string UI_TestInterval {
            get {
                return ResourceManager.GetString("UI_TestInterval", resourceCulture);
            }
        }
        
        public static string UI_TestLanguageChange {
            get {
                return ResourceManager.GetString("UI_TestLanguageChange", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned string is passed on exactly as ResourceManager.GetString yields it. The
        /// getter adds no trimming, formatting or null handling of its own.
        /// </summary>
        public static string UI_TestMessage {
            get {
                return ResourceManager.GetString("UI_TestMessage", resourceCulture);
            }
        }
        
        public static string UI_TestOverride {
            get {
                return ResourceManager.GetString("UI_TestOverride", resourceCulture);
            }
        }
        
        public static string UI_TestReportPrinting {
            get {
                return ResourceManager.GetString("UI_TestReportPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "_Title" suffix makes this a key separate from UI_TestReportPrinting above. The two
        /// texts are stored and looked up independently.
        /// </summary>
        public static string UI_TestReportPrinting_Title {
            get {
                return ResourceManager.GetString("UI_TestReportPrinting_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore after "TestResults" is part of the key text and must be kept when the
        /// literal or the entry name is edited.
        /// </summary>
        public static string UI_TestResults_Compacting {
            get {
                return ResourceManager.GetString("UI_TestResults_Compacting", resourceCulture);
            }
        }
        
        public static string UI_Tests {
            get {
                return ResourceManager.GetString("UI_Tests", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "_HomeMenuLink" and "_MenuSubText" keys for test settings are separate entries. A
        /// menu that shows both must read both properties.
        /// </summary>
        public static string UI_TestSettings_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_TestSettings_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_TestSettings_MenuSubText {
            get {
                return ResourceManager.GetString("UI_TestSettings_MenuSubText", resourceCulture);
            }
        }

        /// <summary>
        /// This key and the one below differ only in their last letters. Nothing in the getter
        /// checks which entry was meant, so swapping the two literals would return the other
        /// message with no error raised here.
        /// </summary>
        public static string UI_TestsNotTransferredToDM {
            get {
                return ResourceManager.GetString("UI_TestsNotTransferredToDM", resourceCulture);
            }
        }
        
        public static string UI_TestsNotTransferredToLIS {
            get {
                return ResourceManager.GetString("UI_TestsNotTransferredToLIS", resourceCulture);
            }
        }
        
        public static string UI_TheQCFile {
            get {
                return ResourceManager.GetString("UI_TheQCFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Words in this key are joined by underscores, unlike most neighbouring keys. The literal
        /// reproduces that exactly, and the lookup depends on it.
        /// </summary>
        public static string UI_This_Tests_Previously_Sent {
            get {
                return ResourceManager.GetString("UI_This_Tests_Previously_Sent", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each weekday backup-status getter is fixed to one day and takes no day argument.
        /// Choosing the property for a given day happens outside the getter.
        /// </summary>
        public static string UI_ThursdayAutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_ThursdayAutomaticBackupStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// Host-reconnect and reconnect-attempts texts are two entries. Neither getter knows about
        /// the other, and neither holds any timing value, only text.
        /// </summary>
        public static string UI_TimeBetweenHostReconnect {
            get {
                return ResourceManager.GetString("UI_TimeBetweenHostReconnect", resourceCulture);
            }
        }
        
        public static string UI_TimeBetweenReconnectAttempts {
            get {
                return ResourceManager.GetString("UI_TimeBetweenReconnectAttempts", resourceCulture);
            }
        }
        
        /// <summary>
        /// This and the next three TimeFormat getters apply no formatting. The text comes back as
        /// stored, and any numbers shown with it must be combined by the caller after retrieval.
        /// </summary>
        public static string UI_TimeFormat_DaysLater {
            get {
                return ResourceManager.GetString("UI_TimeFormat_DaysLater", resourceCulture);
            }
        }
        
        public static string UI_TimeFormat_HoursLater {
            get {
                return ResourceManager.GetString("UI_TimeFormat_HoursLater", resourceCulture);
            }
        }
        
        public static string UI_TimeFormat_MinutesLater {
            get {
                return ResourceManager.GetString("UI_TimeFormat_MinutesLater", resourceCulture);
            }
        }
        
        /// <summary>
        /// The seconds variant completes the set of four TimeFormat keys (days, hours, minutes,
        /// seconds). Each one is a separate lookup with its own literal.
        /// </summary>
        public static string UI_TimeFormat_SecondsLater {
            get {
                return ResourceManager.GetString("UI_TimeFormat_SecondsLater", resourceCulture);
            }
        }
        
        public static string UI_TimeInterval {
            get {
                return ResourceManager.GetString("UI_TimeInterval", resourceCulture);
            }
        }
        
        public static string UI_TimeOfDay {
            get {
                return ResourceManager.GetString("UI_TimeOfDay", resourceCulture);
            }
        }
        
        /// <summary>
        /// UI_TimeOverride and UI_TestOverride earlier are different keys, even though both end in
        /// "Override".
        /// </summary>
        public static string UI_TimeOverride {
            get {
                return ResourceManager.GetString("UI_TimeOverride", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UI_Title_ keys mix two spellings: some join words with underscores and others run
        /// them together. Each literal must copy its property exactly, because the lookup does not
        /// treat "Scan_Vial" and "ScanVial" as the same name.
        /// </summary>
        public static string UI_Title_CalVerQCVial {
            get {
                return ResourceManager.GetString("UI_Title_CalVerQCVial", resourceCulture);
            }
        }
        
        public static string UI_Title_Copyright_Disclaimers {
            get {
                return ResourceManager.GetString("UI_Title_Copyright_Disclaimers", resourceCulture);
            }
        }
        
        public static string UI_Title_EnterComments {
            get {
                return ResourceManager.GetString("UI_Title_EnterComments", resourceCulture);
            }
        }
        
        public static string UI_Title_Learning_Materials {
            get {
                return ResourceManager.GetString("UI_Title_Learning_Materials", resourceCulture);
            }
        }
        
        public static string UI_Title_LinearityQCVial {
            get {
                return ResourceManager.GetString("UI_Title_LinearityQCVial", resourceCulture);
            }
        }
        
        public static string UI_Title_LiquidQCVial {
            get {
                return ResourceManager.GetString("UI_Title_LiquidQCVial", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one returns text only. It performs no navigation or state
        /// change, so reading it has no side effect beyond the lookup.
        /// </summary>
        public static string UI_Title_ManualDataEntry {
            get {
                return ResourceManager.GetString("UI_Title_ManualDataEntry", resourceCulture);
            }
        }
        
        public static string UI_Title_PracticeMenu {
            get {
                return ResourceManager.GetString("UI_Title_PracticeMenu", resourceCulture);
            }
        }
        
        public static string UI_Title_Scan_Vial_Barcode {
            get {
                return ResourceManager.GetString("UI_Title_Scan_Vial_Barcode", resourceCulture);
            }
        }
        
        /// <summary>
        /// "ScannedQCMaterial" and "ScanQCMaterial" just below differ by two letters. Each is its
        /// own entry, so a literal edited by mistake would silently return the wrong title.
        /// </summary>
        public static string UI_Title_ScannedQCMaterial {
            get {
                return ResourceManager.GetString("UI_Title_ScannedQCMaterial", resourceCulture);
            }
        }
        
        public static string UI_Title_ScanQCMaterial {
            get {
                return ResourceManager.GetString("UI_Title_ScanQCMaterial", resourceCulture);
            }
        }
        
        public static string UI_Title_Select_Vial {
            get {
                return ResourceManager.GetString("UI_Title_Select_Vial", resourceCulture);
            }
        }
        
        public static string UI_Title_Service_and_Support {
            get {
                return ResourceManager.GetString("UI_Title_Service_and_Support", resourceCulture);
            }
        }
        
        public static string UI_Title_TrainingOptions {
            get {
                return ResourceManager.GetString("UI_Title_TrainingOptions", resourceCulture);
            }
        }
        
        public static string UI_Title_ViewPastResults {
            get {
                return ResourceManager.GetString("UI_Title_ViewPastResults", resourceCulture);
            }
        }
        
        /// <summary>
        /// Despite "Todays" in the key, the getter reads no clock and computes no date. It returns
        /// the same stored text whenever it is called with the same resourceCulture.
        /// </summary>
        public static string UI_TodaysCalVerTests {
            get {
                return ResourceManager.GetString("UI_TodaysCalVerTests", resourceCulture);
            }
        }
        
        public static string UI_TodaysLinearityTests {
            get {
                return ResourceManager.GetString("UI_TodaysLinearityTests", resourceCulture);
            }
        }
        
        public static string UI_TodaysLiquidQCTests {
            get {
                return ResourceManager.GetString("UI_TodaysLiquidQCTests", resourceCulture);
            }
        }
        
        public static string UI_TodaysProficiencyTests {
            get {
                return ResourceManager.GetString("UI_TodaysProficiencyTests", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the fifth of the "Todays" keys. Like the others it is a plain lookup with no
        /// filtering of tests.
        /// </summary>
        public static string UI_TodaysWholeBloodTests {
            get {
                return ResourceManager.GetString("UI_TodaysWholeBloodTests", resourceCulture);
            }
        }
        
        /// <summary>
        /// The show-less and show-more getters keep no toggle state. A caller switching between
        /// them decides which property to read.
        /// </summary>
        public static string UI_Touch_ToShowLess {
            get {
                return ResourceManager.GetString("UI_Touch_ToShowLess", resourceCulture);
            }
        }
        
        public static string UI_Touch_ToShowMore {
            get {
                return ResourceManager.GetString("UI_Touch_ToShowMore", resourceCulture);
            }
        }
        
        /// <summary>
        /// The calibration keys from here to the verify-title key all use the same one-step lookup.
        /// None of them tracks calibration progress, so each returns its entry no matter what stage
        /// a calibration is in.
        /// </summary>
        public static string UI_TouchScreenCalibration {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibration", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationCalibrating {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationCalibrating", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationFailed {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationFailed", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationInstructions {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationInstructions", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationPreparing {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationPreparing", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Simulation" suffix makes this a separate entry from the preparing key above. The
        /// two texts can differ freely.
        /// </summary>
        public static string UI_TouchScreenCalibrationPreparingSimulation {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationPreparingSimulation", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationRetry {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationRetry", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message keys and their "Title" counterparts, such as Retry and RetryTitle, are paired
        /// only by name. The code does not join them, so each must be read on its own.
        /// </summary>
        public static string UI_TouchScreenCalibrationRetryTitle {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationRetryTitle", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationSaved {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationSaved", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationTouchOutOfRange {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationTouchOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "OutOfRangeRetry" and "OutOfRange" keys are matched as whole strings. The longer key
        /// is not found through the shorter one.
        /// </summary>
        public static string UI_TouchScreenCalibrationTouchOutOfRangeRetry {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationTouchOutOfRangeRetry", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationVerify {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationVerify", resourceCulture);
            }
        }
        
        public static string UI_TouchScreenCalibrationVerifyTitle {
            get {
                return ResourceManager.GetString("UI_TouchScreenCalibrationVerifyTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four training keys name combinations of cycle and result kinds. These getters only
        /// return text, and nothing here decides which combination applies.
        /// </summary>
        public static string UI_Training_FakeCycleSimulatedResults {
            get {
                return ResourceManager.GetString("UI_Training_FakeCycleSimulatedResults", resourceCulture);
            }
        }
        
        public static string UI_Training_OmittedCycleSimulatedResults {
            get {
                return ResourceManager.GetString("UI_Training_OmittedCycleSimulatedResults", resourceCulture);
            }
        }
        
        public static string UI_Training_RealCycleRealResults {
            get {
                return ResourceManager.GetString("UI_Training_RealCycleRealResults", resourceCulture);
            }
        }
        
        public static string UI_Training_RealCycleSimulatedResults {
            get {
                return ResourceManager.GetString("UI_Training_RealCycleSimulatedResults", resourceCulture);
            }
        }
        
        public static string UI_TrainingMenu_MainMenuLink {
            get {
                return ResourceManager.GetString("UI_TrainingMenu_MainMenuLink", resourceCulture);
            }
        }
        
        public static string UI_Transfer_Progress {
            get {
                return ResourceManager.GetString("UI_Transfer_Progress", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing digits are part of the keys. UI_Transfer_Status_Summary1 and
        /// UI_Transfer_Status_Summary2 are two unrelated lookups, and the getters do not join or
        /// number them.
        /// </summary>
        public static string UI_Transfer_Status_Summary1 {
            get {
                return ResourceManager.GetString("UI_Transfer_Status_Summary1", resourceCulture);
            }
        }
        
        public static string UI_Transfer_Status_Summary2 {
            get {
                return ResourceManager.GetString("UI_Transfer_Status_Summary2", resourceCulture);
            }
        }
        
        public static string UI_Transfer_Status_Timeout {
            get {
                return ResourceManager.GetString("UI_Transfer_Status_Timeout", resourceCulture);
            }
        }
        
        public static string UI_Transfer_TestID {
            get {
                return ResourceManager.GetString("UI_Transfer_TestID", resourceCulture);
            }
        }
        
        public static string UI_TransportType {
            get {
                return ResourceManager.GetString("UI_TransportType", resourceCulture);
            }
        }
        
        /// <summary>
        /// UI_Tray_Is_Open uses underscores between words, while the other tray keys here do not.
        /// The literal carries its own spelling exactly.
        /// </summary>
        public static string UI_Tray_Is_Open {
            get {
                return ResourceManager.GetString("UI_Tray_Is_Open", resourceCulture);
            }
        }
        
        public static string UI_TrayCleaning {
            get {
                return ResourceManager.GetString("UI_TrayCleaning", resourceCulture);
            }
        }
        
        public static string UI_TrayOpen_TestCannotContinue {
            get {
                return ResourceManager.GetString("UI_TrayOpen_TestCannotContinue", resourceCulture);
            }
        }
        
        public static string UI_TrayOpen_UnableToClose {
            get {
                return ResourceManager.GetString("UI_TrayOpen_UnableToClose", resourceCulture);
            }
        }
        
        public static string UI_TrayReplacement {
            get {
                return ResourceManager.GetString("UI_TrayReplacement", resourceCulture);
            }
        }
        
        public static string UI_Trend {
            get {
                return ResourceManager.GetString("UI_Trend", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is written in capitals and the literal passes that casing as written. Changing
        /// the property's casing means changing the literal and the stored entry name together.
        /// </summary>
        public static string UI_TROUBLESHOOTING_FE_SW_EXCEPTION {
            get {
                return ResourceManager.GetString("UI_TROUBLESHOOTING_FE_SW_EXCEPTION", resourceCulture);
            }
        }
        
        public static string UI_TuesdayAutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_TuesdayAutomaticBackupStatus", resourceCulture);
            }
        }
        
        public static string UI_TypeComment {
            get {
                return ResourceManager.GetString("UI_TypeComment", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UI_UAC_ keys from here down to the view-logs key each fetch one label. No access
        /// rule is checked or enforced in these getters.
        /// </summary>
        public static string UI_UAC_ChangeSettings {
            get {
                return ResourceManager.GetString("UI_UAC_ChangeSettings", resourceCulture);
            }
        }
        
        public static string UI_UAC_MenuOption {
            get {
                return ResourceManager.GetString("UI_UAC_MenuOption", resourceCulture);
            }
        }
        
        public static string UI_UAC_PatientReview {
            get {
                return ResourceManager.GetString("UI_UAC_PatientReview", resourceCulture);
            }
        }
        
        public static string UI_UAC_PatientTest {
            get {
                return ResourceManager.GetString("UI_UAC_PatientTest", resourceCulture);
            }
        }
        
        public static string UI_UAC_QCReview {
            get {
                return ResourceManager.GetString("UI_UAC_QCReview", resourceCulture);
            }
        }
        
        public static string UI_UAC_ViewLastResult {
            get {
                return ResourceManager.GetString("UI_UAC_ViewLastResult", resourceCulture);
            }
        }
        
        public static string UI_UAC_ViewLogs {
            get {
                return ResourceManager.GetString("UI_UAC_ViewLogs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key starts with "UI_UI_" exactly as the property does. The lookup uses the literal,
        /// so that repeated part has to stay unless the stored entry's name changes with it.
        /// </summary>
        public static string UI_UI_OperatorExpirationAlertSummary {
            get {
                return ResourceManager.GetString("UI_UI_OperatorExpirationAlertSummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// This pairs by name with the key above, differing only by "Reminder". Each is fetched
        /// separately.
        /// </summary>
        public static string UI_UI_OperatorExpirationReminderAlertSummary {
            get {
                return ResourceManager.GetString("UI_UI_OperatorExpirationReminderAlertSummary", resourceCulture);
            }
        }
        
        public static string UI_Unable_To_Run_Diagnostics {
            get {
                return ResourceManager.GetString("UI_Unable_To_Run_Diagnostics", resourceCulture);
            }
        }
        
        public static string UI_UnableToOpenFolder {
            get {
                return ResourceManager.GetString("UI_UnableToOpenFolder", resourceCulture);
            }
        }
        
        public static string UI_UnCertified_OperatorID {
            get {
                return ResourceManager.GetString("UI_UnCertified_OperatorID", resourceCulture);
            }
        }
        
        public static string UI_UndefinedErrorCategory {
            get {
                return ResourceManager.GetString("UI_UndefinedErrorCategory", resourceCulture);
            }
        }
        
        public static string UI_Undo {
            get {
                return ResourceManager.GetString("UI_Undo", resourceCulture);
            }
        }
        
        public static string UI_UnexpectedTypeOfBarcodeScanned {
            get {
                return ResourceManager.GetString("UI_UnexpectedTypeOfBarcodeScanned", resourceCulture);
            }
        }
        
        /// <summary>
        /// UI_Unknown, UI_Unknown_OperatorID and UI_Unknown_OperatorID_Info are three distinct
        /// keys. The longer names are not looked up by extending the shorter ones.
        /// </summary>
        public static string UI_Unknown {
            get {
                return ResourceManager.GetString("UI_Unknown", resourceCulture);
            }
        }
        
        public static string UI_Unknown_OperatorID {
            get {
                return ResourceManager.GetString("UI_Unknown_OperatorID", resourceCulture);
            }
        }
        
        public static string UI_Unknown_OperatorID_Info {
            get {
                return ResourceManager.GetString("UI_Unknown_OperatorID_Info", resourceCulture);
            }
        }
        
        public static string UI_UnknownBarcodeScanned {
            get {
                return ResourceManager.GetString("UI_UnknownBarcodeScanned", resourceCulture);
            }
        }
        
        public static string UI_UnknownError {
            get {
                return ResourceManager.GetString("UI_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "_Description" key holds its own text, independent of UI_UnknownError above. A
        /// caller showing both reads two properties.
        /// </summary>
        public static string UI_UnknownError_Description {
            get {
                return ResourceManager.GetString("UI_UnknownError_Description", resourceCulture);
            }
        }

        public static string UI_UnknownLockout_WarnBeforeUse {
            get {
                return ResourceManager.GetString("UI_UnknownLockout_WarnBeforeUse", resourceCulture);
            }
        }
        
        public static string UI_UnknownNoQCExpirationDateSet {
            get {
                return ResourceManager.GetString("UI_UnknownNoQCExpirationDateSet", resourceCulture);
            }
        }
        
        public static string UI_UnknownOperator {
            get {
                return ResourceManager.GetString("UI_UnknownOperator", resourceCulture);
            }
        }
        
        public static string UI_UnknownQCExpirationDate {
            get {
                return ResourceManager.GetString("UI_UnknownQCExpirationDate", resourceCulture);
            }
        }
        
        public static string UI_UnknownTestType {
            get {
                return ResourceManager.GetString("UI_UnknownTestType", resourceCulture);
            }
        }
        
        /// <summary>
        /// UI_UnusedCartridge_ and UI_UsedCartridge_ keys differ only by the leading "Un". Title
        /// and SubTitle are separate entries for each.
        /// </summary>
        public static string UI_UnusedCartridge_SubTitle {
            get {
                return ResourceManager.GetString("UI_UnusedCartridge_SubTitle", resourceCulture);
            }
        }
        
        public static string UI_UnusedCartridge_Title {
            get {
                return ResourceManager.GetString("UI_UnusedCartridge_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter takes no count, so it makes no singular-or-plural choice. This key and
        /// UI_Unviewed_Alerts below are simply two entries.
        /// </summary>
        public static string UI_Unviewed_Alert {
            get {
                return ResourceManager.GetString("UI_Unviewed_Alert", resourceCulture);
            }
        }
        
        public static string UI_Unviewed_Alerts {
            get {
                return ResourceManager.GetString("UI_Unviewed_Alerts", resourceCulture);
            }
        }
        
        /// <summary>
        /// This short key is matched literally. Its meaning is carried only by the stored text it
        /// retrieves.
        /// </summary>
        public static string UI_UPCC {
            get {
                return ResourceManager.GetString("UI_UPCC", resourceCulture);
            }
        }
        
        public static string UI_Upper {
            get {
                return ResourceManager.GetString("UI_Upper", resourceCulture);
            }
        }
        
        /// <summary>
        /// "UI_US" is a prefix of "UI_USS" further down, but each is matched as a whole key. They
        /// are separate entries and neither getter can return the other's text.
        /// </summary>
        public static string UI_US {
            get {
                return ResourceManager.GetString("UI_US", resourceCulture);
            }
        }
        
        public static string UI_UseBulldogNetworkSettings {
            get {
                return ResourceManager.GetString("UI_UseBulldogNetworkSettings", resourceCulture);
            }
        }
        
        public static string UI_UseCalVerFileAnalytes {
            get {
                return ResourceManager.GetString("UI_UseCalVerFileAnalytes", resourceCulture);
            }
        }
        
        public static string UI_UsedCartridge_SubTitle {
            get {
                return ResourceManager.GetString("UI_UsedCartridge_SubTitle", resourceCulture);
            }
        }
        
        public static string UI_UsedCartridge_Title {
            get {
                return ResourceManager.GetString("UI_UsedCartridge_Title", resourceCulture);
            }
        }
        
        public static string UI_UseLinearityFileAnalytes {
            get {
                return ResourceManager.GetString("UI_UseLinearityFileAnalytes", resourceCulture);
            }
        }
        
        /// <summary>
        /// This literal keeps the mixed casing "Qc", unlike "QC" in neighbouring keys. It must stay
        /// identical to the stored entry name, so changing the casing means changing both together.
        /// </summary>
        public static string UI_UseQcFileAnalytes {
            get {
                return ResourceManager.GetString("UI_UseQcFileAnalytes", resourceCulture);
            }
        }
        
        public static string UI_User_Test_Cancel {
            get {
                return ResourceManager.GetString("UI_User_Test_Cancel", resourceCulture);
            }
        }
        
        public static string UI_UserAccessControl {
            get {
                return ResourceManager.GetString("UI_UserAccessControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five group-name keys after this one are fixed labels. Adding another group needs its
        /// own property and entry, because nothing here enumerates groups.
        /// </summary>
        public static string UI_UserAccessControl_AdminGroup {
            get {
                return ResourceManager.GetString("UI_UserAccessControl_AdminGroup", resourceCulture);
            }
        }
        
        public static string UI_UserAccessControl_AdvancedOperatorGroup {
            get {
                return ResourceManager.GetString("UI_UserAccessControl_AdvancedOperatorGroup", resourceCulture);
            }
        }
        
        public static string UI_UserAccessControl_GuestGroup {
            get {
                return ResourceManager.GetString("UI_UserAccessControl_GuestGroup", resourceCulture);
            }
        }
        
        public static string UI_UserAccessControl_OperatorGroup {
            get {
                return ResourceManager.GetString("UI_UserAccessControl_OperatorGroup", resourceCulture);
            }
        }
        
        public static string UI_UserAccessControl_TechnicianGroup {
            get {
                return ResourceManager.GetString("UI_UserAccessControl_TechnicianGroup", resourceCulture);
            }
        }
        
        public static string UI_UserAccessControlOptionSummary {
            get {
                return ResourceManager.GetString("UI_UserAccessControlOptionSummary", resourceCulture);
            }
        }
        
        public static string UI_UserAccessGroups {
            get {
                return ResourceManager.GetString("UI_UserAccessGroups", resourceCulture);
            }
        }
        
        public static string UI_UserAccessGroupSubTitle {
            get {
                return ResourceManager.GetString("UI_UserAccessGroupSubTitle", resourceCulture);
            }
        }
        
        public static string UI_UserManualMenu_MainMenuSubtext {
            get {
                return ResourceManager.GetString("UI_UserManualMenu_MainMenuSubtext", resourceCulture);
            }
        }
        
        public static string UI_UseThisPanel {
            get {
                return ResourceManager.GetString("UI_UseThisPanel", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is unrelated to UI_US despite sharing its start. The lookup has no prefix
        /// matching.
        /// </summary>
        public static string UI_USS {
            get {
                return ResourceManager.GetString("UI_USS", resourceCulture);
            }
        }
        
        public static string UI_UtilitiesAndTools_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_UtilitiesAndTools_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_UtilitiesAndTools_MenuSubText {
            get {
                return ResourceManager.GetString("UI_UtilitiesAndTools_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_Validated {
            get {
                return ResourceManager.GetString("UI_Validated", resourceCulture);
            }
        }
        
        public static string UI_VBDUtility_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_VBDUtility_MenuLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_VerifyCartridgeLotStatus {
            get {
                return ResourceManager.GetString("UI_VerifyCartridgeLotStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// UI_Version and UI_VersionDisplay are separate entries. Neither getter reads any version
        /// number; each returns stored text only.
        /// </summary>
        public static string UI_Version {
            get {
                return ResourceManager.GetString("UI_Version", resourceCulture);
            }
        }
        
        public static string UI_VersionDisplay {
            get {
                return ResourceManager.GetString("UI_VersionDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        /// Capital letters in this key are passed exactly as written, alongside the mixed-case
        /// "Vial" keys that follow.
        /// </summary>
        public static string UI_VIAL_IS_EXIST {
            get {
                return ResourceManager.GetString("UI_VIAL_IS_EXIST", resourceCulture);
            }
        }
        
        public static string UI_VialLotExpired {
            get {
                return ResourceManager.GetString("UI_VialLotExpired", resourceCulture);
            }
        }
        
        public static string UI_VialNumberCanNotBeEmpty {
            get {
                return ResourceManager.GetString("UI_VialNumberCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string UI_VialOpenDate {
            get {
                return ResourceManager.GetString("UI_VialOpenDate", resourceCulture);
            }
        }
        
        public static string UI_VialOpenExpirationDate {
            get {
                return ResourceManager.GetString("UI_VialOpenExpirationDate", resourceCulture);
            }
        }
        
        public static string UI_VialOpenExpired {
            get {
                return ResourceManager.GetString("UI_VialOpenExpired", resourceCulture);
            }
        }
        
        /// <summary>
        /// "ExpiredOn" and "Expired" are different keys. The getter adds no date to the text it
        /// returns.
        /// </summary>
        public static string UI_VialOpenExpiredOn {
            get {
                return ResourceManager.GetString("UI_VialOpenExpiredOn", resourceCulture);
            }
        }
        
        public static string UI_Vials {
            get {
                return ResourceManager.GetString("UI_Vials", resourceCulture);
            }
        }
        
        public static string UI_VialSerialNumber {
            get {
                return ResourceManager.GetString("UI_VialSerialNumber", resourceCulture);
            }
        }
        
        public static string UI_VialSetup {
            get {
                return ResourceManager.GetString("UI_VialSetup", resourceCulture);
            }
        }
        
        public static string UI_VialsFileDisabled {
            get {
                return ResourceManager.GetString("UI_VialsFileDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// UI_Vibration and UI_VIBRATION_LOCKOUT differ in more than casing. They are independent
        /// lookups, and the lockout message below is a third entry.
        /// </summary>
        public static string UI_Vibration {
            get {
                return ResourceManager.GetString("UI_Vibration", resourceCulture);
            }
        }
        
        public static string UI_VIBRATION_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_VIBRATION_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_VIBRATION_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_VIBRATION_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_View_Learning_Materials {
            get {
                return ResourceManager.GetString("UI_View_Learning_Materials", resourceCulture);
            }
        }
        
        public static string UI_View_Learning_Materials_Subtitle {
            get {
                return ResourceManager.GetString("UI_View_Learning_Materials_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_ViewBarcodeImage {
            get {
                return ResourceManager.GetString("UI_ViewBarcodeImage", resourceCulture);
            }
        }
        
        public static string UI_ViewCalVerQCResults {
            get {
                return ResourceManager.GetString("UI_ViewCalVerQCResults", resourceCulture);
            }
        }
        
        public static string UI_ViewDetails {
            get {
                return ResourceManager.GetString("UI_ViewDetails", resourceCulture);
            }
        }
        
        public static string UI_ViewFlagDetails {
            get {
                return ResourceManager.GetString("UI_ViewFlagDetails", resourceCulture);
            }
        }
        
        public static string UI_ViewLinearityQCResults {
            get {
                return ResourceManager.GetString("UI_ViewLinearityQCResults", resourceCulture);
            }
        }
        
        public static string UI_ViewLiquidQCResults {
            get {
                return ResourceManager.GetString("UI_ViewLiquidQCResults", resourceCulture);
            }
        }
        
        public static string UI_ViewPatientResults {
            get {
                return ResourceManager.GetString("UI_ViewPatientResults", resourceCulture);
            }
        }
        
        /// <summary>
        /// The View*QCResults getters each fetch one label. None of them loads or filters results.
        /// </summary>
        public static string UI_ViewProficiencyQCResults {
            get {
                return ResourceManager.GetString("UI_ViewProficiencyQCResults", resourceCulture);
            }
        }
        
        public static string UI_ViewSize {
            get {
                return ResourceManager.GetString("UI_ViewSize", resourceCulture);
            }
        }
        
        public static string UI_ViewSmearImages {
            get {
                return ResourceManager.GetString("UI_ViewSmearImages", resourceCulture);
            }
        }
        
        public static string UI_ViewWholeBloodQCResults {
            get {
                return ResourceManager.GetString("UI_ViewWholeBloodQCResults", resourceCulture);
            }
        }
        
        public static string UI_VolumeSettings_MenuLink {
            get {
                return ResourceManager.GetString("UI_VolumeSettings_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_VolumeSettings_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_VolumeSettings_MenuLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_WarnTheOperator {
            get {
                return ResourceManager.GetString("UI_WarnTheOperator", resourceCulture);
            }
        }
        
        public static string UI_WednesdayAutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_WednesdayAutomaticBackupStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text for weeks carries no number. Any count shown next to it is supplied by whoever
        /// reads this property.
        /// </summary>
        public static string UI_Weeks {
            get {
                return ResourceManager.GetString("UI_Weeks", resourceCulture);
            }
        }
        
        public static string UI_Welcome {
            get {
                return ResourceManager.GetString("UI_Welcome", resourceCulture);
            }
        }
        
        public static string UI_Westgard {
            get {
                return ResourceManager.GetString("UI_Westgard", resourceCulture);
            }
        }
        
        /// <summary>
        /// The rule keys from here to the subtitle key share a stem but are separate lookups. The
        /// getters hold no rule settings, only text.
        /// </summary>
        public static string UI_WestgardRule_Alert {
            get {
                return ResourceManager.GetString("UI_WestgardRule_Alert", resourceCulture);
            }
        }
        
        public static string UI_WestgardRules {
            get {
                return ResourceManager.GetString("UI_WestgardRules", resourceCulture);
            }
        }
        
        public static string UI_WestgardRulesChanged {
            get {
                return ResourceManager.GetString("UI_WestgardRulesChanged", resourceCulture);
            }
        }
        
        public static string UI_WestgardRulesSubTitle {
            get {
                return ResourceManager.GetString("UI_WestgardRulesSubTitle", resourceCulture);
            }
        }
        
        public static string UI_WhatWouldYouLikeToDo {
            get {
                return ResourceManager.GetString("UI_WhatWouldYouLikeToDo", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key splits "Whole_Blood" with an underscore, unlike the UI_WholeBlood keys below.
        /// The literal must keep it to find its entry.
        /// </summary>
        public static string UI_Whole_Blood_InProgress {
            get {
                return ResourceManager.GetString("UI_Whole_Blood_InProgress", resourceCulture);
            }
        }
        
        public static string UI_WholeBlood {
            get {
                return ResourceManager.GetString("UI_WholeBlood", resourceCulture);
            }
        }
        
        /// <summary>
        /// Passed and Failed have their own keys. The getters take no outcome argument, so picking
        /// between them happens outside.
        /// </summary>
        public static string UI_WholeBlood_Failed {
            get {
                return ResourceManager.GetString("UI_WholeBlood_Failed", resourceCulture);
            }
        }
        
        public static string UI_WholeBlood_File {
            get {
                return ResourceManager.GetString("UI_WholeBlood_File", resourceCulture);
            }
        }
        
        public static string UI_WholeBlood_Passed {
            get {
                return ResourceManager.GetString("UI_WholeBlood_Passed", resourceCulture);
            }
        }
        
        public static string UI_WholeBlood_Results {
            get {
                return ResourceManager.GetString("UI_WholeBlood_Results", resourceCulture);
            }
        }
        
        public static string UI_WholeBlood_Review_Report {
            get {
                return ResourceManager.GetString("UI_WholeBlood_Review_Report", resourceCulture);
            }
        }
        
        public static string UI_WholeBlood_Sample {
            get {
                return ResourceManager.GetString("UI_WholeBlood_Sample", resourceCulture);
            }
        }
        
        public static string UI_WholeBlood_Tests {
            get {
                return ResourceManager.GetString("UI_WholeBlood_Tests", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "FailureLockout" keys from here on and UI_WholeBloodLockoutActionSubtitle below
        /// differ only by "Failure". Each literal selects a different entry.
        /// </summary>
        public static string UI_WholeBloodFailureLockoutAction {
            get {
                return ResourceManager.GetString("UI_WholeBloodFailureLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_WholeBloodFailureLockoutActionSubtitle {
            get {
                return ResourceManager.GetString("UI_WholeBloodFailureLockoutActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_WholeBloodFailureLockoutSettings {
            get {
                return ResourceManager.GetString("UI_WholeBloodFailureLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_WholeBloodFailureLockoutSubtitle {
            get {
                return ResourceManager.GetString("UI_WholeBloodFailureLockoutSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutActionSubtitle {
            get {
                // This getter works like every other one here: a single ResourceManager.GetString
                // call with no fallback text of its own. If no entry exists for this key under
                // resourceCulture, the caller gets whatever that call returns.
                return ResourceManager.GetString("UI_WholeBloodLockoutActionSubtitle", resourceCulture);
            }
        }
    }
}
