/*
 * Names the keys under which system configuration settings are stored and read. They are grouped
 * by area: download and scan intervals, operator certification, repeat testing, ID length limits,
 * host and device connectivity, upload schedules, trimming, accounts, audit trail, export and
 * simulation. A few members hold values that go with a key rather than keys themselves, such as
 * SQL edition names, export formats and four action words. All members are const, so callers embed
 * the values at compile time. Several stored strings differ from their member names, so the field,
 * not its name, gives the key.
 */
namespace Cytebex.POC.DM.TemplateService
{
    public class SysConfigKeys
    {
        public const string VersionNumber = "VersionNumber";
        /// <summary>
        /// The stored key is OperatorCompleteDLDInterval. In these interval keys, All in a member
        /// name becomes Complete in the value, and Download becomes DLD.
        /// </summary>
        public const string OpertorAllDownloadInterval = "OperatorCompleteDLDInterval";
        public const string OperatorIncDownloadInterval = "OperatorIncDLDInterval";
        public const string PatientAllDownloadInterval = "PatientCompleteDLDInterval";
        public const string PatientIncDownloadInterval = "PatientIncDLDInterval";
        public const string RCMAllDownloadInterval = "RCMCompleteDLDInterval";
        public const string DMRuleEngineRunInterval = "DMRuleEngineRunInterval";
        public const string PatientDownloadTimingMode = "PatientDownloadTimingMode";

        public const string OperatorRetireAge = "OperatorRetireAge";
        public const string CertifyInterval = "CertifyInterval" ;
        public const string RecertifyInterval = "RecertifyInterval" ;
        public const string CertificationExpireWarning = "CertificationExpireWarning";
        public const string OCMAutoGrantCertificate = "OCMAutoGrantCertificate";
        public const string CertificationEmail = "CertificationEmail";

        public const string RepeatedTestInterval = "RepeatedTestInterval";
        /// <summary>
        /// RepeatTestQuickDetect, ReleaseToLISGracePeriod and SelectedForSend store keys worded
        /// differently from their member names: RepeatDetectToRelease, RepeatReleaseGracePeriod and
        /// AutoReleaseDefaultRecord.
        /// </summary>
        public const string RepeatTestQuickDetect = "RepeatDetectToRelease";
        public const string RepeatTestKeyWord = "RepeatTestKeyword";
        public const string ReleaseToLISGracePeriod = "RepeatReleaseGracePeriod";
        public const string SelectedForSend = "AutoReleaseDefaultRecord";
        public const string LJPeriodType = "LJPeriodType";

        public const string ADTSupported = "ADTSupported";
        public const string PatientIDMinLength = "PatientIDMinLength";
        public const string PatientIDMaxLength = "PatientIDMaxLength";
        public const string OperatorIDMinLength = "OperatorIDMinLength";
        public const string OperatorIDMaxLength = "OperatorIDMaxLength";
        public const string InvalidPatientIDPattern = "InvalidPatientIDPattern";
        public const string LISConnected = "LISConnected";
        public const string HISAllowableInactivityPeriod = "HISAllowableInactivityPeriod";
        public const string ASTMSerialAllowableInactivityPeriod = "ASTMSerialAllowableInactivityPeriod";
        public const string OutOfRangeAutoSend = "OutOfRangeAutoSend";
        public const string HISConnected = "HISConnected";

        /// <summary>
        /// iSTATDEConnected here and iStatDEConnected further down differ only in letter case. An
        /// ordinal comparison treats them as two keys, while a case-insensitive one treats them as
        /// the same.
        /// </summary>
        public const string iSTATDEConnected = "iSTATDEConnected";
        public const string iSTATDEEnabled = "iSTATDEEnabled";
        /// <summary>
        /// The stored key is ISTATDE, not the member name.
        /// </summary>
        public const string iSTATDEConfig = "ISTATDE";
        /// <summary>
        /// The next four hold action values rather than setting keys, forming two opposite pairs by
        /// name.
        /// </summary>
        public const string ISEnabledAction = "Add";
        public const string ISDisabledAction = "Delete";
        public const string ISConnectedAction = "Start";
        public const string ISDisconnectedAction = "Stop";

