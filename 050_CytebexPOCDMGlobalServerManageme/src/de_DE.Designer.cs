namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class de_DE {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cytebex.POC.DM.GlobalServerManagement.Resources.de-DE", typeof(de_DE).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Locations Report ähnelt.
        /// </summary>
        internal static string LocationsReport {
            get {
                return ResourceManager.GetString("LocationsReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lockout ähnelt.
        /// </summary>
        internal static string Lockout {
            get {
                return ResourceManager.GetString("Lockout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logical ähnelt.
        /// </summary>
        internal static string Logical {
            get {
                return ResourceManager.GetString("Logical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login ähnelt.
        /// </summary>
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldung ähnelt.
        /// </summary>
        internal static string login_button {
            get {
                return ResourceManager.GetString("login_button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelles Passwort ähnelt.
        /// </summary>
        internal static string login_CurrentPassword {
            get {
                return ResourceManager.GetString("login_CurrentPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zur Seite Anmelden ähnelt.
        /// </summary>
        internal static string login_GoToLogin {
            get {
                return ResourceManager.GetString("login_GoToLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzername entspricht nicht Spezifikationen type = regex
        ///value = ^([a-zA-Z]+[\.\- _]{0,1})+$ ähnelt.
        /// </summary>
        internal static string Login_InvalidUserName {
            get {
                return ResourceManager.GetString("Login_InvalidUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu Passwort ähnelt.
        /// </summary>
        internal static string login_NewPassword {
            get {
                return ResourceManager.GetString("login_NewPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestätigen Passwort ähnelt.
        /// </summary>
        internal static string login_RetypeNewPswd {
            get {
                return ResourceManager.GetString("login_RetypeNewPswd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzername ähnelt.
        /// </summary>
        internal static string login_UserName {
            get {
                return ResourceManager.GetString("login_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login Details ähnelt.
        /// </summary>
        internal static string LoginDetail {
            get {
                return ResourceManager.GetString("LoginDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldung History ähnelt.
        /// </summary>
        internal static string LoginHistory {
            get {
                return ResourceManager.GetString("LoginHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzer-ID ähnelt.
        /// </summary>
        internal static string LoginID {
            get {
                return ResourceManager.GetString("LoginID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldung ähnelt.
        /// </summary>
        internal static string Loginlabel_Input {
            get {
                return ResourceManager.GetString("Loginlabel_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennwort ähnelt.
        /// </summary>
        internal static string Loginlabel_Password {
            get {
                return ResourceManager.GetString("Loginlabel_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logout ähnelt.
        /// </summary>
        internal static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LOINC ähnelt.
        /// </summary>
        internal static string LOINC {
            get {
                return ResourceManager.GetString("LOINC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot # ähnelt.
        /// </summary>
        internal static string Lot_no {
            get {
                return ResourceManager.GetString("Lot_no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot-Inventarbericht ähnelt.
        /// </summary>
        internal static string LotInventoryReport {
            get {
                return ResourceManager.GetString("LotInventoryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot/Kit ID ähnelt.
        /// </summary>
        internal static string LotKitID {
            get {
                return ResourceManager.GetString("LotKitID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot No: ähnelt.
        /// </summary>
        internal static string LotNo {
            get {
                return ResourceManager.GetString("LotNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lose-Nr ähnelt.
        /// </summary>
        internal static string LotNum {
            get {
                return ResourceManager.GetString("LotNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot-Nummer ähnelt.
        /// </summary>
        internal static string LotNumber {
            get {
                return ResourceManager.GetString("LotNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LotQC ähnelt.
        /// </summary>
        internal static string LotQC {
            get {
                return ResourceManager.GetString("LotQC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Los-qc-Einhaltung Bericht ähnelt.
        /// </summary>
        internal static string LotQCComplianceReport {
            get {
                return ResourceManager.GetString("LotQCComplianceReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot-Qc-Informationen ähnelt.
        /// </summary>
        internal static string LotQCInformation {
            get {
                return ResourceManager.GetString("LotQCInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LofQC Verfolgung Status ähnelt.
        /// </summary>
        internal static string LotQCTrackingStatus {
            get {
                return ResourceManager.GetString("LotQCTrackingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffempfang ähnelt.
        /// </summary>
        internal static string LotReceipt {
            get {
                return ResourceManager.GetString("LotReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum Lot Empfang: ähnelt.
        /// </summary>
        internal static string LotReceiptDate {
            get {
                return ResourceManager.GetString("LotReceiptDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot-Empfang ähnelt.
        /// </summary>
        internal static string LotReceiving {
            get {
                return ResourceManager.GetString("LotReceiving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lose-Status ähnelt.
        /// </summary>
        internal static string LotStatus {
            get {
                return ResourceManager.GetString("LotStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot-Typ ähnelt.
        /// </summary>
        internal static string LotType {
            get {
                return ResourceManager.GetString("LotType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lot-Verifizierung ähnelt.
        /// </summary>
        internal static string LotVerification {
            get {
                return ResourceManager.GetString("LotVerification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die niedrig ähnelt.
        /// </summary>
        internal static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Low-Max ähnelt.
        /// </summary>
        internal static string LowMax {
            get {
                return ResourceManager.GetString("LowMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Low-Min ähnelt.
        /// </summary>
        internal static string LowMin {
            get {
                return ResourceManager.GetString("LowMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mail-Domain ähnelt.
        /// </summary>
        internal static string MailDomain {
            get {
                return ResourceManager.GetString("MailDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als Standard auswählen ähnelt.
        /// </summary>
        internal static string MakeOrganizationDefault {
            get {
                return ResourceManager.GetString("MakeOrganizationDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sorry, some locations failed to be set as default ähnelt.
        /// </summary>
        internal static string MakeOrganizationDefaultFailure {
            get {
                return ResourceManager.GetString("MakeOrganizationDefaultFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Managername/Manager Name ähnelt.
        /// </summary>
        internal static string ManagerName {
            get {
                return ResourceManager.GetString("ManagerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manual ähnelt.
        /// </summary>
        internal static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuell über Upload ähnelt.
        /// </summary>
        internal static string ManualViaUpload {
            get {
                return ResourceManager.GetString("ManualViaUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fertigungsablauf- datum / Manufacturer Ablaufdatum ähnelt.
        /// </summary>
        internal static string ManufactureExpirationDate {
            get {
                return ResourceManager.GetString("ManufactureExpirationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hersteller ähnelt.
        /// </summary>
        internal static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herstellerverfall-Datum ähnelt.
        /// </summary>
        internal static string ManufacturerExpirationDate {
            get {
                return ResourceManager.GetString("ManufacturerExpirationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hersteller-ID ähnelt.
        /// </summary>
        internal static string ManufacturerID {
            get {
                return ResourceManager.GetString("ManufacturerID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die manuf abgelaufen ähnelt.
        /// </summary>
        internal static string ManufExpired {
            get {
                return ResourceManager.GetString("ManufExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die März ähnelt.
        /// </summary>
        internal static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die markiert für Reparatur ähnelt.
        /// </summary>
        internal static string MarkedForRepair {
            get {
                return ResourceManager.GetString("MarkedForRepair", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mark for Your Repair’ checkbox to indicate the instrument needs repairs. ähnelt.
        /// </summary>
        internal static string MarkForRepairExplanation {
            get {
                return ResourceManager.GetString("MarkForRepairExplanation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max ähnelt.
        /// </summary>
        internal static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mai ähnelt.
        /// </summary>
        internal static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MEAS hoch ähnelt.
        /// </summary>
        internal static string MeasHigh {
            get {
                return ResourceManager.GetString("MeasHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MEAS niedrig ähnelt.
        /// </summary>
        internal static string MeasLow {
            get {
                return ResourceManager.GetString("MeasLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gemessen ähnelt.
        /// </summary>
        internal static string Measured {
            get {
                return ResourceManager.GetString("Measured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung ähnelt.
        /// </summary>
        internal static string Measurement {
            get {
                return ResourceManager.GetString("Measurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messungseinstellungen ähnelt.
        /// </summary>
        internal static string MeasurementSettings {
            get {
                return ResourceManager.GetString("MeasurementSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Medium ähnelt.
        /// </summary>
        internal static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachrichtentyp ähnelt.
        /// </summary>
        internal static string MessageType {
            get {
                return ResourceManager.GetString("MessageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messgerät ähnelt.
        /// </summary>
        internal static string MeterComm {
            get {
                return ResourceManager.GetString("MeterComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messgerät-Konfigurationsbericht ähnelt.
        /// </summary>
        internal static string MeterConfig {
            get {
                return ResourceManager.GetString("MeterConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Meter Konfigurationsprofil Bericht ähnelt.
        /// </summary>
        internal static string MeterConfigurationProfileReport {
            get {
                return ResourceManager.GetString("MeterConfigurationProfileReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Test error was not correct. Please insert a new strip ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Assay1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die There was a test error. Please reapply sample ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Assay2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The hematocrit reading might be incorrect. Please reapply the sample to the strip and retry the test ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Assay3 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The sample might be too hot or too cold. Please reapply the sample to the strip and retry the test ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Assay4 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The meter could not communicate with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication10 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication3 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication4 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication5 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication6 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication7 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication8 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error communicating with the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Communication9 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown data type on the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Config1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Config1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The analytes were not established before attempting to set up the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Config2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Config2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The meter/data card communication was interrupted ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Dbcorruption1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Dbcorruption1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The meter/data card communication was interrupted ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Dbcorruption2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Dbcorruption2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database error: data in the data card may be corrupted ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_DBError1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DBError1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The meter/data card communication was interrupted ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_DBError2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DBError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The meter/data card communication was interrupted ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Dbrecoverable {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Dbrecoverable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not enough space on the data card to store the test results ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_DBStorage {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DBStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error reading analytes from the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_DTT {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The analytes were not established before attempting to read the data card ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_DTTRecoverable {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DTTRecoverable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement Error: The level of moisture exposure is too high. Please insert a new strip ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_MeasurementTest {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_MeasurementTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error with the device’s memory. Please contact customer support ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_MemoryErr {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_MemoryErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error with the device. Please contact customer support ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Meter1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Meter1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error with the device. Please contact customer support ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Meter2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Meter2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error with the device’s optical port. Please clean the device’s optical port ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_OperatorID {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_OperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Too many patients. You cannot add another patient at this time. ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_PatientList {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_PatientList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The sample cannot be read a second time ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_sample {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_sample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The optical port might be dirty. Please clear the port and try again. ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_ScannerErr {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_ScannerErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error with the device’s self test. Please contact customer support ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_selftest {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_selftest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The sample was touched during the test, the test could not be completed. Please insert a new strip ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_software {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_software", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error with the device’s self test. Please contact customer support ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_stemperature_start {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_stemperature_start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The strip might be damaged. Please insert a new strip ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_stripDamaged {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_stripDamaged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You inserted a strip but there was no strip. Please close the meter door, remove the strip and insert a new strip ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_stripInsertedNoStrip {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_stripInsertedNoStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The sample was touched during the test, so the test could not be completed. Close the device door, remove the strip and insert a new strip ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_striplot_removed {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_striplot_removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Could not communicate with the device. Please insert the strip again ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_Striplot1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Striplot1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Communication error with the device. Please contact customer support ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_striplot2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_striplot2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Communication error with the device. Please contact customer support ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_systemMeasurement {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_systemMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The temperature is out of range for this operation ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_temperature_end {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_temperature_end", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The temperature is out of range for this operation ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_TestStart {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_TestStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The sample was touched during the test, so the test could not be completed. Please close the meter door, remove the strip and insert a new strip ähnelt.
        /// </summary>
        internal static string MeterError_EVVETIA_UnexpectedDuringTest {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_UnexpectedDuringTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messgerätfunktion ähnelt.
        /// </summary>
        internal static string MeterFunction {
            get {
                return ResourceManager.GetString("MeterFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperaturbereich ähnelt.
        /// </summary>
        internal static string MeterTempRange {
            get {
                return ResourceManager.GetString("MeterTempRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messgeräte-Usage ähnelt.
        /// </summary>
        internal static string MeterUsage {
            get {
                return ResourceManager.GetString("MeterUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mg/dL/ ähnelt.
        /// </summary>
        internal static string mgdLslash {
            get {
                return ResourceManager.GetString("mgdLslash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manager-Operator-ID ähnelt.
        /// </summary>
        internal static string MgrOperatorID {
            get {
                return ResourceManager.GetString("MgrOperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zweiter Vorname ähnelt.
        /// </summary>
        internal static string MiddleName {
            get {
                return ResourceManager.GetString("MiddleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min ähnelt.
        /// </summary>
        internal static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minuten ähnelt.
        /// </summary>
        internal static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verschiedenes ähnelt.
        /// </summary>
        internal static string Miscellaneous {
            get {
                return ResourceManager.GetString("Miscellaneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mobile Anwendung ähnelt.
        /// </summary>
        internal static string MMAplication {
            get {
                return ResourceManager.GetString("MMAplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm-tt-jj- ähnelt.
        /// </summary>
        internal static string mmddyydash {
            get {
                return ResourceManager.GetString("mmddyydash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm/tt/jj/ ähnelt.
        /// </summary>
        internal static string mmddyyslash {
            get {
                return ResourceManager.GetString("mmddyyslash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mmol/L/ ähnelt.
        /// </summary>
        internal static string mmolLslash {
            get {
                return ResourceManager.GetString("mmolLslash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mobil ähnelt.
        /// </summary>
        internal static string Mobile {
            get {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handy ähnelt.
        /// </summary>
        internal static string MobilePhone {
            get {
                return ResourceManager.GetString("MobilePhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mod 10 ähnelt.
        /// </summary>
        internal static string mod10 {
            get {
                return ResourceManager.GetString("mod10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mod 11 ähnelt.
        /// </summary>
        internal static string mod11 {
            get {
                return ResourceManager.GetString("mod11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modell ähnelt.
        /// </summary>
        internal static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die modifizierte ähnelt.
        /// </summary>
        internal static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modulauswahl ähnelt.
        /// </summary>
        internal static string ModuleSelection {
            get {
                return ResourceManager.GetString("ModuleSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Montag ähnelt.
        /// </summary>
        internal static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monat ähnelt.
        /// </summary>
        internal static string Month {
            get {
                return ResourceManager.GetString("Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monatlich ähnelt.
        /// </summary>
        internal static string Monthly {
            get {
                return ResourceManager.GetString("Monthly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monatlich ähnelt.
        /// </summary>
        internal static string MonthlyFrequency {
            get {
                return ResourceManager.GetString("MonthlyFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die jeden .. Monat ähnelt.
        /// </summary>
        internal static string MonthlyFrequency_2 {
            get {
                return ResourceManager.GetString("MonthlyFrequency_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monatliche zusammenfassung nach Betreiber-Bericht ähnelt.
        /// </summary>
        internal static string MonthlySummarybyOperatorReport {
            get {
                return ResourceManager.GetString("MonthlySummarybyOperatorReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monatliche zusammenfassung report ähnelt.
        /// </summary>
        internal static string MonthlySummaryReport {
            get {
                return ResourceManager.GetString("MonthlySummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monate ähnelt.
        /// </summary>
        internal static string Months {
            get {
                return ResourceManager.GetString("Months", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monate ähnelt.
        /// </summary>
        internal static string Months_1 {
            get {
                return ResourceManager.GetString("Months_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MRN ähnelt.
        /// </summary>
        internal static string MRN {
            get {
                return ResourceManager.GetString("MRN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestätigen ähnelt.
        /// </summary>
        internal static string Msg_Acknowledge {
            get {
                return ResourceManager.GetString("Msg_Acknowledge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die {0}-Eigenschaft sollte wahr oder falsch sein ähnelt.
        /// </summary>
        internal static string Msg_Activeshouldbetrueorfalse_1 {
            get {
                return ResourceManager.GetString("Msg_Activeshouldbetrueorfalse_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Hinzufügen Los aufgetreten ist, wenden Sie sich bitte an Ihren Systemadministrator ähnelt.
        /// </summary>
        internal static string Msg_AddLot_1 {
            get {
                return ResourceManager.GetString("Msg_AddLot_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All Jobzeitpläne dieses Bericht gelöscht werden ähnelt.
        /// </summary>
        internal static string Msg_AllJobSchedulesofThisReportwillDeleted {
            get {
                return ResourceManager.GetString("Msg_AllJobSchedulesofThisReportwillDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die {0} report already exists and cannot be scheduled again ähnelt.
        /// </summary>
        internal static string Msg_AlreadyExistingConnection_1 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExistingConnection_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorhandene Verbindung wurde erfolgreich ändern: %s überschreiben ähnelt.
        /// </summary>
        internal static string Msg_AlreadyExistingConnection_2 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExistingConnection_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorhandene Verbindung wird erfolgreich überschreiben ändern: %s ähnelt.
        /// </summary>
        internal static string Msg_AlreadyExistingConnection_3 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExistingConnection_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der/die {0} vorhanden ist ähnelt.
        /// </summary>
        internal static string Msg_AlreadyExists_1 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExists_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Analyte Ergebnisse Extract-Datensätze wurden in Erweiterung Anzahl gezählt: %s. ähnelt.
        /// </summary>
        internal static string Msg_AnalyteResultsExtractCount {
            get {
                return ResourceManager.GetString("Msg_AnalyteResultsExtractCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Archive und löschen Audit-Trail ähnelt.
        /// </summary>
        internal static string Msg_ArchiveAndDeleteAuditTrail_3 {
            get {
                return ResourceManager.GetString("Msg_ArchiveAndDeleteAuditTrail_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The location would be assigned successfully. ähnelt.
        /// </summary>
        internal static string Msg_AssignedLocationSuccessfully {
            get {
                return ResourceManager.GetString("Msg_AssignedLocationSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bericht %s wird erfolgreich Zeitplan %s zugewiesen werden ähnelt.
        /// </summary>
        internal static string Msg_AssignScheduleToReport_2 {
            get {
                return ResourceManager.GetString("Msg_AssignScheduleToReport_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The reporting database cannot be restored since the Backup file is not available. ähnelt.
        /// </summary>
        internal static string Msg_BackupFileNotAvailableToRestore {
            get {
                return ResourceManager.GetString("Msg_BackupFileNotAvailableToRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datensicherung Job illig. ähnelt.
        /// </summary>
        internal static string Msg_BackupJobCompleted {
            get {
                return ResourceManager.GetString("Msg_BackupJobCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup-Job gelöscht werden ähnelt.
        /// </summary>
        internal static string Msg_BackupJobDeleted {
            get {
                return ResourceManager.GetString("Msg_BackupJobDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup zur Reporting-Datenbank geplant werden ähnelt.
        /// </summary>
        internal static string Msg_BackupJobScheduled {
            get {
                return ResourceManager.GetString("Msg_BackupJobScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Broken Location Baum ähnelt.
        /// </summary>
        internal static string Msg_BrokenLocationTree {
            get {
                return ResourceManager.GetString("Msg_BrokenLocationTree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cannot be empty. ähnelt.
        /// </summary>
        internal static string Msg_CanNotBeEmpty {
            get {
                return ResourceManager.GetString("Msg_CanNotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cannot save this filter. ähnelt.
        /// </summary>
        internal static string Msg_CannotSaveFilter {
            get {
                return ResourceManager.GetString("Msg_CannotSaveFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Hochladen Patientendaten aufgetreten Fehler. Be veri fy, dass der Dateiname gleich ’Patient’ ist und geben Sie einen gültigen Pfad an ähnelt.
        /// </summary>
        internal static string Msg_CannotuploadPatients_1 {
            get {
                return ResourceManager.GetString("Msg_CannotuploadPatients_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Kategorie erfolgreich gelöscht werden ähnelt.
        /// </summary>
        internal static string Msg_CategorySuccessfullyDeleted {
            get {
                return ResourceManager.GetString("Msg_CategorySuccessfullyDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möglicherweise ist die Zertifizierung nicht gescheitert und schien aktualisiert werden, über die Anzeige auf Ansicht Zertifizierung ähnelt.
        /// </summary>
        internal static string Msg_CertificationFailed {
            get {
                return ResourceManager.GetString("Msg_CertificationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zertifizierung wurde erfolgreich aktualisiert worden ähnelt.
        /// </summary>
        internal static string Msg_CertificationUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_CertificationUpdatedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        internal static string Msg_ColonConnect_2 {
            get {
                return ResourceManager.GetString("Msg_ColonConnect_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Änderungen an einem Profil potenziell benötigen Benutzer eine erneute Beurteilung ansehen. Die Kompetenz Profile Option ist auch nur für Profile, welche Kompetenz-Score ähnelt.
        /// </summary>
        internal static string Msg_CompetencyProfileChangeImpactConfirm {
            get {
                return ResourceManager.GetString("Msg_CompetencyProfileChangeImpactConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Computer-Name sollte weniger als{0}.Please specify es Zeichen ähnelt.
        /// </summary>
        internal static string Msg_ComputerNameLength {
            get {
                return ResourceManager.GetString("Msg_ComputerNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration erfolgreich gespeichert ähnelt.
        /// </summary>
        internal static string Msg_ConfigSaved {
            get {
                return ResourceManager.GetString("Msg_ConfigSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Patienten-ID wird für alle zugeordneten Ergebnis Datensätze Betreff aktualisiert werden. ähnelt.
        /// </summary>
        internal static string Msg_Confirm_UpdatePatientID {
            get {
                return ResourceManager.GetString("Msg_Confirm_UpdatePatientID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderung der Profil-Zuordnung von %s zu %s für das Instrument % s? ähnelt.
        /// </summary>
        internal static string Msg_ConfirmChangeProfileAssignment_2 {
            get {
                return ResourceManager.GetString("Msg_ConfirmChangeProfileAssignment_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten %s Kategorie vom Typ % s? ähnelt.
        /// </summary>
        internal static string Msg_ConfirmEditCategoryType_1 {
            get {
                return ResourceManager.GetString("Msg_ConfirmEditCategoryType_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie wirklich aktualisieren dieses Profil ähnelt.
        /// </summary>
        internal static string Msg_ConfirmEditProfile {
            get {
                return ResourceManager.GetString("Msg_ConfirmEditProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Change der Organisation Default-Profil von %s zu%s. With hierdurch Es tritt sofort, und alle vorhandenen Instrumenten und neue Geräte, die dieses Profil Zuordnung hat erben ähnelt.
        /// </summary>
        internal static string Msg_ConfirmOrgDefaultAssign {
            get {
                return ResourceManager.GetString("Msg_ConfirmOrgDefaultAssign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konflikt mit vorhandenen Device Seriennr. %s in diesem Ort ähnelt.
        /// </summary>
        internal static string Msg_ConflictExistingDeviceSerialNo_1 {
            get {
                return ResourceManager.GetString("Msg_ConflictExistingDeviceSerialNo_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der ausgewählten Verbindungsalarm wurde erfolgreich abgeriegelt. ähnelt.
        /// </summary>
        internal static string Msg_ConnectivityAlertAcknowledgedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_ConnectivityAlertAcknowledgedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contact erfolgreich ausgelöst hinzugefügt worden ähnelt.
        /// </summary>
        internal static string Msg_ContactAdded {
            get {
                return ResourceManager.GetString("Msg_ContactAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt erfolgreich gelöscht werden ähnelt.
        /// </summary>
        internal static string Msg_ContactDeleted {
            get {
                return ResourceManager.GetString("Msg_ContactDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt erfolgreich aktualisiert ähnelt.
        /// </summary>
        internal static string Msg_ContactUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_ContactUpdatedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wenden Sie sich an Ihren Systemadministrator über die Gesamtzahl der entsperrten Prüfer von %s ist überschritten worden %s Prüfer-Grenze. %s Prüfer wird nur als entsperrte. ähnelt.
        /// </summary>
        internal static string Msg_CountOverLimit_3 {
            get {
                return ResourceManager.GetString("Msg_CountOverLimit_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bediener wurde erfolgreich erstellt. Sein/ihre Bediener ID ist %s ähnelt.
        /// </summary>
        internal static string Msg_CreateOperatorSuccessfulWithID_1 {
            get {
                return ResourceManager.GetString("Msg_CreateOperatorSuccessfulWithID_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Criteria Beschreibung: ähnelt.
        /// </summary>
        internal static string Msg_CriteriaDescription {
            get {
                return ResourceManager.GetString("Msg_CriteriaDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Global Server Verwaltung ist nicht verfügbar. Bitte wenden Sie sich an Ihren Systemadministrator. ähnelt.
        /// </summary>
        internal static string Msg_Databasedown {
            get {
                return ResourceManager.GetString("Msg_Databasedown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tag (e) der Woche ähnelt.
        /// </summary>
        internal static string Msg_DaysofWeek {
            get {
                return ResourceManager.GetString("Msg_DaysofWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Löschen Los aufgetreten ist, wenden Sie sich bitte an Ihren Systemadministrator ähnelt.
        /// </summary>
        internal static string Msg_DeleteLot_1 {
            get {
                return ResourceManager.GetString("Msg_DeleteLot_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nur Daten von %s wurde löschte. Daten im letzten %s Monate werden nicht gelöscht. ähnelt.
        /// </summary>
        internal static string Msg_DeleteOnlyAuditTrail_2 {
            get {
                return ResourceManager.GetString("Msg_DeleteOnlyAuditTrail_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die {0} wurde erfolgreich gelöscht ähnelt.
        /// </summary>
        internal static string Msg_DeleteViewSuccess {
            get {
                return ResourceManager.GetString("Msg_DeleteViewSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von der {0} aktiviert Gerät {1}, deren Modell {2} und Seriennummer {3} ähnelt.
        /// </summary>
        internal static string Msg_DEVICE_Activated_4 {
            get {
                return ResourceManager.GetString("Msg_DEVICE_Activated_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Gerät wurde erfolgreich von der {0} hinzugefügt, Gerätename: {1}, Modell: {2} und Seriennummer: {3} ähnelt.
        /// </summary>
        internal static string Msg_DEVICE_Deactivated_4 {
            get {
                return ResourceManager.GetString("Msg_DEVICE_Deactivated_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätename sollte weniger als {0} Zeichen. Bitte geben Sie es ähnelt.
        /// </summary>
        internal static string Msg_DeviceNameLength {
            get {
                return ResourceManager.GetString("Msg_DeviceNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device is not currently connected. Please create a new connection and try again. ähnelt.
        /// </summary>
        internal static string Msg_DeviceNotConnected {
            get {
                return ResourceManager.GetString("Msg_DeviceNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät %s wurde nicht auf der lokalen Datenbank gefunden. ähnelt.
        /// </summary>
        internal static string Msg_Devicenotfound_1 {
            get {
                return ResourceManager.GetString("Msg_Devicenotfound_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jetzt das Profil für alle Geräte zugewiesen% s ohne ein spezifisches Profil Zuweisung als Standard-Profil der Organisation, sobald Sie die Einrichtung speichern ähnelt.
        /// </summary>
        internal static string Msg_DevicesGetNewOrgDefaultProfile {
            get {
                return ResourceManager.GetString("Msg_DevicesGetNewOrgDefaultProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %s ein Gerät mit Seriennummer %s und Modell %s bereits besteht und wurde deaktiviert gibt. Wenden Sie sich an Ihren Systemadministrator, um es zu aktivieren. ähnelt.
        /// </summary>
        internal static string Msg_DeviceWithSNAndModelExistDeactivated_2 {
            get {
                return ResourceManager.GetString("Msg_DeviceWithSNAndModelExistDeactivated_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        internal static string Msg_DuplicatedLotNumExists_2 {
            get {
                return ResourceManager.GetString("Msg_DuplicatedLotNumExists_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doppelte Betreiber IDs gefunden, Bitte entfernen Sie alle doppelten Betreiber IDs ähnelt.
        /// </summary>
        internal static string Msg_DuplicateOperatorIdsfoundPleaseremoveallduplicateOperatorIds {
            get {
                return ResourceManager.GetString("Msg_DuplicateOperatorIdsfoundPleaseremoveallduplicateOperatorIds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Patienten-Test: %s, Zeit: %s, Ergebnis: %s wurde Millisekunden früher als ein anderer vorhandener Test für den gleichen Patienten gedufte ähnelt.
        /// </summary>
        internal static string Msg_DuplicateTest_2 {
            get {
                return ResourceManager.GetString("Msg_DuplicateTest_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist möglich nur die Staffel löschen, wenn es alle Audit-Trail vor %s ist. ähnelt.
        /// </summary>
        internal static string Msg_EarlierThanMaxDate_2 {
            get {
                return ResourceManager.GetString("Msg_EarlierThanMaxDate_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie End Informationsdatum ähnelt.
        /// </summary>
        internal static string Msg_EnterEndNoDate {
            get {
                return ResourceManager.GetString("Msg_EnterEndNoDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie Ihr Passwort ähnelt.
        /// </summary>
        internal static string Msg_EnterPassword {
            get {
                return ResourceManager.GetString("Msg_EnterPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie Ihren Benutzernamen ähnelt.
        /// </summary>
        internal static string Msg_EnterUserName {
            get {
                return ResourceManager.GetString("Msg_EnterUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Länge nicht überschreiten sollte %s {0}.Please geben Sie einen kleineren Wert ähnelt.
        /// </summary>
        internal static string Msg_ExceedMaxLength_2 {
            get {
                return ResourceManager.GetString("Msg_ExceedMaxLength_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei der Art , die Sie verwenden |Das Excel-Format ist nicht richtig oder die Informationen im Arbeitsblatt unvollständig ähnelt.
        /// </summary>
        internal static string Msg_ExcelFormatError {
            get {
                return ResourceManager.GetString("Msg_ExcelFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Kassette Los Zahl %s existiert ähnelt.
        /// </summary>
        internal static string Msg_ExistingCartridgeLotNum_1 {
            get {
                return ResourceManager.GetString("Msg_ExistingCartridgeLotNum_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die bestehende Betreiber-ID gegeben ist %s. Geben Sie einen anderen ein. ähnelt.
        /// </summary>
        internal static string Msg_ExistingOperatorID_1 {
            get {
                return ResourceManager.GetString("Msg_ExistingOperatorID_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %s Datum sollte nicht früher sein, als in Bezug auf Start hochgeladen ähnelt.
        /// </summary>
        internal static string Msg_ExpirationDateFormattedshouldnotbeearlierthanStartDate_1 {
            get {
                return ResourceManager.GetString("Msg_ExpirationDateFormattedshouldnotbeearlierthanStartDate_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die % s  tisch FY %s Datum gemeinsam mit dem Kassettenbatches ähnelt.
        /// </summary>
        internal static string Msg_ExpirationtDateshouldbevaliddate_1 {
            get {
                return ResourceManager.GetString("Msg_ExpirationtDateshouldbevaliddate_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Factory Default-Kategorien können nicht bearbeitet werden. ähnelt.
        /// </summary>
        internal static string Msg_FactoryDefaultCategoriesCannotEdit {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultCategoriesCannotEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Factory Default-Kategorien können nicht gelöscht werden. ähnelt.
        /// </summary>
        internal static string Msg_FactoryDefaultCategoryCannotDelete {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultCategoryCannotDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Factory Default Profile kann nicht gelöscht werden. ähnelt.
        /// </summary>
        internal static string Msg_FactoryDefaultProfileCannotDelete {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultProfileCannotDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Factory Default-Profile können nicht bearbeitet werden. ähnelt.
        /// </summary>
        internal static string Msg_FactoryDefaultProfileCannotEdit {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultProfileCannotEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Version ausgefallen ist auf diesem Betreiber mit der Ausnahme %s ähnelt.
        /// </summary>
        internal static string Msg_FailedException_1 {
            get {
                return ResourceManager.GetString("Msg_FailedException_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zugriff auf den Verzeichnisserver fehlgeschlagen mit Fehlercode %d bestanden. ähnelt.
        /// </summary>
        internal static string Msg_FailedwithErrorCod_1 {
            get {
                return ResourceManager.GetString("Msg_FailedwithErrorCod_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filtername %s nicht mehr als dreißig (30) Zeichen lange sein. ähnelt.
        /// </summary>
        internal static string Msg_FilterNameCannnotExceed_1 {
            get {
                return ResourceManager.GetString("Msg_FilterNameCannnotExceed_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FirstName ist ein Pflichtfeld. ähnelt.
        /// </summary>
        internal static string Msg_FirstNameisarequiredfield_1 {
            get {
                return ResourceManager.GetString("Msg_FirstNameisarequiredfield_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Anfragen sind nicht verfügbar, wie mindestens ein Standort durch Konnektivität Probleme leiden kann. Wenden Sie sich an Ihren Systemadministrator ähnelt.
        /// </summary>
        internal static string Msg_FixAllIssuesRequired {
            get {
                return ResourceManager.GetString("Msg_FixAllIssuesRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Länge der {0} muss sein genau {1} Zeichen. ähnelt.
        /// </summary>
        internal static string Msg_FixedLength_2 {
            get {
                return ResourceManager.GetString("Msg_FixedLength_2", resourceCulture);
            }
        }
    }
}
