-- The IVISDM_BCKUP_RESTORE_MGR database behind the model IVISDM_BCKUP_RESTORE_MGR (078): the backup and
-- restore history, the SysConfiguration settings, and the SQL Server Agent job views. There is no
-- SQL Server Agent here, so the job views list no jobs. Applied by Database/apply.sh.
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
