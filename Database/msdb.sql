-- The stand-in's msdb: the SQL Server Agent tables in which stubs/SMO keeps jobs, their steps and
-- categories, shared schedules, the schedules of each job with their next run, and the run history;
-- IVISDM_BCKUP_RESTORE_MGR's job views read them. Applied by Database/apply.sh.
DROP DATABASE IF EXISTS msdb;
GO
CREATE DATABASE msdb;
GO
USE msdb;
GO
CREATE TABLE dbo.syscategories (category_id int IDENTITY(1,1) PRIMARY KEY, name nvarchar(128) NOT NULL);
CREATE TABLE dbo.sysjobs (job_id uniqueidentifier PRIMARY KEY, name nvarchar(128) NOT NULL, enabled tinyint NOT NULL, category_id int NOT NULL,
    date_created datetime NOT NULL, date_modified datetime NOT NULL);
CREATE TABLE dbo.sysjobsteps (job_id uniqueidentifier NOT NULL, step_id int NOT NULL, step_name nvarchar(128) NOT NULL, subsystem nvarchar(40) NOT NULL,
    command nvarchar(max) NULL, on_success_action tinyint NOT NULL, on_fail_action tinyint NOT NULL, last_run_outcome int NOT NULL);
CREATE TABLE dbo.sysschedules (schedule_id int IDENTITY(1,1) PRIMARY KEY, name nvarchar(128) NOT NULL, enabled int NOT NULL, freq_type int NOT NULL,
    freq_interval int NOT NULL, freq_subday_type int NOT NULL, freq_subday_interval int NOT NULL, freq_relative_interval int NOT NULL,
    freq_recurrence_factor int NOT NULL, active_start_date int NOT NULL, active_end_date int NOT NULL, active_start_time int NOT NULL,
    active_end_time int NOT NULL, date_created datetime NOT NULL);
CREATE TABLE dbo.sysjobschedules (schedule_id int NOT NULL, job_id uniqueidentifier NOT NULL, next_run_date int NOT NULL, next_run_time int NOT NULL);
CREATE TABLE dbo.sysjobhistory (instance_id int IDENTITY(1,1) PRIMARY KEY, job_id uniqueidentifier NOT NULL, step_id int NOT NULL,
    step_name nvarchar(128) NOT NULL, message nvarchar(4000) NULL, run_status int NOT NULL, run_date int NOT NULL, run_time int NOT NULL,
    run_duration int NOT NULL);
GO
