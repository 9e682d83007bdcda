-- The rows the code reads by name: the trial-licence state that LicenseMgr (034) reads and that the
-- first visit to the login page starts (not started here; no licence and no key are seeded), the
-- language the web app runs in, its session timeout (minutes), certification e-mails and SP agent
-- connection (off) that Global.asax reads, the password lifetime the login reads, the version whose features
-- the cache loads, the iSTAT DE connection state the dashboard shows (off), the backup folder (030;
-- its archive folder is the sibling db_archive) and who backed up last, whether cartridge lots track
-- QC (053's inventory detail), the row limit of the result searches (081), the months of test records kept
-- and trimmed at a time (040's trim range), the test types looked up
-- by name, and the administrator the web app is first signed in with. Applied by Database/apply.sh.
USE IVISDM;
GO
INSERT INTO [dbo].[APOCSysConfig] ([Name], [Type], [ModuleName], [Visible], [CreateTime], [SequenceNum]) VALUES ('System', 'System', 'DM', 0, CURRENT_TIMESTAMP, NEWID());
GO
INSERT INTO [dbo].[APOCDMSysConfigValue] ([Name], [Value], [Visible], [HasSpecialChar], [Updatable], [CreateTime], [SequenceNum], [SysConfigPKID])
SELECT v.Name, v.Value, 0, 0, 0, CURRENT_TIMESTAMP, NEWID(), c.SysConfigPKID
FROM [dbo].[APOCSysConfig] c
CROSS JOIN (SELECT 'TrialLicenseStarted' AS Name, '0' AS Value UNION ALL SELECT 'TrialStartDate', '' UNION ALL SELECT 'TrialDateCode', ''
            UNION ALL SELECT 'Language', 'en-US' UNION ALL SELECT 'PasswordExpiresInDays', '90'
            UNION ALL SELECT 'SessionTimeOut', '20' UNION ALL SELECT 'CertificationEmail', '0' UNION ALL SELECT 'SPConnectionEnabled', '0'
            UNION ALL SELECT 'VersionNumber', '3' UNION ALL SELECT 'iSTATDEEnabled', '0' UNION ALL SELECT 'iStatDEConnected', '0'
            UNION ALL SELECT 'DBBackupPath', '/var/tmp/ivisdm/backup' UNION ALL SELECT 'DBBackupBy', '' UNION ALL SELECT 'CartridgeLotQCEnabled', '1'
            UNION ALL SELECT 'RecordDisplayCountLimit', '1000'
            UNION ALL SELECT 'RetentionSize', '12' UNION ALL SELECT 'TrimmingSize', '1'
            -- the database edition the web app's start writes over (SQLEdition: not Express, so the reports
            -- and backups take the scheduler), the OCM and PV data extract options (off) and the report
            -- period that the reports menu (075) reads
            UNION ALL SELECT 'SQLEdition', 'Standard' UNION ALL SELECT 'OCMEnabled', '0' UNION ALL SELECT 'PVDataExtractEnabled', '0'
            UNION ALL SELECT 'PeriodDurationType', '102') v
WHERE c.Name = 'System';
GO
-- the test types the code looks up by name (081's filter preprocessor needs the first three)
INSERT INTO [dbo].[APOCTestType] ([Name], [Description], [Active], [CreateTime], [SequenceNum])
SELECT v.Name, v.Name, 1, CURRENT_TIMESTAMP, NEWID()
FROM (SELECT 'PROFICIENCY' AS Name UNION ALL SELECT 'CALVER_CONTROL' UNION ALL SELECT 'CONTROL' UNION ALL SELECT 'PATIENT'
      UNION ALL SELECT 'EQC' UNION ALL SELECT 'TRAINING' UNION ALL SELECT 'WHOLE_BLOOD_CONTROL') v;
GO
-- lookup rows the managers read by name: the device alert types the meter sessions, the device
-- list (043 DeviceManager) and 080's unmanaged-device monitor raise, the RCM tracking statuses of cartridge lots (052, 089, 038; the
-- names of TestRecordConstants.RCMTrackStatus_*, which the dashboard counts), and the flags the code names (TestRecordConstants:
-- the out of (critical) range flags the result screens filter on, the repeated-test, invalid patient
-- ID, user-rejected and LIS rejected/no response flags the persisters set), each with its flag type,
-- and the failed-QC flag QCTestRecordMgr sets (072), the one QC flag (FunctionType QC) the failed-QC
-- alert count filters on (034 GetFailedQCFilter); the flags but that one show on records (VisibleType
-- Record: 034 CountMgr counts each alert by its flag, FilterOutboundData lists them), that one in QC
INSERT INTO [dbo].[APOCDMAlert] ([Name], [Description], [Type], [CreateTime], [SequenceNum])
SELECT v.Name, v.Name, 'Device', CURRENT_TIMESTAMP, NEWID()
FROM (SELECT 'Not_communicating' AS Name UNION ALL SELECT 'Unassigned' UNION ALL SELECT 'CONNECTIVITY_ERR' UNION ALL SELECT 'TERMINATE_ERR'
      UNION ALL SELECT 'HEL_MSG_ERR' UNION ALL SELECT 'DST_MSG_ERR' UNION ALL SELECT 'EVS_MSG_ERR' UNION ALL SELECT 'OBS_MSG_ERR' UNION ALL SELECT 'DFE_MSG_ERR'
      UNION ALL SELECT 'SYS_MSG_ERR' UNION ALL SELECT 'PERSISTENCE_TESTRESULTS_ERR' UNION ALL SELECT 'PERSISTENCE_QCTESTRESULTS_ERR'
      UNION ALL SELECT 'DEVICE_NO_DOWNLOADING') v
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[APOCDMAlert] a WHERE a.[Name] = v.Name);
GO
INSERT INTO [dbo].[APOCRCMTrackingStatus] ([Name], [Description], [RSKey], [CreateTime], [SequenceNum])
SELECT v.Name, v.Name, v.Name, CURRENT_TIMESTAMP, NEWID()
FROM (SELECT 'Received' AS Name UNION ALL SELECT 'InitProgress' UNION ALL SELECT 'InitQCOnly' UNION ALL SELECT 'AcceptancePending'
      UNION ALL SELECT 'Accepted' UNION ALL SELECT 'PeriodicVerifyQC' UNION ALL SELECT 'GracePeriodQCVerify' UNION ALL SELECT 'GracePeriodQCOnly'
      UNION ALL SELECT 'RMTempExpQCOnly' UNION ALL SELECT 'ManufExpired' UNION ALL SELECT 'Quarantine' UNION ALL SELECT 'Rejected') v
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[APOCRCMTrackingStatus] t WHERE t.[Name] = v.Name);
GO
INSERT INTO [dbo].[APOCFlagType] ([Name], [Description], [CreateTime], [SequenceNum])
SELECT v.Name, v.Name, CURRENT_TIMESTAMP, NEWID() FROM (SELECT 'Range Flags' AS Name UNION ALL SELECT 'General_Flags' UNION ALL SELECT 'QC Flags') v
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[APOCFlagType] t WHERE t.[Name] = v.Name);
GO
INSERT INTO [dbo].[APOCFlag] ([Name], [Description], [Active], [FunctionType], [VisibleType], [CreateTime], [SequenceNum], [FlagTypePKID])
SELECT v.Name, v.Name, 1, CASE WHEN v.Type = 'QC Flags' THEN 'QC' END, CASE WHEN v.Type = 'QC Flags' THEN 'QC' ELSE 'Record' END, CURRENT_TIMESTAMP, NEWID(), t.FlagTypePKID
FROM (SELECT 'OutOfRange' AS Name, 'Range Flags' AS Type UNION ALL SELECT 'OutOfCriticalRange', 'Range Flags' UNION ALL SELECT 'QCFAILED', 'QC Flags'
      UNION ALL SELECT 'REPEATED_TEST', 'General_Flags' UNION ALL SELECT 'INVALID_PATIENTID', 'General_Flags' UNION ALL SELECT 'UserRejected', 'General_Flags'
      UNION ALL SELECT 'Rejected', 'General_Flags' UNION ALL SELECT 'NoResponse', 'General_Flags') v
