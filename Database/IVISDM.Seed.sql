-- The rows the code reads by name: the trial-licence state that LicenseMgr (034) reads and that the
-- first visit to the login page starts (not started here; no licence and no key are seeded), the
-- language the web app runs in, the row limit of the result searches (081), and the test types
-- looked up by name. Applied by Database/apply.sh.
USE IVISDM;
GO
INSERT INTO [dbo].[APOCSysConfig] ([Name], [Type], [ModuleName], [Visible], [CreateTime], [SequenceNum]) VALUES ('System', 'System', 'DM', 0, CURRENT_TIMESTAMP, NEWID());
GO
INSERT INTO [dbo].[APOCDMSysConfigValue] ([Name], [Value], [Visible], [HasSpecialChar], [Updatable], [CreateTime], [SequenceNum], [SysConfigPKID])
SELECT v.Name, v.Value, 0, 0, 0, CURRENT_TIMESTAMP, NEWID(), c.SysConfigPKID
FROM [dbo].[APOCSysConfig] c
CROSS JOIN (SELECT 'TrialLicenseStarted' AS Name, '0' AS Value UNION ALL SELECT 'TrialStartDate', '' UNION ALL SELECT 'TrialDateCode', ''
            UNION ALL SELECT 'Language', 'en-US'
            UNION ALL SELECT 'RecordDisplayCountLimit', '1000') v
WHERE c.Name = 'System';
GO
-- the test types the code looks up by name (081's filter preprocessor needs the first three)
INSERT INTO [dbo].[APOCTestType] ([Name], [Description], [Active], [CreateTime], [SequenceNum])
SELECT v.Name, v.Name, 1, CURRENT_TIMESTAMP, NEWID()
FROM (SELECT 'PROFICIENCY' AS Name UNION ALL SELECT 'CALVER_CONTROL' UNION ALL SELECT 'CONTROL' UNION ALL SELECT 'PATIENT'
      UNION ALL SELECT 'EQC' UNION ALL SELECT 'TRAINING' UNION ALL SELECT 'WHOLE_BLOOD_CONTROL') v;
GO
USE IVISDM_BCKUP_RESTORE_MGR;
GO
INSERT INTO [dbo].[SysConfiguration] ([Name], [Value]) VALUES ('LockOutUsers', 'FALSE');
GO
