/*
 * Returns fixed text entries by key. Each static property passes a string literal to
 * ResourceManager.GetString along with resourceCulture and returns the result unchanged. Nothing
 * is cached or computed, so every read repeats the lookup and uses whatever culture
 * resourceCulture holds at that moment. The properties share only ResourceManager and
 * resourceCulture, take no input, never call one another, and can be read in any order. The key
 * literals fall into families: plain RSK_ setting keys, RSK_Tooltip_ companions, RSK_Trim_ and
 * RSK_Trimming entries, period choices, and a few keys near the end without the RSK_ prefix.
 */
namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    internal partial class fr_FR {

        /// <summary>
        /// Every key literal in this class is spelled exactly like its property name; for example,
        /// RSK_ADTAge asks for the entry "RSK_ADTAge". Renaming a property does not touch the
        /// literal, so the name and the key string must be edited together if they are to stay the
        /// same.
        /// </summary>
        internal static string RSK_ADTAge {
            get {
                // The value GetString yields is handed back without a null or empty check, so
                // whatever the lookup returns for this culture, including a null or empty result,
                // reaches the caller as is.
                return ResourceManager.GetString("RSK_ADTAge", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup runs on each access. A caller that stores the returned string keeps the text
        /// of the culture in effect when it read it, even if resourceCulture later changes.
        /// </summary>
        internal static string RSK_ADTPlaybacks {
            get {
                return ResourceManager.GetString("RSK_ADTPlaybacks", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its tooltip companion is RSK_TooltipADTViewCountLimit, which has no underscore after
        /// Tooltip. Building the tooltip key by inserting "Tooltip_" after "RSK_" would therefore
        /// ask for a different name than the one that property uses.
        /// </summary>
        internal static string RSK_ADTViewCountLimit {
            get {
                return ResourceManager.GetString("RSK_ADTViewCountLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has a companion RSK_Tooltip_AllowUpdateADTtoPatientResults, which is the same
        /// key with Tooltip_ inserted after RSK_. Many setting keys here follow that pattern; the
        /// ones that don't are noted at their own entries.
        /// </summary>
        internal static string RSK_AllowUpdateADTtoPatientResults {
            get {
                return ResourceManager.GetString("RSK_AllowUpdateADTtoPatientResults", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the entry's text is returned. No count or limit is parsed or checked by this
        /// property, so the text carries no numeric value a caller can rely on.
        /// </summary>
        internal static string RSK_AnalyteResultExtractCountLimit {
            get {
                return ResourceManager.GetString("RSK_AnalyteResultExtractCountLimit", resourceCulture);
            }
        }
        
        internal static string RSK_AuditTrailViewMaxCount {
            get {
                return ResourceManager.GetString("RSK_AuditTrailViewMaxCount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys ending in Enabled yield text like any other entry. None of them reads or reports
        /// whether a feature is on; they only fetch a string.
        /// </summary>
        internal static string RSK_CartridgeLotQCEnabled {
            get {
                return ResourceManager.GetString("RSK_CartridgeLotQCEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal keeps the uppercase HL7 run. Changing its casing in either the property or
        /// the literal changes the name passed to GetString.
        /// </summary>
        internal static string RSK_CDSHL7Compatibility {
            get {
                return ResourceManager.GetString("RSK_CDSHL7Compatibility", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its tooltip companion is RSK_Tooltip_CertificationExpireWarning, which uses a different
        /// stem (Certification and Expire, not Certificate and Expiration). The two are linked only
        /// by which properties a caller picks, not by a shared suffix.
        /// </summary>
        internal static string RSK_CertificateExpirationWarning {
            get {
                return ResourceManager.GetString("RSK_CertificateExpirationWarning", resourceCulture);
            }
        }
        
        internal static string RSK_CertificationEmail {
            get {
                return ResourceManager.GetString("RSK_CertificationEmail", resourceCulture);
            }
        }
        
        /// <summary>
        /// Paired in meaning only by name with RSK_RecertifyInterval further down. The two are
        /// independent lookups, and nothing here ties their texts together.
        /// </summary>
        internal static string RSK_CertifyInterval {
            get {
                return ResourceManager.GetString("RSK_CertifyInterval", resourceCulture);
            }
        }
        
        /// <summary>
        /// Numbered contact keys start here. The number is part of each key literal, so there is no
        /// lookup by index; a caller that wants a given contact's entry has to choose the property
        /// by name.
        /// </summary>
        internal static string RSK_Contact1Email {
            get {
                return ResourceManager.GetString("RSK_Contact1Email", resourceCulture);
            }
        }
        
        internal static string RSK_Contact1Name {
            get {
                return ResourceManager.GetString("RSK_Contact1Name", resourceCulture);
            }
        }
        
        internal static string RSK_Contact1Phone {
            get {
                return ResourceManager.GetString("RSK_Contact1Phone", resourceCulture);
            }
        }
        
        internal static string RSK_Contact1Title {
            get {
                return ResourceManager.GetString("RSK_Contact1Title", resourceCulture);
            }
        }
        
        internal static string RSK_Contact2Email {
            get {
                return ResourceManager.GetString("RSK_Contact2Email", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells "name" with a lowercase n, in both the property and the literal
        /// "RSK_Contact2name". Editing either to RSK_Contact2Name would change the key requested
        /// from GetString.
        /// </summary>
        internal static string RSK_Contact2name {
            get {
                return ResourceManager.GetString("RSK_Contact2name", resourceCulture);
            }
        }
        
        internal static string RSK_Contact2Phone {
            get {
                return ResourceManager.GetString("RSK_Contact2Phone", resourceCulture);
            }
        }
        
        internal static string RSK_Contact2Title {
            get {
                return ResourceManager.GetString("RSK_Contact2Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The contact 3 keys follow the same numbered pattern. Each one is read separately, and
        /// nothing here checks that the numbered sets match.
        /// </summary>
        internal static string RSK_Contact3Name {
            get {
                return ResourceManager.GetString("RSK_Contact3Name", resourceCulture);
            }
        }
        
        internal static string RSK_Contact3Phone {
            get {
                return ResourceManager.GetString("RSK_Contact3Phone", resourceCulture);
            }
        }
        
        internal static string RSK_Contact3Title {
            get {
                return ResourceManager.GetString("RSK_Contact3Title", resourceCulture);
            }
        }
        
        internal static string RSK_DatabaseSizeReachedAlert {
            get {
                return ResourceManager.GetString("RSK_DatabaseSizeReachedAlert", resourceCulture);
            }
        }
        
        internal static string RSK_DataDownloadGracePeriod {
            get {
                return ResourceManager.GetString("RSK_DataDownloadGracePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the trimming-related keys. The rest sit under the RSK_Trim_, RSK_Trimming
        /// and RSK_Tooltip_Trim_ prefixes further down, so alphabetical order in this class does
        /// not keep them together.
        /// </summary>
        internal static string RSK_DataTrimming {
            get {
                return ResourceManager.GetString("RSK_DataTrimming", resourceCulture);
            }
        }
        
        /// <summary>
        /// The entry comes back as plain text. No path is checked, combined or created here.
        /// </summary>
        internal static string RSK_DBBackPath {
            get {
                return ResourceManager.GetString("RSK_DBBackPath", resourceCulture);
            }
        }
        
        internal static string RSK_DefaultOperatorID {
            get {
                return ResourceManager.GetString("RSK_DefaultOperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and RSK_DEsimulation below differ in casing after the DE part. Each literal is
        /// passed as written.
        /// </summary>
        internal static string RSK_DERecord {
            get {
                return ResourceManager.GetString("RSK_DERecord", resourceCulture);
            }
        }
        
        internal static string RSK_DEsimulation {
            get {
                return ResourceManager.GetString("RSK_DEsimulation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its tooltip companion is the shorter RSK_Tooltip_DisplayTimeFormat, not a key that ends
        /// in Configuration, so the pair can't be matched by suffix.
        /// </summary>
        internal static string RSK_DisplayTimeFormatConfiguration {
            get {
                return ResourceManager.GetString("RSK_DisplayTimeFormatConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// This and the next two Url keys return the entry text only. Nothing checks that the text
        /// forms a usable address, so a caller that opens it gets whatever the entry contains.
        /// </summary>
        internal static string RSK_DMImplGuideUrl {
            get {
                return ResourceManager.GetString("RSK_DMImplGuideUrl", resourceCulture);
            }
        }
        
        internal static string RSK_DMSpecSheetUrl {
            get {
                return ResourceManager.GetString("RSK_DMSpecSheetUrl", resourceCulture);
            }
        }
        
        internal static string RSK_DMUserManualUrl {
            get {
                return ResourceManager.GetString("RSK_DMUserManualUrl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its tooltip companion is RSK_Tooltip_DMWebSiteLogPath, which says WebSite where this key
        /// says WebApp. The WinAppLogPath pair below, by contrast, shares its stem.
        /// </summary>
        internal static string RSK_DMWebAppLogPath {
            get {
                return ResourceManager.GetString("RSK_DMWebAppLogPath", resourceCulture);
            }
        }
        
        internal static string RSK_DMWinAppLogPath {
            get {
                return ResourceManager.GetString("RSK_DMWinAppLogPath", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal keeps the lowercase d in "Fulldownload", and its tooltip key repeats that
        /// spelling, so the two stay matched by suffix.
        /// </summary>
        internal static string RSK_DragonflyFulldownloadInterval {
            get {
                return ResourceManager.GetString("RSK_DragonflyFulldownloadInterval", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the shortest RSK_ key here. The property returns only the entry's text and adds
        /// no number or formatting around it.
        /// </summary>
        internal static string RSK_GB {
            get {
                return ResourceManager.GetString("RSK_GB", resourceCulture);
            }
        }
        
        /// <summary>
        /// The tooltip key RSK_Tooltip_HISAllowableInactivityPeriod matches this one. The separate
        /// RSK_Tooltip_ASTMSerialAllowableInactivityPeriod below has no RSK_ label key in this
        /// class.
        /// </summary>
        internal static string RSK_HISAllowableInactivityPeriod {
            get {
                return ResourceManager.GetString("RSK_HISAllowableInactivityPeriod", resourceCulture);
            }
        }
        
        internal static string RSK_HostID {
            get {
                return ResourceManager.GetString("RSK_HostID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The entry is returned as plain text. No parsing or validation of its content happens
        /// here, so any problem in it shows up only where a caller uses it.
        /// </summary>
        internal static string RSK_InvalidPatientIDPattern {
            get {
                return ResourceManager.GetString("RSK_InvalidPatientIDPattern", resourceCulture);
            }
        }
        
        internal static string RSK_ISAutoNotificationEmail {
            get {
                return ResourceManager.GetString("RSK_ISAutoNotificationEmail", resourceCulture);
            }
        }
        
        /// <summary>
        /// The iStat keys mix prefix casings: iStat here and in most of the group, but iSTAT in
        /// RSK_iSTATDEEnabled and its tooltip. Each literal is sent exactly as written, so the
        /// spellings can't be made uniform in one place only.
        /// </summary>
        internal static string RSK_iStatDEConnected {
            get {
                return ResourceManager.GetString("RSK_iStatDEConnected", resourceCulture);
            }
        }
        
        internal static string RSK_iSTATDEEnabled {
            get {
                return ResourceManager.GetString("RSK_iSTATDEEnabled", resourceCulture);
            }
        }
        
        internal static string RSK_iStatDEWebServiceHostName {
            get {
                return ResourceManager.GetString("RSK_iStatDEWebServiceHostName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three upload-interval keys are independent lookups. Their text says nothing here
        /// about timing; no schedule or number is derived from it.
        /// </summary>
        internal static string RSK_iStatLocationsInstrumentsUploadInterval {
            get {
                return ResourceManager.GetString("RSK_iStatLocationsInstrumentsUploadInterval", resourceCulture);
            }
        }
        
        internal static string RSK_iStatOperatorUploadInterval {
            get {
                return ResourceManager.GetString("RSK_iStatOperatorUploadInterval", resourceCulture);
            }
        }
        
        internal static string RSK_iStatPatientUploadInterval {
            get {
                return ResourceManager.GetString("RSK_iStatPatientUploadInterval", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one of six period-choice keys (Last2Days, LastMonth, LastWeek, ThisMonth,
        /// ThisWeek, Today). They return display text only; no dates are computed for any of them.
        /// </summary>
        internal static string RSK_Last2Days {
            get {
                return ResourceManager.GetString("RSK_Last2Days", resourceCulture);
            }
        }
        
        internal static string RSK_LastMonth {
            get {
                return ResourceManager.GetString("RSK_LastMonth", resourceCulture);
            }
        }
        
        internal static string RSK_LastWeek {
            get {
                return ResourceManager.GetString("RSK_LastWeek", resourceCulture);
            }
        }
        
        /// <summary>
        /// This and RSK_LISAckOriginalMode look like the option texts that go with
        /// RSK_LISAcknowledgementMode between them. Nothing here links an option to the mode key or
        /// picks between them.
        /// </summary>
        internal static string RSK_LISAckEnhancedMode {
            get {
                return ResourceManager.GetString("RSK_LISAckEnhancedMode", resourceCulture);
            }
        }
        
        internal static string RSK_LISAcknowledgementMode {
            get {
                return ResourceManager.GetString("RSK_LISAcknowledgementMode", resourceCulture);
            }
        }
        
        internal static string RSK_LISAckOriginalMode {
            get {
                return ResourceManager.GetString("RSK_LISAckOriginalMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The timeout entry is returned as text. No unit or numeric conversion happens here.
        /// </summary>
        internal static string RSK_LISAppTimeout {
            get {
                return ResourceManager.GetString("RSK_LISAppTimeout", resourceCulture);
            }
        }
        
        internal static string RSK_ListReportCountLimit {
            get {
                return ResourceManager.GetString("RSK_ListReportCountLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The percentage entry comes back as a string. No range such as 0 to 100 is enforced by
        /// this property.
        /// </summary>
        internal static string RSK_LowDiskSpaceAlertPercentage {
            get {
                return ResourceManager.GetString("RSK_LowDiskSpaceAlertPercentage", resourceCulture);
            }
        }
        
        internal static string RSK_MedicalRecordNumber {
            get {
                return ResourceManager.GetString("RSK_MedicalRecordNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no RSK_Tooltip_ companion in this class. Like the rest, it returns its
        /// entry's text unchanged.
        /// </summary>
        internal static string RSK_NoResponseFromHost {
            get {
                return ResourceManager.GetString("RSK_NoResponseFromHost", resourceCulture);
            }
        }
        
        internal static string RSK_NotifyUsersRegardingISConnectionStatus {
            get {
                return ResourceManager.GetString("RSK_NotifyUsersRegardingISConnectionStatus", resourceCulture);
            }
        }
        
        internal static string RSK_OCMEnabled {
            get {
                return ResourceManager.GetString("RSK_OCMEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Max and Min keys for operator IDs, and for patient IDs below, are separate lookups.
        /// Nothing here compares the two texts or keeps their order.
        /// </summary>
        internal static string RSK_OperatorIDMaxLength {
            get {
                return ResourceManager.GetString("RSK_OperatorIDMaxLength", resourceCulture);
            }
        }
        
        internal static string RSK_OperatorIDMinLength {
            get {
                return ResourceManager.GetString("RSK_OperatorIDMinLength", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number of days appears nowhere in this code; only the entry text for the key is
        /// returned.
        /// </summary>
        internal static string RSK_PasswordExpiresInDays {
            get {
                return ResourceManager.GetString("RSK_PasswordExpiresInDays", resourceCulture);
            }
        }
        
        internal static string RSK_PatientIDMaxLength {
            get {
                return ResourceManager.GetString("RSK_PatientIDMaxLength", resourceCulture);
            }
        }
        
        internal static string RSK_PatientIDMinLength {
            get {
                return ResourceManager.GetString("RSK_PatientIDMinLength", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five PredefinedComments keys each have a matching RSK_Tooltip_ key with the same
        /// suffix. Each pair is two separate GetString calls.
        /// </summary>
        internal static string RSK_PredefinedCommentsCartridgeLot {
            get {
                return ResourceManager.GetString("RSK_PredefinedCommentsCartridgeLot", resourceCulture);
            }
        }
        
        internal static string RSK_PredefinedCommentsDevice {
            get {
                return ResourceManager.GetString("RSK_PredefinedCommentsDevice", resourceCulture);
            }
        }
        
        internal static string RSK_PredefinedCommentsOperator {
            get {
                return ResourceManager.GetString("RSK_PredefinedCommentsOperator", resourceCulture);
            }
        }
        
        internal static string RSK_PredefinedCommentsQC {
            get {
                return ResourceManager.GetString("RSK_PredefinedCommentsQC", resourceCulture);
            }
        }
        
        internal static string RSK_PredefinedCommentsTestResult {
            get {
                return ResourceManager.GetString("RSK_PredefinedCommentsTestResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Serials" and "Num" are both kept in the literal, which matches its tooltip key
        /// RSK_Tooltip_ProductSerialsNum.
        /// </summary>
        internal static string RSK_ProductSerialsNum {
            get {
                return ResourceManager.GetString("RSK_ProductSerialsNum", resourceCulture);
            }
        }
        
        internal static string RSK_PVDataExtractEnabled {
            get {
                return ResourceManager.GetString("RSK_PVDataExtractEnabled", resourceCulture);
            }
        }
        
        internal static string RSK_RecertifyInterval {
            get {
                return ResourceManager.GetString("RSK_RecertifyInterval", resourceCulture);
            }
        }
        
        internal static string RSK_RecordDisplayCountLimit {
            get {
                return ResourceManager.GetString("RSK_RecordDisplayCountLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is all uppercase after RSK_. The literal is passed in that form, so the
        /// resource entry's name has to line up with "RSK_RESTORE" as written.
        /// </summary>
        internal static string RSK_RESTORE {
            get {
                return ResourceManager.GetString("RSK_RESTORE", resourceCulture);
            }
        }
        
        internal static string RSK_RetentionSize {
            get {
                return ResourceManager.GetString("RSK_RetentionSize", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal has a lowercase "to" in "ResultstoLIS", and its tooltip key keeps the same
        /// spelling.
        /// </summary>
        internal static string RSK_SendQCResultstoLIS {
            get {
                return ResourceManager.GetString("RSK_SendQCResultstoLIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// SessionTimeOut capitalizes the O, unlike RSK_LISAppTimeout above. Each key keeps its own
        /// casing.
        /// </summary>
        internal static string RSK_SessionTimeOut {
            get {
                return ResourceManager.GetString("RSK_SessionTimeOut", resourceCulture);
            }
        }
        
        internal static string RSK_ShowAlertScreens {
            get {
                return ResourceManager.GetString("RSK_ShowAlertScreens", resourceCulture);
            }
        }
        
        internal static string RSK_SimLISReject {
            get {
                return ResourceManager.GetString("RSK_SimLISReject", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property only reads the entry's text. It neither reads nor changes any certificate
        /// or connection setting.
        /// </summary>
        internal static string RSK_SkipSSLCertValidation {
            get {
                return ResourceManager.GetString("RSK_SkipSSLCertValidation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its tooltip companion is RSK_Tooltip_ADTSupported, which reverses the word order, so the
        /// pair can't be found by adding a prefix to this key.
        /// </summary>
        internal static string RSK_SupportADT {
            get {
                return ResourceManager.GetString("RSK_SupportADT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This period value comes back as text, like the period-choice keys around it. No date
        /// range is worked out here.
        /// </summary>
        internal static string RSK_TestResultGlobalDatePeriodValue {
            get {
                return ResourceManager.GetString("RSK_TestResultGlobalDatePeriodValue", resourceCulture);
            }
        }
        
        internal static string RSK_ThisMonth {
            get {
                return ResourceManager.GetString("RSK_ThisMonth", resourceCulture);
            }
        }
        
        internal static string RSK_ThisWeek {
            get {
                return ResourceManager.GetString("RSK_ThisWeek", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the six period-choice keys. Reading RSK_Today calls
        /// GetString("RSK_Today", resourceCulture), so changing resourceCulture between two reads
        /// can give two different texts.
        /// </summary>
        internal static string RSK_Today {
            get {
                return ResourceManager.GetString("RSK_Today", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal begins "RSK_Tooltiip_", with a doubled i, and is passed that way. A search
        /// or filter on the "RSK_Tooltip_" prefix does not include this key; its label key is
        /// RSK_Trim_ThresholdAmountRetainedInProduction.
        /// </summary>
        internal static string RSK_Tooltiip_Trim_ThresholdAmountRetainedInProduction {
            get {
                return ResourceManager.GetString("RSK_Tooltiip_Trim_ThresholdAmountRetainedInProduction", resourceCulture);
            }
        }
        
        /// <summary>
        /// This tooltip key has no plain RSK_ACMUrl label key in this class. It is read the same
        /// way as the others.
        /// </summary>
        internal static string RSK_Tooltip_ACMUrl {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ACMUrl", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_ADTAge {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ADTAge", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the tooltip half of the RSK_SupportADT pair. Its stem puts Supported after ADT,
        /// the reverse of the label key.
        /// </summary>
        internal static string RSK_Tooltip_ADTSupported {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ADTSupported", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_AllowUpdateADTtoPatientResults {
            get {
                return ResourceManager.GetString("RSK_Tooltip_AllowUpdateADTtoPatientResults", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_AnalyteResultExtractCountLimit {
            get {
                return ResourceManager.GetString("RSK_Tooltip_AnalyteResultExtractCountLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This tooltip key has no RSK_ label key with the same stem in this class. It is paired in
        /// meaning only by name with RSK_HISAllowableInactivityPeriod's tooltip.
        /// </summary>
        internal static string RSK_Tooltip_ASTMSerialAllowableInactivityPeriod {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ASTMSerialAllowableInactivityPeriod", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_AuditTrailViewMaxCount {
            get {
                return ResourceManager.GetString("RSK_Tooltip_AuditTrailViewMaxCount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its stem AutoNotifyIS differs from the label-style keys RSK_ISAutoNotificationEmail and
        /// RSK_NotifyUsersRegardingISConnectionStatus, so no suffix match ties it to either.
        /// </summary>
        internal static string RSK_Tooltip_AutoNotifyIS {
            get {
                return ResourceManager.GetString("RSK_Tooltip_AutoNotifyIS", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_CartridgeLotQCEnabled {
            get {
                return ResourceManager.GetString("RSK_Tooltip_CartridgeLotQCEnabled", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_CDSHL7Compatibility {
            get {
                return ResourceManager.GetString("RSK_Tooltip_CDSHL7Compatibility", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_CertificationEmail {
            get {
                return ResourceManager.GetString("RSK_Tooltip_CertificationEmail", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the tooltip half of RSK_CertificateExpirationWarning. Its literal uses
        /// Certification and Expire, so it has to be referenced by this exact name.
        /// </summary>
        internal static string RSK_Tooltip_CertificationExpireWarning {
            get {
                return ResourceManager.GetString("RSK_Tooltip_CertificationExpireWarning", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_CertifyInterval {
            get {
                return ResourceManager.GetString("RSK_Tooltip_CertifyInterval", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DatabaseSizeReachedAlert {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DatabaseSizeReachedAlert", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DataDownloadGracePeriod {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DataDownloadGracePeriod", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DBBackPath {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DBBackPath", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DefaultOperatorID {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DefaultOperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the tooltip half of RSK_DisplayTimeFormatConfiguration, without the trailing
        /// Configuration.
        /// </summary>
        internal static string RSK_Tooltip_DisplayTimeFormat {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DisplayTimeFormat", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DMImplGuideUrl {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DMImplGuideUrl", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DMSpecSheetUrl {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DMSpecSheetUrl", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DMUserManualUrl {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DMUserManualUrl", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the tooltip half of RSK_DMWebAppLogPath, with WebSite in place of WebApp.
        /// </summary>
        internal static string RSK_Tooltip_DMWebSiteLogPath {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DMWebSiteLogPath", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DMWinAppLogPath {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DMWinAppLogPath", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_DragonflyFulldownloadInterval {
            get {
                return ResourceManager.GetString("RSK_Tooltip_DragonflyFulldownloadInterval", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_HISAllowableInactivityPeriod {
            get {
                return ResourceManager.GetString("RSK_Tooltip_HISAllowableInactivityPeriod", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_HostID {
            get {
                return ResourceManager.GetString("RSK_Tooltip_HostID", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_InvalidPatientIDPattern {
            get {
                return ResourceManager.GetString("RSK_Tooltip_InvalidPatientIDPattern", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_ISAutoNotificationEmail {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ISAutoNotificationEmail", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal keeps the iSTAT casing used by RSK_iSTATDEEnabled. The neighbouring tooltip
        /// keys use iStat.
        /// </summary>
        internal static string RSK_Tooltip_iSTATDEEnabled {
            get {
                return ResourceManager.GetString("RSK_Tooltip_iSTATDEEnabled", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_iStatDEWebServiceHostName {
            get {
                return ResourceManager.GetString("RSK_Tooltip_iStatDEWebServiceHostName", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_iStatLocationsInstrumentsUploadInterval {
            get {
                return ResourceManager.GetString("RSK_Tooltip_iStatLocationsInstrumentsUploadInterval", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_iStatOperatorUploadInterval {
            get {
                return ResourceManager.GetString("RSK_Tooltip_iStatOperatorUploadInterval", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_iStatPatientUploadInterval {
            get {
                return ResourceManager.GetString("RSK_Tooltip_iStatPatientUploadInterval", resourceCulture);
            }
        }
        
        /// <summary>
        /// There is one tooltip key for the acknowledgement mode. The Enhanced and Original option
        /// keys have no tooltip companions of their own in this class.
        /// </summary>
        internal static string RSK_Tooltip_LISAcknowledgementMode {
            get {
                return ResourceManager.GetString("RSK_Tooltip_LISAcknowledgementMode", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_LISAppTimeout {
            get {
                return ResourceManager.GetString("RSK_Tooltip_LISAppTimeout", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_ListReportCountLimit {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ListReportCountLimit", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_LowDiskSpaceAlertPercentage {
            get {
                return ResourceManager.GetString("RSK_Tooltip_LowDiskSpaceAlertPercentage", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_OCMEnabled {
            get {
                return ResourceManager.GetString("RSK_Tooltip_OCMEnabled", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_OperatorIDMaxLength {
            get {
                return ResourceManager.GetString("RSK_Tooltip_OperatorIDMaxLength", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_OperatorIDMinLength {
            get {
                return ResourceManager.GetString("RSK_Tooltip_OperatorIDMinLength", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PasswordExpiresInDays {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PasswordExpiresInDays", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PatientIDMaxLength {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PatientIDMaxLength", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PatientIDMinLength {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PatientIDMinLength", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PredefinedCommentsCartridgeLot {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PredefinedCommentsCartridgeLot", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PredefinedCommentsDevice {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PredefinedCommentsDevice", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PredefinedCommentsOperator {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PredefinedCommentsOperator", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PredefinedCommentsQC {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PredefinedCommentsQC", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PredefinedCommentsTestResult {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PredefinedCommentsTestResult", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_ProductSerialsNum {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ProductSerialsNum", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_PVDataExtractEnabled {
            get {
                return ResourceManager.GetString("RSK_Tooltip_PVDataExtractEnabled", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_RecertifyInterval {
            get {
                return ResourceManager.GetString("RSK_Tooltip_RecertifyInterval", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_RecordDisplayCountLimit {
            get {
                return ResourceManager.GetString("RSK_Tooltip_RecordDisplayCountLimit", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_SendQCResultstoLIS {
            get {
                return ResourceManager.GetString("RSK_Tooltip_SendQCResultstoLIS", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_SessionTimeOut {
            get {
                return ResourceManager.GetString("RSK_Tooltip_SessionTimeOut", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_ShowAlertScreens {
            get {
                return ResourceManager.GetString("RSK_Tooltip_ShowAlertScreens", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_SimLISReject {
            get {
                return ResourceManager.GetString("RSK_Tooltip_SimLISReject", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_TestResultGlobalDatePeriodValue {
            get {
                return ResourceManager.GetString("RSK_Tooltip_TestResultGlobalDatePeriodValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its stem AmountPartitionSize leaves out "Type", while the matching label key is
        /// RSK_Trim_AmountTypePartitionSize, so the suffixes differ.
        /// </summary>
        internal static string RSK_Tooltip_Trim_AmountPartitionSize {
            get {
                return ResourceManager.GetString("RSK_Tooltip_Trim_AmountPartitionSize", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_Trim_Interval {
            get {
                return ResourceManager.GetString("RSK_Tooltip_Trim_Interval", resourceCulture);
            }
        }
        
        /// <summary>
        /// The keys RSK_Tooltip_Trim_Retension and RSK_Tooltip_Trim_Retention, one letter apart,
        /// are two separate lookups. Each returns its own entry and the texts can differ, so a
        /// caller gets whichever one it names.
        /// </summary>
        internal static string RSK_Tooltip_Trim_Retension {
            get {
                return ResourceManager.GetString("RSK_Tooltip_Trim_Retension", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the second of the two retention tooltip keys. No label key ending in Retention
        /// or Retension is read in this class.
        /// </summary>
        internal static string RSK_Tooltip_Trim_Retention {
            get {
                return ResourceManager.GetString("RSK_Tooltip_Trim_Retention", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_Trim_ThresholdForDataTrimming {
            get {
                return ResourceManager.GetString("RSK_Tooltip_Trim_ThresholdForDataTrimming", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Trimming tooltip keys drop the Trim_ segment that the keys around them use, matching
        /// the plain RSK_TrimmingEnabled and RSK_TrimmingScheduledTime labels below.
        /// </summary>
        internal static string RSK_Tooltip_TrimmingEnabled {
            get {
                return ResourceManager.GetString("RSK_Tooltip_TrimmingEnabled", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_TrimmingScheduledTime {
            get {
                return ResourceManager.GetString("RSK_Tooltip_TrimmingScheduledTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// The eight UpdateOrganization tooltip keys each match an RSK_UpdateOrganization label key
        /// below with the same suffix. Each pair is read by two independent calls.
        /// </summary>
        internal static string RSK_Tooltip_UpdateOrganizationCity {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationCity", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_UpdateOrganizationFax {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationFax", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_UpdateOrganizationName {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationName", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_UpdateOrganizationPhone {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationPhone", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_UpdateOrganizationState {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationState", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_UpdateOrganizationStreet {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationStreet", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_UpdateOrganizationWebURL {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationWebURL", resourceCulture);
            }
        }
        
        internal static string RSK_Tooltip_UpdateOrganizationZip {
            get {
                return ResourceManager.GetString("RSK_Tooltip_UpdateOrganizationZip", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the tooltip for RSK_VersionNumber. Both return entry text only and read no
        /// version from the running program.
        /// </summary>
        internal static string RSK_Tooltip_VersionNumber {
            get {
                return ResourceManager.GetString("RSK_Tooltip_VersionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the tooltip half of RSK_ADTViewCountLimit. Its literal has no underscore between
        /// Tooltip and ADT.
        /// </summary>
        internal static string RSK_TooltipADTViewCountLimit {
            get {
                return ResourceManager.GetString("RSK_TooltipADTViewCountLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its stem includes "Type", unlike its tooltip key RSK_Tooltip_Trim_AmountPartitionSize.
        /// </summary>
        internal static string RSK_Trim_AmountTypePartitionSize {
            get {
                return ResourceManager.GetString("RSK_Trim_AmountTypePartitionSize", resourceCulture);
            }
        }
        
        /// <summary>
        /// Despite the Is in its name, this returns a string, not a flag. It reports no trimming
        /// state; it only fetches the entry's text.
        /// </summary>
        internal static string RSK_Trim_IsTrimmingCurrentlyRunning {
            get {
                return ResourceManager.GetString("RSK_Trim_IsTrimmingCurrentlyRunning", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and RSK_Trim_ThresholdAmountTypeRetainedInProduction below differ only by
        /// "Type". They are separate entries and separate lookups.
        /// </summary>
        internal static string RSK_Trim_ThresholdAmountRetainedInProduction {
            get {
                return ResourceManager.GetString("RSK_Trim_ThresholdAmountRetainedInProduction", resourceCulture);
            }
        }
        
        internal static string RSK_Trim_ThresholdAmountTypeRetainedInProduction {
            get {
                return ResourceManager.GetString("RSK_Trim_ThresholdAmountTypeRetainedInProduction", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its tooltip key RSK_Tooltip_Trim_ThresholdForDataTrimming shares this key's suffix after
        /// Trim_.
        /// </summary>
        internal static string RSK_Trim_ThresholdForDataTrimming {
            get {
                return ResourceManager.GetString("RSK_Trim_ThresholdForDataTrimming", resourceCulture);
            }
        }
        
        internal static string RSK_TrimmingEnabled {
            get {
                return ResourceManager.GetString("RSK_TrimmingEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its tooltip key is RSK_Tooltip_Trim_Interval, which has a different stem from
        /// "TrimmingInterval".
        /// </summary>
        internal static string RSK_TrimmingInterval {
            get {
                return ResourceManager.GetString("RSK_TrimmingInterval", resourceCulture);
            }
        }
        
        internal static string RSK_TrimmingScheduledTime {
            get {
                return ResourceManager.GetString("RSK_TrimmingScheduledTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// This starts the organization label keys, one per field. They are independent lookups, so
        /// nothing here ties the fields into a single address.
        /// </summary>
        internal static string RSK_UpdateOrganizationCity {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationCity", resourceCulture);
            }
        }
        
        internal static string RSK_UpdateOrganizationFax {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationFax", resourceCulture);
            }
        }
        
        internal static string RSK_UpdateOrganizationName {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationName", resourceCulture);
            }
        }
        
        internal static string RSK_UpdateOrganizationPhone {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationPhone", resourceCulture);
            }
        }
        
        internal static string RSK_UpdateOrganizationState {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationState", resourceCulture);
            }
        }
        
        internal static string RSK_UpdateOrganizationStreet {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationStreet", resourceCulture);
            }
        }
        
        internal static string RSK_UpdateOrganizationWebURL {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationWebURL", resourceCulture);
            }
        }
        
        internal static string RSK_UpdateOrganizationZip {
            get {
                return ResourceManager.GetString("RSK_UpdateOrganizationZip", resourceCulture);
            }
        }
        
        /// <summary>
        /// This returns the entry's text, not a version read from the assembly, so the value
        /// changes only with the resource data.
        /// </summary>
        internal static string RSK_VersionNumber {
            get {
                return ResourceManager.GetString("RSK_VersionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the next start with RST, not RSK_. Code that gathers entries by the RSK_
        /// prefix would not include them.
        /// </summary>
        internal static string RSTLotNumIsNullErrorMsg {
            get {
                return ResourceManager.GetString("RSTLotNumIsNullErrorMsg", resourceCulture);
            }
        }
        
        internal static string RSTNameIsNullErrorMsg {
            get {
                return ResourceManager.GetString("RSTNameIsNullErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Rule" has no prefix at all. It is read exactly like the other keys, by name with
        /// resourceCulture.
        /// </summary>
        internal static string Rule {
            get {
                // As in every getter here, the culture argument is the shared resourceCulture,
                // read fresh on each call, so any change to it affects every property from the
                // next read on.
                return ResourceManager.GetString("Rule", resourceCulture);
            }
        }
    }
}