        public const string ADTAge = "ADTAge";
        /// <summary>
        /// The stored key orders the words as SupportGlobalOperatorList.
        /// </summary>
        public const string SupportOperatorGlobalList = "SupportGlobalOperatorList";
        public const string CartridgeLotQCEnabled = "CartridgeLotQCEnabled";
        public const string OCMEnabled = "OCMEnabled";
        public const string AllowUpdateADTtoPatientResults = "AllowUpdateADTtoPatientResults";
        public const string PVDataExtractEnabled = "PVDataExtractEnabled";
        public const string SendQCResultstoLIS = "SendQCResultstoLIS";
        public const string HostID = "HostID" ;
        public const string ProductSerialsNum = "ProductSerialsNum";
        public const string DBBackupBy = "DBBackupBy";
        public const string SimLISReject = "SimLISReject";
        /// <summary>
        /// AllRecordHold and RepeatTestHold store upper-case, underscore-separated keys, and
        /// AllRecordHold's value says TEST, not RECORD.
        /// </summary>
        public const string AllRecordHold = "ALL_TEST_HOLD";
        public const string RepeatTestHold = "REPEATED_TEST_HOLD";
        /// <summary>
        /// The value is upper case and ends with an underscore, unlike most keys here.
        /// </summary>
        public const string IvisHemTemporaryDevice = "IVIS-HEM-TEMPORARY_";
        public const string DataDownloadGracePeriod = "DataDownloadGracePeriod";
        public const string TestResultGlobalDatePeriodValue = "TestResultGlobalDatePeriodValue";
        public const string ExpirationExtensionInterval = "ExpirationExtensionInterval";
        public const string DisplayDateFormat = "DisplayDateFormat";
        public const string DisplayTimeFormat = "DisplayTimeFormat";
        public const string CurrentDateTimePattern = "CurrentDateTimePattern";
        public const string ISConnSvrChActivityScanInterv = "ISConnSvrChActivityScanInterv";
        public const string EmailScanInterv = "EmailScanInterv";
        public const string DataDownloadActivityScanInterv = "DataDownloadActivityScanInterv";
        public const string OprRetireAgeScanInterv = "OprRetireAgeScanInterv";
        public const string RecordDisplayCountLimit = "RecordDisplayCountLimit";
        public const string AllowEditPatientName = "AllowEditPatientName";
        public const string DMSpecSheetUrl = "DMSpecSheetUrl";
        public const string AnalyteResultExtractCountLimit = "AnalyteResultExtractCountLimit";
        public const string FilePath = "FilePath";

        public const string DBBackupPath = "DBBackupPath";
        public const string UpdateOrganizationInfo = "UpdateOrganizationInfo";
        public const string UpdateOrganizationName = "UpdateOrganizationName";
        public const string UpdateOrganizationStreet = "UpdateOrganizationStreet";
        public const string UpdateOrganizationCity = "UpdateOrganizationCity";
        public const string UpdateOrganizationState = "UpdateOrganizationState";
        public const string UpdateOrganizationZip = "UpdateOrganizationZip";
        public const string UpdateOrganizationPhone = "UpdateOrganizationPhone";
        public const string UpdateOrganizationFax = "UpdateOrganizationFax";
        public const string UpdateOrganizationWebURL = "UpdateOrganizationWebURL";
        public const string OutOfRangeAlertConfiguration = "OutOfRangeAlertConfiguration";
        public const string LockoutLookBackDays = "LockoutLookBackDays";
        /// <summary>
        /// SQLEditionKey is the key itself. The next three members hold edition names grouped with
        /// it, and the last of them has no underscore in its member name.
        /// </summary>
        public const string SQLEditionKey = "SQLEdition";
        public const string SQLEdition_EXP = "Express";
        public const string SQLEdition_STD = "Standard";
        public const string SQLEditionENT = "Enterprise";
        public const string ISConnUseDB = "ISConnUseDB";