JOIN [dbo].[APOCFlagType] t ON t.[Name] = v.Type
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[APOCFlag] f WHERE f.[Name] = v.Name);
-- the item flags the device persisters give a result's item by name (089 PiccoloTestItemPersister,
-- TestItemsPersister, ...: L, H, LL, HH), range flags on no record list, from which the record gets
-- OutOfRange or OutOfCriticalRange; the result screens show an item's worst flag (SeverityNumber) by
-- its DisplayText (089 TestRecordProcessor, 092 PatientDetailPanel: L, H, CL, CH)
INSERT INTO [dbo].[APOCFlag] ([Name], [Description], [Active], [DisplayText], [SeverityNumber], [CreateTime], [SequenceNum], [FlagTypePKID])
SELECT v.Name, v.Name, 1, v.DisplayText, v.Severity, CURRENT_TIMESTAMP, NEWID(), t.FlagTypePKID
FROM (SELECT 'LOW' AS Name, 'L' AS DisplayText, '1' AS Severity UNION ALL SELECT 'HIGH', 'H', '1'
      UNION ALL SELECT 'CRITICALLOW', 'CL', '2' UNION ALL SELECT 'CRITICALHIGH', 'CH', '2') v
JOIN [dbo].[APOCFlagType] t ON t.[Name] = 'Range Flags'
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[APOCFlag] f WHERE f.[Name] = v.Name);
GO
-- the administrator "admin" (SecurityConstant.User_Admin_Key) with the password Admin123, in the role
-- Administrator, for the membership application "/" of Web.config; the password is stored as its
-- format there says, hashed: SHA256 of the salt's bytes and the password in UTF-16. Its password
-- counts as never changed, so the first login asks for a new one (ChangePassword.aspx).
INSERT INTO [dbo].[aspnet_Applications] ([ApplicationName], [LoweredApplicationName]) VALUES ('/', '/');
GO
INSERT INTO [dbo].[aspnet_Users] ([ApplicationId], [UserName], [LoweredUserName], [IsAnonymous], [LastActivityDate])
SELECT [ApplicationId], 'admin', 'admin', 0, GETUTCDATE() FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = '/';
GO
INSERT INTO [dbo].[aspnet_Membership] ([UserId], [ApplicationId], [Password], [PasswordFormat], [PasswordSalt], [IsApproved], [IsLockedOut],
    [CreateDate], [LastLoginDate], [LastPasswordChangedDate], [LastLockoutDate], [FailedPasswordAttemptCount],
    [FailedPasswordAttemptWindowStart], [FailedPasswordAnswerAttemptCount], [FailedPasswordAnswerAttemptWindowStart])
SELECT [UserId], [ApplicationId], 'f981x4g0l0uurRxcII3uzKJjMaI1D4TrCZHUYntthAc=', 1, 'gTw/XRSd7P7qYy9+DTz0WQ==', 1, 0,
    [LastActivityDate], [LastActivityDate], [LastActivityDate], '1754-01-01', 0, '1754-01-01', 0, '1754-01-01'
