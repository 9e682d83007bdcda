-- The IVISDM_BCKUP_RESTORE_MGR database behind the model IVISDM_BCKUP_RESTORE_MGR (078): the backup and
-- restore history, the SysConfiguration settings, and the views of the SQL Server Agent jobs, over the
-- stand-in's msdb (Database/msdb.sql), where stubs/SMO keeps them. Applied by Database/apply.sh.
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
SELECT j.job_id AS JobID, j.name AS JobName, j.enabled AS Enabled, CAST(j.date_created AS datetime2) AS Crated,
       CAST(j.date_modified AS datetime2) AS Modified, c.name AS CategoryName
FROM msdb.dbo.sysjobs j LEFT JOIN msdb.dbo.syscategories c ON c.category_id = j.category_id;
GO
CREATE VIEW [dbo].[DM_V_Scheduled_Jobs] AS
SELECT s.schedule_id AS ScheduleId, j.name AS JobName, j.job_id AS JobID, c.name AS CategoryName, j.enabled AS JobEnabled,
       CAST(j.date_created AS datetime2) AS date_created, s.name AS ScheduleName, CAST(s.date_created AS datetime2) AS ScheduleCreated,
       s.freq_type AS FreqType, s.active_start_date AS ActiveStartDate, s.active_start_time AS ActiveStartTime,
       s.active_end_date AS ActiveEndDate, s.active_end_time AS ActiveEndTime, js.next_run_date AS NextRunDate,
       js.next_run_time AS NextRunTime, s.freq_interval
FROM msdb.dbo.sysjobschedules js JOIN msdb.dbo.sysjobs j ON j.job_id = js.job_id JOIN msdb.dbo.sysschedules s ON s.schedule_id = js.schedule_id
LEFT JOIN msdb.dbo.syscategories c ON c.category_id = j.category_id;
GO
-- One row a run of a job: its outcome (step 0), with the message of its first step.
CREATE VIEW [dbo].[DM_V_Job_History] AS
SELECT j.name AS JobName, c.name AS CategoryName, j.enabled AS Enabled,
       DATEADD(second, (h.run_time / 10000) * 3600 + (h.run_time / 100 % 100) * 60 + h.run_time % 100, CAST(CAST(h.run_date AS char(8)) AS datetime2)) AS RunDateTime,
       h.run_date AS RunDate, h.run_time AS RunTime, CAST((h.run_duration / 10000) * 60 + h.run_duration / 100 % 100 AS nvarchar(20)) AS Duration,
       CAST(N'(local)' AS nvarchar(128)) AS ServerName,
       CAST(CASE h.run_status WHEN 1 THEN N'Succeeded' WHEN 0 THEN N'Failed' WHEN 3 THEN N'Canceled' ELSE N'Unknown' END AS nvarchar(20)) AS Status,
       0 AS RetriesAttempted,
       CAST(CASE h.run_status WHEN 1 THEN N'Succeeded' WHEN 0 THEN N'Failed' WHEN 3 THEN N'Canceled' ELSE N'Unknown' END AS nvarchar(20)) AS RunOutCome,
       (SELECT s.message FROM msdb.dbo.sysjobhistory s WHERE s.instance_id = (SELECT MAX(i.instance_id) FROM msdb.dbo.sysjobhistory i
            WHERE i.job_id = h.job_id AND i.step_id = 1 AND i.instance_id < h.instance_id)) AS Step1Message
FROM msdb.dbo.sysjobhistory h JOIN msdb.dbo.sysjobs j ON j.job_id = h.job_id LEFT JOIN msdb.dbo.syscategories c ON c.category_id = j.category_id
WHERE h.step_id = 0;
GO