        public const string iStatOperatorUploadInterval = "iStatOperatorUploadInterval";
        public const string iStatPatientUploadInterval = "iStatPatientUploadInterval";
        public const string iStatLocationsInstrumentsUploadInterval = "iStatLocationsInstrumentsUploadInterval";
        public const string iStatOperatorUploadTime = "iStatOperatorUploadTime";
        public const string iStatPatientUploadTime = "iStatPatientUploadTime";
        public const string iStatLocationsInstrumentsUploadTime = "iStatLocationsInstrumentsUploadTime";
        public const string iStatDEVersion = "iStatDEVersion";
        public const string iStatPatientIdentifier = "iStatPatientIdentifier";
        public const string iStatPatientMinimumUpdateInterval = "iStatPatientMinimumUpdateInterval";
        public const string iStatPatientLeadingTruncateDigits = "iStatPatientLeadingTruncateDigits";
        public const string iStatPatientTrailingTruncateDigits = "iStatPatientTrailingTruncateDigits";
        public const string iStatMaximumPatientList = "iStatMaximumPatientList";
        /// <summary>
        /// This member differs from iSTATDEConnected above only in letter case, both in its name
        /// and in its stored key.
        /// </summary>
        public const string iStatDEConnected = "iStatDEConnected";

        public const string SerialNumber = "SerialNumber";
        /// <summary>
        /// LISAckMode stores the longer key LISAcknowledgementMode. LISAckModeValue_OriginalMode is
        /// a value, not a key.
        /// </summary>
        public const string LISAckMode = "LISAcknowledgementMode";
        public const string LISAckModeValue_OriginalMode = "OriginalMode";

        //Trimming 
        public const string TrimmingSize = "TrimmingSize";
        /// <summary>
        /// Unlike its neighbours, this stored key has no Trimming prefix: it is RetentionSize.
        /// </summary>
        public const string TrimmingRetentionSize = "RetentionSize";
        public const string TrimmingScheduledTime = "TrimmingScheduledTime";
        public const string TrimmingEnabled = "TrimmingEnabled";
        public const string IsTrimmingCurrentlyRunning = "IsTrimmingCurrentlyRunning";

        // Account Management
        public const string SessionTimeout = "SessionTimeOut";
        public const string Language = "Language";
        public const string PasswordExpiresInDays = "PasswordExpiresInDays";

        // Audit Trail
        public const string AuditTrailViewMaxCount = "AuditTrailViewMaxCount";
        public const string AuditTrailUptoDateRange = "AuditTrailUptoDateRange";
        
        // Export
        public const string ExportFileFormat = "ExportFileFormat";
        /// <summary>
        /// CSV and TXT sit with the ExportFileFormat key as values. UnicodeTXT in the member name
        /// maps to plain TXT.
        /// </summary>
        public const string ExportFileFormat_Value_CSV = "CSV";
        public const string ExportFileFormat_Value_UnicodeTXT = "TXT";

        // DM Device Simulator
        public const string iSTATDEPlayback = "DESimulation";
        public const string iSTATDERecord = "DERecord";
        public const string DESimulation = "DESimulation";
        /// <summary>
        /// HisADTPlayback stores HisADTRecordPlayback, with Record in the value only.
        /// </summary>
        public const string HisADTPlayback = "HisADTRecordPlayback";

        public const string ADTViewCountLimit = "ADTViewCountLimit";
        public const string WebUIRecord = "WebUIRecord";
        public const string SkipSSLCertValidation = "SkipSSLCertValidation";

        public const string DFSendTimeout = "DFSendTimeout";
        public const string DFReceiveTimeout = "DFReceiveTimeout";
        public const string DFFullDownloadInterval = "DFFullDownloadInterval";
        public const string CDSHL7Compatibility = "CDSHL7Compatibility";
        /// <summary>
        /// The stored value drops the Key suffix of the member name.
        /// </summary>
        public const string DefaultOperatorIDKey = "DefaultOperatorID";
    }
}
