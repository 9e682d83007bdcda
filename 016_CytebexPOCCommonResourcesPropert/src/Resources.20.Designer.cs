namespace Cytebex.POC.Common.Resources.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to Review Configuration.
        /// </summary>
        public static string UI_ReviewConfiguration {
            get {
                return ResourceManager.GetString("UI_ReviewConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Summary.
        /// </summary>
        public static string UI_ReviewConfigurationHeaderOptionPatientSummary {
            get {
                return ResourceManager.GetString("UI_ReviewConfigurationHeaderOptionPatientSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Proficiency Summary.
        /// </summary>
        public static string UI_ReviewConfigurationHeaderOptionProficiencySummary {
            get {
                return ResourceManager.GetString("UI_ReviewConfigurationHeaderOptionProficiencySummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public static string UI_ReviewConfigurationHeaderOptionSummary {
            get {
                return ResourceManager.GetString("UI_ReviewConfigurationHeaderOptionSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reviewed By.
        /// </summary>
        public static string UI_ReviewedBy {
            get {
                return ResourceManager.GetString("UI_ReviewedBy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string UI_ReviewSettings {
            get {
                return ResourceManager.GetString("UI_ReviewSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup.
        /// </summary>
        public static string UI_ReviewSetup {
            get {
                return ResourceManager.GetString("UI_ReviewSetup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ADVANT/CSN/LEGIC.
        /// </summary>
        public static string UI_RfidAdvantCsnLegic {
            get {
                return ResourceManager.GetString("UI_RfidAdvantCsnLegic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AWID.
        /// </summary>
        public static string UI_RfidAwid {
            get {
                return ResourceManager.GetString("UI_RfidAwid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cardax UID.
        /// </summary>
        public static string UI_RfidCardaxUid {
            get {
                return ResourceManager.GetString("UI_RfidCardaxUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Card Type:.
        /// </summary>
        public static string UI_RfidCardType1 {
            get {
                return ResourceManager.GetString("UI_RfidCardType1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type:.
        /// </summary>
        public static string UI_RfidCardType2 {
            get {
                return ResourceManager.GetString("UI_RfidCardType2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Casiruscope/ GE Security UTC.
        /// </summary>
        public static string UI_RfidCasiruscoGeSecurityUtc {
            get {
                return ResourceManager.GetString("UI_RfidCasiruscoGeSecurityUtc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DEISTER UID.
        /// </summary>
        public static string UI_RfidDeisterUid {
            get {
                return ResourceManager.GetString("UI_RfidDeisterUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DESFire/CSN Magnetic Hall Effect.
        /// </summary>
        public static string UI_RfidDesfireCsn {
            get {
                return ResourceManager.GetString("UI_RfidDesfireCsn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RFID-Diagnostics-Capture RFID.
        /// </summary>
        public static string UI_RfidDiagnostics_CaptureRfid {
            get {
                return ResourceManager.GetString("UI_RfidDiagnostics_CaptureRfid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tap your RFID card to the Barcode/RFID Scanner. Do not let the card touch equipment surface. Wait for RFID-Diagnostics-Are COMPLETE then scroll down to view results.
        /// </summary>
        public static string UI_RfidDiagnostics_Subtitle {
            get {
                return ResourceManager.GetString("UI_RfidDiagnostics_Subtitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tap RFID card to
        ///the Barcode/RFID Scanner.
        ///Do not let the card touch
        ///equipment surface..
        /// </summary>
        public static string UI_RfidDiagnostics_ToHere {
            get {
                return ResourceManager.GetString("UI_RfidDiagnostics_ToHere", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tap RFID card to
        ///the Barcode/RFID Scanner.
        ///Do not let the card touch
        ///equipment surface.
        /// </summary>
        public static string UI_RfidDiagnostics_ToHereSubtext {
            get {
                return ResourceManager.GetString("UI_RfidDiagnostics_ToHereSubtext", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RFID-Diagnostics-Error.
        /// </summary>
        public static string UI_RfidDiagnosticsError {
            get {
                return ResourceManager.GetString("UI_RfidDiagnosticsError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Digitag.
        /// </summary>
        public static string UI_RfidDigitag {
            get {
                return ResourceManager.GetString("UI_RfidDigitag", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DIMPNA UID.
        /// </summary>
        public static string UI_RfidDimpnaUid {
            get {
                return ResourceManager.GetString("UI_RfidDimpnaUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EM4102/EM410x UID.
        /// </summary>
        public static string UI_RfidEm410XAlternate {
            get {
                return ResourceManager.GetString("UI_RfidEm410XAlternate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EM4102/EM410x UID. Mfr. Rdr 6E8X compatible with EM4200..
        /// </summary>
        public static string UI_RfidEm410XRdr6E8XCompatible {
            get {
                return ResourceManager.GetString("UI_RfidEm410XRdr6E8XCompatible", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to eTag CSN SecuraKey..
        /// </summary>
        public static string UI_RfidEtagCsnSecuraKey {
            get {
                return ResourceManager.GetString("UI_RfidEtagCsnSecuraKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Farpointe/Data/Pyramid 26 Bit.
        /// </summary>
        public static string UI_RfidFarpointeDataPyramid26Bit {
            get {
                return ResourceManager.GetString("UI_RfidFarpointeDataPyramid26Bit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Farpointe/Data/Pyramid UID. Rdr6W8X equivalent, Prox (125 KHz).
        /// </summary>
        public static string UI_RfidFarpointeDataPyramidUid {
            get {
                return ResourceManager.GetString("UI_RfidFarpointeDataPyramidUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GProx II UID.
        /// </summary>
        public static string UI_RfidGProxIIUid {
            get {
                return ResourceManager.GetString("UI_RfidGProxIIUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HID iClass/CSN.
        /// </summary>
        public static string UI_RfidHIDIClassCsn {
            get {
                return ResourceManager.GetString("UI_RfidHIDIClassCsn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HID/Prox (125 KHz).
        /// </summary>
        public static string UI_RfidHIDProx {
            get {
                return ResourceManager.GetString("UI_RfidHIDProx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hitag/1 or S UID.
        /// </summary>
        public static string UI_RfidHitag1AndSAlternate {
            get {
                return ResourceManager.GetString("UI_RfidHitag1AndSAlternate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hitag/1 or S UID. Rdr6H8X-compatible.
        /// </summary>
        public static string UI_RfidHitag1AndSRdr6HXCompatible {
            get {
                return ResourceManager.GetString("UI_RfidHitag1AndSRdr6HXCompatible", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hitag/2 UID.
        /// </summary>
        public static string UI_RfidHitag2Alternate {
            get {
                return ResourceManager.GetString("UI_RfidHitag2Alternate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hitag/2 UID. Philips/NXP Rdr6I8X, compatible with Hitag/1 or S as well.
        /// </summary>
        public static string UI_RfidHitag2Primary {
            get {
                return ResourceManager.GetString("UI_RfidHitag2Primary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to I-Code/Philips/NXP/CSN.
        /// </summary>
        public static string UI_RfidICodeCsnPhilipsNxp {
            get {
                return ResourceManager.GetString("UI_RfidICodeCsnPhilipsNxp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Indala ASP 26 Bit/Motorola.
        /// </summary>
        public static string UI_RfidIndalaAsp26BitMotorola {
            get {
                return ResourceManager.GetString("UI_RfidIndalaAsp26BitMotorola", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Indala ASP/Custom.
        /// </summary>
        public static string UI_RfidIndalaAspCustom {
            get {
                return ResourceManager.GetString("UI_RfidIndalaAspCustom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Indala/ASP or ASP +/Custom.
        /// </summary>
        public static string UI_RfidIndalaAspPlusCustom {
            get {
                return ResourceManager.GetString("UI_RfidIndalaAspPlusCustom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Indala ASP UID/Motorola.
        /// </summary>
        public static string UI_RfidIndalaAspUidMotorola {
            get {
                return ResourceManager.GetString("UI_RfidIndalaAspUidMotorola", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Indala ASP or ASP +/Motorola UID.
        /// </summary>
        public static string UI_RfidIndalalAspPlusUidMotorola {
            get {
                return ResourceManager.GetString("UI_RfidIndalalAspPlusUidMotorola", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IoProx/Kantech.
        /// </summary>
        public static string UI_RfidIoProxKantech {
            get {
                return ResourceManager.GetString("UI_RfidIoProxKantech", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ISO 14443A CSN.
        /// </summary>
        public static string UI_RfidIso14443ACsn {
            get {
                return ResourceManager.GetString("UI_RfidIso14443ACsn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ISO 15693 CSN.
        /// </summary>
        public static string UI_RfidIso15693Csn {
            get {
                return ResourceManager.GetString("UI_RfidIso15693Csn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to I-Tag/IBM/CSN.
        /// </summary>
        public static string UI_RfidItagCsnIbm {
            get {
                return ResourceManager.GetString("UI_RfidItagCsnIbm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Keri/NXT 26 Bit..
        /// </summary>
        public static string UI_RfidKeriNxt26Bit {
            get {
                return ResourceManager.GetString("UI_RfidKeriNxt26Bit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Keri NXT UID.
        /// </summary>
        public static string UI_RfidKeriNxtUid {
            get {
                return ResourceManager.GetString("UI_RfidKeriNxtUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Keri/UID. Mfr. Rdr 6K8X compatible with Keri NXT UID.
        /// </summary>
        public static string UI_RfidKeriUidRdr6K8XCompatible {
            get {
                return ResourceManager.GetString("UI_RfidKeriUidRdr6K8XCompatible", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mifare/ CSN Philips/NXP.
        /// </summary>
        public static string UI_RfidMifareCsnPhilipsNxp {
            get {
                return ResourceManager.GetString("UI_RfidMifareCsnPhilipsNxp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mifare Ultralight/CSN Philips/NXP.
        /// </summary>
        public static string UI_RfidMifareUltralightCsnPhilipsNxp {
            get {
                return ResourceManager.GetString("UI_RfidMifareUltralightCsnPhilipsNxp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Myd/CSN/Infineon.
        /// </summary>
        public static string UI_RfidMydCsnInfineon {
            get {
                return ResourceManager.GetString("UI_RfidMydCsnInfineon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nexkey, Quadrakey, Keymate2, or Smart Key/Hencywell.
        /// </summary>
        public static string UI_RfidNexkeyQuadrakeyKeymate2SmartKeyHoneywell {
            get {
                return ResourceManager.GetString("UI_RfidNexkeyQuadrakeyKeymate2SmartKeyHoneywell", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nexwatch/Honeywell.
        /// </summary>
        public static string UI_RfidNexwatchHoneywell {
            get {
                return ResourceManager.GetString("UI_RfidNexwatchHoneywell", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Card.
        /// </summary>
        public static string UI_RfidNoCard {
            get {
                return ResourceManager.GetString("UI_RfidNoCard", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pyramid/Farpointe/Data 26 Bit.
        /// </summary>
        public static string UI_RfidPyramidFarpointeData26Bit {
            get {
                return ResourceManager.GetString("UI_RfidPyramidFarpointeData26Bit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pyramid/Farpointe/Data UID.
        /// </summary>
        public static string UI_RfidPyramidFarpointeDataUid {
            get {
                return ResourceManager.GetString("UI_RfidPyramidFarpointeDataUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Radiokey or SecuraKey 02 Mfr. Rdr 6Z8X compatible with SecuraKey.
        /// </summary>
        public static string UI_RfidRadioKeySecuraKey02Rdr6Z8XCompatible {
            get {
                return ResourceManager.GetString("UI_RfidRadioKeySecuraKey02Rdr6Z8XCompatible", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rdr 75X equivalent SecuraKey. Rdr 6Z8X compatible with SecuraKey..
        /// </summary>
        public static string UI_RfidRdr75XEquivalent {
            get {
                return ResourceManager.GetString("UI_RfidRdr75XEquivalent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ReadyKey Pro UID.
        /// </summary>
        public static string UI_RfidReadyKeyProUid {
            get {
                return ResourceManager.GetString("UI_RfidReadyKeyProUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rosslare.
        /// </summary>
        public static string UI_RfidRosslare {
            get {
                return ResourceManager.GetString("UI_RfidRosslare", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Russwin UID.
        /// </summary>
        public static string UI_RfidRusswinUid {
            get {
                return ResourceManager.GetString("UI_RfidRusswinUid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SecuraKey 01.
        /// </summary>
        public static string UI_RfidSecuraKey01 {
            get {
                return ResourceManager.GetString("UI_RfidSecuraKey01", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tag- it CSN/Texas Instruments.
        /// </summary>
        public static string UI_RfidTagitCsnTexasInstruments {
            get {
                return ResourceManager.GetString("UI_RfidTagitCsnTexasInstruments", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RFID Scanner-Unavailable.
        /// </summary>
        public static string UI_RfidUnavailable {
            get {
                return ResourceManager.GetString("UI_RfidUnavailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Administrator.
        /// </summary>
        public static string UI_Role_Administrator {
            get {
                return ResourceManager.GetString("UI_Role_Administrator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Advanced Operator.
        /// </summary>
        public static string UI_Role_Advanced_Operator {
            get {
                return ResourceManager.GetString("UI_Role_Advanced_Operator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Guest.
        /// </summary>
        public static string UI_Role_Guest {
            get {
                return ResourceManager.GetString("UI_Role_Guest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manufacturing.
        /// </summary>
        public static string UI_Role_Manufacturing {
            get {
                return ResourceManager.GetString("UI_Role_Manufacturing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        public static string UI_Role_Operator {
            get {
                return ResourceManager.GetString("UI_Role_Operator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Service.
        /// </summary>
        public static string UI_Role_Service {
            get {
                return ResourceManager.GetString("UI_Role_Service", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 10x.
        /// </summary>
        public static string UI_Rule10X {
            get {
                return ResourceManager.GetString("UI_Rule10X", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1-2s.
        /// </summary>
        public static string UI_Rule1sub2S {
            get {
                return ResourceManager.GetString("UI_Rule1sub2S", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1-3s.
        /// </summary>
        public static string UI_Rule1sub3S {
            get {
                return ResourceManager.GetString("UI_Rule1sub3S", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 2-3s.
        /// </summary>
        public static string UI_Rule23sub2S {
            get {
                return ResourceManager.GetString("UI_Rule23sub2S", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 2-2s.
        /// </summary>
        public static string UI_Rule2sub2S {
            get {
                return ResourceManager.GetString("UI_Rule2sub2S", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 4-1s.
        /// </summary>
        public static string UI_Rule4sub1S {
            get {
                return ResourceManager.GetString("UI_Rule4sub1S", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to R-4s.
        /// </summary>
        public static string UI_RuleRsub4S {
            get {
                return ResourceManager.GetString("UI_RuleRsub4S", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Run-All-Adjustments-Aborted.
        /// </summary>
        public static string UI_RunAllAdjustmentsAborted {
            get {
                return ResourceManager.GetString("UI_RunAllAdjustmentsAborted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Run-All-Adjustments-Failed To Start.
        /// </summary>
        public static string UI_RunAllAdjustmentsFailedToStart {
            get {
                return ResourceManager.GetString("UI_RunAllAdjustmentsFailedToStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Run-All-Diagnostics-Aborted.
        /// </summary>
        public static string UI_RunAllDiagnosticsAborted {
            get {
                return ResourceManager.GetString("UI_RunAllDiagnosticsAborted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Run-All-Diagnostics-Failed to Start.
        /// </summary>
        public static string UI_RunAllDiagnosticsFailedToStart {
            get {
                return ResourceManager.GetString("UI_RunAllDiagnosticsFailedToStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Run-All-Performance-Test-Aborted.
        /// </summary>
        public static string UI_RunAllPerformanceTestAborted {
            get {
                return ResourceManager.GetString("UI_RunAllPerformanceTestAborted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Run-All-Performance-Tests-Failed to Start.
        /// </summary>
        public static string UI_RunAllPerformanceTestsFailedToStart {
            get {
                return ResourceManager.GetString("UI_RunAllPerformanceTestsFailedToStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Russian.
        /// </summary>
        public static string UI_Russian {
            get {
                return ResourceManager.GetString("UI_Russian", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sample-Cartridge-Error.
        /// </summary>
        public static string UI_Sample_Cartridge_Error {
            get {
                return ResourceManager.GetString("UI_Sample_Cartridge_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sample Source.
        /// </summary>
        public static string UI_Sample_Provider {
            get {
                return ResourceManager.GetString("UI_Sample_Provider", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sample ID isnt entered to test.
        /// </summary>
        public static string UI_SampleIDEntryRequired {
            get {
                return ResourceManager.GetString("UI_SampleIDEntryRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sample-ID Is Not Entered To Text.
        /// </summary>
        public static string UI_SampleIDEntryStatus {
            get {
                return ResourceManager.GetString("UI_SampleIDEntryStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sample source is required to 
        ///test..
        /// </summary>
        public static string UI_SampleSourceEntryRequired {
            get {
                return ResourceManager.GetString("UI_SampleSourceEntryRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sample-Source Is Not Entered To test..
        /// </summary>
        public static string UI_SampleSourceEntryStatus {
            get {
                return ResourceManager.GetString("UI_SampleSourceEntryStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Saturday-Automatic-Backup.
        /// </summary>
        public static string UI_SaturdayAutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_SaturdayAutomaticBackupStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string UI_Save {
            get {
                return ResourceManager.GetString("UI_Save", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save-Current-Settings.
        /// </summary>
        public static string UI_Save_Current_Settings {
            get {
                return ResourceManager.GetString("UI_Save_Current_Settings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Saves-installation-settings.
        /// </summary>
        public static string UI_Save_Installation_Settings {
            get {
                return ResourceManager.GetString("UI_Save_Installation_Settings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Saved-Data.
        /// </summary>
        public static string UI_SavedData {
            get {
                return ResourceManager.GetString("UI_SavedData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save/Restore Settings, Import/Exports Locations.
        /// </summary>
        public static string UI_SaveRestoreSettingsImportExportLocations {
            get {
                return ResourceManager.GetString("UI_SaveRestoreSettingsImportExportLocations", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-CalVer.
        /// </summary>
        public static string UI_Scan_CalVer {
            get {
                return ResourceManager.GetString("UI_Scan_CalVer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-CalVer-Vial.
        /// </summary>
        public static string UI_Scan_CalVer_Vial {
            get {
                return ResourceManager.GetString("UI_Scan_CalVer_Vial", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-Linearity.
        /// </summary>
        public static string UI_Scan_Linearity {
            get {
                return ResourceManager.GetString("UI_Scan_Linearity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-Linearity.
        /// </summary>
        public static string UI_Scan_LinearitySet_Vial {
            get {
                return ResourceManager.GetString("UI_Scan_LinearitySet_Vial", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-Liquid-QC.
        /// </summary>
        public static string UI_Scan_LiquidQC {
            get {
                return ResourceManager.GetString("UI_Scan_LiquidQC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-Liquid-QC-Vial.
        /// </summary>
        public static string UI_Scan_LiquidQC_Vial {
            get {
                return ResourceManager.GetString("UI_Scan_LiquidQC_Vial", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wrong Linearity Vial Barcode.
        /// </summary>
        public static string UI_ScanedLinearityWrongBarcode {
            get {
                return ResourceManager.GetString("UI_ScanedLinearityWrongBarcode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wrong Liquid QC Vial Barcode.
        /// </summary>
        public static string UI_ScanedLiquidQCWrongBarcode {
            get {
                return ResourceManager.GetString("UI_ScanedLiquidQCWrongBarcode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scanning-Image-Is-Captured.
        /// </summary>
        public static string UI_ScanImageCaptureStatus {
            get {
                return ResourceManager.GetString("UI_ScanImageCaptureStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Review Scan Image.
        /// </summary>
        public static string UI_ScanImageReviewStatus {
            get {
                return ResourceManager.GetString("UI_ScanImageReviewStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-manager-is-selected.
        /// </summary>
        public static string UI_ScanManager {
            get {
                return ResourceManager.GetString("UI_ScanManager", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan Manager Configurations.
        /// </summary>
        public static string UI_ScanManagerConfigurations {
            get {
                return ResourceManager.GetString("UI_ScanManagerConfigurations", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Trigger, Manual Input, On/Off Period.
        /// </summary>
        public static string UI_ScanManagerConfigurationsSummary {
            get {
                return ResourceManager.GetString("UI_ScanManagerConfigurationsSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to icru Scan Manager configuration parameter.
        /// </summary>
        public static string UI_ScanManagerInternalBarcodeScannerConfiguration {
            get {
                return ResourceManager.GetString("UI_ScanManagerInternalBarcodeScannerConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan Manager RFID reader configuration parameter.
        /// </summary>
        public static string UI_ScanManagerRfidReaderConfiguration {
            get {
                return ResourceManager.GetString("UI_ScanManagerRfidReaderConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-QC-Vial-Barcode-or-Click-Next.
        /// </summary>
        public static string UI_ScanQCVialBarcodeOrClickNext {
            get {
                return ResourceManager.GetString("UI_ScanQCVialBarcodeOrClickNext", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan-Vial-File-Not-Found.
        /// </summary>
        public static string UI_ScanVial_FileNotFound {
            get {
                return ResourceManager.GetString("UI_ScanVial_FileNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled-Record-Trimming-Completed....
        /// </summary>
        public static string UI_ScheduledRecordTrimmingCompleted {
            get {
                return ResourceManager.GetString("UI_ScheduledRecordTrimmingCompleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schedule-Lockout-By-Test-Count-Interval.
        /// </summary>
        public static string UI_ScheduleLockoutByTestInterval {
            get {
                return ResourceManager.GetString("UI_ScheduleLockoutByTestInterval", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schedule-Lockout-By-Time-Interval.
        /// </summary>
        public static string UI_ScheduleLockoutByTimeInterval {
            get {
                return ResourceManager.GetString("UI_ScheduleLockoutByTimeInterval", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schedule-Lockout-By-Time-Of-Day(s).
        /// </summary>
        public static string UI_ScheduleLockoutByTimeOfDay {
            get {
                return ResourceManager.GetString("UI_ScheduleLockoutByTimeOfDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Screen.
        /// </summary>
        public static string UI_Screen {
            get {
                return ResourceManager.GetString("UI_Screen", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Brightness.
        /// </summary>
        public static string UI_ScreenBrightness {
            get {
                return ResourceManager.GetString("UI_ScreenBrightness", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Screen Configurations.
        /// </summary>
        public static string UI_ScreenConfigurations {
            get {
                return ResourceManager.GetString("UI_ScreenConfigurations", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contrast.
        /// </summary>
        public static string UI_ScreenContrast {
            get {
                return ResourceManager.GetString("UI_ScreenContrast", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gamma.
        /// </summary>
        public static string UI_ScreenGamma {
            get {
                return ResourceManager.GetString("UI_ScreenGamma", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Screen Inactivity Timeout.
        /// </summary>
        public static string UI_ScreenInactivityTimeout {
            get {
                return ResourceManager.GetString("UI_ScreenInactivityTimeout", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  Screen Inactivity Timeout.
        /// </summary>
        public static string UI_ScreenInactivityTimeoutStatus {
            get {
                return ResourceManager.GetString("UI_ScreenInactivityTimeoutStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Screensaver Schedule.
        /// </summary>
        public static string UI_ScreenSaverSchedule {
            get {
                return ResourceManager.GetString("UI_ScreenSaverSchedule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Screen Settings.
        /// </summary>
        public static string UI_ScreenSettings_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_ScreenSettings_HomeMenuLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adjust screen brightness, contrast, gamma, inactivity timeout, and screen saver scheduling..
        /// </summary>
        public static string UI_ScreenSettings_MenuSubText {
            get {
                return ResourceManager.GetString("UI_ScreenSettings_MenuSubText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Screen Settings.
        /// </summary>
        public static string UI_ScreenSettingsOptionSummary {
            get {
                return ResourceManager.GetString("UI_ScreenSettingsOptionSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status Date/Time Visibility.
        /// </summary>
        public static string UI_ScreenStatusDateTimeVisibility {
            get {
                return ResourceManager.GetString("UI_ScreenStatusDateTimeVisibility", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status Device Name Visibility.
        /// </summary>
        public static string UI_ScreenStatusDeviceLocationVisibility {
            get {
                return ResourceManager.GetString("UI_ScreenStatusDeviceLocationVisibility", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status Device Name Visibility.
        /// </summary>
        public static string UI_ScreenStatusDeviceNameVisibility {
            get {
                return ResourceManager.GetString("UI_ScreenStatusDeviceNameVisibility", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status OperatorID Visibility.
        /// </summary>
        public static string UI_ScreenStatusOperatorIDVisibility {
            get {
                return ResourceManager.GetString("UI_ScreenStatusOperatorIDVisibility", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public static string UI_Search {
            get {
                return ResourceManager.GetString("UI_Search", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator-ID-Is-Not Entered.
        /// </summary>
        public static string UI_Search_OperatorIDEntryStatus {
            get {
                return ResourceManager.GetString("UI_Search_OperatorIDEntryStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search Results.
        /// </summary>
        public static string UI_SearchResults {
            get {
                return ResourceManager.GetString("UI_SearchResults", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select or enter search value, then tap Next for results..
        /// </summary>
        public static string UI_SearchResults_Subtitle {
            get {
                return ResourceManager.GetString("UI_SearchResults_Subtitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Seconds Remaining.
        /// </summary>
        public static string UI_SecondsRemaining {
            get {
                return ResourceManager.GetString("UI_SecondsRemaining", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security Settings.
        /// </summary>
        public static string UI_SecuritySettings_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_SecuritySettings_HomeMenuLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enable or disable Manual Entry allowed.
        /// </summary>
        public static string UI_SecuritySettings_MenuSubText {
            get {
                return ResourceManager.GetString("UI_SecuritySettings_MenuSubText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-CalVer-File.
        /// </summary>
        public static string UI_Select_CalVer_File {
            get {
                return ResourceManager.GetString("UI_Select_CalVer_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-Linearity-File.
        /// </summary>
        public static string UI_Select_Linearity_File {
            get {
                return ResourceManager.GetString("UI_Select_Linearity_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-LinearitySet-Groups.
        /// </summary>
        public static string UI_Select_LinearitySet_Group {
            get {
                return ResourceManager.GetString("UI_Select_LinearitySet_Group", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-Liquid-QC-File.
        /// </summary>
        public static string UI_Select_QC_File {
            get {
                return ResourceManager.GetString("UI_Select_QC_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-At-Least-One-Panel-With-Enabled-Analytes.
        /// </summary>
        public static string UI_Select_Valid_Default_Panel {
            get {
                return ResourceManager.GetString("UI_Select_Valid_Default_Panel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-At-Least-One-Panel.
        /// </summary>
        public static string UI_Select_Valid_Panel {
            get {
                return ResourceManager.GetString("UI_Select_Valid_Panel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-WholeBlood-DMX-File.
        /// </summary>
        public static string UI_Select_WholeBlood_File {
            get {
                return ResourceManager.GetString("UI_Select_WholeBlood_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string UI_SelectComment {
            get {
                return ResourceManager.GetString("UI_SelectComment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to One-Or-More-Selected-Test-Results-Are-Already-Sent..
        /// </summary>
        public static string UI_Selected_Test_Records_Already_Sent {
            get {
                return ResourceManager.GetString("UI_Selected_Test_Records_Already_Sent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected-QC-File-Disabled.
        /// </summary>
        public static string UI_SelectedQCFileDisabled {
            get {
                return ResourceManager.GetString("UI_SelectedQCFileDisabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected-QC-File-Expired.
        /// </summary>
        public static string UI_SelectedQCFileExpired {
            get {
                return ResourceManager.GetString("UI_SelectedQCFileExpired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected-QC-File-Name-Invalid.
        /// </summary>
        public static string UI_SelectedQCFileNameInvalid {
            get {
                return ResourceManager.GetString("UI_SelectedQCFileNameInvalid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-Option.
        /// </summary>
        public static string UI_SelectOption {
            get {
                return ResourceManager.GetString("UI_SelectOption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-Option-Below.
        /// </summary>
        public static string UI_SelectOptionBelow {
            get {
                return ResourceManager.GetString("UI_SelectOptionBelow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enable-More-Than-One-Analytes.
        /// </summary>
        public static string UI_SelectPanelAnalytes_EnabledOpLog {
            get {
                return ResourceManager.GetString("UI_SelectPanelAnalytes_EnabledOpLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select-At-Least-One-Analytes.
        /// </summary>
        public static string UI_SelectPanelAnalytes_EnabledStatusOpLog {
            get {
                return ResourceManager.GetString("UI_SelectPanelAnalytes_EnabledStatusOpLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to At-Least-One-Analyte-Should-Remain-Enabled.
        /// </summary>
        public static string UI_SelectPanelAnalytes_OneAnalyteEnabled {
            get {
                return ResourceManager.GetString("UI_SelectPanelAnalytes_OneAnalyteEnabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Physician.
        /// </summary>
        public static string UI_SelectPhysicisn {
            get {
                return ResourceManager.GetString("UI_SelectPhysicisn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tap Physician name or scan physician ID then tap Done..
        /// </summary>
        public static string UI_SelectPhysicisn_Subtitle {
            get {
                return ResourceManager.GetString("UI_SelectPhysicisn_Subtitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tap Physician name or scan physician ID then tap Done..
        /// </summary>
        public static string UI_SelectPhysicisn_WithSearch_Subtitle {
            get {
                return ResourceManager.GetString("UI_SelectPhysicisn_WithSearch_Subtitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Westgard-Rules-Necessary-For-Data-Flagging.
        /// </summary>
        public static string UI_SelectWestgardRules {
            get {
                return ResourceManager.GetString("UI_SelectWestgardRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send.
        /// </summary>
        public static string UI_Send {
            get {
                return ResourceManager.GetString("UI_Send", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send-Test-To-Data-Management.
        /// </summary>
        public static string UI_Send_Test_To_DM {
            get {
                return ResourceManager.GetString("UI_Send_Test_To_DM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send-Test-To-Laboratory-Information-System.
        /// </summary>
        public static string UI_Send_Test_To_LIS {
            get {
                return ResourceManager.GetString("UI_Send_Test_To_LIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send-Tests-To-Data-Management.
        /// </summary>
        public static string UI_Send_Tests_To_DM {
            get {
                return ResourceManager.GetString("UI_Send_Tests_To_DM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send-Tests-To-Data-Management.
        /// </summary>
        public static string UI_Send_Tests_To_LIS {
            get {
                return ResourceManager.GetString("UI_Send_Tests_To_LIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send-Analyte-Results-And-Image-Data.
        /// </summary>
        public static string UI_SendAnalyteResultsAndImageData {
            get {
                return ResourceManager.GetString("UI_SendAnalyteResultsAndImageData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send-Analyte-Results-Only.
        /// </summary>
        public static string UI_SendAnalyteResultsOnly {
            get {
                return ResourceManager.GetString("UI_SendAnalyteResultsOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send-Image-Data-Only.
        /// </summary>
        public static string UI_SendImageDataOnly {
            get {
                return ResourceManager.GetString("UI_SendImageDataOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Serial-Link.
        /// </summary>
        public static string UI_SerialLink {
            get {
                return ResourceManager.GetString("UI_SerialLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Serial-Number.
        /// </summary>
        public static string UI_SerialNumber {
            get {
                return ResourceManager.GetString("UI_SerialNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Serial-Port-Settings.
        /// </summary>
        public static string UI_SerialPortSettingsTitle {
            get {
                return ResourceManager.GetString("UI_SerialPortSettingsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to register with Service Portal..
        /// </summary>
        public static string UI_ServicePortal_RegistrationFailed {
            get {
                return ResourceManager.GetString("UI_ServicePortal_RegistrationFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registration Complete to Call Center.
        /// </summary>
        public static string UI_ServicePortal_RegistrationSuccess {
            get {
                return ResourceManager.GetString("UI_ServicePortal_RegistrationSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to remote control by call center.
        /// </summary>
        public static string UI_ServicePortal_RemoteControlRequest {
            get {
                return ResourceManager.GetString("UI_ServicePortal_RemoteControlRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Time 5.
        /// </summary>
        public static string UI_SetTimeOfDayFive {
            get {
                return ResourceManager.GetString("UI_SetTimeOfDayFive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Time 4.
        /// </summary>
        public static string UI_SetTimeOfDayFour {
            get {
                return ResourceManager.GetString("UI_SetTimeOfDayFour", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Time 1.
        /// </summary>
        public static string UI_SetTimeOfDayOne {
            get {
                return ResourceManager.GetString("UI_SetTimeOfDayOne", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Time 6.
        /// </summary>
        public static string UI_SetTimeOfDaySix {
            get {
                return ResourceManager.GetString("UI_SetTimeOfDaySix", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Time 3.
        /// </summary>
        public static string UI_SetTimeOfDayThree {
            get {
                return ResourceManager.GetString("UI_SetTimeOfDayThree", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Time 2.
        /// </summary>
        public static string UI_SetTimeOfDayTwo {
            get {
                return ResourceManager.GetString("UI_SetTimeOfDayTwo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string UI_SetupConfig_LocationMenuLink {
            get {
                return ResourceManager.GetString("UI_SetupConfig_LocationMenuLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup name and location of analyzer and ensure that date and time are accurate..
        /// </summary>
        public static string UI_SetupConfig_LocationMenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_SetupConfig_LocationMenuLinkSubText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operators.
        /// </summary>
        public static string UI_SetupConfig_OperatorMenuLink {
            get {
                return ResourceManager.GetString("UI_SetupConfig_OperatorMenuLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup well-trained operator lists, operator ID types, and password management..
        /// </summary>
        public static string UI_SetupConfig_OperatorMenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_SetupConfig_OperatorMenuLinkSubText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Panel-List-Is-Not-Available, 
        ///Please-Contact-Point-Of-Care-Support.
        /// </summary>
        public static string UI_SetupConfig_PanelListLink {
            get {
                return ResourceManager.GetString("UI_SetupConfig_PanelListLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup Configurations .
        /// </summary>
        public static string UI_SetupConfigMenu_MainMenuLink {
            get {
                return ResourceManager.GetString("UI_SetupConfigMenu_MainMenuLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup Configurations.
        /// </summary>
        public static string UI_SetupConfigMenu_MainMenuLink1 {
            get {
                return ResourceManager.GetString("UI_SetupConfigMenu_MainMenuLink1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup-of-configuration-summary.
        /// </summary>
        public static string UI_SetupConfigMenu_MainMenuSubtext {
            get {
                return ResourceManager.GetString("UI_SetupConfigMenu_MainMenuSubtext", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup-of-configuration-summary.
        /// </summary>
        public static string UI_SetupConfigMenu_MainMenuSubtext1 {
            get {
                return ResourceManager.GetString("UI_SetupConfigMenu_MainMenuSubtext1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup-Configuration.
        /// </summary>
        public static string UI_SetupConfiguration {
            get {
                return ResourceManager.GetString("UI_SetupConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup-Linearity.
        /// </summary>
        public static string UI_SetupLinearity {
            get {
                return ResourceManager.GetString("UI_SetupLinearity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup-Liquid-QC.
        /// </summary>
        public static string UI_SetupLiquidQC {
            get {
                return ResourceManager.GetString("UI_SetupLiquidQC", resourceCulture);
            }
        }
    }
}
