-- The IVISDM_BCKUP_RESTORE_MGR database behind the model IVISDM_BCKUP_RESTORE_MGR (078): the backup and
-- restore history, the SysConfiguration settings, and the views of the SQL Server Agent jobs. There
-- is no SQL Server Agent here, so the job views list no jobs. Applied by Database/apply.sh.
DROP DATABASE IF EXISTS IVISDM_BCKUP_RESTORE_MGR;
GO
CREATE DATABASE IVISDM_BCKUP_RESTORE_MGR;
GO
USE IVISDM_BCKUP_RESTORE_MGR;
GO
CREATE TABLE [dbo].[APOCDMDBRestoreHistory] (
    [RestoreHistoryPKID] int IDENTITY(1,1) NOT NULL,
    [TargetDatabase] nvarchar(max) NULL,
    [BackupType] nvarchar(max) NULL,
    [File] nvarchar(max) NULL,
    [RestoreDate] datetime2 NOT NULL DEFAULT GETDATE(),
    [UserId] nvarchar(max) NULL,
    PRIMARY KEY ([RestoreHistoryPKID])
);
GO
CREATE TABLE [dbo].[APOCDMDBackupHistory] (
    [BackupHistoryPkid] int IDENTITY(1,1) NOT NULL,
    [JobName] nvarchar(max) NULL,
    [CategoryName] nvarchar(max) NULL,
    [RunDateTime] datetime2 NULL,
    [Duration] time NOT NULL DEFAULT '00:00:00',
    [RunTime] time NOT NULL DEFAULT '00:00:00',
    [Status] nvarchar(max) NULL,
    [RunOutCome] nvarchar(max) NULL,
    [ServerName] nvarchar(max) NULL,
    [Step1Message] nvarchar(max) NULL,
    PRIMARY KEY ([BackupHistoryPkid])
);
GO
CREATE TABLE [dbo].[SysConfiguration] (
    [SysConfigPkid] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    PRIMARY KEY ([SysConfigPkid])
);
GO
CREATE VIEW [dbo].[DM_V_Jobs] AS
SELECT CAST(NULL AS uniqueidentifier) AS JobID, CAST(NULL AS nvarchar(128)) AS JobName, CAST(NULL AS tinyint) AS Enabled,
       CAST(NULL AS datetime2) AS Crated, CAST(NULL AS datetime2) AS Modified, CAST(NULL AS nvarchar(128)) AS CategoryName
WHERE 1 = 0;
GO
CREATE VIEW [dbo].[DM_V_Scheduled_Jobs] AS
SELECT CAST(NULL AS int) AS ScheduleId, CAST(NULL AS nvarchar(128)) AS JobName, CAST(NULL AS uniqueidentifier) AS JobID,
       CAST(NULL AS nvarchar(128)) AS CategoryName, CAST(NULL AS tinyint) AS JobEnabled, CAST(NULL AS datetime2) AS date_created,
       CAST(NULL AS nvarchar(128)) AS ScheduleName, CAST(NULL AS datetime2) AS ScheduleCreated, CAST(NULL AS int) AS FreqType,
       CAST(NULL AS int) AS ActiveStartDate, CAST(NULL AS int) AS ActiveStartTime, CAST(NULL AS int) AS ActiveEndDate,
       CAST(NULL AS int) AS ActiveEndTime, CAST(NULL AS int) AS NextRunDate, CAST(NULL AS int) AS NextRunTime, CAST(NULL AS int) AS freq_interval
WHERE 1 = 0;
GO
CREATE VIEW [dbo].[DM_V_Job_History] AS
SELECT CAST(NULL AS nvarchar(128)) AS JobName, CAST(NULL AS nvarchar(128)) AS CategoryName, CAST(NULL AS tinyint) AS Enabled,
       CAST(NULL AS datetime2) AS RunDateTime, CAST(NULL AS int) AS RunDate, CAST(NULL AS int) AS RunTime, CAST(NULL AS nvarchar(20)) AS Duration,
       CAST(NULL AS nvarchar(128)) AS ServerName, CAST(NULL AS nvarchar(20)) AS Status, CAST(NULL AS int) AS RetriesAttempted,
       CAST(NULL AS nvarchar(20)) AS RunOutCome, CAST(NULL AS nvarchar(max)) AS Step1Message
WHERE 1 = 0;
GO
