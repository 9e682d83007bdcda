namespace Cytebex.POC.Common.Resources.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Select an Operator from the list.
        /// </summary>
        public static string UI_Operator_Search_Expiration_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Expiration_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View list by Cert Expiration.
        /// </summary>
        public static string UI_Operator_Search_Expiration_Title {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Expiration_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator ID.
        /// </summary>
        public static string UI_Operator_Search_ID {
            get {
                return ResourceManager.GetString("UI_Operator_Search_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator ID.
        /// </summary>
        public static string UI_Operator_Search_ID_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Search_ID_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator Location.
        /// </summary>
        public static string UI_Operator_Search_Location {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator Location.
        /// </summary>
        public static string UI_Operator_Search_Location_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Location_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator Name.
        /// </summary>
        public static string UI_Operator_Search_Name {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator Name.
        /// </summary>
        public static string UI_Operator_Search_Name_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Name_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by RFID.
        /// </summary>
        public static string UI_Operator_Search_RFID {
            get {
                return ResourceManager.GetString("UI_Operator_Search_RFID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by RFID.
        /// </summary>
        public static string UI_Operator_Search_RFID_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Search_RFID_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator Role.
        /// </summary>
        public static string UI_Operator_Search_Role {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Operator Role.
        /// </summary>
        public static string UI_Operator_Search_Role_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Search_Role_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Operator Group Profile.
        /// </summary>
        public static string UI_Operator_SelectGroupProfile {
            get {
                return ResourceManager.GetString("UI_Operator_SelectGroupProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Operator Configurations.
        /// </summary>
        public static string UI_Operator_SelectImport {
            get {
                return ResourceManager.GetString("UI_Operator_SelectImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Operator configurations to import.
        /// </summary>
        public static string UI_Operator_SelectImport_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_SelectImport_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort By Expired Cert—Ascending.
        /// </summary>
        public static string UI_Operator_Sort_By_ExpiredCert_Asc {
            get {
                return ResourceManager.GetString("UI_Operator_Sort_By_ExpiredCert_Asc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort By Expired Cert—Descending.
        /// </summary>
        public static string UI_Operator_Sort_By_ExpiredCert_Desc {
            get {
                return ResourceManager.GetString("UI_Operator_Sort_By_ExpiredCert_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by last name, first name—Ascending.
        /// </summary>
        public static string UI_Operator_Sort_By_LastName_FirstName_Asc {
            get {
                return ResourceManager.GetString("UI_Operator_Sort_By_LastName_FirstName_Asc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by last name, first name—Descending.
        /// </summary>
        public static string UI_Operator_Sort_By_LastName_FirstName_Desc {
            get {
                return ResourceManager.GetString("UI_Operator_Sort_By_LastName_FirstName_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by Operator ID—Ascending.
        /// </summary>
        public static string UI_Operator_Sort_By_OperatorID_Asc {
            get {
                return ResourceManager.GetString("UI_Operator_Sort_By_OperatorID_Asc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by Operator ID—Descending.
        /// </summary>
        public static string UI_Operator_Sort_By_OperatorID_Desc {
            get {
                return ResourceManager.GetString("UI_Operator_Sort_By_OperatorID_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an Operator from the list or use options to find, add, import or export Operators.
        /// </summary>
        public static string UI_Operator_Subtitle {
            get {
                return ResourceManager.GetString("UI_Operator_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A System Operator cannot be added because one already exists on the instrument. There can be only one System Operator.
        /// </summary>
        public static string UI_Operator_SystemOperatorMessage {
            get {
                return ResourceManager.GetString("UI_Operator_SystemOperatorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to add new System Operator.
        /// </summary>
        public static string UI_Operator_SystemOperatorTitle {
            get {
                return ResourceManager.GetString("UI_Operator_SystemOperatorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type Information.
        /// </summary>
        public static string UI_Operator_TypeInformation {
            get {
                return ResourceManager.GetString("UI_Operator_TypeInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type New Information.
        /// </summary>
        public static string UI_Operator_TypeNewInformation {
            get {
                return ResourceManager.GetString("UI_Operator_TypeNewInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spaces cannot be part of the ID..
        /// </summary>
        public static string UI_Operator_WhiteSpace {
            get {
                return ResourceManager.GetString("UI_Operator_WhiteSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode.
        /// </summary>
        public static string UI_OperatorBarcode {
            get {
                return ResourceManager.GetString("UI_OperatorBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enforce maximum length.
        /// </summary>
        public static string UI_OperatorBarcodeEnforceMaximumLength {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeEnforceMaximumLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enforce minimum length.
        /// </summary>
        public static string UI_OperatorBarcodeEnforceMinimumLength {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeEnforceMinimumLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include/Exclude Characters (A–Z,a–z,1–9) comma separated.
        /// </summary>
        public static string UI_OperatorBarcodeIncludeExcludeMask {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeIncludeExcludeMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include/Exclude Characters (Not Case Sensitive).
        /// </summary>
        public static string UI_OperatorBarcodeInvalidMask {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeInvalidMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include/Exclude Characters (Case Sensitive).
        /// </summary>
        public static string UI_OperatorBarcodeInvalidMaskCaseSensitive {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeInvalidMaskCaseSensitive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Require characters (Case Sensitive).
        /// </summary>
        public static string UI_OperatorBarcodeMaskCaseSensitive {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeMaskCaseSensitive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length.
        /// </summary>
        public static string UI_OperatorBarcodeMaximumLength {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeMaximumLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum length.
        /// </summary>
        public static string UI_OperatorBarcodeMinimumLength {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeMinimumLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Require characters (Not Case Sensitive).
        /// </summary>
        public static string UI_OperatorBarcodeRequireMask {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeRequireMask", resourceCulture);
            }
        }
        
        public static string UI_OperatorBarcodeRequireMaskCaseSensitive {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeRequireMaskCaseSensitive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbology.
        /// </summary>
        public static string UI_OperatorBarcodeSymbology {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aztec Code.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyAztecStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyAztecStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Codebar.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCodabarStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCodabarStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code 128.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode128Status {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode128Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code 39 Enable Alphanumeric.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode39Alphanumeric {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode39Alphanumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code 39 Verify/Disable Alphanumeric Check Digit.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode39AlphanumericCheckStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode39AlphanumericCheckStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alphanumeric Code 39 Setting.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode39AlphanumericStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode39AlphanumericStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code 39 Enable Full ASCII.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode39FullASCII {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode39FullASCII", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code 39 Verify/Disable Full ASCII Check Digit.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode39FullASCIICheckStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode39FullASCIICheckStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full ASCII Code 39 Setting.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode39FullASCIIStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode39FullASCIIStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code 93.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyCode93Status {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyCode93Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Matrix.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyDataMatrixStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyDataMatrixStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EAN-13.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyEAN13Status {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyEAN13Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EAN-8.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyEAN8Status {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyEAN8Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GS1 DataBar.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyGS1DatabarStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyGS1DatabarStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Interleaved 2 of 5.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyITF {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyITF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verify/Disable Interleaved 2 of 5 Check Digit.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyITFCheckDigitStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyITFCheckDigitStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interleaved 2 of 5.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyITFStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyITFStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MaxiCode.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyMaxiCodeStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyMaxiCodeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pdf417.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyPdf417Status {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyPdf417Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QRCode.
        /// </summary>
        public static string UI_OperatorBarcodeSymbologyQRCodeStatus {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeSymbologyQRCodeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trim front length.
        /// </summary>
        public static string UI_OperatorBarcodeTrimFrontLength {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeTrimFrontLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trim rear length.
        /// </summary>
        public static string UI_OperatorBarcodeTrimRearLength {
            get {
                return ResourceManager.GetString("UI_OperatorBarcodeTrimRearLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configurations.
        /// </summary>
        public static string UI_OperatorConfigurations {
            get {
                return ResourceManager.GetString("UI_OperatorConfigurations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator configuration settings.
        /// </summary>
        public static string UI_OperatorConfigurationsOptionSummary {
            get {
                return ResourceManager.GetString("UI_OperatorConfigurationsOptionSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule of accounts for deletion.
        /// </summary>
        public static string UI_OperatorDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_OperatorDeletionSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Address.
        /// </summary>
        public static string UI_OperatorDetails_Email {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home Phone.
        /// </summary>
        public static string UI_OperatorDetails_HomePhone {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_HomePhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator is active.
        /// </summary>
        public static string UI_OperatorDetails_IsActive {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_IsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator is locked.
        /// </summary>
        public static string UI_OperatorDetails_IsLocked {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_IsLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login.
        /// </summary>
        public static string UI_OperatorDetails_Login {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mobile Phone.
        /// </summary>
        public static string UI_OperatorDetails_MobilePhone {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_MobilePhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Name.
        /// </summary>
        public static string UI_OperatorDetails_Name {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work Phone.
        /// </summary>
        public static string UI_OperatorDetails_WorkPhone {
            get {
                return ResourceManager.GetString("UI_OperatorDetails_WorkPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable expiration lockout.
        /// </summary>
        public static string UI_OperatorExpirationAlertEnabled {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationAlertEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration warning options.
        /// </summary>
        public static string UI_OperatorExpirationAlertSettings {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationAlertSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lockout expiration alert.
        /// </summary>
        public static string UI_OperatorExpirationAlertSettingsTitle {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationAlertSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable expiration lockout alert.
        /// </summary>
        public static string UI_OperatorExpirationAlertSummary {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationAlertSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable expiration reminder.
        /// </summary>
        public static string UI_OperatorExpirationReminderAlertEnabled {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationReminderAlertEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration reminder options.
        /// </summary>
        public static string UI_OperatorExpirationReminderAlertSettings {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationReminderAlertSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warn operator of expiration.
        /// </summary>
        public static string UI_OperatorExpirationReminderAlertSettingsTitle {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationReminderAlertSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable expiration reminder alert.
        /// </summary>
        public static string UI_OperatorExpirationReminderAlertSummary {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationReminderAlertSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration between user expiration reminders.
        /// </summary>
        public static string UI_OperatorExpirationReminderInterval {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationReminderInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the number of days before expiration when the operator is warned that password will expire..
        /// </summary>
        public static string UI_OperatorExpirationReminderInterval_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationReminderInterval_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days before password expiration to send warning.
        /// </summary>
        public static string UI_OperatorExpirationReminderIntervalLabel {
            get {
                return ResourceManager.GetString("UI_OperatorExpirationReminderIntervalLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Barcode to check Maximum Length.
        /// </summary>
        public static string UI_OperatorID_BarcodeMax_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperatorID_BarcodeMax_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Barcode to check Minimum Length.
        /// </summary>
        public static string UI_OperatorID_BarcodeMin_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperatorID_BarcodeMin_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID Confirmed.
        /// </summary>
        public static string UI_OperatorID_IDConfirmed {
            get {
                return ResourceManager.GetString("UI_OperatorID_IDConfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID Configurations.
        /// </summary>
        public static string UI_OperatorID_MenuLink {
            get {
                return ResourceManager.GetString("UI_OperatorID_MenuLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID configuration settings.
        /// </summary>
        public static string UI_OperatorID_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_OperatorID_MenuLinkSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Barcode is not Certified.
        /// </summary>
        public static string UI_OperatorID_NotCertified {
            get {
                return ResourceManager.GetString("UI_OperatorID_NotCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unrecognized Barcode. Scan the correct Barcode again..
        /// </summary>
        public static string UI_OperatorID_NotRecognized {
            get {
                return ResourceManager.GetString("UI_OperatorID_NotRecognized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1-D Barcode.
        /// </summary>
        public static string UI_OperatorID1DBarcodeSymbology {
            get {
                return ResourceManager.GetString("UI_OperatorID1DBarcodeSymbology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2-D Barcode.
        /// </summary>
        public static string UI_OperatorID2DBarcodeSymbology {
            get {
                return ResourceManager.GetString("UI_OperatorID2DBarcodeSymbology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode content.
        /// </summary>
        public static string UI_OperatorIdBarcodeContent {
            get {
                return ResourceManager.GetString("UI_OperatorIdBarcodeContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        public static string UI_OperatorIDBarcodeLength {
            get {
                return ResourceManager.GetString("UI_OperatorIDBarcodeLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content.
        /// </summary>
        public static string UI_OperatorIDBarcodeMasking {
            get {
                return ResourceManager.GetString("UI_OperatorIDBarcodeMasking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        public static string UI_OperatorIDBarcodeMaskingLength {
            get {
                return ResourceManager.GetString("UI_OperatorIDBarcodeMaskingLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format.
        /// </summary>
        public static string UI_OperatorIDEntryFormat {
            get {
                return ResourceManager.GetString("UI_OperatorIDEntryFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID Entry Mode.
        /// </summary>
        public static string UI_OperatorIDEntryInputMode {
            get {
                return ResourceManager.GetString("UI_OperatorIDEntryInputMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Require when running a test.
        /// </summary>
        public static string UI_OperatorIDEntryRequired {
            get {
                return ResourceManager.GetString("UI_OperatorIDEntryRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID Entry Status.
        /// </summary>
        public static string UI_OperatorIDEntryStatus {
            get {
                return ResourceManager.GetString("UI_OperatorIDEntryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Digit.
        /// </summary>
        public static string UI_OperatorIDManualEntryCheckDigit {
            get {
                return ResourceManager.GetString("UI_OperatorIDManualEntryCheckDigit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Length.
        /// </summary>
        public static string UI_OperatorIDMaximumLength {
            get {
                return ResourceManager.GetString("UI_OperatorIDMaximumLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Length.
        /// </summary>
        public static string UI_OperatorIDMaximumLengthStatus {
            get {
                return ResourceManager.GetString("UI_OperatorIDMaximumLengthStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Length.
        /// </summary>
        public static string UI_OperatorIDMinimumLength {
            get {
                return ResourceManager.GetString("UI_OperatorIDMinimumLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Length.
        /// </summary>
        public static string UI_OperatorIDMinimumLengthStatus {
            get {
                return ResourceManager.GetString("UI_OperatorIDMinimumLengthStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID meets Password Policy.
        /// </summary>
        public static string UI_OperatorIDPasswordStatus {
            get {
                return ResourceManager.GetString("UI_OperatorIDPasswordStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeat Entry Mode.
        /// </summary>
        public static string UI_OperatorIDRepeatEntryMode {
            get {
                return ResourceManager.GetString("UI_OperatorIDRepeatEntryMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm ID Now.
        /// </summary>
        public static string UI_OperatorIDRepeatManualEntryMode {
            get {
                return ResourceManager.GetString("UI_OperatorIDRepeatManualEntryMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan ID Now.
        /// </summary>
        public static string UI_OperatorIDRepeatScanEntryMode {
            get {
                return ResourceManager.GetString("UI_OperatorIDRepeatScanEntryMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public static string UI_OperatorIDValidationStatus {
            get {
                return ResourceManager.GetString("UI_OperatorIDValidationStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        public static string UI_OperatorMenu_Active {
            get {
                return ResourceManager.GetString("UI_OperatorMenu_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add New.
        /// </summary>
        public static string UI_OperatorMenu_AddNew {
            get {
                return ResourceManager.GetString("UI_OperatorMenu_AddNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired.
        /// </summary>
        public static string UI_OperatorMenu_Expr {
            get {
                return ResourceManager.GetString("UI_OperatorMenu_Expr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain.
        /// </summary>
        public static string UI_OperatorMenu_Inactive {
            get {
                return ResourceManager.GetString("UI_OperatorMenu_Inactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string UI_OperatorMenu_Status {
            get {
                return ResourceManager.GetString("UI_OperatorMenu_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No operators found to export..
        /// </summary>
        public static string UI_OperatorMenuOptions_NoOperatorsToExport_Message {
            get {
                return ResourceManager.GetString("UI_OperatorMenuOptions_NoOperatorsToExport_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results.
        /// </summary>
        public static string UI_OperatorMenuOptions_NoOperatorsToExport_Title {
            get {
                return ResourceManager.GetString("UI_OperatorMenuOptions_NoOperatorsToExport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an Operator from the list, or use options to add, import, or export Operators..
        /// </summary>
        public static string UI_OperatorMenuSubtitle {
            get {
                return ResourceManager.GetString("UI_OperatorMenuSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator is not authorized to run tests.
        /// </summary>
        public static string UI_OperatorNotAuthorizedToRunTest {
            get {
                return ResourceManager.GetString("UI_OperatorNotAuthorizedToRunTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule of operators for retirement.
        /// </summary>
        public static string UI_OperatorRetirementSchedule {
            get {
                return ResourceManager.GetString("UI_OperatorRetirementSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule of operators for retirement.
        /// </summary>
        public static string UI_OperatorRetirementScheduleLabel {
            get {
                return ResourceManager.GetString("UI_OperatorRetirementScheduleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Review the entered operator Information.
        /// </summary>
        public static string UI_OperatorReview_Subtitle {
            get {
                return ResourceManager.GetString("UI_OperatorReview_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add new
        ///Operator.
        /// </summary>
        public static string UI_Operators_AddNewOperator {
            get {
                return ResourceManager.GetString("UI_Operators_AddNewOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete
        ///all on screen.
        /// </summary>
        public static string UI_Operators_DeleteAll {
            get {
                return ResourceManager.GetString("UI_Operators_DeleteAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export
        ///Operators.
        /// </summary>
        public static string UI_Operators_ExportOperators {
            get {
                return ResourceManager.GetString("UI_Operators_ExportOperators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import
        ///Operators.
        /// </summary>
        public static string UI_Operators_ImportOperators {
            get {
                return ResourceManager.GetString("UI_Operators_ImportOperators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operators.
        /// </summary>
        public static string UI_Operators_OperatorList {
            get {
                return ResourceManager.GetString("UI_Operators_OperatorList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Setup.
        /// </summary>
        public static string UI_Operators_OperatorSetup {
            get {
                return ResourceManager.GetString("UI_Operators_OperatorSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print
        ///Operator List.
        /// </summary>
        public static string UI_Operators_PrintAllOperatorsReport {
            get {
                return ResourceManager.GetString("UI_Operators_PrintAllOperatorsReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivated.
        /// </summary>
        public static string UI_OperatorSetup_Deactivated {
            get {
                return ResourceManager.GetString("UI_OperatorSetup_Deactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator &apos;{0}&apos; has been deactivated.
        /// </summary>
        public static string UI_OperatorSetup_OperatorDeactivated {
            get {
                return ResourceManager.GetString("UI_OperatorSetup_OperatorDeactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Operator ID and RFID you entered {0} already in use by another user..
        /// </summary>
        public static string UI_OperatorSetup_OperatorIDAndRFIDInUse {
            get {
                return ResourceManager.GetString("UI_OperatorSetup_OperatorIDAndRFIDInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Operator ID you entered {0} already in use by another user..
        /// </summary>
        public static string UI_OperatorSetup_OperatorIDInUse {
            get {
                return ResourceManager.GetString("UI_OperatorSetup_OperatorIDInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The RFID you entered {0} already in use by another user..
        /// </summary>
        public static string UI_OperatorSetup_RFIDInUse {
            get {
                return ResourceManager.GetString("UI_OperatorSetup_RFIDInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept is enabled when all required information is entered..
        /// </summary>
        public static string UI_OperatorUserInfoReminder1 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field may be left blank..
        /// </summary>
        public static string UI_OperatorUserInfoReminder10 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field is required..
        /// </summary>
        public static string UI_OperatorUserInfoReminder11 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A password must be entered to continue..
        /// </summary>
        public static string UI_OperatorUserInfoReminder2 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User name must be entered and be a minimum of 3 characters and begin with a letter, contain only letters, numbers, spaces and underscores..
        /// </summary>
        public static string UI_OperatorUserInfoReminder3 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A role must be selected.
        /// </summary>
        public static string UI_OperatorUserInfoReminder4 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First name must be entered and be a minimum of 2 characters and the first character must be a capital..
        /// </summary>
        public static string UI_OperatorUserInfoReminder5 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecting the Review button enables an Operator to review the user setup information..
        /// </summary>
        public static string UI_OperatorUserInfoReminder6 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the red asterisks for information on that field..
        /// </summary>
        public static string UI_OperatorUserInfoReminder7 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-Mail address must be entered and be in a valid format..
        /// </summary>
        public static string UI_OperatorUserInfoReminder8 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last name must be entered and be a minimum of 2 characters and the first character must be a capital..
        /// </summary>
        public static string UI_OperatorUserInfoReminder9 {
            get {
                return ResourceManager.GetString("UI_OperatorUserInfoReminder9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Operator and click the Certification button to change clinical certification status..
        /// </summary>
        public static string UI_Opreator_Certification_Subtitle {
            get {
                return ResourceManager.GetString("UI_Opreator_Certification_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string UI_Options {
            get {
                return ResourceManager.GetString("UI_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reagent Pack.
        /// </summary>
        public static string UI_Ordered_Cartridge {
            get {
                return ResourceManager.GetString("UI_Ordered_Cartridge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order Number is mandatory. Please enter Order Number..
        /// </summary>
        public static string UI_OrderNumberEntryRequired {
            get {
                return ResourceManager.GetString("UI_OrderNumberEntryRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entry Status.
        /// </summary>
        public static string UI_OrderNumberEntryStatus {
            get {
                return ResourceManager.GetString("UI_OrderNumberEntryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original Spec ID.
        /// </summary>
        public static string UI_Original_Spec_ID {
            get {
                return ResourceManager.GetString("UI_Original_Spec_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original Spec ID.
        /// </summary>
        public static string UI_OriginalSpecID {
            get {
                return ResourceManager.GetString("UI_OriginalSpecID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a test from the list. Choose a test to re-run using the results from the Recalled Result..
        /// </summary>
        public static string UI_OrurMessage30 {
            get {
                return ResourceManager.GetString("UI_OrurMessage30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No previous results are found for this patient.  Cannot continue with rerun..
        /// </summary>
        public static string UI_OrurMessage31 {
            get {
                return ResourceManager.GetString("UI_OrurMessage31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan or load test for Cartridge to add results..
        /// </summary>
        public static string UI_OrurMessage32 {
            get {
                return ResourceManager.GetString("UI_OrurMessage32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out.
        /// </summary>
        public static string UI_Out {
            get {
                return ResourceManager.GetString("UI_Out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overfill Sample.
        /// </summary>
        public static string UI_Overfill_Sample {
            get {
                return ResourceManager.GetString("UI_Overfill_Sample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Override Externally Collected Test Data.
        /// </summary>
        public static string UI_OverridgeExternallyCollectedTestData {
            get {
                return ResourceManager.GetString("UI_OverridgeExternallyCollectedTestData", resourceCulture);
            }
        }
        
        public static string UI_Page {
            get {
                return ResourceManager.GetString("UI_Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Down.
        /// </summary>
        public static string UI_PageDown {
            get {
                return ResourceManager.GetString("UI_PageDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Up.
        /// </summary>
        public static string UI_PageUp {
            get {
                return ResourceManager.GetString("UI_PageUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string UI_PairHandheld_DevicePaired {
            get {
                return ResourceManager.GetString("UI_PairHandheld_DevicePaired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pair Handheld Barcode Scanner.
        /// </summary>
        public static string UI_PairHandheld_LinkName {
            get {
                return ResourceManager.GetString("UI_PairHandheld_LinkName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press on the front of the scanner to erase any stored paired devices.
        /// </summary>
        public static string UI_PairHandheld_LinkSubtitle {
            get {
                return ResourceManager.GetString("UI_PairHandheld_LinkSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press the Pair button on the front of the scanner..
        /// </summary>
        public static string UI_PairHandheld_PairHandheldLabel {
            get {
                return ResourceManager.GetString("UI_PairHandheld_PairHandheldLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To Pair...
        /// </summary>
        public static string UI_PairHandheld_PairingDialogTitle {
            get {
                return ResourceManager.GetString("UI_PairHandheld_PairingDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press the Pair button and hold it down to add a new paired device. You can pair up to ten devices. \n\n To clear all paired devices, press and hold the Pair button until all lights on the scanner flash red..
        /// </summary>
        public static string UI_PairHandheld_PairingMessage {
            get {
                return ResourceManager.GetString("UI_PairHandheld_PairingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unpair.
        /// </summary>
        public static string UI_PairHandheld_UnpairHandheldLabel {
            get {
                return ResourceManager.GetString("UI_PairHandheld_UnpairHandheldLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To UnPair...
        /// </summary>
        public static string UI_PairHandheld_UnpairingDialogTitle {
            get {
                return ResourceManager.GetString("UI_PairHandheld_UnpairingDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select Unpair button to clear all paired devices..
        /// </summary>
        public static string UI_PairHandheld_UnpairingMessage {
            get {
                return ResourceManager.GetString("UI_PairHandheld_UnpairingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string UI_PairingHandheld_DevicePaired {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_DevicePaired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To pair...
        /// </summary>
        public static string UI_PairingHandheld_DevicePairedTitle {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_DevicePairedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string UI_PairingHandheld_DeviceUnpaired {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_DeviceUnpaired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To unpair...
        /// </summary>
        public static string UI_PairingHandheld_DeviceUnpairedTitle {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_DeviceUnpairedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can only have ten paired devices. Please unpair to free a spot and pair this or any other device..
        /// </summary>
        public static string UI_PairingHandheld_MaxDevicesPaired {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_MaxDevicesPaired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum paired devices.
        /// </summary>
        public static string UI_PairingHandheld_MaxDevicesTitle {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_MaxDevicesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please turn Bluetooth on and try again..
        /// </summary>
        public static string UI_PairingHandheld_NoBluetooth {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_NoBluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth is turned off.
        /// </summary>
        public static string UI_PairingHandheld_NoBluetoothTitle {
            get {
                return ResourceManager.GetString("UI_PairingHandheld_NoBluetoothTitle", resourceCulture);
            }
        }
    }
}