FROM [dbo].[aspnet_Users] WHERE [LoweredUserName] = 'admin';
GO
-- The roles a user is given (094 SecurityConstants, 093 RoleFunctionDef): Administrator, POCC, Service, NurseMgr
INSERT INTO [dbo].[aspnet_Roles] ([ApplicationId], [RoleName], [LoweredRoleName])
SELECT a.[ApplicationId], r.Name, LOWER(r.Name) FROM [dbo].[aspnet_Applications] a
CROSS JOIN (SELECT 'Administrator' AS Name UNION ALL SELECT 'POCC' UNION ALL SELECT 'Service' UNION ALL SELECT 'NurseMgr') r
WHERE a.[LoweredApplicationName] = '/';
GO
INSERT INTO [dbo].[aspnet_UsersInRoles] ([UserId], [RoleId])
SELECT u.[UserId], r.[RoleId] FROM [dbo].[aspnet_Users] u CROSS JOIN [dbo].[aspnet_Roles] r
WHERE u.[LoweredUserName] = 'admin' AND r.[LoweredRoleName] = 'administrator';
GO
-- the organization at the top of the location tree (059 LoadOrganization: the location of type
-- "Organization"), location 1, which the alert views and the certification tree start from when no
-- location is given (092 MainPanel, 097, 067), and the parent type of the facilities
INSERT INTO [dbo].[APOCLocationType] ([IsBase], [CreateTime], [Name], [Description], [SequenceNum]) VALUES (1, CURRENT_TIMESTAMP, 'Organization', 'Organization', NEWID());
INSERT INTO [dbo].[APOCLocation] ([CreateTime], [Active], [Name], [Description], [SequenceNum], [LocationTypePKID])
SELECT CURRENT_TIMESTAMP, 1, 'Home', 'Home', NEWID(), MIN([LocationTypePKID]) FROM [dbo].[APOCLocationType] WHERE [Name] = 'Organization';
GO
-- the location a device that registers itself is placed at (043 SetNewDeviceAttrib by its name,
-- GetSelfRegisteredTemporaryDevice as location 2), a facility under the organization
IF NOT EXISTS (SELECT 1 FROM [dbo].[APOCLocationType] WHERE [Name] = 'Facility')
INSERT INTO [dbo].[APOCLocationType] ([IsBase], [CreateTime], [Name], [Description], [SequenceNum], [LocationTypeParentPKID])
SELECT 1, CURRENT_TIMESTAMP, 'Facility', 'Facility', NEWID(), MIN([LocationTypePKID]) FROM [dbo].[APOCLocationType] WHERE [Name] = 'Organization';
GO
IF NOT EXISTS (SELECT 1 FROM [dbo].[APOCLocation] WHERE [Name] = 'Unassigned')
INSERT INTO [dbo].[APOCLocation] ([CreateTime], [Active], [Name], [Description], [SequenceNum], [LocationTypePKID], [LocationParentPKID])
SELECT CURRENT_TIMESTAMP, 1, 'Unassigned', 'Unassigned', NEWID(), (SELECT MIN([LocationTypePKID]) FROM [dbo].[APOCLocationType] WHERE [Name] = 'Facility'), MIN([LocationPKID])
FROM [dbo].[APOCLocation] WHERE [Name] = 'Home';
GO
-- the report periods a saved report view may run over (the codes 034's ReportPeriodTypeMgr computes)
INSERT INTO [dbo].[APOCSysConfigValueOption] ([IsDefault], [Value], [CreateTime], [Name], [Description], [SequenceNum], [SysConfigValuePKID])
SELECT CASE WHEN o.Value = '102' THEN 1 ELSE 0 END, o.Value, CURRENT_TIMESTAMP, o.Name, o.Name, NEWID(), v.SysConfigValuePKID
FROM [dbo].[APOCDMSysConfigValue] v
CROSS JOIN (SELECT '100' AS Value, 'LastWholeWeek' AS Name UNION ALL SELECT '101', 'LastWholeMonth' UNION ALL SELECT '102', 'LastSevenDays'
            UNION ALL SELECT '103', 'LastThirtyDays' UNION ALL SELECT '104', 'QuarterToDate') o
WHERE v.Name = 'PeriodDurationType';
GO
-- the operator role USER (OperatorRoleType.USER) that an operator first named by a device's
-- result is given (089's operator persisters), and the device models a device that registers itself
-- by its first session is filed under (043 GetDFDeviceBySerialNo: the ASTM piccolo driver's, the
-- Dragonfly connectivity's)
INSERT INTO [dbo].[APOCRole] ([Active], [CreateTime], [Name], [Description]) VALUES ('Y', CURRENT_TIMESTAMP, 'USER', 'USER');
INSERT INTO [dbo].[APOCDeviceModel] ([CreateTime], [Active], [Managed], [Name], [Description])
VALUES (CURRENT_TIMESTAMP, 1, 1, 'piccolo xpress', 'piccolo xpress'), (CURRENT_TIMESTAMP, 1, 1, 'i-STAT500', 'i-STAT500');
-- the model whose operator list the i-STAT/DE link sends (066 LoadOperatorCertifcation4DE) and whose
-- certifications the operator upload imports (048 CDSCertificationLoader), as 125's data set has it
-- (DBInitData/DeviceModels.txt; by its SequenceNum 125 skips it on a rerun)
INSERT INTO [dbo].[APOCDeviceModel] ([CreateTime], [Active], [Managed], [Name], [Description], [SequenceNum])
VALUES (CURRENT_TIMESTAMP, 1, 0, 'i-STAT300', 'i-STAT300', '1b0f694e-e8fb-4f69-825b-eb75012a8be4');
GO
-- the department type, the child type of a facility (059 LocationMgr.AddData gives a location added
-- under a facility the type whose parent is the facility's; 125's LocationTypes.txt names it)
INSERT INTO [dbo].[APOCLocationType] ([IsBase], [CreateTime], [Name], [Description], [SequenceNum], [LocationTypeParentPKID])
SELECT 0, CURRENT_TIMESTAMP, 'Dept', 'Department', NEWID(), MIN([LocationTypePKID]) FROM [dbo].[APOCLocationType] WHERE [Name] = 'Facility';
-- the area type under a department, which the location upload looks up by its Description (048
-- ExcelLocationLoader) and the location tree shows (060)
INSERT INTO [dbo].[APOCLocationType] ([IsBase], [CreateTime], [Name], [Description], [SequenceNum], [LocationTypeParentPKID])
SELECT 0, CURRENT_TIMESTAMP, 'Ward', 'Ward', NEWID(), MIN([LocationTypePKID]) FROM [dbo].[APOCLocationType] WHERE [Name] = 'Dept';
-- the days before a certification's expiry from which it shows as due (066 GetDueDate), and the days
-- an extension adds to a certification's expiry (067 OCMDataSource.UpdateExtension)
INSERT INTO [dbo].[APOCDMSysConfigValue] ([Name], [Value], [Visible], [HasSpecialChar], [Updatable], [CreateTime], [SequenceNum], [SysConfigPKID])
SELECT v.Name, '30', 0, 0, 1, CURRENT_TIMESTAMP, NEWID(), c.[SysConfigPKID] FROM [dbo].[APOCSysConfig] c
CROSS JOIN (SELECT 'CertificationExpireWarning' AS Name UNION ALL SELECT 'ExpirationExtensionInterval') v WHERE c.[Name] = 'System';
GO
-- the system settings the code reads by name beside those above: the dashboard's and result screens'
-- default date period (034 GetDefaultGlobalDateRange: the default option of TestResultGlobalDatePeriodValue,
-- the codes of 034 GlobalDateMgr, the labels its RSK_ keys), whether patients are kept here (069: Patient
-- Add/Update exist when ADTSupported is 1), the defaults of a new LIS/HIS link (036 InfoSys GetDefaultValues;
-- those of 021 HL7ConfigurationDO and 020's reply timeout, seconds), the product serial number a
-- registration sends (083), the days after discharge an ADT patient is kept (080), the patients the
-- ADT list shows at most (069; 10000, the default its tooltip names), whether data
-- trimming runs (040; 0: off until set on the settings screen, which then shows its parameters) and the
-- time of day 080's trim check runs at (DataTrimmingCommand), the
-- hours without a download before a device shows as not downloaded (043, 034, 044, 097; their fallback
-- 24), and the i-STAT/DE link's (035, 036, 055): the host:port of its web service (the stand-in
-- stubs/iSTATDE on this machine), and the DE's version and patient list settings, which the link
-- writes over with the DE's own on each connect (none and 0 until then; 068 caps the patient list
-- it uploads at iStatMaximumPatientList per facility), and the longest operator ID the certification and
-- competency uploads take (048; 42, the default its tooltip names), the shortest and longest patient ID
-- a stored result takes without the flag INVALID_PATIENTID, which keeps it from the LIS (089
-- IsPatientIDValidFormat; 1 and 20 until set on the settings screen), and the bytes a Dragonfly
-- session (045) reckons for each operator and patient of a list it sends, by which it splits the
-- list into messages the device takes (1000, as 012's ConnectorParameters reckon a meter's)
INSERT INTO [dbo].[APOCDMSysConfigValue] ([Name], [Value], [Visible], [HasSpecialChar], [Updatable], [CreateTime], [SequenceNum], [SysConfigPKID])
SELECT v.Name, v.Value, 0, 0, 1, CURRENT_TIMESTAMP, NEWID(), c.[SysConfigPKID] FROM [dbo].[APOCSysConfig] c
CROSS JOIN (SELECT 'TestResultGlobalDatePeriodValue' AS Name, '103' AS Value UNION ALL SELECT 'ADTSupported', '1'
            UNION ALL SELECT 'ConnectRetries', '3' UNION ALL SELECT 'ConnectTimeout', '30' UNION ALL SELECT 'SendRetries', '3'
            UNION ALL SELECT 'SendTimeout', '5' UNION ALL SELECT 'SendResponseTimeout', '15' UNION ALL SELECT 'SerialNumber', ''
            UNION ALL SELECT 'ADTAge', '30' UNION ALL SELECT 'TrimmingEnabled', '0' UNION ALL SELECT 'TrimmingScheduledTime', '02:00'
            UNION ALL SELECT 'DataDownloadGracePeriod', '24' UNION ALL SELECT 'ADTViewCountLimit', '10000'
            UNION ALL SELECT 'iStatDEWebServiceHostName', 'localhost:8095' UNION ALL SELECT 'iStatDEVersion', ''
            UNION ALL SELECT 'iStatPatientIdentifier', '' UNION ALL SELECT 'iStatPatientMinimumUpdateInterval', '0'
            UNION ALL SELECT 'iStatPatientLeadingTruncateDigits', '' UNION ALL SELECT 'iStatPatientTrailingTruncateDigits', ''
            UNION ALL SELECT 'iStatMaximumPatientList', '0' UNION ALL SELECT 'OperatorIDMaxLength', '42'
            UNION ALL SELECT 'PatientIDMinLength', '1' UNION ALL SELECT 'PatientIDMaxLength', '20'
            UNION ALL SELECT 'DFSizeEstimateOfEachOperatorInBytes', '1000' UNION ALL SELECT 'DFSizeEstimateOfEachPatientInBytes', '1000') v
WHERE c.[Name] = 'System';
INSERT INTO [dbo].[APOCSysConfigValueOption] ([IsDefault], [Value], [CreateTime], [Name], [Description], [SequenceNum], [SysConfigValuePKID])
SELECT CASE WHEN o.Value = v.Value THEN 1 ELSE 0 END, o.Value, CURRENT_TIMESTAMP, o.Name, 'RSK_' + o.Name, NEWID(), v.SysConfigValuePKID
FROM [dbo].[APOCDMSysConfigValue] v
CROSS JOIN (SELECT '101' AS Value, 'Today' AS Name UNION ALL SELECT '102', 'Last2Days' UNION ALL SELECT '103', 'LastWeek'
            UNION ALL SELECT '104', 'ThisWeek' UNION ALL SELECT '105', 'LastMonth' UNION ALL SELECT '106', 'ThisMonth') o
WHERE v.Name = 'TestResultGlobalDatePeriodValue';
GO
-- the settings screen (085 LoadAllConfig) lists the visible settings of a visible group by its module:
-- those a user sets, each labelled by its resource key (RSK_, tooltip RSK_Tooltip_), as a choice of
-- options (Select), a switch (bool, 1 on) or a value
UPDATE [dbo].[APOCSysConfig] SET [Visible] = 1 WHERE [Name] = 'System';
UPDATE [dbo].[APOCDMSysConfigValue] SET [Visible] = 1, [Updatable] = 1, [Description] = s.Label, [Tooltip] = s.Tooltip, [UIType] = s.UIType, [DataType] = s.DataType
FROM (SELECT 'PasswordExpiresInDays' AS Name, 'RSK_PasswordExpiresInDays' AS Label, 'RSK_Tooltip_PasswordExpiresInDays' AS Tooltip, 'Text' AS UIType, 'int' AS DataType
      UNION ALL SELECT 'SessionTimeOut', 'RSK_SessionTimeOut', 'RSK_Tooltip_SessionTimeOut', 'Text', 'int'
      UNION ALL SELECT 'RecordDisplayCountLimit', 'RSK_RecordDisplayCountLimit', 'RSK_Tooltip_RecordDisplayCountLimit', 'Text', 'int'
      UNION ALL SELECT 'CertificationEmail', 'RSK_CertificationEmail', 'RSK_Tooltip_CertificationEmail', 'CheckBox', 'bool'
      UNION ALL SELECT 'CartridgeLotQCEnabled', 'RSK_CartridgeLotQCEnabled', 'RSK_Tooltip_CartridgeLotQCEnabled', 'CheckBox', 'bool'
      UNION ALL SELECT 'OCMEnabled', 'RSK_OCMEnabled', 'RSK_Tooltip_OCMEnabled', 'CheckBox', 'bool'
      UNION ALL SELECT 'PVDataExtractEnabled', 'RSK_PVDataExtractEnabled', 'RSK_Tooltip_PVDataExtractEnabled', 'CheckBox', 'bool'
      UNION ALL SELECT 'iSTATDEEnabled', 'RSK_iSTATDEEnabled', 'RSK_Tooltip_iSTATDEEnabled', 'CheckBox', 'bool'
      UNION ALL SELECT 'TestResultGlobalDatePeriodValue', 'RSK_TestResultGlobalDatePeriodValue', 'RSK_Tooltip_TestResultGlobalDatePeriodValue', 'Select', 'string'
      UNION ALL SELECT 'ADTSupported', 'RSK_SupportADT', 'RSK_Tooltip_ADTSupported', 'CheckBox', 'bool'
      UNION ALL SELECT 'ADTAge', 'RSK_ADTAge', 'RSK_Tooltip_ADTAge', 'Text', 'int'
      UNION ALL SELECT 'TrimmingEnabled', 'RSK_TrimmingEnabled', 'RSK_Tooltip_TrimmingEnabled', 'CheckBox', 'bool'
      UNION ALL SELECT 'DataDownloadGracePeriod', 'RSK_DataDownloadGracePeriod', 'RSK_Tooltip_DataDownloadGracePeriod', 'Text', 'int'
      UNION ALL SELECT 'iStatDEWebServiceHostName', 'RSK_iStatDEWebServiceHostName', 'RSK_Tooltip_iStatDEWebServiceHostName', 'Text', 'string'
      UNION ALL SELECT 'OperatorIDMaxLength', 'RSK_OperatorIDMaxLength', 'RSK_Tooltip_OperatorIDMaxLength', 'Text', 'int'
      UNION ALL SELECT 'PatientIDMinLength', 'RSK_PatientIDMinLength', 'RSK_Tooltip_PatientIDMinLength', 'Text', 'int'
      UNION ALL SELECT 'PatientIDMaxLength', 'RSK_PatientIDMaxLength', 'RSK_Tooltip_PatientIDMaxLength', 'Text', 'int'
      UNION ALL SELECT 'ConnectRetries', 'RSK_ConnectRetriesDefault', NULL, 'Text', 'int'
      UNION ALL SELECT 'ConnectTimeout', 'RSK_ConnectTimeoutDefault', NULL, 'Text', 'int'
      UNION ALL SELECT 'SendRetries', 'RSK_SendRetriesDefault', NULL, 'Text', 'int'
      UNION ALL SELECT 'SendTimeout', 'RSK_SendTimeoutDefault', NULL, 'Text', 'int'
      UNION ALL SELECT 'SendResponseTimeout', 'RSK_SendResponseTimeout', NULL, 'Text', 'int'
      UNION ALL SELECT 'SerialNumber', 'RSK_SerialNumber', NULL, 'Text', 'string') s
WHERE s.Name = [APOCDMSysConfigValue].[Name];
GO
-- the canned comments (033): the recent comments of each type, kept by the comment commands as the
-- options of a setting recentcomments<type> (RecentComments), and the predefined comments of each type
-- as the options of a setting PredefinedComments<type>, entered on the settings screen (UpdateDropdownOptions)
INSERT INTO [dbo].[APOCSysConfig] ([Name], [Type], [ModuleName], [Visible], [CreateTime], [SequenceNum])
VALUES ('RecentComments', 'RecentComments', NULL, 0, CURRENT_TIMESTAMP, NEWID()),
       ('PredefinedComments', 'PredefinedComments', 'PredefinedComments', 1, CURRENT_TIMESTAMP, NEWID());
INSERT INTO [dbo].[APOCDMSysConfigValue] ([Name], [Value], [Visible], [HasSpecialChar], [Updatable], [UIType], [DataType], [Description], [Tooltip], [CreateTime], [SequenceNum], [SysConfigPKID])
SELECT 'PredefinedComments' + t.Name, NULL, 1, 0, 1, 'Select', 'string', 'RSK_PredefinedComments' + t.Name, 'RSK_Tooltip_PredefinedComments' + t.Name, CURRENT_TIMESTAMP, NEWID(), c.[SysConfigPKID]
FROM [dbo].[APOCSysConfig] c
CROSS JOIN (SELECT 'TestResult' AS Name UNION ALL SELECT 'QC' UNION ALL SELECT 'Device' UNION ALL SELECT 'Operator' UNION ALL SELECT 'CartridgeLot') t
WHERE c.[Name] = 'PredefinedComments';
INSERT INTO [dbo].[APOCDMSysConfigValue] ([Name], [Value], [Visible], [HasSpecialChar], [Updatable], [CreateTime], [SequenceNum], [SysConfigPKID])
SELECT 'recentcomments' + t.Name, NULL, 0, 0, 1, CURRENT_TIMESTAMP, NEWID(), c.[SysConfigPKID]
FROM [dbo].[APOCSysConfig] c
CROSS JOIN (SELECT 'TestResult' AS Name UNION ALL SELECT 'QC' UNION ALL SELECT 'Device' UNION ALL SELECT 'Operator' UNION ALL SELECT 'CartridgeLot') t
WHERE c.[Name] = 'RecentComments';
GO
-- the registration form's fields the system information screen reads by name (083 RegistrationDS:
-- the country and state or province a user chooses; no value until then), and the specimen types the
-- LOINC codes and the device models' specimen types are kept for (083 DataCodeDS; HL7 codes: blood,
-- arterial, venous and capillary blood, the "Bld" names 102's simulator picks from)
INSERT INTO [dbo].[APOCDMRegistration] ([Name], [Label], [UIType], [GroupNo], [OrderNo], [MinLength], [MaxLength], [IsNative], [CreateTime], [SequenceNum])
VALUES ('Country', 'RSK_Country', 'Select', 1, 1, 0, 100, 1, CURRENT_TIMESTAMP, NEWID()),
       ('State-Province', 'RSK_State-Province', 'Select', 1, 2, 0, 100, 1, CURRENT_TIMESTAMP, NEWID());
INSERT INTO [dbo].[APOCSpecimenType] ([Enable], [CreateTime], [Name], [Description], [SequenceNum])
VALUES (1, CURRENT_TIMESTAMP, 'Bld', 'Blood', NEWID()), (1, CURRENT_TIMESTAMP, 'BldA', 'Arterial blood', NEWID()),
       (1, CURRENT_TIMESTAMP, 'BldV', 'Venous blood', NEWID()), (1, CURRENT_TIMESTAMP, 'BldC', 'Capillary blood', NEWID());
GO
-- the LIS/HIS link setup wizard (036: InfoSysConfigUINavigation's tree from the options of type ISType
-- down their maps, GetNextStep/GetPrevStep, GetDropdownOptions, UIFactory): each setting type is the
-- name InformationSysMgr.Save reads the chosen or entered value by; the choices are Select options
-- (ISType LIS or HIS; Protocol HL7 or ASTM, HIS HL7 only; LinkType Network or Serial, HL7 Network
-- only; Channel Client, a link this side opens, or Server, one it listens for; HL7 result message
-- ORUR30 or ORUR31), the values Text options (named as the settings whose values are their defaults)
INSERT INTO [dbo].[APOCConnSettingType] ([Active], [CreateTime], [Name], [Description], [SequenceNum])
SELECT 1, CURRENT_TIMESTAMP, t.Name, t.Name, NEWID()
FROM (SELECT 'ISType' AS Name UNION ALL SELECT 'Protocol' UNION ALL SELECT 'LinkType' UNION ALL SELECT 'Channel' UNION ALL SELECT 'MessageType'
      UNION ALL SELECT 'ConnectivityName' UNION ALL SELECT 'ConnectivityDescription' UNION ALL SELECT 'HostAddress' UNION ALL SELECT 'Port'
      UNION ALL SELECT 'Login' UNION ALL SELECT 'Password' UNION ALL SELECT 'ComPort' UNION ALL SELECT 'BaudRate' UNION ALL SELECT 'Parity'
      UNION ALL SELECT 'ConnectRetries' UNION ALL SELECT 'ConnectTimeout' UNION ALL SELECT 'SendRetries' UNION ALL SELECT 'SendTimeout'
      UNION ALL SELECT 'SendResponseTimeout') t;
INSERT INTO [dbo].[APOCConSettingOption] ([Name], [Value], [Description], [UIType], [DefaultValue], [MinValue4Validation], [MaxValue4Validation], [CreateTime], [SequenceNum], [ConnSettingTypePKID])
SELECT o.Name, o.Name, o.Name, o.UIType, o.DefaultValue, o.MinValue, o.MaxValue, CURRENT_TIMESTAMP, NEWID(), t.ConnSettingTypePKID
FROM (SELECT 'LIS' AS Name, 'ISType' AS Type, 'Select' AS UIType, CAST(NULL AS nvarchar(20)) AS DefaultValue, CAST(NULL AS int) AS MinValue, CAST(NULL AS int) AS MaxValue
      UNION ALL SELECT 'HIS', 'ISType', 'Select', NULL, NULL, NULL
      UNION ALL SELECT 'HL7', 'Protocol', 'Select', NULL, NULL, NULL UNION ALL SELECT 'ASTM', 'Protocol', 'Select', NULL, NULL, NULL
      UNION ALL SELECT 'Network', 'LinkType', 'Select', NULL, NULL, NULL UNION ALL SELECT 'Serial', 'LinkType', 'Select', NULL, NULL, NULL
      UNION ALL SELECT 'Client', 'Channel', 'Select', NULL, NULL, NULL UNION ALL SELECT 'Server', 'Channel', 'Select', NULL, NULL, NULL
      UNION ALL SELECT 'ORUR30', 'MessageType', 'Select', NULL, NULL, NULL UNION ALL SELECT 'ORUR31', 'MessageType', 'Select', NULL, NULL, NULL
      UNION ALL SELECT 'ConnectivityName', 'ConnectivityName', 'Text', NULL, NULL, NULL
      UNION ALL SELECT 'ConnectivityDescription', 'ConnectivityDescription', 'Text', NULL, NULL, NULL
      UNION ALL SELECT 'HostAddress', 'HostAddress', 'Text', NULL, NULL, NULL UNION ALL SELECT 'Port', 'Port', 'Text', NULL, 1, 65535
      UNION ALL SELECT 'Login', 'Login', 'Text', NULL, NULL, NULL UNION ALL SELECT 'Password', 'Password', 'Text', NULL, NULL, NULL
      UNION ALL SELECT 'ComPort', 'ComPort', 'Text', '1', 1, 255 UNION ALL SELECT 'BaudRate', 'BaudRate', 'Text', '9600', 300, 115200
      UNION ALL SELECT 'Parity', 'Parity', 'Text', 'None', NULL, NULL
      UNION ALL SELECT 'ConnectRetries', 'ConnectRetries', 'Text', NULL, 0, 100 UNION ALL SELECT 'ConnectTimeout', 'ConnectTimeout', 'Text', NULL, 0, 3600
      UNION ALL SELECT 'SendRetries', 'SendRetries', 'Text', NULL, 0, 100 UNION ALL SELECT 'SendTimeout', 'SendTimeout', 'Text', NULL, 0, 3600
      UNION ALL SELECT 'SendResponseTimeout', 'SendResponseTimeout', 'Text', NULL, 0, 3600) o
JOIN [dbo].[APOCConnSettingType] t ON t.[Name] = o.Type;
INSERT INTO [dbo].[APOCConSettingOptionMap] ([CreateTime], [SequenceNum], [ConSettingOptionParentPKID], [ConSettingOptionChildPKID], [ConnSettingTypePKID])
SELECT CURRENT_TIMESTAMP, NEWID(), p.ConSettingOptionPKID, c.ConSettingOptionPKID, c.ConnSettingTypePKID
FROM (SELECT 'LIS' AS Parent, 'HL7' AS Child UNION ALL SELECT 'LIS', 'ASTM' UNION ALL SELECT 'HIS', 'HL7'
      UNION ALL SELECT 'HL7', 'Network' UNION ALL SELECT 'ASTM', 'Network' UNION ALL SELECT 'ASTM', 'Serial'
      UNION ALL SELECT 'Network', 'Client' UNION ALL SELECT 'Network', 'Server'
      UNION ALL SELECT 'Client', 'ConnectivityName' UNION ALL SELECT 'Client', 'ConnectivityDescription' UNION ALL SELECT 'Client', 'HostAddress'
      UNION ALL SELECT 'Client', 'Port' UNION ALL SELECT 'Client', 'Login' UNION ALL SELECT 'Client', 'Password'
      UNION ALL SELECT 'Client', 'ConnectRetries' UNION ALL SELECT 'Client', 'ConnectTimeout' UNION ALL SELECT 'Client', 'SendRetries'
      UNION ALL SELECT 'Client', 'SendTimeout' UNION ALL SELECT 'Client', 'SendResponseTimeout' UNION ALL SELECT 'Client', 'ORUR30' UNION ALL SELECT 'Client', 'ORUR31'
      UNION ALL SELECT 'Server', 'ConnectivityName' UNION ALL SELECT 'Server', 'ConnectivityDescription' UNION ALL SELECT 'Server', 'Port'
      UNION ALL SELECT 'Server', 'SendRetries' UNION ALL SELECT 'Server', 'SendTimeout' UNION ALL SELECT 'Server', 'SendResponseTimeout'
      UNION ALL SELECT 'Server', 'ORUR30' UNION ALL SELECT 'Server', 'ORUR31'
      UNION ALL SELECT 'Serial', 'ConnectivityName' UNION ALL SELECT 'Serial', 'ConnectivityDescription' UNION ALL SELECT 'Serial', 'ComPort'
      UNION ALL SELECT 'Serial', 'BaudRate' UNION ALL SELECT 'Serial', 'Parity' UNION ALL SELECT 'Serial', 'SendRetries'
      UNION ALL SELECT 'Serial', 'SendTimeout' UNION ALL SELECT 'Serial', 'SendResponseTimeout') m
JOIN [dbo].[APOCConSettingOption] p ON p.[Name] = m.Parent
JOIN [dbo].[APOCConSettingOption] c ON c.[Name] = m.Child;
GO
-- the colours a result label can take (084 AddLabel/EditLabel: a style of type Color whose content is the
-- colour's hex code, the first one when the chosen colour has none; AD1400 is the colour 034 SvgMgr
-- draws a label without one in)
INSERT INTO [dbo].[APOCLabelStyle] ([Type], [Content], [CreateTime], [Name], [Description], [SequenceNum])
VALUES ('Color', 'AD1400', CURRENT_TIMESTAMP, 'Red', 'Red', NEWID()), ('Color', 'FF5A00', CURRENT_TIMESTAMP, 'Orange', 'Orange', NEWID()),
       ('Color', 'ECAA00', CURRENT_TIMESTAMP, 'Yellow', 'Yellow', NEWID()), ('Color', '3DAF2C', CURRENT_TIMESTAMP, 'Green', 'Green', NEWID()),
       ('Color', '43A8C7', CURRENT_TIMESTAMP, 'Blue', 'Blue', NEWID());
GO
-- the device types (the device alert subscriptions are kept by type; names the code reads: iSTAT for
-- the i-STAT models (064), CytebexGlu for the glucose meters (043 gives their devices the model's
-- factory profile, 109 sends them the strips' lots)), the MeterCOM meter models Pegasus and Gemini
-- (109 CommonServerDataMgr, 061 DeviceModelName), the Bulldog analyzer IVIS-Hem (of Type Bulldog: 043
-- GetSelfRegisteredTemporaryDevice makes its devices by DM.BulldogDevice, whose connectivity is 032's;
-- 089 files a Bulldog result of an unknown device under it), and of each model whether its cartridge lots are
-- tracked (SupportRCM, off until set in the settings) and whether it takes configuration profiles
-- (SupportConfig: Pegasus, whose profiles 109 sends and whose ranges 109 DeviceRangeProcessor reads)
INSERT INTO [dbo].[APOCDeviceType] ([Active], [Type], [CreateTime], [Name], [Description], [SequenceNum])
VALUES (1, 'Analyzer', CURRENT_TIMESTAMP, 'iSTAT', 'i-STAT', NEWID()), (1, 'Meter', CURRENT_TIMESTAMP, 'CytebexGlu', 'Glucose meter', NEWID()),
       (1, 'Analyzer', CURRENT_TIMESTAMP, 'piccolo', 'piccolo', NEWID()), (1, 'Analyzer', CURRENT_TIMESTAMP, 'IVIS-Hem', 'IVIS-Hem', NEWID());
INSERT INTO [dbo].[APOCDeviceModel] ([CreateTime], [Active], [Managed], [Type], [Name], [Description])
VALUES (CURRENT_TIMESTAMP, 1, 1, 'Meter', 'Pegasus', 'Pegasus'), (CURRENT_TIMESTAMP, 1, 1, 'Meter', 'Gemini', 'Gemini'),
       (CURRENT_TIMESTAMP, 1, 1, 'Bulldog', 'IVIS-Hem', 'IVIS-Hem');
UPDATE [dbo].[APOCDeviceModel] SET [SupportRCM] = 0, [SupportConfig] = CASE WHEN [Name] = 'Pegasus' THEN 1 ELSE 0 END, [SupportControlRange] = 0,
    [DeviceTypePKID] = (SELECT MIN(t.[DeviceTypePKID]) FROM [dbo].[APOCDeviceType] t
                        WHERE t.[Name] = CASE WHEN [APOCDeviceModel].[Name] IN ('Pegasus', 'Gemini') THEN 'CytebexGlu'
                                              WHEN [APOCDeviceModel].[Name] = 'piccolo xpress' THEN 'piccolo'
                                              WHEN [APOCDeviceModel].[Name] = 'IVIS-Hem' THEN 'IVIS-Hem' ELSE 'iSTAT' END);
-- the Pegasus strips the meters report (061 MeterCOMConstants: CytebexGluStrip, CytebexKetoneStrip) and
-- the control solutions of its control lots (053 ControlDS: Glucose, Ketone)
INSERT INTO [dbo].[APOCCartridgeType] ([CreateTime], [Active], [Name], [Description], [SequenceNum], [DeviceModelPKID])
SELECT CURRENT_TIMESTAMP, 1, c.Name, c.Name, NEWID(), m.[DeviceModelPKID]
FROM (SELECT 'CytebexGluStrip' AS Name UNION ALL SELECT 'CytebexKetoneStrip') c
JOIN [dbo].[APOCDeviceModel] m ON m.[Name] = 'Pegasus';
INSERT INTO [dbo].[APOCControlType] ([Active], [RSKey], [CreateTime], [Name], [Description], [SequenceNum], [DeviceModelPKID])
SELECT 1, c.Name, CURRENT_TIMESTAMP, c.Name, c.Name, NEWID(), m.[DeviceModelPKID]
FROM (SELECT 'Glucose' AS Name UNION ALL SELECT 'Ketone') c
JOIN [dbo].[APOCDeviceModel] m ON m.[Name] = 'Pegasus';
INSERT INTO [dbo].[APOCControlTypeByCartridgeType] ([CreateTime], [SequenceNum], [CartridgeTypePKID], [ControlTypePKID])
SELECT CURRENT_TIMESTAMP, NEWID(), c.[CartridgeTypePKID], t.[ControlTypePKID]
FROM (SELECT 'CytebexGluStrip' AS Strip, 'Glucose' AS Control UNION ALL SELECT 'CytebexKetoneStrip', 'Ketone') x
JOIN [dbo].[APOCCartridgeType] c ON c.[Name] = x.Strip JOIN [dbo].[APOCControlType] t ON t.[Name] = x.Control;
-- the analytes the strips measure, by the names 061 ConvertAssayType2AnalyteName gives a MeterCOM result's
-- (GLU as 125's DBInitData/Analytes.txt has it; by its SequenceNum 125 skips it on a rerun), and each
-- strip's link to its analyte (109 ReagentMgr sends a strip lot with it)
INSERT INTO [dbo].[APOCAnalyte] ([Active], [ValueType], [CreateTime], [Name], [Description], [NickName], [SequenceNum])
VALUES (1, 'Numeric', CURRENT_TIMESTAMP, 'GLU', 'Glucose', 'Glu', '6f4f42a3-7f92-46c4-adb6-f9b0462d2382'),
       (1, 'Numeric', CURRENT_TIMESTAMP, 'Ketone', 'Ketone', 'Ketone', NEWID());
INSERT INTO [dbo].[APOCAnalyteByCartridgeType] ([CreateTime], [SequenceNum], [CartridgeTypePKID], [AnalytePKID])
SELECT CURRENT_TIMESTAMP, NEWID(), c.[CartridgeTypePKID], a.[AnalytePKID]
FROM (SELECT 'CytebexGluStrip' AS Strip, 'GLU' AS Analyte UNION ALL SELECT 'CytebexKetoneStrip', 'Ketone') x
JOIN [dbo].[APOCCartridgeType] c ON c.[Name] = x.Strip JOIN [dbo].[APOCAnalyte] a ON a.[Name] = x.Analyte;
GO
-- the configuration of a model that takes profiles (041's pages; 109): the status a category or profile
-- is published with (041 Constants.configstatus_Published), the category type and items of the
-- glucose ranges (the codes 109 DeviceRangeProcessor reads), and the factory-default profile of Pegasus
-- and of Gemini (109 InstMgr lists a meter without a profile of its own with its model's default)
-- with their factory values (mg/dL), the one the organization uses until it makes its own default
INSERT INTO [dbo].[APOCConfigStatus] ([Code], [CreateTime], [Name], [Description], [SequenceNum]) VALUES (1, CURRENT_TIMESTAMP, 'Published', 'Published', NEWID());
INSERT INTO [dbo].[APOCConfigCategoryItem] ([DisplayOrder], [CreateTime], [Name], [Description], [SequenceNum]) VALUES (1, CURRENT_TIMESTAMP, 'Analyte', 'Analyte', NEWID());
INSERT INTO [dbo].[APOCConfigItemGroup] ([DisplayOrder], [CreateTime], [Name], [Description], [SequenceNum]) VALUES (1, CURRENT_TIMESTAMP, 'Glucose', 'Glucose', NEWID());
INSERT INTO [dbo].[APOCDeviceTypeConfigItem] ([DeviceTypePKID], [ConfigCode], [KeyValueType], [UIType], [Min], [Max], [ColSpan], [IsRequired], [Active], [CreateTime], [Name], [Description], [SequenceNum])
SELECT t.[DeviceTypePKID], NULL, 'int', 'Text', 10, 600, 1, 1, 1, CURRENT_TIMESTAMP, i.Name, i.Description, NEWID()
FROM (SELECT 'CriticalRangeLow' AS Name, 'Critical range low' AS Description UNION ALL SELECT 'ActionRangeLow', 'Action range low'
      UNION ALL SELECT 'ActionRangeHigh', 'Action range high' UNION ALL SELECT 'CriticalRangeHigh', 'Critical range high') i
JOIN [dbo].[APOCDeviceType] t ON t.[Name] = 'CytebexGlu';
INSERT INTO [dbo].[APOCDeviceModelConfigItem] ([DisplayOrder], [CreateTime], [Name], [Description], [SequenceNum], [ConfigCategoryItemPKID], [ConfigItemGroupPKID], [DeviceModelPKID], [DeviceTypeConfigItemPKID])
SELECT ti.[DeviceTypeConfigItemPKID], CURRENT_TIMESTAMP, ti.[Name], ti.[Description], NEWID(), ci.[ConfigCategoryItemPKID], g.[ConfigItemGroupPKID], m.[DeviceModelPKID], ti.[DeviceTypeConfigItemPKID]
FROM [dbo].[APOCDeviceTypeConfigItem] ti
JOIN [dbo].[APOCDeviceModel] m ON m.[Name] IN ('Pegasus', 'Gemini')
JOIN [dbo].[APOCConfigCategoryItem] ci ON ci.[Name] = 'Analyte'
JOIN [dbo].[APOCConfigItemGroup] g ON g.[Name] = 'Glucose';
INSERT INTO [dbo].[APOCConfigCategoryHeader] ([Version], [Localize], [IsFactoryDefault], [UpdateTime], [CreateTime], [User], [Name], [Description], [SequenceNum], [ConfigCategoryItemPKID], [ConfigStatusPKID], [DeviceModelPKID])
SELECT 1, 0, 1, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, 'admin', 'Factory Default', 'Factory Default', NEWID(), ci.[ConfigCategoryItemPKID], st.[ConfigStatusPKID], m.[DeviceModelPKID]
FROM [dbo].[APOCConfigCategoryItem] ci JOIN [dbo].[APOCConfigStatus] st ON st.[Name] = 'Published' JOIN [dbo].[APOCDeviceModel] m ON m.[Name] IN ('Pegasus', 'Gemini')
WHERE ci.[Name] = 'Analyte';
INSERT INTO [dbo].[APOCConfigCategoryValue] ([InstCode], [DisplayValue], [AllowChangeState], [CreateTime], [SequenceNum], [ConfigCategoryHeaderPKID], [DeviceModelConfigItemPKID])
SELECT v.Value, v.Value, 1, CURRENT_TIMESTAMP, NEWID(), h.[ConfigCategoryHeaderPKID], mi.[DeviceModelConfigItemPKID]
FROM (SELECT 'CriticalRangeLow' AS Name, '40' AS Value UNION ALL SELECT 'ActionRangeLow', '70' UNION ALL SELECT 'ActionRangeHigh', '180'
      UNION ALL SELECT 'CriticalRangeHigh', '400') v
JOIN [dbo].[APOCDeviceModelConfigItem] mi ON mi.[Name] = v.Name
JOIN [dbo].[APOCConfigCategoryHeader] h ON h.[DeviceModelPKID] = mi.[DeviceModelPKID] AND h.[IsFactoryDefault] = 1;
INSERT INTO [dbo].[APOCConfigProfile] ([Version], [localize], [Type], [IsOrganizationDefault], [IsFactoryDefault], [UpdateTime], [CreateTime], [User], [Name], [Description], [SequenceNum], [ConfigStatusPKID], [DeviceModelPKID])
SELECT 1, 0, 'Profile', 1, 1, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, 'admin', 'Factory Default', 'Factory Default', NEWID(), st.[ConfigStatusPKID], m.[DeviceModelPKID]
FROM [dbo].[APOCConfigStatus] st JOIN [dbo].[APOCDeviceModel] m ON m.[Name] IN ('Pegasus', 'Gemini') WHERE st.[Name] = 'Published';
INSERT INTO [dbo].[APOCConfigProfileCategory] ([CreateTime], [SequenceNum], [ConfigCategoryHeaderPKID], [ConfigProfilePKID])
SELECT CURRENT_TIMESTAMP, NEWID(), h.[ConfigCategoryHeaderPKID], p.[ConfigProfilePKID]
FROM [dbo].[APOCConfigProfile] p JOIN [dbo].[APOCConfigCategoryHeader] h ON h.[DeviceModelPKID] = p.[DeviceModelPKID] AND h.[IsFactoryDefault] = 1
WHERE p.[IsFactoryDefault] = 1;
GO
-- the mail server the queued e-mails are sent through (009 EMailService: the one row; the sender is
-- Login@MailDomain): an SMTP server on this machine, port 25, no SSL; a user points it elsewhere on
-- the e-mail settings screen (046). And the e-mail templates the code takes by name: CERT (066, a
-- certification's status: {0} operator, {1} device model, {2} status, {3} expiry, {4} phase) and
-- DEVICENOTINPROD (009, a device out of production: {0} name, {1} serial number), and INVALID_OPERATORID
-- (092 CertificateMainPanel, the e-mail about an operator that the certification alerts view offers:
-- subject {0} operator ID, content {0} the operator's details, {1} the certifications, each in lines)
INSERT INTO [dbo].[APOCEMailService] ([MailServicePKID], [Login], [Password], [Port], [CreateTime], [MailFrom], [SSL], [MailDomain], [SMTPServer], [Retry], [Name], [Description], [SequenceNum])
VALUES (0, 'datamanager', '', 25, CURRENT_TIMESTAMP, 'datamanager@localhost', 0, 'localhost', 'localhost', 3, 'SMTP', 'SMTP', NEWID());
INSERT INTO [dbo].[APOCEmailTemplate] ([Subject], [Type], [Content], [CreateTime], [Name], [Description], [SequenceNum])
VALUES ('Certification', 'Certificate', 'The {1} certification of {0} is {2}: it expires on {3} ({4}).', CURRENT_TIMESTAMP, 'CERT', 'CERT', NEWID()),
       ('Device {0} not in production', 'Device', 'The device {0} (serial number {1}) is not in production.', CURRENT_TIMESTAMP, 'DEVICENOTINPROD', 'DEVICENOTINPROD', NEWID()),
       ('Certifications of operator {0}', 'Certificate', 'Operator:<br>{0}<br>Certifications:<br>{1}', CURRENT_TIMESTAMP, 'INVALID_OPERATORID', 'INVALID_OPERATORID', NEWID());
GO
-- the validation rules the upload loaders look up by ObjectName + ColName (048: ExcelLocationLoader's
-- LocationDOName, a location name of at most 20 characters as the location screen says; the operator
-- loaders' OperatorDOFirstName, OperatorDOLastName, OperatorDOMiddleName and OperatorDOWorkPhone), each a
-- string of at most StringLength characters
INSERT INTO [dbo].[APOCValidatorRule] ([IsFixed], [DataType], [StringLength], [Required], [CreateTime], [Name], [Description], [SequenceNum])
SELECT 0, 'string', r.Length, 0, CURRENT_TIMESTAMP, r.ObjectName + r.ColName, r.ObjectName + r.ColName, NEWID()
FROM (SELECT 'LocationDO' AS ObjectName, 'Name' AS ColName, 20 AS Length UNION ALL SELECT 'OperatorDO', 'FirstName', 50
      UNION ALL SELECT 'OperatorDO', 'LastName', 50 UNION ALL SELECT 'OperatorDO', 'MiddleName', 50 UNION ALL SELECT 'OperatorDO', 'WorkPhone', 20) r;
INSERT INTO [dbo].[APOCValidatorRuleMap] ([ObjectName], [ColName], [ApplyToAllRow], [CreateTime], [Name], [Description], [SequenceNum], [ValidatorRulePKID])
SELECT m.ObjectName, m.ColName, 1, CURRENT_TIMESTAMP, r.[Name], r.[Name], NEWID(), r.[ValidatorRulePKID]
FROM (SELECT 'LocationDO' AS ObjectName, 'Name' AS ColName UNION ALL SELECT 'OperatorDO', 'FirstName' UNION ALL SELECT 'OperatorDO', 'LastName'
      UNION ALL SELECT 'OperatorDO', 'MiddleName' UNION ALL SELECT 'OperatorDO', 'WorkPhone') m
JOIN [dbo].[APOCValidatorRule] r ON r.[Name] = m.ObjectName + m.ColName;
-- and the rules OperatorIDMinLength and PatientIDMinLength, whose upper bound the settings screen sets to
-- OperatorIDMaxLength or PatientIDMaxLength when that setting is saved, and PatientIDMaxLength, whose lower
-- bound it sets to PatientIDMinLength (084 SystemConfigMgr._UpdateValidationRuleInDatabaseAndCache)
INSERT INTO [dbo].[APOCValidatorRule] ([IsFixed], [DataType], [MaxInteger], [Required], [CreateTime], [Name], [Description], [SequenceNum])
VALUES (0, 'int', 42, 0, CURRENT_TIMESTAMP, 'OperatorIDMinLength', 'OperatorIDMinLength', NEWID()),
       (0, 'int', 20, 0, CURRENT_TIMESTAMP, 'PatientIDMinLength', 'PatientIDMinLength', NEWID());
INSERT INTO [dbo].[APOCValidatorRule] ([IsFixed], [DataType], [MinInteger], [Required], [CreateTime], [Name], [Description], [SequenceNum])
VALUES (0, 'int', 1, 0, CURRENT_TIMESTAMP, 'PatientIDMaxLength', 'PatientIDMaxLength', NEWID());
GO
-- the countries and their states or provinces the registration form offers (083 LoadCountryList,
-- LoadCountryStateMapping: a country has no parent, its states have it as parent)
INSERT INTO [dbo].[APOCDMCountryStateLookup] ([Label], [Type], [CreateTime], [Name], [Description], [SequenceNum])
VALUES ('United States', 'Country', CURRENT_TIMESTAMP, 'US', 'United States', NEWID()), ('Canada', 'Country', CURRENT_TIMESTAMP, 'CA', 'Canada', NEWID());
INSERT INTO [dbo].[APOCDMCountryStateLookup] ([Label], [Type], [CreateTime], [Name], [Description], [SequenceNum], [ParentPKID])
SELECT s.Label, 'State', CURRENT_TIMESTAMP, s.Name, s.Label, NEWID(), c.[CountryStateLookupPKID]
FROM (SELECT 'US' AS Country, 'AL' AS Name, 'Alabama' AS Label UNION ALL SELECT 'US', 'AK', 'Alaska' UNION ALL SELECT 'US', 'AZ', 'Arizona'
      UNION ALL SELECT 'US', 'AR', 'Arkansas' UNION ALL SELECT 'US', 'CA', 'California' UNION ALL SELECT 'US', 'CO', 'Colorado'
      UNION ALL SELECT 'US', 'CT', 'Connecticut' UNION ALL SELECT 'US', 'DE', 'Delaware' UNION ALL SELECT 'US', 'DC', 'District of Columbia'
      UNION ALL SELECT 'US', 'FL', 'Florida' UNION ALL SELECT 'US', 'GA', 'Georgia' UNION ALL SELECT 'US', 'HI', 'Hawaii'
      UNION ALL SELECT 'US', 'ID', 'Idaho' UNION ALL SELECT 'US', 'IL', 'Illinois' UNION ALL SELECT 'US', 'IN', 'Indiana'
      UNION ALL SELECT 'US', 'IA', 'Iowa' UNION ALL SELECT 'US', 'KS', 'Kansas' UNION ALL SELECT 'US', 'KY', 'Kentucky'
      UNION ALL SELECT 'US', 'LA', 'Louisiana' UNION ALL SELECT 'US', 'ME', 'Maine' UNION ALL SELECT 'US', 'MD', 'Maryland'
      UNION ALL SELECT 'US', 'MA', 'Massachusetts' UNION ALL SELECT 'US', 'MI', 'Michigan' UNION ALL SELECT 'US', 'MN', 'Minnesota'
      UNION ALL SELECT 'US', 'MS', 'Mississippi' UNION ALL SELECT 'US', 'MO', 'Missouri' UNION ALL SELECT 'US', 'MT', 'Montana'
      UNION ALL SELECT 'US', 'NE', 'Nebraska' UNION ALL SELECT 'US', 'NV', 'Nevada' UNION ALL SELECT 'US', 'NH', 'New Hampshire'
      UNION ALL SELECT 'US', 'NJ', 'New Jersey' UNION ALL SELECT 'US', 'NM', 'New Mexico' UNION ALL SELECT 'US', 'NY', 'New York'
      UNION ALL SELECT 'US', 'NC', 'North Carolina' UNION ALL SELECT 'US', 'ND', 'North Dakota' UNION ALL SELECT 'US', 'OH', 'Ohio'
      UNION ALL SELECT 'US', 'OK', 'Oklahoma' UNION ALL SELECT 'US', 'OR', 'Oregon' UNION ALL SELECT 'US', 'PA', 'Pennsylvania'
      UNION ALL SELECT 'US', 'RI', 'Rhode Island' UNION ALL SELECT 'US', 'SC', 'South Carolina' UNION ALL SELECT 'US', 'SD', 'South Dakota'
      UNION ALL SELECT 'US', 'TN', 'Tennessee' UNION ALL SELECT 'US', 'TX', 'Texas' UNION ALL SELECT 'US', 'UT', 'Utah'
      UNION ALL SELECT 'US', 'VT', 'Vermont' UNION ALL SELECT 'US', 'VA', 'Virginia' UNION ALL SELECT 'US', 'WA', 'Washington'
      UNION ALL SELECT 'US', 'WV', 'West Virginia' UNION ALL SELECT 'US', 'WI', 'Wisconsin' UNION ALL SELECT 'US', 'WY', 'Wyoming'
      UNION ALL SELECT 'CA', 'AB', 'Alberta' UNION ALL SELECT 'CA', 'BC', 'British Columbia' UNION ALL SELECT 'CA', 'MB', 'Manitoba'
      UNION ALL SELECT 'CA', 'NB', 'New Brunswick' UNION ALL SELECT 'CA', 'NL', 'Newfoundland and Labrador' UNION ALL SELECT 'CA', 'NS', 'Nova Scotia'
      UNION ALL SELECT 'CA', 'NT', 'Northwest Territories' UNION ALL SELECT 'CA', 'NU', 'Nunavut' UNION ALL SELECT 'CA', 'ON', 'Ontario'
      UNION ALL SELECT 'CA', 'PE', 'Prince Edward Island' UNION ALL SELECT 'CA', 'QC', 'Quebec' UNION ALL SELECT 'CA', 'SK', 'Saskatchewan'
      UNION ALL SELECT 'CA', 'YT', 'Yukon') s
JOIN [dbo].[APOCDMCountryStateLookup] c ON c.[Name] = s.Country AND c.[ParentPKID] IS NULL;
GO
-- the operator competency reference rows of the default model i-STAT500 (063 OCMDefaultConfig), which
-- no command writes: the criteria categories by the codes the tracker looks up (EventDataSource:
-- instrument, test result, external data and manual events; 064 credits a manual tracker entry under
-- ManualEvt), the subcategories by the event codes (EventDataType: the instrument's data form entries,
-- the training and QC results), each category's subcategories, and the attributes a criterion of a
-- subcategory is entered with (its Name and Revision, which 064 takes as the criterion's name and
-- version; a result's cartridge type, a choice of the i-STAT cartridge types matched with the result's),
-- named by their resource keys (OCM_<code>)
INSERT INTO [dbo].[APOCOCMCriteriaCategory] ([Code], [DeviceModelPKID], [CreateTime], [Active], [Name], [Description], [SequenceNum])
SELECT c.Code, m.[DeviceModelPKID], CURRENT_TIMESTAMP, 1, 'OCM_' + c.Code, 'OCM_' + c.Code, NEWID()
FROM (SELECT 'InstEvt' AS Code UNION ALL SELECT 'TestResultEvt' UNION ALL SELECT 'ExternalDataEvt' UNION ALL SELECT 'ManualEvt') c
JOIN [dbo].[APOCDeviceModel] m ON m.[Name] = 'i-STAT500';
INSERT INTO [dbo].[APOCOCMCriteriaSubCategory] ([Code], [DeviceModelPKID], [CreateTime], [Group], [Name], [Description], [SequenceNum])
SELECT s.Code, m.[DeviceModelPKID], CURRENT_TIMESTAMP, 1, 'OCM_' + s.Code, 'OCM_' + s.Code, NEWID()
FROM (SELECT 'RGC' AS Code UNION ALL SELECT 'DMO' UNION ALL SELECT 'DPO' UNION ALL SELECT 'LQC' UNION ALL SELECT 'QZC' UNION ALL SELECT 'RKC'
      UNION ALL SELECT 'RPC' UNION ALL SELECT 'AOP' UNION ALL SELECT 'TCC' UNION ALL SELECT 'ELS' UNION ALL SELECT 'ResultTRN' UNION ALL SELECT 'ResultQC') s
JOIN [dbo].[APOCDeviceModel] m ON m.[Name] = 'i-STAT500';
INSERT INTO [dbo].[APOCOCMCriteriaSubCatByCat] ([CreateTime], [SequenceNum], [OCMCriteriaCategoryPKID], [OCMCriteriaSubCategoryPKID])
SELECT CURRENT_TIMESTAMP, NEWID(), c.[OCMCriteriaCategoryPKID], s.[OCMCriteriaSubCategoryPKID]
FROM [dbo].[APOCOCMCriteriaSubCategory] s
JOIN [dbo].[APOCOCMCriteriaCategory] c ON c.[Code] = CASE WHEN s.[Code] IN ('ResultTRN', 'ResultQC') THEN 'TestResultEvt' ELSE 'InstEvt' END;
INSERT INTO [dbo].[APOCOCMCriteriaSubCatAttribute] ([Code], [MultiSelect], [OptionDOType], [CriteriaSubCategoryPKID], [ValueType], [CreateTime], [IsMappingKey], [DisplayOrder], [Name], [Description], [SequenceNum])
SELECT a.Name, '0', a.OptionDOType, s.[OCMCriteriaSubCategoryPKID], a.ValueType, CURRENT_TIMESTAMP, a.IsMappingKey, a.DisplayOrder, a.Name, a.Name, NEWID()
FROM [dbo].[APOCOCMCriteriaSubCategory] s
JOIN (SELECT 'Name' AS Name, CAST(NULL AS nvarchar(20)) AS OptionDOType, 'Text' AS ValueType, 0 AS IsMappingKey, 1 AS DisplayOrder, 0 AS Result
      UNION ALL SELECT 'Revision', NULL, 'Text', 0, 2, 0
      UNION ALL SELECT 'CartridgeType', 'CartridgeTypeDO', 'Select', 1, 3, 1) a
  ON a.Result = 0 OR s.[Code] IN ('ResultTRN', 'ResultQC');
-- the certification policy of i-STAT500 that the competency template export (305) and the competency
-- upload (048 ExcelCSVCompetencyLoader) take by its ID: the initial certification, with its competencies
-- (CompetencyDefDO by its code, CompetencyByPolicyDO), the columns the template adds after the operator's
-- (headed by the code, titled by the name) and the items of a certification's policy profile that the
-- upload marks complete from the column of that code: the training and the QC result (the codes of the
-- test result subcategories above)
INSERT INTO [dbo].[APOCCertPolicy] ([IsDefault], [Active], [IsInitialCert], [CreateTime], [Name], [Description], [SequenceNum], [DeviceModelPKID])
SELECT 1, 1, 1, CURRENT_TIMESTAMP, 'i-STAT500 Certification', 'i-STAT500 Certification', NEWID(), [DeviceModelPKID]
FROM [dbo].[APOCDeviceModel] WHERE [Name] = 'i-STAT500';
INSERT INTO [dbo].[APOCCompetencyDef] ([code], [ReadOnly], [Active], [CreateTime], [DeviceModelPKID], [Name], [Description], [SequenceNum])
SELECT d.Code, 0, 1, CURRENT_TIMESTAMP, m.[DeviceModelPKID], d.Name, d.Name, NEWID()
FROM (SELECT 'ResultTRN' AS Code, 'Training Result' AS Name UNION ALL SELECT 'ResultQC', 'QC Result') d
JOIN [dbo].[APOCDeviceModel] m ON m.[Name] = 'i-STAT500';
INSERT INTO [dbo].[APOCCompetencyByPolicy] ([CreateTime], [Name], [Description], [SequenceNum], [CertPolicyPKID], [CompetencyDefPKID])
SELECT CURRENT_TIMESTAMP, d.[Name], d.[Name], NEWID(), p.[CertPolicyPKID], d.[CompetencyDefPKID]
FROM [dbo].[APOCCompetencyDef] d JOIN [dbo].[APOCCertPolicy] p ON p.[DeviceModelPKID] = d.[DeviceModelPKID];
GO
USE IVISDM_BCKUP_RESTORE_MGR;
GO
INSERT INTO [dbo].[SysConfiguration] ([Name], [Value]) VALUES ('LockOutUsers', 'FALSE');
GO
