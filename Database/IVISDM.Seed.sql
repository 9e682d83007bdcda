-- The rows the code reads by name at start: the trial-licence state that LicenseMgr (034) reads and
-- that the first visit to the login page starts (not started here; no licence and no key are
-- seeded), and the language the web app runs in. Applied by Database/apply.sh.
USE IVISDM;
GO
INSERT INTO [dbo].[APOCSysConfig] ([Name], [Type], [ModuleName], [Visible], [CreateTime], [SequenceNum]) VALUES ('System', 'System', 'DM', 0, CURRENT_TIMESTAMP, NEWID());
GO
INSERT INTO [dbo].[APOCDMSysConfigValue] ([Name], [Value], [Visible], [HasSpecialChar], [Updatable], [CreateTime], [SequenceNum], [SysConfigPKID])
SELECT v.Name, v.Value, 0, 0, 0, CURRENT_TIMESTAMP, NEWID(), c.SysConfigPKID
FROM [dbo].[APOCSysConfig] c
CROSS JOIN (SELECT 'TrialLicenseStarted' AS Name, '0' AS Value UNION ALL SELECT 'TrialStartDate', '' UNION ALL SELECT 'TrialDateCode', ''
            UNION ALL SELECT 'Language', 'en-US') v
WHERE c.Name = 'System';
GO
USE IVISDM_BCKUP_RESTORE_MGR;
GO
INSERT INTO [dbo].[SysConfiguration] ([Name], [Value]) VALUES ('LockOutUsers', 'FALSE');
GO
