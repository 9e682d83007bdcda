namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    internal partial class ru_RU {
        
        internal static string RequireTemperatureMonitorPass => ResourceManager.GetString("RequireTemperatureMonitorPass", resourceCulture);
        
        internal static string Resend => ResourceManager.GetString("Resend", resourceCulture);
        
        internal static string Resendtest => ResourceManager.GetString("Resendtest", resourceCulture);
        
        internal static string ResendtoLIS => ResourceManager.GetString("ResendtoLIS", resourceCulture);
        
        internal static string Resent => ResourceManager.GetString("Resent", resourceCulture);
        
        internal static string ResetPassword => ResourceManager.GetString("ResetPassword", resourceCulture);
        
        internal static string Restore => ResourceManager.GetString("Restore", resourceCulture);
        
        internal static string RestoreDB => ResourceManager.GetString("RestoreDB", resourceCulture);
        
        internal static string RestoreinProgress => ResourceManager.GetString("RestoreinProgress", resourceCulture);
        
        internal static string Result => ResourceManager.GetString("Result", resourceCulture);
        
        internal static string ResultEditNotForwarded => ResourceManager.GetString("ResultEditNotForwarded", resourceCulture);
        
        internal static string ResultFlag => ResourceManager.GetString("ResultFlag", resourceCulture);
        
        internal static string ResultID => ResourceManager.GetString("ResultID", resourceCulture);
        
        internal static string ResultNotes => ResourceManager.GetString("ResultNotes", resourceCulture);
        
        internal static string Results => ResourceManager.GetString("Results", resourceCulture);
        
        internal static string ResultsfromDE => ResourceManager.GetString("ResultsfromDE", resourceCulture);
        
        internal static string ResultStatus => ResourceManager.GetString("ResultStatus", resourceCulture);
        
        internal static string ResultsView => ResourceManager.GetString("ResultsView", resourceCulture);
        
        internal static string Retire => ResourceManager.GetString("Retire", resourceCulture);
        
        internal static string Retries => ResourceManager.GetString("Retries", resourceCulture);
        
        internal static string RetriesAttempted => ResourceManager.GetString("RetriesAttempted", resourceCulture);
        
        internal static string returnfromsaveerror => ResourceManager.GetString("returnfromsaveerror", resourceCulture);
        
        internal static string Review => ResourceManager.GetString("Review", resourceCulture);
        
        internal static string ReviewCommentOptional => ResourceManager.GetString("ReviewCommentOptional", resourceCulture);
        
        internal static string ReviewComments => ResourceManager.GetString("ReviewComments", resourceCulture);
        
        internal static string Revision => ResourceManager.GetString("Revision", resourceCulture);
        
        internal static string Revoke => ResourceManager.GetString("Revoke", resourceCulture);
        
        internal static string RHi => ResourceManager.GetString("RHi", resourceCulture);
        
        internal static string RKS_Tooltip_SupportGlobalOperatorList => ResourceManager.GetString("RKS_Tooltip_SupportGlobalOperatorList", resourceCulture);
        
        internal static string RLo => ResourceManager.GetString("RLo", resourceCulture);
        
        internal static string RMTempExpQCOnly => ResourceManager.GetString("RMTempExpQCOnly", resourceCulture);
        
        internal static string Role => ResourceManager.GetString("Role", resourceCulture);
        
        internal static string Roles => ResourceManager.GetString("Roles", resourceCulture);
        
        internal static string Room => ResourceManager.GetString("Room", resourceCulture);
        
        internal static string RoomTemperatureExpirationDate => ResourceManager.GetString("RoomTemperatureExpirationDate", resourceCulture);
        
        internal static string RoomTempExpDate => ResourceManager.GetString("RoomTempExpDate", resourceCulture);
        
        internal static string RoomTempExpirationDate => ResourceManager.GetString("RoomTempExpirationDate", resourceCulture);
        
        internal static string RS_Last30Days => ResourceManager.GetString("RS_Last30Days", resourceCulture);
        
        internal static string RS_Last7Days => ResourceManager.GetString("RS_Last7Days", resourceCulture);
        
        internal static string RSK_CytebexServiceEnabled => ResourceManager.GetString("RSK_CytebexServiceEnabled", resourceCulture);
        
        internal static string RSK_ACMUrl => ResourceManager.GetString("RSK_ACMUrl", resourceCulture);
        
        internal static string RSK_Address => ResourceManager.GetString("RSK_Address", resourceCulture);
        
        internal static string RSK_ADTAge => ResourceManager.GetString("RSK_ADTAge", resourceCulture);
        
        internal static string RSK_ADTPlaybacks => ResourceManager.GetString("RSK_ADTPlaybacks", resourceCulture);
        
        internal static string RSK_ADTViewCountLimit => ResourceManager.GetString("RSK_ADTViewCountLimit", resourceCulture);
        
        internal static string RSK_AllowEditPatientName => ResourceManager.GetString("RSK_AllowEditPatientName", resourceCulture);
        
        internal static string RSK_AllowUpdateADTtoPatientResults => ResourceManager.GetString("RSK_AllowUpdateADTtoPatientResults", resourceCulture);
        
        internal static string RSK_AnalyteResultExtractCountLimit => ResourceManager.GetString("RSK_AnalyteResultExtractCountLimit", resourceCulture);
        
        internal static string RSK_ASTMSerialAllowableInactivityPeriod => ResourceManager.GetString("RSK_ASTMSerialAllowableInactivityPeriod", resourceCulture);
        
        internal static string RSK_AuditTrailUpToDateRange => ResourceManager.GetString("RSK_AuditTrailUpToDateRange", resourceCulture);
        
        internal static string RSK_AuditTrailViewMaxCount => ResourceManager.GetString("RSK_AuditTrailViewMaxCount", resourceCulture);
        
        internal static string RSK_AutoReleaseDefaultRecord => ResourceManager.GetString("RSK_AutoReleaseDefaultRecord", resourceCulture);
        
        internal static string RSK_BACKUP => ResourceManager.GetString("RSK_BACKUP", resourceCulture);
        
        internal static string RSK_CartridgeLotQCEnabled => ResourceManager.GetString("RSK_CartridgeLotQCEnabled", resourceCulture);
        
        internal static string RSK_CertificateExpirationWarning => ResourceManager.GetString("RSK_CertificateExpirationWarning", resourceCulture);
        
        internal static string RSK_CertificateTemporaryExtensionInterval => ResourceManager.GetString("RSK_CertificateTemporaryExtensionInterval", resourceCulture);
        
        internal static string RSK_CertificationEmail => ResourceManager.GetString("RSK_CertificationEmail", resourceCulture);
        
        internal static string RSK_CertifyInterval => ResourceManager.GetString("RSK_CertifyInterval", resourceCulture);
        
        internal static string RSK_CompleteCartridgeLotDownloadInterval => ResourceManager.GetString("RSK_CompleteCartridgeLotDownloadInterval", resourceCulture);
        
        internal static string RSK_CompleteCartridgeLotDownloadIntervalHelp => ResourceManager.GetString("RSK_CompleteCartridgeLotDownloadIntervalHelp", resourceCulture);
        
        internal static string RSK_CompleteOperatorDownloadInterval => ResourceManager.GetString("RSK_CompleteOperatorDownloadInterval", resourceCulture);
        
        internal static string RSK_CompletePatientADTDownloadInterval => ResourceManager.GetString("RSK_CompletePatientADTDownloadInterval", resourceCulture);
        
        internal static string RSK_ConnectRetriesDefault => ResourceManager.GetString("RSK_ConnectRetriesDefault", resourceCulture);
        
        internal static string RSK_ConnectTimeoutDefault => ResourceManager.GetString("RSK_ConnectTimeoutDefault", resourceCulture);
        
        internal static string RSK_Contact1Email => ResourceManager.GetString("RSK_Contact1Email", resourceCulture);
        
        internal static string RSK_Contact1Name => ResourceManager.GetString("RSK_Contact1Name", resourceCulture);
        
        internal static string RSK_Contact1Phone => ResourceManager.GetString("RSK_Contact1Phone", resourceCulture);
        
        internal static string RSK_Contact1Title => ResourceManager.GetString("RSK_Contact1Title", resourceCulture);
        
        internal static string RSK_Contact2Email => ResourceManager.GetString("RSK_Contact2Email", resourceCulture);
        
        internal static string RSK_Contact2name => ResourceManager.GetString("RSK_Contact2name", resourceCulture);
        
        internal static string RSK_Contact2Phone => ResourceManager.GetString("RSK_Contact2Phone", resourceCulture);
        
        internal static string RSK_Contact2Title => ResourceManager.GetString("RSK_Contact2Title", resourceCulture);
        
        internal static string RSK_Contact3Email => ResourceManager.GetString("RSK_Contact3Email", resourceCulture);
        
        internal static string RSK_Contact3Name => ResourceManager.GetString("RSK_Contact3Name", resourceCulture);
        
        internal static string RSK_Contact3Phone => ResourceManager.GetString("RSK_Contact3Phone", resourceCulture);
        
        internal static string RSK_Contact3Title => ResourceManager.GetString("RSK_Contact3Title", resourceCulture);
        
        internal static string RSK_Country => ResourceManager.GetString("RSK_Country", resourceCulture);
        
        internal static string RSK_CustomerID => ResourceManager.GetString("RSK_CustomerID", resourceCulture);
        
        internal static string RSK_DatabaseSizeReachedAlert => ResourceManager.GetString("RSK_DatabaseSizeReachedAlert", resourceCulture);
        
        internal static string RSK_DataDownloadGracePeriod => ResourceManager.GetString("RSK_DataDownloadGracePeriod", resourceCulture);
        
        internal static string RSK_DataTrimming => ResourceManager.GetString("RSK_DataTrimming", resourceCulture);
        
        internal static string RSK_days => ResourceManager.GetString("RSK_days", resourceCulture);
        
        internal static string RSK_DBBackPath => ResourceManager.GetString("RSK_DBBackPath", resourceCulture);
        
        internal static string RSK_DERecord => ResourceManager.GetString("RSK_DERecord", resourceCulture);
        
        internal static string RSK_DEsimulation => ResourceManager.GetString("RSK_DEsimulation", resourceCulture);
        
        internal static string RSK_Disabled => ResourceManager.GetString("RSK_Disabled", resourceCulture);
        
        internal static string RSK_DisplayDateFormatConfiguration => ResourceManager.GetString("RSK_DisplayDateFormatConfiguration", resourceCulture);
        
        internal static string RSK_DisplayTimeFormatConfiguration => ResourceManager.GetString("RSK_DisplayTimeFormatConfiguration", resourceCulture);
        
        internal static string RSK_DMAppsLogPath => ResourceManager.GetString("RSK_DMAppsLogPath", resourceCulture);
        
        internal static string RSK_DMImplGuideUrl => ResourceManager.GetString("RSK_DMImplGuideUrl", resourceCulture);
        
        internal static string RSK_DMRuleEngineRuntimeInterval => ResourceManager.GetString("RSK_DMRuleEngineRuntimeInterval", resourceCulture);
        
        internal static string RSK_DMSpecSheetUrl => ResourceManager.GetString("RSK_DMSpecSheetUrl", resourceCulture);
        
        internal static string RSK_DMUserManualUrl => ResourceManager.GetString("RSK_DMUserManualUrl", resourceCulture);
        
        internal static string RSK_DMWebAppLogPath => ResourceManager.GetString("RSK_DMWebAppLogPath", resourceCulture);
        
        internal static string RSK_DMWebsiteLogPath => ResourceManager.GetString("RSK_DMWebsiteLogPath", resourceCulture);
        
        internal static string RSK_DMWinAppLogPath => ResourceManager.GetString("RSK_DMWinAppLogPath", resourceCulture);
        
        internal static string RSK_DragonflyFulldownloadInterval => ResourceManager.GetString("RSK_DragonflyFulldownloadInterval", resourceCulture);
        
        internal static string RSK_DragonFlyReceiveTimeout => ResourceManager.GetString("RSK_DragonFlyReceiveTimeout", resourceCulture);
        
        internal static string RSK_DragonFlySendTimeout => ResourceManager.GetString("RSK_DragonFlySendTimeout", resourceCulture);
        
        internal static string RSK_English => ResourceManager.GetString("RSK_English", resourceCulture);
        
        internal static string RSK_FAIL => ResourceManager.GetString("RSK_FAIL", resourceCulture);
        
        internal static string RSK_French => ResourceManager.GetString("RSK_French", resourceCulture);
        
        internal static string RSK_GB => ResourceManager.GetString("RSK_GB", resourceCulture);
        
        internal static string RSK_German => ResourceManager.GetString("RSK_German", resourceCulture);
        
        internal static string RSK_HISAllowableInactivityPeriod => ResourceManager.GetString("RSK_HISAllowableInactivityPeriod", resourceCulture);
        
        internal static string RSK_HISConnected => ResourceManager.GetString("RSK_HISConnected", resourceCulture);
        
        internal static string RSK_IncrementalOperatorDownloadInterval => ResourceManager.GetString("RSK_IncrementalOperatorDownloadInterval", resourceCulture);
        
        internal static string RSK_IncrementalPatientADTDownloadInterval => ResourceManager.GetString("RSK_IncrementalPatientADTDownloadInterval", resourceCulture);
        
        internal static string RSK_InvalidPatientIDPattern => ResourceManager.GetString("RSK_InvalidPatientIDPattern", resourceCulture);
        
        internal static string RSK_ISAutoNotificationEmail => ResourceManager.GetString("RSK_ISAutoNotificationEmail", resourceCulture);
        
        internal static string RSK_iStatDEConnected => ResourceManager.GetString("RSK_iStatDEConnected", resourceCulture);
        
        internal static string RSK_iSTATDEEnabled => ResourceManager.GetString("RSK_iSTATDEEnabled", resourceCulture);
        
        internal static string RSK_iStatDEWebServiceHostName => ResourceManager.GetString("RSK_iStatDEWebServiceHostName", resourceCulture);
        
        internal static string RSK_iStatLocationsInstrumentsUploadInterval => ResourceManager.GetString("RSK_iStatLocationsInstrumentsUploadInterval", resourceCulture);
        
        internal static string RSK_iStatLocationsInstrumentsUploadTime => ResourceManager.GetString("RSK_iStatLocationsInstrumentsUploadTime", resourceCulture);
        
        internal static string RSK_iStatOperatorUploadInterval => ResourceManager.GetString("RSK_iStatOperatorUploadInterval", resourceCulture);
        
        internal static string RSK_iStatOperatorUploadTime => ResourceManager.GetString("RSK_iStatOperatorUploadTime", resourceCulture);
        
        internal static string RSK_iStatPatientUploadInterval => ResourceManager.GetString("RSK_iStatPatientUploadInterval", resourceCulture);
        
        internal static string RSK_iStatPatientUploadTime => ResourceManager.GetString("RSK_iStatPatientUploadTime", resourceCulture);
        
        internal static string RSK_Language => ResourceManager.GetString("RSK_Language", resourceCulture);
        
        internal static string RSK_Last14Days => ResourceManager.GetString("RSK_Last14Days", resourceCulture);
        
        internal static string RSK_Last2Days => ResourceManager.GetString("RSK_Last2Days", resourceCulture);
        
        internal static string RSK_LastMonth => ResourceManager.GetString("RSK_LastMonth", resourceCulture);
        
        internal static string RSK_LastWeek => ResourceManager.GetString("RSK_LastWeek", resourceCulture);
        
        internal static string RSK_LeveyJenningsPeriodType => ResourceManager.GetString("RSK_LeveyJenningsPeriodType", resourceCulture);
        
        internal static string RSK_LISAckEnhancedMode => ResourceManager.GetString("RSK_LISAckEnhancedMode", resourceCulture);
        
        internal static string RSK_LISAcknowledgementMode => ResourceManager.GetString("RSK_LISAcknowledgementMode", resourceCulture);
        
        internal static string RSK_LISAckOriginalMode => ResourceManager.GetString("RSK_LISAckOriginalMode", resourceCulture);
        
        internal static string RSK_LISAppTimeout => ResourceManager.GetString("RSK_LISAppTimeout", resourceCulture);
        
        internal static string RSK_LISCommunicationTimeout => ResourceManager.GetString("RSK_LISCommunicationTimeout", resourceCulture);
        
        internal static string RSK_LISConnected => ResourceManager.GetString("RSK_LISConnected", resourceCulture);
        
        internal static string RSK_ListReportCountLimit => ResourceManager.GetString("RSK_ListReportCountLimit", resourceCulture);
        
        internal static string RSK_LJPeriodType1 => ResourceManager.GetString("RSK_LJPeriodType1", resourceCulture);
        
        internal static string RSK_LJPeriodType2 => ResourceManager.GetString("RSK_LJPeriodType2", resourceCulture);
        
        internal static string RSK_LJPeriodType3 => ResourceManager.GetString("RSK_LJPeriodType3", resourceCulture);
        
        internal static string RSK_LowDiskSpaceAlertPercentage => ResourceManager.GetString("RSK_LowDiskSpaceAlertPercentage", resourceCulture);
        
        internal static string RSK_minutes => ResourceManager.GetString("RSK_minutes", resourceCulture);
        
        internal static string RSK_months => ResourceManager.GetString("RSK_months", resourceCulture);
        
        internal static string RSK_NativeLang => ResourceManager.GetString("RSK_NativeLang", resourceCulture);
        
        internal static string RSK_NoResponseFromHost => ResourceManager.GetString("RSK_NoResponseFromHost", resourceCulture);
        
        internal static string RSK_NotifyUsersRegardingISConnectionStatus => ResourceManager.GetString("RSK_NotifyUsersRegardingISConnectionStatus", resourceCulture);
        
        internal static string RSK_NotSelected => ResourceManager.GetString("RSK_NotSelected", resourceCulture);
        
        internal static string RSK_OCMEnabled => ResourceManager.GetString("RSK_OCMEnabled", resourceCulture);
        
        internal static string RSK_OperatorIDMaxLength => ResourceManager.GetString("RSK_OperatorIDMaxLength", resourceCulture);
        
        internal static string RSK_OperatorIDMinLength => ResourceManager.GetString("RSK_OperatorIDMinLength", resourceCulture);
        
        internal static string RSK_OperatorRetirementAge => ResourceManager.GetString("RSK_OperatorRetirementAge", resourceCulture);
        
        internal static string RSK_OrganizationName => ResourceManager.GetString("RSK_OrganizationName", resourceCulture);
        
        internal static string RSK_OutOfCriticalRange => ResourceManager.GetString("RSK_OutOfCriticalRange", resourceCulture);
        
        internal static string RSK_OutOfNormalRange => ResourceManager.GetString("RSK_OutOfNormalRange", resourceCulture);
        
        internal static string RSK_OutOfRangeAlertConfiguration => ResourceManager.GetString("RSK_OutOfRangeAlertConfiguration", resourceCulture);
        
        internal static string RSK_OutOfRangeAutoSend => ResourceManager.GetString("RSK_OutOfRangeAutoSend", resourceCulture);
        
        internal static string RSK_OutOfRangeHoldTime => ResourceManager.GetString("RSK_OutOfRangeHoldTime", resourceCulture);
        
        internal static string RSK_PASS => ResourceManager.GetString("RSK_PASS", resourceCulture);
        
        internal static string RSK_PasswordExpiresInDays => ResourceManager.GetString("RSK_PasswordExpiresInDays", resourceCulture);
        
        internal static string RSK_PatientDownloadTimingMode => ResourceManager.GetString("RSK_PatientDownloadTimingMode", resourceCulture);
        
        internal static string RSK_PatientIDMaxLength => ResourceManager.GetString("RSK_PatientIDMaxLength", resourceCulture);
        
        internal static string RSK_PatientIDMinLength => ResourceManager.GetString("RSK_PatientIDMinLength", resourceCulture);
        
        internal static string RSK_PLAY_ADT => ResourceManager.GetString("RSK_PLAY_ADT", resourceCulture);
        
        internal static string RSK_PredefinedComments => ResourceManager.GetString("RSK_PredefinedComments", resourceCulture);
        
        internal static string RSK_PredefinedCommentsAlert => ResourceManager.GetString("RSK_PredefinedCommentsAlert", resourceCulture);
        
        internal static string RSK_PredefinedCommentsCartridgeLot => ResourceManager.GetString("RSK_PredefinedCommentsCartridgeLot", resourceCulture);
        
        internal static string RSK_PredefinedCommentsCertificate => ResourceManager.GetString("RSK_PredefinedCommentsCertificate", resourceCulture);
        
        internal static string RSK_PredefinedCommentsDevice => ResourceManager.GetString("RSK_PredefinedCommentsDevice", resourceCulture);
        
        internal static string RSK_PredefinedCommentsOperator => ResourceManager.GetString("RSK_PredefinedCommentsOperator", resourceCulture);
        
        internal static string RSK_PredefinedCommentsQC => ResourceManager.GetString("RSK_PredefinedCommentsQC", resourceCulture);
        
        internal static string RSK_PredefinedCommentsTestResult => ResourceManager.GetString("RSK_PredefinedCommentsTestResult", resourceCulture);
        
        internal static string RSK_ProductID => ResourceManager.GetString("RSK_ProductID", resourceCulture);
        
        internal static string RSK_ProxyAddress => ResourceManager.GetString("RSK_ProxyAddress", resourceCulture);
        
        internal static string RSK_ProxyPassword => ResourceManager.GetString("RSK_ProxyPassword", resourceCulture);
        
        internal static string RSK_ProxyUsername => ResourceManager.GetString("RSK_ProxyUsername", resourceCulture);
        
        internal static string RSK_PVDataExtractEnabled => ResourceManager.GetString("RSK_PVDataExtractEnabled", resourceCulture);
        
        internal static string RSK_RecentCommentsCartridgeLot => ResourceManager.GetString("RSK_RecentCommentsCartridgeLot", resourceCulture);
        
        internal static string RSK_RecertifyInterval => ResourceManager.GetString("RSK_RecertifyInterval", resourceCulture);
        
        internal static string RSK_RECORD_ADT => ResourceManager.GetString("RSK_RECORD_ADT", resourceCulture);
        
        internal static string RSK_RecordDisplayCountLimit => ResourceManager.GetString("RSK_RecordDisplayCountLimit", resourceCulture);
        
        internal static string RSK_Records => ResourceManager.GetString("RSK_Records", resourceCulture);
        
        internal static string RSK_RecordWithInvalidPatientIDHoldTime => ResourceManager.GetString("RSK_RecordWithInvalidPatientIDHoldTime", resourceCulture);
        
        internal static string RSK_RepeatDetectedToRelease => ResourceManager.GetString("RSK_RepeatDetectedToRelease", resourceCulture);
        
        internal static string RSK_RepeatedTestHoldTime => ResourceManager.GetString("RSK_RepeatedTestHoldTime", resourceCulture);
        
        internal static string RSK_RepeatReleaseGracePeriod => ResourceManager.GetString("RSK_RepeatReleaseGracePeriod", resourceCulture);
        
        internal static string RSK_RESTORE => ResourceManager.GetString("RSK_RESTORE", resourceCulture);
        
        internal static string RSK_RetentionSize => ResourceManager.GetString("RSK_RetentionSize", resourceCulture);
        
        internal static string RSK_RquestTimeOut => ResourceManager.GetString("RSK_RquestTimeOut", resourceCulture);
        
        internal static string RSK_SendQCResultstoLIS => ResourceManager.GetString("RSK_SendQCResultstoLIS", resourceCulture);
        
        internal static string RSK_SendResponseTimeout => ResourceManager.GetString("RSK_SendResponseTimeout", resourceCulture);
        
        internal static string RSK_SendRetriesDefault => ResourceManager.GetString("RSK_SendRetriesDefault", resourceCulture);
        
        internal static string RSK_SendTimeoutDefault => ResourceManager.GetString("RSK_SendTimeoutDefault", resourceCulture);
        
        internal static string RSK_SerialNumber => ResourceManager.GetString("RSK_SerialNumber", resourceCulture);
        
        internal static string RSK_SessionTimeOut => ResourceManager.GetString("RSK_SessionTimeOut", resourceCulture);
        
        internal static string RSK_ShowAlertScreens => ResourceManager.GetString("RSK_ShowAlertScreens", resourceCulture);
        
        internal static string RSK_SIM_Endless_ADT => ResourceManager.GetString("RSK_SIM_Endless_ADT", resourceCulture);
        
        internal static string RSK_SimLISReject => ResourceManager.GetString("RSK_SimLISReject", resourceCulture);
        
        internal static string RSK_SkipSSLCertValidation => ResourceManager.GetString("RSK_SkipSSLCertValidation", resourceCulture);
        
        internal static string RSK_SP_path => ResourceManager.GetString("RSK_SP_path", resourceCulture);
        
        internal static string RSK_SP_ServerAddress => ResourceManager.GetString("RSK_SP_ServerAddress", resourceCulture);
        
        internal static string RSK_State_Province => ResourceManager.GetString("RSK_State-Province", resourceCulture);
        
        internal static string RSK_SupportADT => ResourceManager.GetString("RSK_SupportADT", resourceCulture);
        
        internal static string RSK_SupportconnectivityByHostName => ResourceManager.GetString("RSK_SupportconnectivityByHostName", resourceCulture);
        
        internal static string RSK_SupportGlobalOperatorList => ResourceManager.GetString("RSK_SupportGlobalOperatorList", resourceCulture);
        
        internal static string RSK_SupportLIS => ResourceManager.GetString("RSK_SupportLIS", resourceCulture);
        
        internal static string RSK_SuppressWarnMsg => ResourceManager.GetString("RSK_SuppressWarnMsg", resourceCulture);
        
        internal static string RSK_Swedish => ResourceManager.GetString("RSK_Swedish", resourceCulture);
        
        internal static string RSK_TestDownloadGracePeriod => ResourceManager.GetString("RSK_TestDownloadGracePeriod", resourceCulture);
        
        internal static string RSK_TestResultGlobalDatePeriodValue => ResourceManager.GetString("RSK_TestResultGlobalDatePeriodValue", resourceCulture);
        
        internal static string RSK_ThisMonth => ResourceManager.GetString("RSK_ThisMonth", resourceCulture);
        
        internal static string RSK_ThisWeek => ResourceManager.GetString("RSK_ThisWeek", resourceCulture);
        
        internal static string RSK_TimeIntervalToCheckAsynchrousDeviceDownloading => ResourceManager.GetString("RSK_TimeIntervalToCheckAsynchrousDeviceDownloading", resourceCulture);
    }
}
