namespace Cytebex.POC.Common.Resources.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Retry count.
        /// </summary>
        public static string UI_LISHostConnectionRetryCountTitle {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryCountTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Retry time.
        /// </summary>
        public static string UI_LISHostConnectionRetryTime {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry time (seconds).
        /// </summary>
        public static string UI_LISHostConnectionRetryTimeLabel {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryTimeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1-9(sec).
        /// </summary>
        public static string UI_LISHostConnectionRetryTimeSubTitle {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryTimeSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry time.
        /// </summary>
        public static string UI_LISHostConnectionRetryTimeTitle {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryTimeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [80].
        /// </summary>
        public static string UI_LISHostPort {
            get {
                return ResourceManager.GetString("UI_LISHostPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1-65035.
        /// </summary>
        public static string UI_LISHostPortSubTitle {
            get {
                return ResourceManager.GetString("UI_LISHostPortSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Host port.
        /// </summary>
        public static string UI_LISHostPortTitle {
            get {
                return ResourceManager.GetString("UI_LISHostPortTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Host query response timeout(minute).
        /// </summary>
        public static string UI_LISHostQueryResponseTimeout {
            get {
                return ResourceManager.GetString("UI_LISHostQueryResponseTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LIS Interface Status {0}.
        /// </summary>
        public static string UI_LISInterfaceStatus {
            get {
                return ResourceManager.GetString("UI_LISInterfaceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTM: Enabled.
        /// </summary>
        public static string UI_LISInterfaceStatusASTMEnabled {
            get {
                return ResourceManager.GetString("UI_LISInterfaceStatusASTMEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HL7: Enabled.
        /// </summary>
        public static string UI_LISInterfaceStatusHL7Enabled {
            get {
                return ResourceManager.GetString("UI_LISInterfaceStatusHL7Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum retry={0} times.
        /// </summary>
        public static string UI_LISMaximumRetry {
            get {
                return ResourceManager.GetString("UI_LISMaximumRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure.
        /// </summary>
        public static string UI_LISMonitor_Configure {
            get {
                return ResourceManager.GetString("UI_LISMonitor_Configure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string UI_LISMonitor_Export {
            get {
                return ResourceManager.GetString("UI_LISMonitor_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Test Query.
        /// </summary>
        public static string UI_LISMonitor_SendTestQuery {
            get {
                return ResourceManager.GetString("UI_LISMonitor_SendTestQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View communication logs sent between instrument and LIS.
        /// </summary>
        public static string UI_LISMonitor_Subtitle {
            get {
                return ResourceManager.GetString("UI_LISMonitor_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending Test Query Data...
        /// </summary>
        public static string UI_LISMonitor_TestQueryData {
            get {
                return ResourceManager.GetString("UI_LISMonitor_TestQueryData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send test query data to the LIS system.
        /// </summary>
        public static string UI_LISMonitor_TestQuerySubtitle {
            get {
                return ResourceManager.GetString("UI_LISMonitor_TestQuerySubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Result only.
        /// </summary>
        public static string UI_LISOrurMessageType {
            get {
                return ResourceManager.GetString("UI_LISOrurMessageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message container with only test result information or with patient demographics included.
        /// </summary>
        public static string UI_LISOrurMessageTypeSubTitle {
            get {
                return ResourceManager.GetString("UI_LISOrurMessageTypeSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OUR Message type.
        /// </summary>
        public static string UI_LISOrurMessageTypeTitle {
            get {
                return ResourceManager.GetString("UI_LISOrurMessageTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press X to advance to the next cartridge .
        /// </summary>
        public static string UI_LoadCartridge_PressXButton {
            get {
                return ResourceManager.GetString("UI_LoadCartridge_PressXButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again. Load a valid cartridge.
        /// </summary>
        public static string UI_LoadValidCartridge_TryAgain {
            get {
                return ResourceManager.GetString("UI_LoadValidCartridge_TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again. Load a correct valid cartridge type.
        /// </summary>
        public static string UI_LoadValidCorrectTypeCartridge_TryAgain {
            get {
                return ResourceManager.GetString("UI_LoadValidCorrectTypeCartridge_TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again. Load a valid FL cartridge.
        /// </summary>
        public static string UI_LoadValidFLCartridge_TryAgain {
            get {
                return ResourceManager.GetString("UI_LoadValidFLCartridge_TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again. Load a valid OD cartridge.
        /// </summary>
        public static string UI_LoadValidODCartridge_TryAgain {
            get {
                return ResourceManager.GetString("UI_LoadValidODCartridge_TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again. Load a valid Patient cartridge.
        /// </summary>
        public static string UI_LoadValidPatientCartridge_TryAgain {
            get {
                return ResourceManager.GetString("UI_LoadValidPatientCartridge_TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again. Load a valid Tilt cartridge.
        /// </summary>
        public static string UI_LoadValidTiltCartridge_TryAgain {
            get {
                return ResourceManager.GetString("UI_LoadValidTiltCartridge_TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location deletion.
        /// </summary>
        public static string UI_Location_Attemp_Delete_Title {
            get {
                return ResourceManager.GetString("UI_Location_Attemp_Delete_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The location is already used in Patient Records.  Do you really want to perform deletion?.
        /// </summary>
        public static string UI_Location_Attempt_Delete_Message {
            get {
                return ResourceManager.GetString("UI_Location_Attempt_Delete_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string UI_Location_Default {
            get {
                return ResourceManager.GetString("UI_Location_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string UI_Location_DefaultName {
            get {
                return ResourceManager.GetString("UI_Location_DefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string UI_Location_Delete {
            get {
                return ResourceManager.GetString("UI_Location_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot delete location.
        /// </summary>
        public static string UI_Location_Delete_Failed {
            get {
                return ResourceManager.GetString("UI_Location_Delete_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location deleted..
        /// </summary>
        public static string UI_Location_Deleted {
            get {
                return ResourceManager.GetString("UI_Location_Deleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This location is being used for Data Management.
        ///Assign a different location in Data Management before deleting this location..
        /// </summary>
        public static string UI_Location_DMAttached {
            get {
                return ResourceManager.GetString("UI_Location_DMAttached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location name is duplicated.
        /// </summary>
        public static string UI_Location_DuplicateName {
            get {
                return ResourceManager.GetString("UI_Location_DuplicateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location name is invalid.
        /// </summary>
        public static string UI_Location_InvalidMessage {
            get {
                return ResourceManager.GetString("UI_Location_InvalidMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot add Location.
        /// </summary>
        public static string UI_Location_InvalidTitle {
            get {
                return ResourceManager.GetString("UI_Location_InvalidTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark location as Default.
        /// </summary>
        public static string UI_Location_IsDefault_Subtitle {
            get {
                return ResourceManager.GetString("UI_Location_IsDefault_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum 20 characters.
        /// </summary>
        public static string UI_Location_MaxChars {
            get {
                return ResourceManager.GetString("UI_Location_MaxChars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location Name.
        /// </summary>
        public static string UI_Location_Name {
            get {
                return ResourceManager.GetString("UI_Location_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location name is required.
        ///Please enter location name..
        /// </summary>
        public static string UI_Location_NameRequired {
            get {
                return ResourceManager.GetString("UI_Location_NameRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location saved.
        /// </summary>
        public static string UI_Location_Saved {
            get {
                return ResourceManager.GetString("UI_Location_Saved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter or edit alphanumeric locations (e.g., city) used with data management records. 20 character limit..
        /// </summary>
        public static string UI_Location_Subtitle {
            get {
                return ResourceManager.GetString("UI_Location_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add new.
        /// </summary>
        public static string UI_LocationMenu_AddNew {
            get {
                return ResourceManager.GetString("UI_LocationMenu_AddNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add or edit location names to be used with test records..
        /// </summary>
        public static string UI_LocationMenu_Subtitle {
            get {
                return ResourceManager.GetString("UI_LocationMenu_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Air filter is detected to be missing..
        /// </summary>
        public static string UI_Lockout_AirFilterRemoved {
            get {
                return ResourceManager.GetString("UI_Lockout_AirFilterRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The disk is full. The data is not saved..
        /// </summary>
        public static string UI_Lockout_ArchiveDiskFull {
            get {
                return ResourceManager.GetString("UI_Lockout_ArchiveDiskFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot archive index file or runlog. The data is not saved..
        /// </summary>
        public static string UI_Lockout_ArchiveFailure {
            get {
                return ResourceManager.GetString("UI_Lockout_ArchiveFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibration verification has expired..
        /// </summary>
        public static string UI_Lockout_CalVer {
            get {
                return ResourceManager.GetString("UI_Lockout_CalVer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data manager operation has failed..
        /// </summary>
        public static string UI_Lockout_DataManager {
            get {
                return ResourceManager.GetString("UI_Lockout_DataManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A device operation (e.g, test, sampler, or barcode scanner) failed..
        /// </summary>
        public static string UI_Lockout_Device {
            get {
                return ResourceManager.GetString("UI_Lockout_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A hardware fault occurred. (e.g., heater, chamber, or heat spreader).
        ///Power off the device and then power the device back on. Restart the assay..
        /// </summary>
        public static string UI_Lockout_DeviceFatalErrorOccurred {
            get {
                return ResourceManager.GetString("UI_Lockout_DeviceFatalErrorOccurred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal temperature does not meet requirements. Cannot proceed until ambient temperature returns to an acceptable range..
        /// </summary>
        public static string UI_Lockout_DeviceTemperatureOutOfRange {
            get {
                return ResourceManager.GetString("UI_Lockout_DeviceTemperatureOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The hard disk is full. Cannot proceed..
        /// </summary>
        public static string UI_Lockout_DiskFull {
            get {
                return ResourceManager.GetString("UI_Lockout_DiskFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linearity has expired..
        /// </summary>
        public static string UI_Lockout_LinVer {
            get {
                return ResourceManager.GetString("UI_Lockout_LinVer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid QC has expired..
        /// </summary>
        public static string UI_Lockout_LiquidQC {
            get {
                return ResourceManager.GetString("UI_Lockout_LiquidQC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remaining tests:.
        /// </summary>
        public static string UI_LOCKOUT_OVERRIDE_TestRemainingMessage {
            get {
                return ResourceManager.GetString("UI_LOCKOUT_OVERRIDE_TestRemainingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time remaining:.
        /// </summary>
        public static string UI_LOCKOUT_OVERRIDE_TimeRemainingMessage {
            get {
                return ResourceManager.GetString("UI_LOCKOUT_OVERRIDE_TimeRemainingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout action:.
        /// </summary>
        public static string UI_LockoutAction {
            get {
                return ResourceManager.GetString("UI_LockoutAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout failure.
        /// </summary>
        public static string UI_LockoutFailureSummary {
            get {
                return ResourceManager.GetString("UI_LockoutFailureSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout level requirements.
        /// </summary>
        public static string UI_LockoutLevelRequirmentsSummary {
            get {
                return ResourceManager.GetString("UI_LockoutLevelRequirmentsSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout in progress.
        /// </summary>
        public static string UI_LockoutMode {
            get {
                return ResourceManager.GetString("UI_LockoutMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout occurs:.
        /// </summary>
        public static string UI_LockoutOccurs {
            get {
                return ResourceManager.GetString("UI_LockoutOccurs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator:.
        /// </summary>
        public static string UI_LockoutOperator {
            get {
                return ResourceManager.GetString("UI_LockoutOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout reminder.
        /// </summary>
        public static string UI_LockoutReminderSummary {
            get {
                return ResourceManager.GetString("UI_LockoutReminderSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout schedule.
        /// </summary>
        public static string UI_LockoutScheduleSummary {
            get {
                return ResourceManager.GetString("UI_LockoutScheduleSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout Settings.
        /// </summary>
        public static string UI_LockoutSettings {
            get {
                return ResourceManager.GetString("UI_LockoutSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout Settings.
        /// </summary>
        public static string UI_LockoutSettings_MenuItem {
            get {
                return ResourceManager.GetString("UI_LockoutSettings_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure security administration control requirements..
        /// </summary>
        public static string UI_LockoutSettings_Subtext {
            get {
                return ResourceManager.GetString("UI_LockoutSettings_Subtext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout settings.
        /// </summary>
        public static string UI_LockoutSettingsOptionsSummary {
            get {
                return ResourceManager.GetString("UI_LockoutSettingsOptionsSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout settings.
        /// </summary>
        public static string UI_LockoutSettingsSummary {
            get {
                return ResourceManager.GetString("UI_LockoutSettingsSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in.
        /// </summary>
        public static string UI_Log_In {
            get {
                return ResourceManager.GetString("UI_Log_In", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Password:.
        /// </summary>
        public static string UI_Log_In_EnterPassword {
            get {
                return ResourceManager.GetString("UI_Log_In_EnterPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must log in before using this device..
        /// </summary>
        public static string UI_Log_In_Message {
            get {
                return ResourceManager.GetString("UI_Log_In_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout inactivity timeout.
        /// </summary>
        public static string UI_LogoutInactivityTimeout {
            get {
                return ResourceManager.GetString("UI_LogoutInactivityTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout inactivity timeout : {0} minutes.
        /// </summary>
        public static string UI_LogoutInactivityTimeoutStatus {
            get {
                return ResourceManager.GetString("UI_LogoutInactivityTimeoutStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout schedule.
        /// </summary>
        public static string UI_LogoutSchedule {
            get {
                return ResourceManager.GetString("UI_LogoutSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log out the current user.
        /// </summary>
        public static string UI_LogoutUser {
            get {
                return ResourceManager.GetString("UI_LogoutUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOINC Status {0}.
        /// </summary>
        public static string UI_LOINCStatus {
            get {
                return ResourceManager.GetString("UI_LOINCStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOT.
        /// </summary>
        public static string UI_LOT {
            get {
                return ResourceManager.GetString("UI_LOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOT + LEVEL.
        /// </summary>
        public static string UI_LOT_LEVEL_COMBO {
            get {
                return ResourceManager.GetString("UI_LOT_LEVEL_COMBO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot and Vial Setup.
        /// </summary>
        public static string UI_LotAndVial {
            get {
                return ResourceManager.GetString("UI_LotAndVial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot and vial setup.
        /// </summary>
        public static string UI_LotAndVialSetup {
            get {
                return ResourceManager.GetString("UI_LotAndVialSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot:.
        /// </summary>
        public static string UI_LotColon {
            get {
                return ResourceManager.GetString("UI_LotColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot expired.
        /// </summary>
        public static string UI_LotExpired {
            get {
                return ResourceManager.GetString("UI_LotExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot, Level, and Vial Setup.
        /// </summary>
        public static string UI_LotLevelAndVialSetup {
            get {
                return ResourceManager.GetString("UI_LotLevelAndVialSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot number.
        /// </summary>
        public static string UI_LotNumber {
            get {
                return ResourceManager.GetString("UI_LotNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        public static string UI_Low {
            get {
                return ResourceManager.GetString("UI_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower.
        /// </summary>
        public static string UI_Lower {
            get {
                return ResourceManager.GetString("UI_Lower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low flag (&lt;L) denotes a result below the lower limit of the assay measuring range or that the blank measured above the defined limit..
        /// </summary>
        public static string UI_LowFlagDescription {
            get {
                return ResourceManager.GetString("UI_LowFlagDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance and diagnostic tools for the analyzer..
        /// </summary>
        public static string UI_MainMenu_Subtitle {
            get {
                return ResourceManager.GetString("UI_MainMenu_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View log of maintenance performed on the analyzer. (e.g., module swap, agitator/DC calibration, operator status,  sample probe, etc.).
        /// </summary>
        public static string UI_Maintenance_MenuLink_Subtitle {
            get {
                return ResourceManager.GetString("UI_Maintenance_MenuLink_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance log.
        /// </summary>
        public static string UI_Maintenance_MenuLink_Title {
            get {
                return ResourceManager.GetString("UI_Maintenance_MenuLink_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance in {0} days.
        /// </summary>
        public static string UI_MaintenanceInDays {
            get {
                return ResourceManager.GetString("UI_MaintenanceInDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance Log.
        /// </summary>
        public static string UI_MaintenanceLogList_HeaderText {
            get {
                return ResourceManager.GetString("UI_MaintenanceLogList_HeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View all.
        /// </summary>
        public static string UI_MaintenanceLogList_LogMenuLink {
            get {
                return ResourceManager.GetString("UI_MaintenanceLogList_LogMenuLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No maintenance logs found..
        /// </summary>
        public static string UI_MaintenanceLogList_NoLogsFound {
            get {
                return ResourceManager.GetString("UI_MaintenanceLogList_NoLogsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View maintenance logs for performance matrix (LQC), linearity and calibration verification reports, and the list of CNC&apos;s that have been run on this analyzer..
        /// </summary>
        public static string UI_MaintenanceLogList_Subtitle {
            get {
                return ResourceManager.GetString("UI_MaintenanceLogList_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance is past due {0} days.
        /// </summary>
        public static string UI_MaintenancePastDue {
            get {
                return ResourceManager.GetString("UI_MaintenancePastDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Male.
        /// </summary>
        public static string UI_Male {
            get {
                return ResourceManager.GetString("UI_Male", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual file selection.
        /// </summary>
        public static string UI_ManualCalVerFileSelectionStatus {
            get {
                return ResourceManager.GetString("UI_ManualCalVerFileSelectionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual &amp; Barcode Entry.
        /// </summary>
        public static string UI_ManualEntryAndBarcodeEntry {
            get {
                return ResourceManager.GetString("UI_ManualEntryAndBarcodeEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual Entry Only.
        /// </summary>
        public static string UI_ManualEntryOnly {
            get {
                return ResourceManager.GetString("UI_ManualEntryOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual file selection.
        /// </summary>
        public static string UI_ManualLinearitySetFileSelectionStatus {
            get {
                return ResourceManager.GetString("UI_ManualLinearitySetFileSelectionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual file selection.
        /// </summary>
        public static string UI_ManualLiquidQCFileSelectionStatus {
            get {
                return ResourceManager.GetString("UI_ManualLiquidQCFileSelectionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual panel selection.
        /// </summary>
        public static string UI_ManualPanelSelection {
            get {
                return ResourceManager.GetString("UI_ManualPanelSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manufacturing diagnostics.
        /// </summary>
        public static string UI_ManufacturingDiagnosticsMenu {
            get {
                return ResourceManager.GetString("UI_ManufacturingDiagnosticsMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password masking characters: % ^.
        /// </summary>
        public static string UI_MaskingInvalidCharacters {
            get {
                return ResourceManager.GetString("UI_MaskingInvalidCharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Characters can be masked at a maximum of 3 out of {0} characters entered..
        /// </summary>
        public static string UI_MaskingPositions {
            get {
                return ResourceManager.GetString("UI_MaskingPositions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password must contain at least four alpha characters and four numeric characters..
        /// </summary>
        public static string UI_MaskingRequiredCharacters {
            get {
                return ResourceManager.GetString("UI_MaskingRequiredCharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum connect retry.
        /// </summary>
        public static string UI_MaximumConnectRetry {
            get {
                return ResourceManager.GetString("UI_MaximumConnectRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length reached.
        /// </summary>
        public static string UI_MaximumLengthReachedPrompt {
            get {
                return ResourceManager.GetString("UI_MaximumLengthReachedPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rolling sets (2-6).
        /// </summary>
        public static string UI_MaximumNumberofBackupSets {
            get {
                return ResourceManager.GetString("UI_MaximumNumberofBackupSets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum retry.
        /// </summary>
        public static string UI_MaximumRetry {
            get {
                return ResourceManager.GetString("UI_MaximumRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum send retry count.
        /// </summary>
        public static string UI_MaximumSendRetryCount {
            get {
                return ResourceManager.GetString("UI_MaximumSendRetryCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High flag (H) denotes a result above the upper limit of the assay measuring range..
        /// </summary>
        public static string UI_MeasHighFlagDescription {
            get {
                return ResourceManager.GetString("UI_MeasHighFlagDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low flag (L) denotes a result below the lower limit of the assay measuring range..
        /// </summary>
        public static string UI_MeasLowFlagDescription {
            get {
                return ResourceManager.GetString("UI_MeasLowFlagDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurable.
        /// </summary>
        public static string UI_Measurable {
            get {
                return ResourceManager.GetString("UI_Measurable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medical record ID.
        /// </summary>
        public static string UI_MedicalRecordID {
            get {
                return ResourceManager.GetString("UI_MedicalRecordID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medical record number entry required.
        /// </summary>
        public static string UI_MedicalRecordNumberEntryRequired {
            get {
                return ResourceManager.GetString("UI_MedicalRecordNumberEntryRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medical record number entry required.
        /// </summary>
        public static string UI_MedicalRecordNumberEntryStatus {
            get {
                return ResourceManager.GetString("UI_MedicalRecordNumberEntryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        public static string UI_Medium {
            get {
                return ResourceManager.GetString("UI_Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Menu.
        /// </summary>
        public static string UI_Menu {
            get {
                return ResourceManager.GetString("UI_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelled by user.
        /// </summary>
        public static string UI_Message_CancelTest_Comment {
            get {
                return ResourceManager.GetString("UI_Message_CancelTest_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to cancel the test?.
        /// </summary>
        public static string UI_Message_CancelTest_Text {
            get {
                return ResourceManager.GetString("UI_Message_CancelTest_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the selected annotation?.
        /// </summary>
        public static string UI_Message_DeleteAnnotation_Text {
            get {
                return ResourceManager.GetString("UI_Message_DeleteAnnotation_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string UI_Message_DeleteAnnotation_Title {
            get {
                return ResourceManager.GetString("UI_Message_DeleteAnnotation_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting Panel.
        /// </summary>
        public static string UI_Message_DeletingPanel {
            get {
                return ResourceManager.GetString("UI_Message_DeletingPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting selected Reportable Range...
        /// </summary>
        public static string UI_Message_DeletingRange {
            get {
                return ResourceManager.GetString("UI_Message_DeletingRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MFG Calibration.
        /// </summary>
        public static string UI_MFGCalibration {
            get {
                return ResourceManager.GetString("UI_MFGCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run Count.
        /// </summary>
        public static string UI_MFGCalibrationMultiRun_RunCountLabel {
            get {
                return ResourceManager.GetString("UI_MFGCalibrationMultiRun_RunCountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minutes remaining to lockout.
        /// </summary>
        public static string UI_MinutesRemaining {
            get {
                return ResourceManager.GetString("UI_MinutesRemaining", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test is missing required cartridge and lot level information.
        ///Cannot perform; press X to advance to the next cartridge and reload..
        /// </summary>
        public static string UI_MissingCartridgeLotLockoutAction {
            get {
                return ResourceManager.GetString("UI_MissingCartridgeLotLockoutAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing required lot information.
        ///Cannot perform..
        /// </summary>
        public static string UI_MissingLotLockoutAllTesting {
            get {
                return ResourceManager.GetString("UI_MissingLotLockoutAllTesting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing cartridge barcode lockout.
        ///Test cannot be started.
        ///If a cartridge is present in the instrument, press X to advance to the next cartridge and reload..
        /// </summary>
        public static string UI_MissingLotLockoutExceptQC {
            get {
                return ResourceManager.GetString("UI_MissingLotLockoutExceptQC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing required lot information.
        ///Do you want to cancel test?.
        /// </summary>
        public static string UI_MissingLotWarnExceptQc {
            get {
                return ResourceManager.GetString("UI_MissingLotWarnExceptQc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MM/DD/YYYY.
        /// </summary>
        public static string UI_mmddyyyy {
            get {
                return ResourceManager.GetString("UI_mmddyyyy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified.
        /// </summary>
        public static string UI_Modified {
            get {
                return ResourceManager.GetString("UI_Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monday Automatic Backup.
        /// </summary>
        public static string UI_MondayAutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_MondayAutomaticBackupStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Months.
        /// </summary>
        public static string UI_Months {
            get {
                return ResourceManager.GetString("UI_Months", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Data.
        /// </summary>
        public static string UI_MoveData {
            get {
                return ResourceManager.GetString("UI_MoveData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading tray. Do not touch.
        /// </summary>
        public static string UI_MovingTrayIn {
            get {
                return ResourceManager.GetString("UI_MovingTrayIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unloading tray. Do not touch.
        /// </summary>
        public static string UI_MovingTrayOut {
            get {
                return ResourceManager.GetString("UI_MovingTrayOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My Computer.
        /// </summary>
        public static string UI_MyComputer {
            get {
                return ResourceManager.GetString("UI_MyComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string UI_Name {
            get {
                return ResourceManager.GetString("UI_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1}.
        /// </summary>
        public static string UI_NameDisplayFirstLastFormat {
            get {
                return ResourceManager.GetString("UI_NameDisplayFirstLastFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {2} {1}.
        /// </summary>
        public static string UI_NameDisplayFirstMiddleLastFormat {
            get {
                return ResourceManager.GetString("UI_NameDisplayFirstMiddleLastFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}, {1}, {2}.
        /// </summary>
        public static string UI_NameDisplayLastCommaFirstCommaMiddleFormat {
            get {
                return ResourceManager.GetString("UI_NameDisplayLastCommaFirstCommaMiddleFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}, {1}.
        /// </summary>
        public static string UI_NameDisplayLastCommaFirstFormat {
            get {
                return ResourceManager.GetString("UI_NameDisplayLastCommaFirstFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {1} {0}.
        /// </summary>
        public static string UI_NameDisplayLastFirstFormat {
            get {
                return ResourceManager.GetString("UI_NameDisplayLastFirstFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {1} {2} {0}.
        /// </summary>
        public static string UI_NameDisplayLastFirstMiddleFormat {
            get {
                return ResourceManager.GetString("UI_NameDisplayLastFirstMiddleFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigation event volume.
        /// </summary>
        public static string UI_NavigationEventVolume {
            get {
                return ResourceManager.GetString("UI_NavigationEventVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        public static string UI_Network {
            get {
                return ResourceManager.GetString("UI_Network", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        public static string UI_NetworkLink {
            get {
                return ResourceManager.GetString("UI_NetworkLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network settings.
        /// </summary>
        public static string UI_NetworkSettings {
            get {
                return ResourceManager.GetString("UI_NetworkSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network settings.
        /// </summary>
        public static string UI_NetworkSettingsOptionsSummary {
            get {
                return ResourceManager.GetString("UI_NetworkSettingsOptionsSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New cal ver.
        /// </summary>
        public static string UI_New_Cal_Ver {
            get {
                return ResourceManager.GetString("UI_New_Cal_Ver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Calibration verification QC file.
        /// </summary>
        public static string UI_New_CalVer_QC_File {
            get {
                return ResourceManager.GetString("UI_New_CalVer_QC_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Linearity file.
        /// </summary>
        public static string UI_New_Linearity {
            get {
                return ResourceManager.GetString("UI_New_Linearity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Liquid QC file.
        /// </summary>
        public static string UI_NEW_LIQUID_QC {
            get {
                return ResourceManager.GetString("UI_NEW_LIQUID_QC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New liquid QC files....
        /// </summary>
        public static string UI_New_Liquid_QC_Files_Dots {
            get {
                return ResourceManager.GetString("UI_New_Liquid_QC_Files_Dots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New QC files.
        /// </summary>
        public static string UI_New_QC_Files {
            get {
                return ResourceManager.GetString("UI_New_QC_Files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New vial....
        /// </summary>
        public static string UI_New_Vial_Dots {
            get {
                return ResourceManager.GetString("UI_New_Vial_Dots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New whole blood.
        /// </summary>
        public static string UI_New_Whole_Blood {
            get {
                return ResourceManager.GetString("UI_New_Whole_Blood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New whole blood...
        /// </summary>
        public static string UI_New_WholeBlood {
            get {
                return ResourceManager.GetString("UI_New_WholeBlood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New analyte range.
        /// </summary>
        public static string UI_NewAnalyteRange {
            get {
                return ResourceManager.GetString("UI_NewAnalyteRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New analyte range name.
        /// </summary>
        public static string UI_NewAnalyteRangeName {
            get {
                return ResourceManager.GetString("UI_NewAnalyteRangeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Calibration verification barcode detected.
        /// </summary>
        public static string UI_NewCalVerQCBarcodeDetected {
            get {
                return ResourceManager.GetString("UI_NewCalVerQCBarcodeDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Newer.
        /// </summary>
        public static string UI_Newer {
            get {
                return ResourceManager.GetString("UI_Newer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Linearity barcode detected.
        /// </summary>
        public static string UI_NewLinearityQCBarcodeDetected {
            get {
                return ResourceManager.GetString("UI_NewLinearityQCBarcodeDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Liquid QC barcode detected.
        /// </summary>
        public static string UI_NewLiquidQCBarcodeDetected {
            get {
                return ResourceManager.GetString("UI_NewLiquidQCBarcodeDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Name.
        /// </summary>
        public static string UI_NewPanelName {
            get {
                return ResourceManager.GetString("UI_NewPanelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Annotation.
        /// </summary>
        public static string UI_NewPatientAnnotation {
            get {
                return ResourceManager.GetString("UI_NewPatientAnnotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New QC annotation.
        /// </summary>
        public static string UI_NewQCAnnotation {
            get {
                return ResourceManager.GetString("UI_NewQCAnnotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string UI_Next {
            get {
                return ResourceManager.GetString("UI_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string UI_No {
            get {
                return ResourceManager.GetString("UI_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No details available..
        /// </summary>
        public static string UI_No_Details_Available {
            get {
                return ResourceManager.GetString("UI_No_Details_Available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No operators found.
        /// </summary>
        public static string UI_No_Operators_Found {
            get {
                return ResourceManager.GetString("UI_No_Operators_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not remind me.
        /// </summary>
        public static string UI_No_ReminderMe_Option {
            get {
                return ResourceManager.GetString("UI_No_ReminderMe_Option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No test record found.
        /// </summary>
        public static string UI_No_Test_Record_Found {
            get {
                return ResourceManager.GetString("UI_No_Test_Record_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No test records selected.
        /// </summary>
        public static string UI_No_Test_Records_Selected {
            get {
                return ResourceManager.GetString("UI_No_Test_Records_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No test records found to export.
        /// </summary>
        public static string UI_No_Test_Records_To_Export {
            get {
                return ResourceManager.GetString("UI_No_Test_Records_To_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No test found to send.
        /// </summary>
        public static string UI_No_Test_To_Send {
            get {
                return ResourceManager.GetString("UI_No_Test_To_Send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No barcode scanned.
        /// </summary>
        public static string UI_NoBarcodeScanned {
            get {
                return ResourceManager.GetString("UI_NoBarcodeScanned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No cartridge inserted.
        ///Test cannot be started..
        /// </summary>
        public static string UI_NoCartridgeInserted_TestCannotContinue {
            get {
                return ResourceManager.GetString("UI_NoCartridgeInserted_TestCannotContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No check digit.
        /// </summary>
        public static string UI_NoCheckDigit {
            get {
                return ResourceManager.GetString("UI_NoCheckDigit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No analytes selected.
        ///Choose a test panel that contains at least one analyte..
        /// </summary>
        public static string UI_NoEnabledAnalytes_Alert {
            get {
                return ResourceManager.GetString("UI_NoEnabledAnalytes_Alert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No help file found..
        /// </summary>
        public static string UI_NoHelpFileFound {
            get {
                return ResourceManager.GetString("UI_NoHelpFileFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string UI_None {
            get {
                return ResourceManager.GetString("UI_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None Selected.
        /// </summary>
        public static string UI_NoneSelected {
            get {
                return ResourceManager.GetString("UI_NoneSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Panel.
        /// </summary>
        public static string UI_NoPanelDisableAutoPanelSelected {
            get {
                return ResourceManager.GetString("UI_NoPanelDisableAutoPanelSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No patient test found.
        /// </summary>
        public static string UI_NoPatientTestFound {
            get {
                return ResourceManager.GetString("UI_NoPatientTestFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No physician found.
        /// </summary>
        public static string UI_NoPhysician_Found {
            get {
                return ResourceManager.GetString("UI_NoPhysician_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No pre-defined comments found.
        /// </summary>
        public static string UI_NoPredefiendCommentsFound {
            get {
                return ResourceManager.GetString("UI_NoPredefiendCommentsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No QC files found.
        /// </summary>
        public static string UI_NoQCFilesFound {
            get {
                return ResourceManager.GetString("UI_NoQCFilesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No QC test found.
        /// </summary>
        public static string UI_NoQCTestFound {
            get {
                return ResourceManager.GetString("UI_NoQCTestFound", resourceCulture);
            }
        }
    }
}
