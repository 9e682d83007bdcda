-- The IVISDM database: the tables behind the Entity Framework models EntityContext and DMModel (one
-- per entity set; key <Entity>PKID, foreign keys <x>PKID, as the hand-written SQL names them) and
-- the TORRELIX spellings that the hand-written SQL also uses for some of them, and the procedure that
-- 030's archive retrieve runs. Applied by Database/apply.sh; the database is made anew.
DROP DATABASE IF EXISTS IVISDM;
GO
CREATE DATABASE IVISDM;
GO
USE IVISDM;
GO
CREATE TABLE [dbo].[APOCAddress] (
    [AddressPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Street] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [StateProvince] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [Country] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCAnalyte] (
    [AnalytePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [NickName] nvarchar(max) NULL,
    [Active] bit NULL,
    [type] nvarchar(max) NULL,
    [ValueType] nvarchar(max) NULL,
    [AnalyteNumber] int NULL,
    [AnalyteOrder] int NULL,
    [InstrumentHigh] decimal(28,8) NULL,
    [InstrumentLow] decimal(28,8) NULL,
    [Status] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [AnalyteGroupOrder] int NULL,
    [ReportName] nvarchar(max) NULL,
    [Precision] int NULL,
    [LastModified] datetimeoffset NULL,
    [ReportOrder] int NULL,
    [AlternateNickName] nvarchar(max) NULL,
    [MeasurableHighLimit] decimal(28,8) NULL,
    [MeasurableLowLimit] decimal(28,8) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalyteGroupPKID] bigint NULL,
    [DevicePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCAnalyteByPanel] (
    [AnalyteByPanelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NULL,
    [AnalyteOrder] int NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [AnalyteGroupPKID] bigint NULL,
    [PanelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCAnalyteGroup] (
    [AnalyteGroupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [OrderNum] int NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCAnalyteUnitConfig] (
    [AnalyteUnitConfigPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [UnitPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertAdminConfig] (
    [CertAdminConfigPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CertValidDuration] datetime2 NULL,
    [WarningNotice] nvarchar(max) NULL,
    [WarningInterval] datetime2 NULL,
    [SupportLockout] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCertification] (
    [CertificationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Status] nvarchar(max) NULL,
    [UpdateTime] datetimeoffset NULL,
    [CUDCode] smallint NULL,
    [UserPKID] bigint NOT NULL DEFAULT 0,
    [StartDate] datetimeoffset NULL,
    [Lockout] bit NULL,
    [LastQCRunDate] datetimeoffset NULL,
    [ExpirationDate] datetimeoffset NULL,
    [GrantedExpirationDate] datetimeoffset NULL,
    [OriginalCertDate] datetimeoffset NULL,
    [LastAcquisitionTime] datetimeoffset NULL,
    [CertMethod] nvarchar(max) NULL,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [Deleted] bit NOT NULL DEFAULT 0,
    [DeleteTime] datetimeoffset NULL,
    [CartridgeTypeNames] nvarchar(max) NULL,
    [IsDefault] bit NOT NULL DEFAULT 0,
    [IsInitialCert] bit NOT NULL DEFAULT 0,
    [RolePKID] bigint NULL,
    [CertifiedBy] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCertTest] (
    [CertTestPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QuestionText] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CertificationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertTestOption] (
    [CertTestOptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OptionText] nvarchar(max) NULL,
    [IsCorrect] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CertTestPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCClinicalComment] (
    [ClinicalCommentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ClinicalComment] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [PatientADTPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCollectionSite] (
    [CollectionSitePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descripition] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCContact] (
    [ContactPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FirstName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [WorkPhone] nvarchar(max) NULL,
    [HomePhone] nvarchar(max) NULL,
    [MobilePhone] nvarchar(max) NULL,
    [IsPrimary] bit NULL,
    [Relationship] nvarchar(max) NULL,
    [LastModified] datetime2 NULL,
    [CreateTime] datetimeoffset NULL,
    [Email] nvarchar(max) NULL,
    [FunctionType] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AddressPKID] bigint NULL,
    [PatientPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDevice] (
    [DevicePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DeviceModelPKID] bigint NULL,
    [SerialID] nvarchar(max) NULL,
    [LocationPKID] bigint NULL,
    [OperationStartDate] datetime2 NULL,
    [InProduction] nvarchar(max) NULL,
    [DeviceRunHour] bigint NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [DeviceTestCount] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [LocationType] nvarchar(max) NULL,
    [Confirmed] bit NULL,
    [WorkStatus] nvarchar(max) NULL,
    [ReportingType] int NOT NULL DEFAULT 0,
    [Domain] nvarchar(max) NULL,
    [ComputerName] nvarchar(max) NULL,
    [ConnectionID] uniqueidentifier NULL,
    [Port] nvarchar(max) NULL,
    [SWVersion] nvarchar(max) NULL,
    [HWVersion] nvarchar(max) NULL,
    [OperationStatus] nvarchar(max) NULL,
    [ConditionStatus] nvarchar(max) NULL,
    [IEEEEUI] bigint NULL,
    [ConnectivityType] nvarchar(max) NULL,
    [ConnectorType] nvarchar(max) NULL,
    [Connected] tinyint NULL,
    [LastQCTime] datetimeoffset NULL,
    [LastDownloadTime] datetimeoffset NULL,
    [AutoPatientIDLastUsedNumber] nvarchar(max) NULL,
    [AutoPatientIDStartNumber] nvarchar(max) NULL,
    [WorkStatusChangeTime] datetimeoffset NULL,
    [InstallConfigProfileInfo] nvarchar(max) NULL,
    [FacilityPKID] bigint NULL,
    [DeptPKID] bigint NULL,
    [ConfigProfilePKID] bigint NULL,
    [ProfileAssigner] nvarchar(max) NULL,
    [ProfileUpdateTime] datetimeoffset NULL,
    [ProfileChangeEmailedToNurseMgr] bit NULL,
    [ProfileAssignerAcked] bit NULL,
    [PatientUpdateTime] datetimeoffset NULL,
    [PatientIDCRC] int NULL,
    [OperatorUpdateTime] datetimeoffset NULL,
    [OperatorIDCRC] int NULL,
    [LotListUpdateTime] datetimeoffset NULL,
    [MeterCannedCommentUpdateTime] datetimeoffset NULL,
    [MeterConfigUpdateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [LastDownloadLocationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDeviceComment] (
    [DeviceCommentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserComment] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [LoginName] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDeviceModel] (
    [DeviceModelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Type] nvarchar(max) NULL,
    [MaxMessageSize] bigint NULL,
    [ManufacturerName] nvarchar(max) NULL,
    [Timeout] bigint NULL,
    [DefaultPort] int NULL,
    [Protocol] nvarchar(max) NULL,
    [ConnectivityType] nvarchar(max) NULL,
    [ConnectorType] nvarchar(max) NULL,
    [SWVersion] nvarchar(max) NULL,
    [HWVersion] nvarchar(max) NULL,
    [Managed] bit NULL,
    [LJSDMultiple] tinyint NULL,
    [SupportRCM] bit NULL,
    [SupportConfig] bit NULL,
    [SupportControlRange] bit NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [DeviceTypePKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[TORRELIXException] (
    [ExceptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Annotation] nvarchar(max) NULL,
    [ActionOutcome] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL,
    [ExceptionDefPKID] bigint NULL,
    [OperatorPKID] bigint NULL,
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCExceptionDef] (
    [ExceptionDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [code] nvarchar(max) NULL,
    [RecommendedAction] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [SeverityDefPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[TORRELIXExtraItem] (
    [ExtraItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Value] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [TypeCode] int NULL,
    [DisplayName] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCFlag] (
    [FlagPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FlagNumber] bigint NULL,
    [DeviceModelName] nvarchar(max) NULL,
    [Active] bit NULL,
    [FunctionType] nvarchar(max) NULL,
    [VisibleType] nvarchar(max) NULL,
    [InterpretationResKey] nvarchar(max) NULL,
    [SeverityNumber] nvarchar(max) NULL,
    [DisplayText] nvarchar(max) NULL,
    [DescriptionResKey] nvarchar(max) NULL,
    [IsOperationLog] tinyint NULL,
    [IsExceptionLog] tinyint NULL,
    [PriorityNumber] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [FlagTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCFlagType] (
    [FlagTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FlagTypeNumber] int NULL,
    [FlagTypePriorityNumber] int NULL,
    [ResKey] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCImageComment] (
    [ImageCommentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ClinicalComment] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestItemImagePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCLocation] (
    [LocationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OCMInitialcertProfileID] bigint NULL,
    [OCMRecertProfileID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NULL,
    [Info] nvarchar(max) NULL,
    [Key] nvarchar(max) NULL,
    [ADTLocationName] nvarchar(max) NULL,
    [AllowDelete] bit NOT NULL DEFAULT 0,
    [LISForward] bit NULL,
    [LISForwardStartDate] datetime2 NULL,
    [TransferQC] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AddressPKID] bigint NULL,
    [InitOCMProfilePKID] bigint NULL,
    [LocationParentPKID] bigint NULL,
    [LocationTypePKID] bigint NULL,
    [RecertOCMProfilePKID] bigint NULL,
    [OCMProfilePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCLogMessage] (
    [LogMessagePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OperationCode] nvarchar(max) NULL,
    [TerseTextResID] bigint NULL,
    [TerseText] nvarchar(max) NULL,
    [VerboseText] nvarchar(max) NULL,
    [TroubleShooting] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCMaintenance] (
    [MaintenancePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Reason] nvarchar(max) NULL,
    [DownDate] datetime2 NULL,
    [Action] nvarchar(max) NULL,
    [UpRunDate] datetime2 NULL,
    [CreateTime] datetimeoffset NULL,
    [MaintenaceTypeId] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL,
    [MaintenanceTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCMaintenanceType] (
    [MaintenanceTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOperationLog] (
    [OperationLogPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [SeverityCode] nvarchar(max) NULL,
    [Category] nvarchar(max) NULL,
    [VerboseText] nvarchar(max) NULL,
    [TroubleShooting] nvarchar(max) NULL,
    [OperationLogSource] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL,
    [OperatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCPanel] (
    [PanelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Active] bit NULL,
    [AccessMask] int NULL,
    [TestServiceCode] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCPanelByRole] (
    [PanelByRolePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [PanelPKID] bigint NULL,
    [RolePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCPasswordHis] (
    [PasswordHisPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCPatient] (
    [PatientPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MedicalRecordID] nvarchar(max) NULL,
    [PatientKey] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [Gender] nvarchar(max) NULL,
    [Race] nvarchar(max) NULL,
    [BirthDate] datetime2 NULL,
    [HomePhone] nvarchar(max) NULL,
    [WorkPhone] nvarchar(max) NULL,
    [MobilePhone] nvarchar(max) NULL,
    [DataSource] nvarchar(max) NULL,
    [ReadOnly] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AddressPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCPatientContact] (
    [PatientContactPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FirstName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [PhoneNum1] nvarchar(max) NULL,
    [PhoneNum2] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AddressPKID] bigint NULL,
    [PatientPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCProcessingStatus] (
    [ProcessingStatusPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCQCAnalyteDef] (
    [QCAnalyteDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QCFileDefPKID] bigint NOT NULL DEFAULT 0,
    [ExpectedMean] decimal(28,8) NULL,
    [CreateTime] datetimeoffset NULL,
    [ExpectedLimitLow] decimal(28,8) NULL,
    [ExpectedLimitHigh] decimal(28,8) NULL,
    [Type] nvarchar(max) NULL,
    [User2SD] decimal(28,8) NULL,
    [UserMean] decimal(28,8) NULL,
    [status] bit NULL,
    [Unit] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [WestgardPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCQCFileDef] (
    [QCFileDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LotNum] nvarchar(max) NULL,
    [QCLevel] nvarchar(max) NULL,
    [ExpirationDate] datetimeoffset NULL,
    [Comments] nvarchar(max) NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [CLEWCode] nvarchar(max) NULL,
    [TestTypePKID] bigint NULL,
    [Manufacturer] nvarchar(max) NULL,
    [Scanned] bit NULL,
    [OriginalSampleID] nvarchar(max) NULL,
    [DeviceModelPKID] bigint NULL,
    [ControlSource] nvarchar(max) NULL,
    [CartridgeLotPKID] bigint NULL,
    [SoftwareVersion] nvarchar(max) NULL,
    [QCLevelPKID] bigint NULL,
    [LastModified] datetimeoffset NULL,
    [StandardDeviation] int NULL,
    [LocationPKID] bigint NULL,
    [ControlTypePKID] bigint NULL,
    [InServiceDate] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ReagentTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCQCRecord] (
    [QCRecordPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResultStatus] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [QCOriginalSampleID] nvarchar(max) NULL,
    [QCSampleSource] nvarchar(max) NULL,
    [QCSpecies] nvarchar(max) NULL,
    [IsOmitted] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [QCFileDefPKID] bigint NULL,
    [QCRecordGroupPKID] bigint NULL,
    [QCVialPKID] bigint NULL,
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCQCRecordGroup] (
    [QCRecordGroupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[TORRELIXRecordTransfer] (
    [RecordTransferPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TestRecordPKID] bigint NULL,
    [ReceiverName] nvarchar(max) NULL,
    [TransferMethod] nvarchar(max) NULL,
    [TransferDate] datetimeoffset NULL,
    [Acknowledge] nvarchar(max) NULL,
    [Success] bit NULL,
    [WaitingState] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [ReceivedMessage] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [RecordID] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OperatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCResultProcessing] (
    [ResultProcessingPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProcessingTime] datetimeoffset NULL,
    [ProcessingStatusID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRole] (
    [RolePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Active] nvarchar(max) NULL,
    [CertRequired] nvarchar(max) NULL,
    [PWPolicyRequired] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Status] nvarchar(max) NULL,
    [POCT1Code] int NULL,
    [DeviceRoleCode] int NULL,
    [DeviceRoleName] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [PasswordPolicyPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSample] (
    [SamplePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DilutionFactor] int NULL,
    [DrawTime] datetimeoffset NULL,
    [CreateTime] datetimeoffset NULL,
    [Annotation] nvarchar(max) NULL,
    [AccountNum] nvarchar(max) NULL,
    [SampleType] nvarchar(max) NULL,
    [CollectionSiteCode] nvarchar(max) NULL,
    [SpecimenType] nvarchar(max) NULL,
    [SampleID] nvarchar(max) NULL,
    [SampleOrigin] nvarchar(max) NULL,
    [PatientID] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OperatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSeverityDef] (
    [SeverityDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCSimulator] (
    [SimulatorPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SimulatorType] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCSimulatorAnalyteDef] (
    [SimulatorAnalyteDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExpectedMean] decimal(28,8) NULL,
    [ExpectedDeviation] decimal(28,8) NULL,
    [ExpectedLimit] decimal(28,8) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [SimulatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSimulatorRecord] (
    [SimulatorRecordPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LocationName] nvarchar(max) NULL,
    [MeasureStartTime] datetime2 NULL,
    [MeasureEndTime] datetime2 NULL,
    [ExecutionCompleteTime] datetime2 NULL,
    [SoftwareVersionNum] nvarchar(max) NULL,
    [AlgorithmVersionNum] nvarchar(max) NULL,
    [Sequence] int NULL,
    [Status] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [cartridgeLoadTime] datetime2 NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [SimulatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSimulatorRecordItem] (
    [SimulatorRecordItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QuantityValue] decimal(28,8) NULL,
    [QualityValue] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [SimulatorRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[TORRELIXTestItemFlag] (
    [TestItemFlagPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FlagPKID] bigint NOT NULL DEFAULT 0,
    [TestItemPKID] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Acknowledged] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCTestItemImage] (
    [TestItemImagePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateGenerated] datetime2 NULL,
    [ExternalURL] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestItemPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTestItemReplica] (
    [TestItemReplicaPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Value] decimal(28,8) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestItemPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTestRecord] (
    [TestRecordPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DevicePKID] bigint NULL,
    [OperatorPKID] bigint NULL,
    [OrderPKID] bigint NULL,
    [TransferMsg] nvarchar(max) NULL,
    [LISID] nvarchar(max) NULL,
    [MeasureEndTime] datetimeoffset NULL,
    [DeviceModelPKID] bigint NULL,
    [QCLevel] nvarchar(max) NULL,
    [SimulatorID] nvarchar(max) NULL,
    [TestLocation] nvarchar(max) NULL,
    [PatientPKID] bigint NULL,
    [TestTypePKID] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [FlagType] nvarchar(max) NULL,
    [TrainingMode] nvarchar(max) NULL,
    [HeightUnit] nvarchar(max) NULL,
    [WeightUnit] nvarchar(max) NULL,
    [OperatorCertified] bit NULL,
    [CartridgeLotPKID] bigint NULL,
    [CartridgeSerialsNum] nvarchar(max) NULL,
    [Weight] nvarchar(max) NULL,
    [Height] nvarchar(max) NULL,
    [OriginalPatientID] nvarchar(max) NULL,
    [PatientID] nvarchar(max) NULL,
    [PatientDataInputType] nvarchar(max) NULL,
    [PatientIDVerified] bit NULL,
    [OriginalOperatorID] nvarchar(max) NULL,
    [UserRejected] bit NULL,
    [CartridgeTypePKID] bigint NULL,
    [LocationPKID] bigint NULL,
    [InvalidOperator] bit NULL,
    [ReagentExpired] bit NULL,
    [Status] nvarchar(max) NULL,
    [StatusDecision] nvarchar(max) NULL,
    [FacilityPKID] bigint NULL,
    [DeptPKID] bigint NULL,
    [HasAlert] bit NULL,
    [PanelName] nvarchar(max) NULL,
    [TransferStatus] nvarchar(max) NULL,
    [LabelUIPKID] bigint NULL,
    [Reviewed] bit NULL,
    [TransferTime] datetimeoffset NULL,
    [Comment] nvarchar(max) NULL,
    [RecordKey] nvarchar(max) NULL,
    [OperatorDataInputType] nvarchar(max) NULL,
    [PatientFN] nvarchar(max) NULL,
    [PatientMN] nvarchar(max) NULL,
    [PatientLN] nvarchar(max) NULL,
    [Excluded] bit NULL,
    [Failed] bit NULL,
    [SampleID] nvarchar(max) NULL,
    [SampleOrigin] nvarchar(max) NULL,
    [OrderNumber] nvarchar(max) NULL,
    [ConfigProfileName] nvarchar(max) NULL,
    [SpecimenType] nvarchar(max) NULL,
    [Repeat] bit NULL,
    [PatientFullName] nvarchar(max) NULL,
    [ReagentValidated] bit NULL,
    [ReagentScanned] bit NOT NULL DEFAULT 0,
    [TestSubjectIDScanned] bit NOT NULL DEFAULT 0,
    [LISAckTime] datetimeoffset NULL,
    [MeterTempInRange] bit NOT NULL DEFAULT 0,
    [StripTempInRange] bit NOT NULL DEFAULT 0,
    [PatientDOB] datetime2 NULL,
    [HasStarCode] bit NULL,
    [Age] smallint NULL,
    [AgeUnit] nvarchar(max) NULL,
    [PatientLocation] nvarchar(max) NULL,
    [RepeatInGracePeriod] bit NOT NULL DEFAULT 0,
    [PatientGender] nvarchar(max) NULL,
    [PatientSex] nvarchar(max) NULL,
    [QCFileDefPKID] bigint NULL,
    [FacilityLocation4LIS] nvarchar(max) NULL,
    [TestLocation4LIS] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgePKID] bigint NULL,
    [MethodPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTestRecordFlag] (
    [TestRecordFlagPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FlagPKID] bigint NOT NULL DEFAULT 0,
    [TestRecordPKID] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Corrected] bit NULL,
    [Acknowledged] bit NULL,
    [Reviewer] nvarchar(max) NULL,
    [ErrorID] nvarchar(max) NULL,
    [ServiceID] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ReferenceRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTestRecordStatus] (
    [TestRecordStatusPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TestRecordPKID] bigint NULL,
    [ProcessingStatusPKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCTestType] (
    [TestTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Chartable] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCTrainingMaterial] (
    [TrainingMaterialPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SectionText] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CertificationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCUnit] (
    [UnitPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ConvertFactor] decimal(28,8) NULL,
    [CreateTime] datetimeoffset NULL,
    [Status] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [UnitTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCUnitType] (
    [UnitTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [ReadOnly] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCTestItem] (
    [TestItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AnalytePKID] bigint NOT NULL DEFAULT 0,
    [TestRecordPKID] bigint NOT NULL DEFAULT 0,
    [QuantityValue] decimal(28,8) NULL,
    [ReportedQuantityValue] decimal(28,8) NULL,
    [Interpretation] nvarchar(max) NULL,
    [DisplayName] nvarchar(max) NULL,
    [QualityValue] nvarchar(max) NULL,
    [ReportedQualityValue] nvarchar(max) NULL,
    [MethodCode] nvarchar(max) NULL,
    [SpecialValue] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [UnitLabel] nvarchar(max) NULL,
    [ReportedUnitLabel] nvarchar(max) NULL,
    [SpecialValueType] nvarchar(max) NULL,
    [IsRequested] bit NULL,
    [AppliedAnalyteRangeLimit] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [InterpretationCode] nvarchar(max) NULL,
    [RefLow] nvarchar(max) NULL,
    [RefHigh] nvarchar(max) NULL,
    [RefCLow] nvarchar(max) NULL,
    [RefCHigh] nvarchar(max) NULL,
    [RefMLow] nvarchar(max) NULL,
    [RefMHigh] nvarchar(max) NULL,
    [CriticalTest] bit NULL,
    [AppliedQCAnalyteRangeLimit] nvarchar(max) NULL,
    [BackendStatus] nvarchar(max) NULL,
    [IntQCL1Status] nvarchar(max) NULL,
    [IntQCL2Status] nvarchar(max) NULL,
    [IntQCL3Status] nvarchar(max) NULL,
    [Notes] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[TORRELIXTestAnnotation] (
    [TestAnnotationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FromDevice] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [InputPhase] nvarchar(max) NULL,
    [LISComment] nvarchar(max) NULL,
    [Code] nvarchar(max) NULL,
    [Chartable] bit NULL,
    [Value] nvarchar(max) NULL,
    [FlagForReview] bit NULL,
    [CommentatorName] nvarchar(max) NULL,
    [Source] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCUnitDef] (
    [UnitDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCMethod] (
    [MethodPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Enable] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCartridge] (
    [CartridgePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Barcode] nvarchar(max) NULL,
    [CartridgeLotPKID] bigint NULL,
    [SerialNum] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [ImagePath] nvarchar(max) NULL,
    [ChamberHeight] nvarchar(max) NULL,
    [IsUsed] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCartridgeLot] (
    [CartridgeLotPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LotNum] nvarchar(max) NULL,
    [PurchaseVolume] int NULL,
    [UnscannedTestCount] int NULL,
    [ScannedTestCount] int NULL,
    [ExpirationDate] datetimeoffset NULL,
    [ManufactureDate] datetimeoffset NULL,
    [InventoryLevel] nvarchar(max) NULL,
    [ManufactureLocation] nvarchar(max) NULL,
    [UpdateTime] datetimeoffset NULL,
    [CUDCODE] int NULL,
    [Comment] nvarchar(max) NULL,
    [cartridgeTypePKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [ReceivingDate] datetimeoffset NULL,
    [ReceivingLocation] nvarchar(max) NULL,
    [RCMStatus] nvarchar(max) NULL,
    [RecerverName] nvarchar(max) NULL,
    [UDExpirationDate] datetimeoffset NULL,
    [RCMCreditWindowStartDTT] datetime2 NULL,
    [NextQCDueDate] datetimeoffset NULL,
    [InitialPassDate] datetimeoffset NULL,
    [InServiceDate] datetimeoffset NULL,
    [LastQCPassDate] datetimeoffset NULL,
    [ReceivingTemperatureStrip] nvarchar(max) NULL,
    [Active] bit NULL,
    [Enabled] bit NULL,
    [ManufactureID] nvarchar(max) NULL,
    [ProductID] nvarchar(max) NULL,
    [FluidCode] nvarchar(max) NULL,
    [SensorCode] nvarchar(max) NULL,
    [LowStartLimit] nvarchar(max) NULL,
    [LowEndLimit] nvarchar(max) NULL,
    [NormalStartLimit] nvarchar(max) NULL,
    [NormalEndLimit] nvarchar(max) NULL,
    [HighStartLimit] nvarchar(max) NULL,
    [HighEndLimit] nvarchar(max) NULL,
    [RCMTrackingStatusPKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [LocationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCartridgeType] (
    [CartridgeTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NULL,
    [DisplayOrder] int NULL,
    [IsOTE] bit NULL,
    [RepeatHoldMint] int NULL,
    [RepeatHoldTimeUnit] nvarchar(max) NULL,
    [GracePeriodHours] int NULL,
    [RCMSchedule] nvarchar(max) NULL,
    [QCDueWarning] int NULL,
    [InitialQCTimeWindow] int NULL,
    [CartridgeTypeID] int NULL,
    [Code] nvarchar(max) NULL,
    [PanelID] nvarchar(max) NULL,
    [AfterInitialPassAction] nvarchar(max) NULL,
    [RCMNotificationEmailList] nvarchar(max) NULL,
    [RCMWarningEmailList] nvarchar(max) NULL,
    [TestingDueTime] nvarchar(max) NULL,
    [TemperatureMonitorRequired] bit NULL,
    [RCMInitialCriteriaSetupActive] bit NULL,
    [RCMPeriodicCriteriaSetupActive] bit NULL,
    [LocalizeName] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL,
    [MethodPKID] bigint NULL,
    [ReagentTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCAnalyteByOrder] (
    [AnalyteByOrderPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertAutoCriteria] (
    [CertAutoCriteriaPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CriteiaValue] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [cartridgeTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertificationAuditLog] (
    [CertificationAuditLogPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Action] nvarchar(max) NULL,
    [Annotation] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOperatorGroup] (
    [OperatorGroupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOperatorUIPreference] (
    [OperatorUIPreferencePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCPrivilege] (
    [PrivilegePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCWestgard] (
    [WestgardPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Rule1of2s] bit NULL,
    [Rule1of3s] bit NULL,
    [Rule2of2s] bit NULL,
    [RuleRof4s] bit NULL,
    [Rule32of2s] bit NULL,
    [Rule4of1s] bit NULL,
    [Rule10x] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOrder] (
    [OrderPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AccessionNum] nvarchar(max) NULL,
    [SampleID] nvarchar(max) NULL,
    [PatientID] nvarchar(max) NULL,
    [MedicalRecordID] nvarchar(max) NULL,
    [OrderType] nvarchar(max) NULL,
    [OrderProviderID] nvarchar(max) NULL,
    [ServiceProviderName] nvarchar(max) NULL,
    [UniversalServiceID] nvarchar(max) NULL,
    [TestServiceCode] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OrderPhysicianPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCPatientADT] (
    [PatientADTPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PatientID] nvarchar(max) NULL,
    [PriorPatientID] nvarchar(max) NULL,
    [MedicalRecordID] nvarchar(max) NULL,
    [PatientKey] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [Gender] nvarchar(max) NULL,
    [Race] nvarchar(max) NULL,
    [BirthDate] datetime2 NULL,
    [Height] int NULL,
    [HeightUnit] nvarchar(max) NULL,
    [Weight] int NULL,
    [WeightUnit] nvarchar(max) NULL,
    [HomePhone] nvarchar(max) NULL,
    [WorkPhone] nvarchar(max) NULL,
    [MobilePhone] nvarchar(max) NULL,
    [FacilityPKID] bigint NULL,
    [FacilityLocationName] nvarchar(max) NULL,
    [DeptLocationName] nvarchar(max) NULL,
    [BuildingName] nvarchar(max) NULL,
    [Floor] nvarchar(max) NULL,
    [Room] nvarchar(max) NULL,
    [Bed] nvarchar(max) NULL,
    [AdmissionDate] datetimeoffset NULL,
    [DischargeDate] datetimeoffset NULL,
    [ClinicalAssessment] nvarchar(max) NULL,
    [Deleted] bit NULL,
    [IsActive] nvarchar(max) NULL,
    [MsgType] nvarchar(max) NULL,
    [LogMsg] nvarchar(max) NULL,
    [DataSource] nvarchar(max) NULL,
    [CUDCode] smallint NULL,
    [CreateTime] datetimeoffset NULL,
    [UpdateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AddressPKID] bigint NULL,
    [PhysicianPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConnectionStatus] (
    [ConnectionStatusPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Connected] nvarchar(max) NULL,
    [LastConnectedTime] datetime2 NULL,
    [TimeStamp] varbinary(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDataDownLoad] (
    [DataDownLoadPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DevicePKID] bigint NULL,
    [Type] nvarchar(max) NULL,
    [UpdateTime] datetime2 NULL,
    [TimeStamp] varbinary(max) NULL,
    [FullOperatorDownload] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOperatorGroupByOperator] (
    [OperatorGroupByOperatorPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OperatorPKID] bigint NULL,
    [OperatorGroupPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSimulatorExtraItem] (
    [SimulatorExtraItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Value] nvarchar(max) NULL,
    [TypeCode] int NULL,
    [TimeStamp] varbinary(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [SimulatorRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCLocationType] (
    [LocationTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsBase] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [LocationTypeParentPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCAnalyteRange] (
    [AnalyteRangePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Gender] nvarchar(max) NULL,
    [StartAge] datetimeoffset NULL,
    [EndAge] datetimeoffset NULL,
    [CreateTime] datetimeoffset NULL,
    [Status] nvarchar(max) NULL,
    [GeneralDefault] bit NULL,
    [MaleDefault] bit NULL,
    [FemaleDefault] bit NULL,
    [Key] nvarchar(max) NULL,
    [LastModified] datetimeoffset NULL,
    [StartAgeYears] int NULL,
    [StartAgeMonths] int NULL,
    [StartAgeDays] int NULL,
    [EndAgeYears] int NULL,
    [EndAgeMonths] int NULL,
    [EndAgeDays] int NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL,
    [TORRELIXDevicePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCAnalyteRangeLimit] (
    [AnalyteRangeLimitPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RangeType] nvarchar(max) NULL,
    [Low] decimal(28,8) NULL,
    [High] decimal(28,8) NULL,
    [Status] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [AnalyteRangePKID] bigint NULL,
    [UnitPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConsumption] (
    [ConsumptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ConsumeDate] datetime2 NULL,
    [Count] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeLotPKID] bigint NULL,
    [cartridgeTypePKID] bigint NULL,
    [ConsumptionTypePKID] bigint NULL,
    [DevicePKID] bigint NULL,
    [LocationPKID] bigint NULL,
    [TestTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConsumptionType] (
    [ConsumptionTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCInventoryAdmin] (
    [InventoryAdminPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [WarningLevel] int NULL,
    [RemainingDays] int NULL,
    [MaterialType] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [cartridgeTypePKID] bigint NULL,
    [MaterialPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCInventoryEvent] (
    [InventoryEventPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [EventDetails] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCLocationInventory] (
    [LocationInventoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MaterialType] nvarchar(max) NULL,
    [Count] bigint NULL,
    [CurrrentLevel] int NULL,
    [Allowed] bit NULL,
    [Unscanned] int NULL,
    [Unaccounted] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [cartridgeTypePKID] bigint NULL,
    [LocationPKID] bigint NULL,
    [MaterialPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCLocationInventoryByEvent] (
    [LocationInventoryByEventPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Status] nvarchar(max) NULL,
    [Action] nvarchar(max) NULL,
    [EventDate] datetime2 NULL,
    [ActionDate] datetime2 NULL,
    [Note] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [InventoryEventPKID] bigint NULL,
    [LocationInventoryPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCMaterial] (
    [MaterialPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCReplenish] (
    [ReplenishPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Note] nvarchar(max) NULL,
    [MaterialType] nvarchar(max) NULL,
    [ReplenishType] nvarchar(max) NULL,
    [Quantity] bigint NULL,
    [SupplierName] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [cartridgeTypePKID] bigint NULL,
    [FromLocationPKID] bigint NULL,
    [MaterialPKID] bigint NULL,
    [ToLocationPKID] bigint NULL,
    [LocationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTestItemNote] (
    [TestItemNotePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestItemPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCAnalyteByCartridgeType] (
    [AnalyteByCartridgeTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [IsMeasured] bit NULL,
    [ValueType] nvarchar(max) NULL,
    [AnalyteOrder] int NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [AnalyteGroupPKID] bigint NULL,
    [CartridgeTypePKID] bigint NULL,
    [DisciplinaryPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCRolePrivilege] (
    [RolePrivilegePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StartDate] datetime2 NULL,
    [EndDate] datetime2 NULL,
    [ExecuteMaxCount] int NULL,
    [ExecuteCount] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [PrivilegePKID] bigint NULL,
    [RolePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTempData] (
    [TempDataPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [Processed] bit NULL,
    [Data] nvarchar(max) NULL,
    [DataType] nvarchar(max) NULL,
    [DeviceModelName] nvarchar(max) NULL,
    [SerialsNum] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCommentDef] (
    [CommentDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [Active] bit NULL,
    [SortOrder] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCommentSet] (
    [CommentSetPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [DeviceModelName] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDeviceModelByOperator] (
    [DeviceModelByOperatorPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL,
    [OperatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCPasswordPolicy] (
    [PasswordPolicyPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCQCVial] (
    [QCVialPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SerialNum] nvarchar(max) NULL,
    [OpenExpirationDate] datetimeoffset NULL,
    [CreateTime] datetimeoffset NULL,
    [VialOpenDate] datetimeoffset NULL,
    [IsScanned] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [QCFileDefPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCWorkItem] (
    [WorkItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PatientID] nvarchar(max) NULL,
    [PatientFirstName] nvarchar(max) NULL,
    [PatientLastName] nvarchar(max) NULL,
    [PatientMiddleName] nvarchar(max) NULL,
    [PatientGender] nvarchar(max) NULL,
    [OperatorID] nvarchar(max) NULL,
    [CatridgeSerialNum] nvarchar(max) NULL,
    [CartridgeLotNum] nvarchar(max) NULL,
    [CartridgeType] nvarchar(max) NULL,
    [PhysicianFirstName] nvarchar(max) NULL,
    [PhysicianLastName] nvarchar(max) NULL,
    [PhysicianMiddleName] nvarchar(max) NULL,
    [PanelName] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCQCFileDefByCartridgeType] (
    [QCFileDefByCartridgeTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Enabled] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeTypePKID] bigint NULL,
    [QCFileDefPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCommentSetting] (
    [CommentSettingPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResourceID] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCommentSettingByDevice] (
    [CommentSettingByDevicePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CommentSettingPKID] bigint NULL,
    [DevicePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDisciplinary] (
    [DisciplinaryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCMethodCommentDef] (
    [MethodCommentDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Chartable] bit NULL,
    [Code] int NULL,
    [FlagForReview] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [IsTextAppendable] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CommentDefPKID] bigint NULL,
    [CommentSetPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCMethodByDeviceModel] (
    [MethodByDeviceModelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL,
    [MethodPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCMethodAnalyte] (
    [MethodAnalytePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsMeasured] bit NULL,
    [ValueType] nvarchar(max) NULL,
    [OrderNumber] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [MethodPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCMethodAnalyteByCartridgeType] (
    [MethodAnalyteByCartridgeTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CartridgeTypePKID] bigint NOT NULL DEFAULT 0,
    [OrderNumber] int NULL,
    [CreateTime] datetimeoffset NULL,
    [MethodAnalytePKID] bigint NOT NULL DEFAULT 0,
    [DisciplinaryPKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDeviceCurrentInfo] (
    [DeviceCurrentInfoPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserRole] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL,
    [OperatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCQCLockoutStatus] (
    [QCLockoutStatusPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProfileType] nvarchar(max) NULL,
    [Level1Status] bit NULL,
    [Level1TestCount] bigint NULL,
    [Level1LastGoodStatus] datetimeoffset NULL,
    [Level2Status] bit NULL,
    [Level2TestCount] bigint NULL,
    [Level2LastGoodStatus] datetimeoffset NULL,
    [Level3Status] bit NULL,
    [Level3TestCount] bigint NULL,
    [Level3LastGoodStatus] datetimeoffset NULL,
    [Level4Status] bit NULL,
    [Level4TestCount] bigint NULL,
    [Level4LastGoodStatus] datetimeoffset NULL,
    [Level5Status] bit NULL,
    [Level5TestCount] bigint NULL,
    [Level5LastGoodStatus] datetimeoffset NULL,
    [Level6Status] bit NULL,
    [Level6TestCount] bigint NULL,
    [Level6LastGoodStatus] datetimeoffset NULL,
    [TestRunSinceLockout] int NULL,
    [TimeOfLockout] datetimeoffset NULL,
    [LastStatusType] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCAnalyteByDeviceModel] (
    [AnalyteByDeviceModelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InstrumentHigh] decimal(28,8) NULL,
    [InstrumentLow] decimal(28,8) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [DeviceModelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCFlagByDeviceModel] (
    [FlagByDeviceModelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL,
    [TORRELIXFlagPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTestRecordHistory] (
    [TestRecordHistoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Action] nvarchar(max) NULL,
    [Detail] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [LoginName] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCPhysician] (
    [PhysicianPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PhysicianID] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Title] nvarchar(max) NULL,
    [Suffix] nvarchar(max) NULL,
    [Address] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [FirstName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [MidleName] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOperator] (
    [OperatorPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [Active] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [IsManager] bit NULL,
    [Lockout] bit NULL,
    [Email] nvarchar(max) NULL,
    [WorkPhone] nvarchar(max) NULL,
    [HomePhone] nvarchar(max) NULL,
    [MobilePhone] nvarchar(max) NULL,
    [Password] nvarchar(max) NULL,
    [RFID] nvarchar(max) NULL,
    [CUDCode] smallint NULL,
    [CreateTime] datetimeoffset NULL,
    [UpdateTime] datetimeoffset NULL,
    [IncrIndicatorTime] datetimeoffset NULL,
    [HomelocationPKID] bigint NULL,
    [ManagerPKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [APOCDMLabelUIPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCRoleByOperator] (
    [RoleByOperatorPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OperatorPKID] bigint NULL,
    [RolePKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCertificationByCartridgeType] (
    [CertificationByCartridgeTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CertificationPKID] bigint NOT NULL DEFAULT 0,
    [CartridgeTypePKID] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCLocationAudit] (
    [LocationAuditPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LocationPKID] bigint NULL,
    [UserLogin] nvarchar(max) NULL,
    [Action] nvarchar(max) NULL,
    [Detail] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCUIConfig] (
    [UIConfigPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [UserID] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Data] nvarchar(max) NULL,
    [IsUDAlert] bit NOT NULL DEFAULT 0,
    [IsDefault] bit NULL,
    [SerialsNum] nvarchar(max) NULL,
    [FuncType] nvarchar(max) NULL,
    [UIType] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCUnitTypeByDeviceModel] (
    [UnitTypeByDeviceModelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL,
    [UnitTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertInterval] (
    [CertIntervalPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Days] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCEMailService] (
    [EMailServicePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MailServicePKID] bigint NOT NULL DEFAULT 0,
    [Login] nvarchar(max) NULL,
    [Password] nvarchar(max) NULL,
    [Port] int NULL,
    [CreateTime] datetimeoffset NULL,
    [MailFrom] nvarchar(max) NULL,
    [SSL] bit NULL,
    [MailDomain] nvarchar(max) NULL,
    [SMTPServer] nvarchar(max) NULL,
    [Retry] int NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCQCAnalyteGroup] (
    [QCAnalyteGroupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRoleByDeviceModel] (
    [RoleByDeviceModelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Active] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL,
    [RolePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSysConfig] (
    [SysConfigPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [ModuleName] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Visible] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMSysConfigValue] (
    [SysConfigValuePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Value] nvarchar(max) NULL,
    [UIType] nvarchar(max) NULL,
    [Tooltip] nvarchar(max) NULL,
    [Pattern] nvarchar(max) NULL,
    [HasSpecialChar] bit NOT NULL DEFAULT 0,
    [Unit] nvarchar(max) NULL,
    [Visible] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [DataType] nvarchar(max) NULL,
    [Updatable] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [SysConfigPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSysConfigValueOption] (
    [SysConfigValueOptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsDefault] bit NULL,
    [Value] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [SysConfigValuePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDatePeriodType] (
    [DatePeriodTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    [IsDefault] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Selected] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMAuditTrail] (
    [AuditTrailPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FunctionType] nvarchar(max) NULL,
    [UserID] nvarchar(max) NULL,
    [ObjectName] nvarchar(max) NULL,
    [ObjectID] nvarchar(max) NULL,
    [EventName] nvarchar(max) NULL,
    [Detail] nvarchar(max) NULL,
    [IsException] bit NULL,
    [Acked] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [SPTransferred] bit NULL,
    [AppID] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ExceptionPKID] bigint NULL,
    [TORRELIXDevicePKID] bigint NULL,
    [DevicePKID] bigint NULL -- the name 030's backup scripts write their audit rows with
);
GO
CREATE TABLE [dbo].[APOCBDAlert] (
    [BDAlertPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Annotation] nvarchar(max) NULL,
    [RecomendedAction] nvarchar(max) NULL,
    [OutcomeAction] nvarchar(max) NULL,
    [Data] nvarchar(max) NULL,
    [Source] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Status] nvarchar(max) NULL,
    [ReminderActivityDate] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [BDAlertReminderOptionPKID] bigint NULL,
    [BDAlertTypePKID] bigint NULL,
    [DevicePKID] bigint NULL,
    [OperatorPKID] bigint NULL,
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCBDAlertType] (
    [BDAlertTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Status] nvarchar(max) NULL,
    [Action] nvarchar(max) NULL,
    [Data] nvarchar(max) NULL,
    [TerseCode] nvarchar(max) NULL,
    [SeverityCode] nvarchar(max) NULL,
    [ViewPermission] int NULL,
    [ActionPermission] int NULL,
    [CanDisable] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCAutoPanelConfig] (
    [AutoPanelConfigPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TestTypePKID] bigint NULL,
    [PanelPKID] bigint NULL,
    [Status] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDeviceState] (
    [DeviceStatePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OldValue] varbinary(max) NULL,
    [NewValue] varbinary(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [OldValueDateTime] datetimeoffset NULL,
    [NewValueDateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCQCLevel] (
    [QCLevelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [DeviceModelPKID] bigint NULL,
    [TestTypePKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMAlert] (
    [AlertPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Type] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRepeatEvaluatorByLocation] (
    [RepeatEvaluatorByLocationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RepeatHoldType] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeTypePKID] bigint NULL,
    [LocationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCompetencyDef] (
    [CompetencyDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [code] nvarchar(max) NULL,
    [ReadOnly] bit NOT NULL DEFAULT 0,
    [Active] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [DeviceModelPKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[TORRELIXTestRecordInfo] (
    [TestRecordInfoPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HazardScores] nvarchar(max) NULL,
    [TestRecordPKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [ReadyToSendStatus] nvarchar(max) NULL,
    [ImagePath] nvarchar(max) NULL,
    [Doctor] nvarchar(max) NULL,
    [ArchiveStatus] nvarchar(max) NULL,
    [CompactStatus] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCertPolicy] (
    [CertPolicyPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsDefault] bit NULL,
    [Active] bit NULL,
    [IsInitialCert] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDMCertPolicyProfile] (
    [CertPolicyProfilePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StartDate] datetime2 NULL,
    [CompleteDate] datetime2 NULL,
    [Note] nvarchar(max) NULL,
    [InputSource] nvarchar(max) NULL,
    [CertifiedDate] datetime2 NULL,
    [CertPolicyPKID] bigint NOT NULL DEFAULT 0,
    [NotificationInfo] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Status] nvarchar(max) NULL,
    [Current] bit NOT NULL DEFAULT 0,
    [publishedToDevice] bit NULL,
    [publishedToHealthStream] bit NULL,
    [publishToDeviceDate] datetime2 NULL,
    [publishToHealthStreamDate] datetime2 NULL,
    [Active] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CertificationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCompetencyByPolicy] (
    [CompetencyByPolicyPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CertPolicyPKID] bigint NULL,
    [CompetencyDefPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCompetencyByPolicyProfile] (
    [CompetencyByPolicyProfilePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Complete] bit NULL,
    [CompleteDate] datetime2 NULL,
    [Note] nvarchar(max) NULL,
    [InputSource] nvarchar(max) NULL,
    [NotificationInfo] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CertPolicyProfilePKID] bigint NULL,
    [CompetencyDefPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCLabelStyle] (
    [LabelStylePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [Content] nvarchar(max) NULL,
    [CreateTime] datetime2 NOT NULL DEFAULT GETDATE(),
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCLabelUI] (
    [LabelUIPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [Text] nvarchar(max) NULL,
    [CreateTime] datetime2 NOT NULL DEFAULT GETDATE(),
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCLabelUIByLabelStyle] (
    [LabelUIByLabelStylePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LabelUIByLabelStyle] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetime2 NOT NULL DEFAULT GETDATE(),
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [LabelStylePKID] bigint NULL,
    [LabelUIPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[TORRELIXTestRecordByLabelUI] (
    [TestRecordByLabelUIPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetime2 NOT NULL DEFAULT GETDATE(),
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [LabelUIPKID] bigint NULL,
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCBDAlertReminderOption] (
    [BDAlertReminderOptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResourceID] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCBDAlertTypeByReminderOption] (
    [BDAlertTypeByReminderOptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [BDAlertReminderOptionPKID] bigint NULL,
    [BDAlertTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCBDAlertTypeConfiguration] (
    [BDAlertTypeConfigurationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ConfigItemName] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [BDAlertTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[TORRELIXDMDeviceAlert] (
    [DeviceAlertPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StartDate] datetime2 NOT NULL DEFAULT GETDATE(),
    [Detail] nvarchar(max) NULL,
    [Action] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Acked] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL,
    [DMAlertPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDeviceAlertHistory] (
    [DeviceAlertHistoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StartDate] datetime2 NOT NULL DEFAULT GETDATE(),
    [Acknowledged] bit NULL,
    [EndDate] datetime2 NOT NULL DEFAULT GETDATE(),
    [Detail] nvarchar(max) NULL,
    [Action] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DevicePKID] bigint NULL,
    [DMAlertPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCOperatorNote] (
    [OperatorNotePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LoginName] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OperatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSPSynchInfo] (
    [SPSynchInfoPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DataType] nvarchar(max) NULL,
    [UpdateTime] datetime2 NOT NULL DEFAULT GETDATE(),
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCartridgeTypeByQCLevelDef] (
    [CartridgeTypeByQCLevelDefPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeTypePKID] bigint NULL,
    [QCLevelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCRCMCartridgeLot] (
    [RCMCartridgeLotPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LotID] nvarchar(max) NULL,
    [LotIDType] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [Method] nvarchar(max) NULL,
    [LockoutDate] datetimeoffset NULL,
    [CreateTime] datetimeoffset NULL,
    [TypeName] nvarchar(max) NULL,
    [ExpirationDate] datetimeoffset NULL,
    [UDExpirationDate] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCCartridgeTypeByOperator] (
    [CartridgeTypeByOperatorPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeTypePKID] bigint NULL,
    [OperatorPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[TORRELIXRepeatRecordSet] (
    [RepeatRecordSetPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OriginalRecordPKID] bigint NULL,
    [RepeatRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCartridgeLotComment] (
    [CartridgeLotCommentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeLotPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertificateNote] (
    [CertificateNotePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LoginName] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CertificationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDMEMailHistory] (
    [EMailHistoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [NotificationTye] nvarchar(max) NULL,
    [Subject] nvarchar(max) NULL,
    [SenderName] nvarchar(max) NULL,
    [ReceiverName] nvarchar(max) NULL,
    [ReceiverEmail] nvarchar(max) NULL,
    [SendingTime] datetime2 NULL,
    [Status] nvarchar(max) NULL,
    [Content] nvarchar(max) NULL,
    [ErrorMsg] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [FunctionType] nvarchar(max) NULL,
    [ObjectID] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCEmailTemplate] (
    [EmailTemplatePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Subject] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [Content] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConnectivity] (
    [ConnectivityPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ISType] nvarchar(max) NULL,
    [Protocol] nvarchar(max) NULL,
    [CodingType] nvarchar(max) NULL,
    [LinkType] nvarchar(max) NULL,
    [MessageType] nvarchar(max) NULL,
    [isDefaultLocation] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [LostConnectionTime] datetime2 NULL,
    [LastDownloadTime] datetime2 NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConnectivitySetting] (
    [ConnectivitySettingPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Channel] nvarchar(max) NULL,
    [Login] nvarchar(max) NULL,
    [Port] int NOT NULL DEFAULT 0,
    [HostAddress] nvarchar(max) NULL,
    [Password] nvarchar(max) NULL,
    [BaudRate] nvarchar(max) NULL,
    [Parity] nvarchar(max) NULL,
    [Connected] bit NOT NULL DEFAULT 0,
    [ConnectTimeout] int NULL,
    [ConnectRetry] int NULL,
    [SendResponseTimeout] int NULL,
    [SendTimeout] int NULL,
    [SendRetry] int NULL,
    [CreateTime] datetimeoffset NULL,
    [ServerChannelLastActivityDTTM] datetime2 NULL,
    [ServerChannelActivityGracePeriod] int NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConnectivityPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConnSettingType] (
    [ConnSettingTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Active] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConSettingOption] (
    [ConSettingOptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Value] nvarchar(max) NULL,
    [DefaultValue] nvarchar(max) NULL,
    [UIType] nvarchar(max) NULL,
    [MaxCharLeng4Validation] int NULL,
    [MinValue4Validation] int NULL,
    [MaxValue4Validation] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConnSettingTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConSettingOptionMap] (
    [ConSettingOptionMapPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConnSettingTypePKID] bigint NULL,
    [ConSettingOptionChildPKID] bigint NULL,
    [ConSettingOptionParentPKID] bigint NULL,
    [ConSettingOptionPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCQCCLookup] (
    [QCCLookupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QCCCode] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Type] nvarchar(max) NULL,
    [Cause] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceModelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDMCriticalNotification] (
    [CriticalNotificationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AnalyteName] nvarchar(max) NULL,
    [PatientFullName] nvarchar(max) NULL,
    [NotifiedCareGiver] nvarchar(max) NULL,
    [NotifiedDTTM] datetimeoffset NULL,
    [NotifedDTTUserAction] nvarchar(max) NULL,
    [ReadBack] bit NULL,
    [Comment] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [TestRecordPKID] bigint NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCValidatorRule] (
    [ValidatorRulePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsFixed] bit NOT NULL DEFAULT 0,
    [DataType] nvarchar(max) NULL,
    [MinInteger] int NULL,
    [MaxInteger] int NULL,
    [StringLength] int NULL,
    [MinDateTime] datetime2 NULL,
    [MaxDateTime] datetime2 NULL,
    [StringFormat] nvarchar(max) NULL,
    [Required] bit NULL,
    [DisplayedFormatHint] nvarchar(max) NULL,
    [CorrectionMgs] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCValidatorRuleMap] (
    [ValidatorRuleMapPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ObjectName] nvarchar(max) NULL,
    [ColName] nvarchar(max) NULL,
    [ApplyToAllRow] bit NOT NULL DEFAULT 0,
    [RowKey] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ValidatorRulePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDataFormContent] (
    [DataFormContentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Prompt] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DataFormEntryPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDataFormContentData] (
    [DataFormContentDataPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DataFormEntryDataPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDataFormEntry] (
    [DataFormEntryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [CreatorID] nvarchar(max) NULL,
    [CreatorFullName] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDataFormEntryData] (
    [DataFormEntryDataPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Active] bit NULL,
    [Status] nvarchar(max) NULL,
    [StatusTransferred] bit NOT NULL DEFAULT 0,
    [StatusTransferDate] datetime2 NULL,
    [Note] nvarchar(max) NULL,
    [OperatorID] nvarchar(max) NULL,
    [OperatorFirstName] nvarchar(max) NULL,
    [OperatorLastName] nvarchar(max) NULL,
    [OperatorMiddleName] nvarchar(max) NULL,
    [OperatorRoleName] nvarchar(max) NULL,
    [OperatorPassword] nvarchar(max) NULL,
    [CreatorID] nvarchar(max) NULL,
    [CreatorName] nvarchar(max) NULL,
    [ObserverRequired] bit NULL,
    [CompleteDate] datetime2 NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConnSettingContent] (
    [ConnSettingContentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [Value] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConnectivitySettingPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDBBackup] (
    [DBBackupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OutputPath] nvarchar(max) NULL,
    [BackupType] nvarchar(max) NULL,
    [UserID] nvarchar(max) NULL,
    [ParentID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMReportView] (
    [ReportViewPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ViewType] nvarchar(max) NULL,
    [AutoGen] bit NOT NULL DEFAULT 0,
    [FilterData] nvarchar(max) NULL,
    [FunctionType] nvarchar(max) NULL,
    [UserID] nvarchar(max) NULL,
    [UseWholePeriod] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [ReportTemplate] nvarchar(max) NULL,
    [JobTaskID] uniqueidentifier NULL,
    [PhysicalName] nvarchar(max) NULL,
    [Counter] int NOT NULL DEFAULT 0,
    [PeriodDurationName] nvarchar(max) NULL,
    [ScheduleID] int NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCQualityCheckCode] (
    [QualityCheckCodePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [DeviceTypeName] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCBDMaintenance] (
    [BDMaintenancePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MaintenanceNameResID] nvarchar(max) NULL,
    [LastExecuteDate] datetime2 NULL,
    [TimeBetweenExecute] int NULL,
    [SortOrder] int NULL,
    [DevicePKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCBDRegistration] (
    [BDRegistrationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Phone] nvarchar(max) NULL,
    [Address] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [DevicePKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMEmailAttachment] (
    [EmailAttachmentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PathName] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [EMailHistoryPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCHandheldDevice] (
    [HandheldDevicePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HandheldName] nvarchar(max) NULL,
    [ConnectedPort] nvarchar(max) NULL,
    [IsConnected] bit NULL,
    [IsConfigChanged] bit NULL,
    [IsOperatorChanged] bit NULL,
    [IsPatientChanged] bit NULL,
    [IsPanelChanged] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [IsCartridgeChanged] bit NULL,
    [MacAddress] nvarchar(max) NULL,
    [SerialNum] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDeviceType] (
    [DeviceTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Active] bit NULL,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMTablePartition] (
    [TablePartitionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TableName] nvarchar(max) NULL,
    [TestTimeStart] datetime2 NULL,
    [TestTimeEnd] datetime2 NULL,
    [CreateTimeStart] datetime2 NOT NULL DEFAULT GETDATE(),
    [CreateTimeEnd] datetime2 NOT NULL DEFAULT GETDATE(),
    [PKIDStart] bigint NOT NULL DEFAULT 0,
    [PKIDEnd] bigint NOT NULL DEFAULT 0,
    [Creator] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [SchemaName] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMPartitionView] (
    [PartitionViewPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FunctionName] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [RangeStartViewPKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TablePartitionPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCUserByFacility] (
    [UserByFacilityPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LoginID] nvarchar(max) NULL,
    [FacilityPKID] bigint NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCProductReg] (
    [ProductRegPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SerialNum] nvarchar(max) NULL,
    [OrganizationName] nvarchar(max) NULL,
    [CurrVersion] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [RegistrationID] nvarchar(max) NULL,
    [RegSuccess] bit NOT NULL DEFAULT 0,
    [RegReceivedMsg] nvarchar(max) NULL,
    [WaitingState] bit NOT NULL DEFAULT 0,
    [IsInitial] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMAlertByDeviceType] (
    [AlertByDeviceTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Subscribe] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceTypePKID] bigint NULL,
    [DMAlertPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCFunction] (
    [FunctionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ParentFunctionPKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRoleByFunction] (
    [RoleByFunctionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RoleName] nvarchar(max) NULL,
    [FunctionPKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [RolePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDMAutoTestResult] (
    [AutoTestResultPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AssemblyName] nvarchar(max) NULL,
    [ClassName] nvarchar(max) NULL,
    [MethodName] nvarchar(max) NULL,
    [Passed] bit NOT NULL DEFAULT 0,
    [Severity] nvarchar(max) NULL,
    [Duration] int NULL,
    [info] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDMCountryStateLookup] (
    [CountryStateLookupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Label] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ParentPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDMRegistration] (
    [RegistrationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Label] nvarchar(max) NULL,
    [MinLength] int NULL,
    [MaxLength] int NULL,
    [UIType] nvarchar(max) NULL,
    [GroupNo] int NULL,
    [OrderNo] int NULL,
    [Value] nvarchar(max) NULL,
    [IsNative] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCSoftwareUpdate] (
    [SoftwareUpdatePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SoftwareType] nvarchar(max) NULL,
    [DistributionID] nvarchar(max) NULL,
    [ExecutionStatus] nvarchar(max) NULL,
    [ExecutionTries] int NOT NULL DEFAULT 0,
    [EntryPoint] nvarchar(max) NULL,
    [version] nvarchar(max) NULL,
    [Severity] int NULL,
    [SoftwareLocationPath] nvarchar(max) NULL,
    [DeliveryDTT] datetime2 NULL,
    [DueDTT] datetime2 NOT NULL DEFAULT GETDATE(),
    [Installed] bit NOT NULL DEFAULT 0,
    [InstalledBy] nvarchar(max) NULL,
    [InstallDTT] datetime2 NULL,
    [Success] bit NOT NULL DEFAULT 0,
    [SPNotified] bit NOT NULL DEFAULT 0,
    [DMAcked] bit NOT NULL DEFAULT 0,
    [CreateTime] datetime2 NOT NULL DEFAULT GETDATE(),
    [CustomerAction] nvarchar(max) NULL,
    [ReminderTimes] int NULL,
    [LastReminderTime] datetime2 NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCAnalyteUniversalCode] (
    [AnalyteUniversalCodePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(max) NULL,
    [Code] nvarchar(max) NULL,
    [SpecimenTypeID] bigint NOT NULL DEFAULT 0,
    [PropertyMeasured] nvarchar(max) NULL,
    [Enable] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [ISDefault] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [AnalytePKID] bigint NULL,
    [SpecimenTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCSpecimenType] (
    [SpecimenTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Enable] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCUniqueNumber] (
    [UniqueNumberPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCTestRecordLIS] (
    [TestRecordLISPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TestRecordPKID] bigint NOT NULL DEFAULT 0,
    [Status] nvarchar(max) NULL,
    [CreateTime] datetime2 NOT NULL DEFAULT GETDATE(),
    [CommunicationAckTime] datetime2 NULL,
    [ApplicationAckTime] datetime2 NULL,
    [PendingTime] datetime2 NULL,
    [CommTimeout] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCMeterCOMServer] (
    [MeterCOMServerPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MeterCOMID] int NOT NULL DEFAULT 0,
    [CommSvcActive] bit NULL,
    [CacheUpdateSvcActive] bit NULL,
    [Active] bit NULL,
    [UpdateDTT] datetime2 NULL,
    [Version] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCMeterCOMServerByFacility] (
    [MeterCOMServerByFacilityPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [LocationPKID] bigint NULL,
    [MeterCOMServerPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCReagentType] (
    [ReagentTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConfigItemGroup] (
    [ConfigItemGroupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LayoutGrid] nvarchar(max) NULL,
    [DisplayOrder] int NULL,
    [MarkupStyle] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConfigCategoryHeader] (
    [ConfigCategoryHeaderPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Comment] nvarchar(max) NULL,
    [UpdateTime] datetimeoffset NULL,
    [Localize] bit NULL,
    [Version] int NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [IsFactoryDefault] bit NOT NULL DEFAULT 0,
    [User] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConfigCategoryItemPKID] bigint NULL,
    [ConfigStatusPKID] bigint NULL,
    [DeviceModelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConfigCategoryItem] (
    [ConfigCategoryItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DisplayOrder] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConfigProfile] (
    [ConfigProfilePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Comment] nvarchar(max) NULL,
    [Version] int NOT NULL DEFAULT 0,
    [localize] bit NOT NULL DEFAULT 0,
    [Type] nvarchar(max) NULL,
    [IsOrganizationDefault] bit NOT NULL DEFAULT 0,
    [IsFactoryDefault] bit NULL,
    [UpdateTime] datetimeoffset NULL,
    [CreateTime] datetimeoffset NULL,
    [User] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConfigStatusPKID] bigint NULL,
    [DeviceModelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConfigProfileCategory] (
    [ConfigProfileCategoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConfigCategoryHeaderPKID] bigint NULL,
    [ConfigProfilePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDeviceModelConfigItem] (
    [DeviceModelConfigItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DisplayOrder] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConfigCategoryItemPKID] bigint NULL,
    [ConfigItemGroupPKID] bigint NULL,
    [DeviceModelPKID] bigint NULL,
    [DeviceTypeConfigItemPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConfigStatus] (
    [ConfigStatusPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] tinyint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCConfigCategoryValue] (
    [ConfigCategoryValuePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InstCode] nvarchar(max) NULL,
    [DisplayValue] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [AllowChangeState] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ConfigCategoryHeaderPKID] bigint NULL,
    [ConfigItemOptionPKID] bigint NULL,
    [DeviceModelConfigItemPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDeviceTypeConfigItem] (
    [DeviceTypeConfigItemPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DeviceTypePKID] bigint NOT NULL DEFAULT 0,
    [ConfigCode] nvarchar(max) NULL,
    [KeyValueType] nvarchar(max) NULL,
    [ChangeFreq] int NULL,
    [UIType] nvarchar(max) NULL,
    [MarkupStyle] nvarchar(max) NULL,
    [Min] int NULL,
    [Max] int NULL,
    [ColSpan] int NOT NULL DEFAULT 0,
    [IsRequired] bit NULL,
    [SetName] nvarchar(max) NULL,
    [StakeholderText] nvarchar(max) NULL,
    [LayoutPosition] nvarchar(max) NULL,
    [DisabledByAttrib] bigint NULL,
    [DisabledByAttribValue] nvarchar(max) NULL,
    [SpecialInstruction] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DisablingParentPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCConfigItemOption] (
    [ConfigItemOptionPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DisplayName] nvarchar(max) NULL,
    [InstCode] nvarchar(max) NULL,
    [IsDefault] bit NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceTypeConfigItemPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCartridgeLotByLocation] (
    [CartridgeLotByLocationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeLotPKID] bigint NULL,
    [LocationPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[TORRELIXOperatorByLocation] (
    [OperatorByLocationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CUDCode] smallint NULL,
    [OperatorByLocationGuid] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [StartDate] datetimeoffset NULL,
    [CreateTime] datetimeoffset NULL,
    [UpdateTime] datetimeoffset NULL,
    [UserPKID] bigint NULL,
    [FacilityLocPKID] bigint NULL,
    [LocationPKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [DeviceTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDeviceCommLogger] (
    [DeviceCommLoggerPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SerialNum] nvarchar(max) NULL,
    [EventNum] smallint NULL,
    [SessionID] nvarchar(max) NULL,
    [ProtocolType] nvarchar(max) NULL,
    [DeviceModel] nvarchar(max) NULL,
    [MsgType] nvarchar(max) NULL,
    [MsgStatus] nvarchar(max) NULL,
    [MsgDetail] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[TORRELIXInternalSim4DF] (
    [InternalSim4DFPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [channel] nvarchar(max) NULL,
    [Config] nvarchar(max) NULL,
    [chanOutcome] nvarchar(max) NULL,
    [ChanUnit] nvarchar(max) NULL,
    [L1] nvarchar(max) NULL,
    [L1Outcome] nvarchar(max) NULL,
    [L2] nvarchar(max) NULL,
    [L2Outcome] nvarchar(max) NULL,
    [L3] nvarchar(max) NULL,
    [L3Outcome] nvarchar(max) NULL,
    [Analyte] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [TestRecordPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCTestRecordStaging] (
    [ID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResultData] nvarchar(max) NULL,
    [Status] tinyint NOT NULL DEFAULT 0,
    [SerialNum] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMCriteriaByProfile] (
    [OCMCriteriaByProfilePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CriteriaPKID] bigint NOT NULL DEFAULT 0,
    [ProfilePKID] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMProfile] (
    [OCMProfilePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [Comment] nvarchar(max) NULL,
    [Version] int NULL,
    [CertPhase] nvarchar(max) NULL,
    [IsOrganizationDefault] bit NULL,
    [AutoCertEnabled] bit NOT NULL DEFAULT 0,
    [Updater] nvarchar(max) NULL,
    [UpdateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [CertInterval] int NOT NULL DEFAULT 0,
    [CreditWindow] int NULL,
    [LinkedProfileID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [LinkedProfilePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCDeviceEvent] (
    [DeviceEventPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [EventType] nvarchar(max) NULL,
    [Severity] nvarchar(max) NULL,
    [OperatorPKID] bigint NULL,
    [DevicePKID] bigint NOT NULL DEFAULT 0,
    [EventDateTime] datetimeoffset NULL,
    [Acknowledged] bit NULL,
    [AcknowledgedBy] nvarchar(max) NULL,
    [AcknowledgedDateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMCriteriaAttributeValue] (
    [OCMCriteriaAttributeValuePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CriteriaPKID] bigint NOT NULL DEFAULT 0,
    [CriteriaSubCatAttributePKID] bigint NOT NULL DEFAULT 0,
    [Value] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMCriteriaCategory] (
    [OCMCriteriaCategoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [DeviceModelPKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMCriteriaSubCatAttribute] (
    [OCMCriteriaSubCatAttributePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [MultiSelect] nvarchar(max) NULL,
    [OptionDOType] nvarchar(max) NULL,
    [ValidatorObjectName] nvarchar(max) NULL,
    [ValidatorColName] nvarchar(max) NULL,
    [ValidatorRowKey] nvarchar(max) NULL,
    [CriteriaSubCategoryPKID] bigint NOT NULL DEFAULT 0,
    [ValueType] nvarchar(max) NULL,
    [ValueField] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [IsMappingKey] bit NULL,
    [DisplayOrder] int NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMCriteriaSubCatByCat] (
    [OCMCriteriaSubCatByCatPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OCMCriteriaCategoryPKID] bigint NULL,
    [OCMCriteriaSubCategoryPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCOCMCriteriaSubCategory] (
    [OCMCriteriaSubCategoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [DeviceModelPKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [Group] int NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMCriteria] (
    [OCMCriteriaPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CriteriaCategoryPKID] bigint NOT NULL DEFAULT 0,
    [CriteriaSubCategoryPKID] bigint NOT NULL DEFAULT 0,
    [Version] nvarchar(max) NULL,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [Updater] nvarchar(max) NULL,
    [UpdateTime] datetimeoffset NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [QCLevelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCControlType] (
    [ControlTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Manufacturer] nvarchar(max) NULL,
    [Level] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Active] bit NOT NULL DEFAULT 0,
    [RSKey] nvarchar(max) NULL,
    [DeviceModelPKID] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCControlTypeByCartridgeType] (
    [ControlTypeByCartridgeTypePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeTypePKID] bigint NULL,
    [ControlTypePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertificationHstry] (
    [CertificationHstryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LocationName] nvarchar(max) NULL,
    [CertifiedDate] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [OCMProfileVersion] int NULL,
    [OCMProfileName] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [ExpirationDate] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [CertificationPKID] bigint NOT NULL DEFAULT 0,
    [CertifyBy] nvarchar(max) NULL,
    [CertPhase] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRCMQCSetup] (
    [RCMQCSetupPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RCMPhase] nvarchar(max) NULL,
    [ReplicaCount] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeTypePKID] bigint NULL,
    [ControlTypePKID] bigint NULL,
    [QCLevelPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCOCMOperatorEvent] (
    [OCMOperatorEventPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OperatorPKID] bigint NULL,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [CriteriaCategoryPKID] bigint NOT NULL DEFAULT 0,
    [CriteriaSubCategoryPKID] bigint NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [CreatorID] nvarchar(max) NULL,
    [CreatorName] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [EventTime] datetimeoffset NULL,
    [Comment] nvarchar(max) NULL,
    [CriteriaSubCategoryCode] nvarchar(max) NULL,
    [OperatorID] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMOperatorEventContent] (
    [OCMOperatorEventContentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OperatorEventPKID] bigint NOT NULL DEFAULT 0,
    [Code] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    [CriteriaSubCatAttCode] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCTestRecordStagingError] (
    [TestRecordStagingErrorPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResultData] nvarchar(max) NULL,
    [SerialNum] nvarchar(max) NULL,
    [ErrorDescription] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRCMTrackingStatus] (
    [RCMTrackingStatusPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RSKey] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NULL,
    [LotEditDisplay] bit NULL,
    [TrackingSearchOption] bit NULL,
    [Code] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRCMHistory] (
    [RCMHistoryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Phase] nvarchar(max) NULL,
    [CreditWindowStartDTT] datetime2 NULL,
    [QCDueDTT] datetime2 NULL,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [AcceptedBy] nvarchar(max) NULL,
    [Frequency] nvarchar(max) NULL,
    [GracePeriod] int NULL,
    [CreditWindow] int NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCRCMQCRecord] (
    [RCMQCRecordPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Credited] bit NULL,
    [CompleteDate] datetime2 NULL,
    [QCTestTime] datetime2 NULL,
    [OperatorName] nvarchar(max) NULL,
    [DeviceSerialNum] nvarchar(max) NULL,
    [QCResultStatus] bit NULL,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [CartridgeLotPKID] bigint NULL,
    [RCMHistoryPKID] bigint NULL,
    [RCMQCSetupPKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCLocationOCMProfile] (
    [LocationOCMProfilePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LocationPKID] bigint NOT NULL DEFAULT 0,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [InitOCMProfilePKID] bigint NULL,
    [RecertOCMProfilePKID] bigint NULL,
    [Updater] nvarchar(max) NULL,
    [UpdateTime] datetimeoffset NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [OCMProfilePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCCertificationProfileHstry] (
    [CertificationProfileHstryPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CertificationHstryPKID] bigint NOT NULL DEFAULT 0,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [CriteriaCategoryPKID] bigint NOT NULL DEFAULT 0,
    [CriteriaSubCategoryPKID] bigint NOT NULL DEFAULT 0,
    [Version] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [SuperUser] nvarchar(max) NULL,
    [CriteriaDetails] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Source] nvarchar(max) NULL,
    [EventTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCOCMOperatorCompetency] (
    [OCMOperatorCompetencyPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [OperatorPKID] bigint NOT NULL DEFAULT 0,
    [ProfilePKID] bigint NULL,
    [TrackingStartDate] datetimeoffset NULL,
    [TrackingEndDate] datetimeoffset NULL,
    [Updater] nvarchar(max) NULL,
    [UpdateTime] datetimeoffset NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [ProfileSource] nvarchar(max) NULL,
    [RecertProfilePKID] bigint NULL,
    [RecertProfileSource] nvarchar(max) NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCMeterCannedComment] (
    [MeterCannedCommentPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Text] nvarchar(max) NULL,
    [SortOrder] int NOT NULL DEFAULT 0,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [TestTypePKID] bigint NOT NULL DEFAULT 0,
    [LanguagePKID] bigint NOT NULL DEFAULT 0,
    [CartridgeTypePKID] bigint NULL,
    [CreateTime] datetimeoffset NULL,
    [UpdateTime] datetimeoffset NULL,
    [CUDCode] smallint NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCQCFileDefByLocation] (
    [QCFileDefByLocationPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QCFileDefPKID] bigint NOT NULL DEFAULT 0,
    [LocationPKID] bigint NOT NULL DEFAULT 0,
    [CreateTime] datetimeoffset NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCDeviceOprIncreCache] (
    [DeviceOprIncreCachePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OperatorPKID] bigint NULL,
    [DevicePKID] bigint NULL,
    [OldOperatorID] nvarchar(max) NULL,
    [IncreUpdateTime] datetimeoffset NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCSpecimenTypeByDevicemodel] (
    [SpecimenTypeByDevicemodelPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SpecimenTypePKID] bigint NOT NULL DEFAULT 0,
    [DeviceModelPKID] bigint NOT NULL DEFAULT 0,
    [SpecimenTypeName] nvarchar(max) NULL,
    [CreateTime] datetimeoffset NOT NULL DEFAULT CURRENT_TIMESTAMP,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
CREATE TABLE [dbo].[APOCReportFilter] (
    [ReportFilterPKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateTime] datetime2 NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID(),
    [ReportTemplatePKID] bigint NULL
);
GO
CREATE TABLE [dbo].[APOCReportTemplate] (
    [ReportTemplatePKID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [URL] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [CreateTime] datetime2 NULL,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [SequenceNum] uniqueidentifier NOT NULL DEFAULT NEWID()
);
GO
-- the same tables under their TORRELIX names
CREATE VIEW [dbo].[TORRELIXTestRecord] AS SELECT * FROM [dbo].[APOCTestRecord];
GO
CREATE VIEW [dbo].[TORRELIXTestItem] AS SELECT * FROM [dbo].[APOCTestItem];
GO
CREATE VIEW [dbo].[TORRELIXTestRecordFlag] AS SELECT * FROM [dbo].[APOCTestRecordFlag];
GO
CREATE VIEW [dbo].[TORRELIXCertification] AS SELECT * FROM [dbo].[APOCCertification];
GO
CREATE VIEW [dbo].[TORRELIXDMAuditTrail] AS SELECT * FROM [dbo].[APOCDMAuditTrail];
GO
CREATE VIEW [dbo].[TORRELIXTestRecordStaging] AS SELECT * FROM [dbo].[APOCTestRecordStaging];
GO
-- 030 BackupRestoreMgr's Retrieve restores an archive file (a backup of IVISDM made by ArchiveAndDelete) as a
-- database of its own and runs this procedure there: it brings back into IVISDM what ArchiveAndDelete's
-- _DeleteData removed, the test records measured from @StartDate to @EndDate with their items, flags,
-- notes, labels, QC definitions, e-mails and audit rows, and the e-mail audit rows of those days, under
-- their own keys; rows IVISDM still has stay as they are.
CREATE PROCEDURE [dbo].[spRetrieveArchiveRecords]
    @StartDate datetimeoffset,
    @EndDate datetimeoffset
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TestRecordPKID, QCFileDefPKID, CAST(TestRecordPKID AS nvarchar(20)) AS ObjectID INTO #Archived
    FROM [dbo].[APOCTestRecord] WHERE MeasureEndTime >= @StartDate AND MeasureEndTime <= @EndDate;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCTestRecord] ON;
    INSERT INTO [IVISDM].[dbo].[APOCTestRecord] (
    TestRecordPKID, DevicePKID, OperatorPKID, OrderPKID, TransferMsg, LISID, MeasureEndTime,
    DeviceModelPKID, QCLevel, SimulatorID, TestLocation, PatientPKID, TestTypePKID, CreateTime, FlagType,
    TrainingMode, HeightUnit, WeightUnit, OperatorCertified, CartridgeLotPKID, CartridgeSerialsNum, Weight,
    Height, OriginalPatientID, PatientID, PatientDataInputType, PatientIDVerified, OriginalOperatorID,
    UserRejected, CartridgeTypePKID, LocationPKID, InvalidOperator, ReagentExpired, Status, StatusDecision,
    FacilityPKID, DeptPKID, HasAlert, PanelName, TransferStatus, LabelUIPKID, Reviewed, TransferTime,
    Comment, RecordKey, OperatorDataInputType, PatientFN, PatientMN, PatientLN, Excluded, Failed, SampleID,
    SampleOrigin, OrderNumber, ConfigProfileName, SpecimenType, Repeat, PatientFullName, ReagentValidated,
    ReagentScanned, TestSubjectIDScanned, LISAckTime, MeterTempInRange, StripTempInRange, PatientDOB,
    HasStarCode, Age, AgeUnit, PatientLocation, RepeatInGracePeriod, PatientGender, PatientSex,
    QCFileDefPKID, FacilityLocation4LIS, TestLocation4LIS, Name, Description, SequenceNum, CartridgePKID,
    MethodPKID)
    SELECT a.* FROM [dbo].[APOCTestRecord] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCTestRecord] l WHERE l.TestRecordPKID = a.TestRecordPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCTestRecord] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCTestItem] ON;
    INSERT INTO [IVISDM].[dbo].[APOCTestItem] (
    TestItemPKID, AnalytePKID, TestRecordPKID, QuantityValue, ReportedQuantityValue, Interpretation,
    DisplayName, QualityValue, ReportedQualityValue, MethodCode, SpecialValue, CreateTime, UnitLabel,
    ReportedUnitLabel, SpecialValueType, IsRequested, AppliedAnalyteRangeLimit, Status, InterpretationCode,
    RefLow, RefHigh, RefCLow, RefCHigh, RefMLow, RefMHigh, CriticalTest, AppliedQCAnalyteRangeLimit,
    BackendStatus, IntQCL1Status, IntQCL2Status, IntQCL3Status, Notes, Name, Description, SequenceNum)
    SELECT a.* FROM [dbo].[APOCTestItem] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCTestItem] l WHERE l.TestItemPKID = a.TestItemPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCTestItem] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXTestItemFlag] ON;
    INSERT INTO [IVISDM].[dbo].[TORRELIXTestItemFlag] (
    TestItemFlagPKID, FlagPKID, TestItemPKID, CreateTime, Acknowledged, Name, Description, SequenceNum)
    SELECT a.* FROM [dbo].[TORRELIXTestItemFlag] a
    WHERE a.TestItemPKID IN (SELECT i.TestItemPKID FROM [dbo].[APOCTestItem] i WHERE i.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived))
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[TORRELIXTestItemFlag] l WHERE l.TestItemFlagPKID = a.TestItemFlagPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXTestItemFlag] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCTestRecordFlag] ON;
    INSERT INTO [IVISDM].[dbo].[APOCTestRecordFlag] (
    TestRecordFlagPKID, FlagPKID, TestRecordPKID, CreateTime, Corrected, Acknowledged, Reviewer, ErrorID,
    ServiceID, Name, Description, SequenceNum, ReferenceRecordPKID)
    SELECT a.* FROM [dbo].[APOCTestRecordFlag] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCTestRecordFlag] l WHERE l.TestRecordFlagPKID = a.TestRecordFlagPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCTestRecordFlag] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXTestRecordByLabelUI] ON;
    INSERT INTO [IVISDM].[dbo].[TORRELIXTestRecordByLabelUI] (
    TestRecordByLabelUIPKID, CreateTime, Name, Description, SequenceNum, LabelUIPKID, TestRecordPKID)
    SELECT a.* FROM [dbo].[TORRELIXTestRecordByLabelUI] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[TORRELIXTestRecordByLabelUI] l WHERE l.TestRecordByLabelUIPKID = a.TestRecordByLabelUIPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXTestRecordByLabelUI] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXInternalSim4DF] ON;
    INSERT INTO [IVISDM].[dbo].[TORRELIXInternalSim4DF] (
    InternalSim4DFPKID, channel, Config, chanOutcome, ChanUnit, L1, L1Outcome, L2, L2Outcome, L3, L3Outcome,
    Analyte, CreateTime, Name, Description, SequenceNum, TestRecordPKID)
    SELECT a.* FROM [dbo].[TORRELIXInternalSim4DF] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[TORRELIXInternalSim4DF] l WHERE l.InternalSim4DFPKID = a.InternalSim4DFPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXInternalSim4DF] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXExtraItem] ON;
    INSERT INTO [IVISDM].[dbo].[TORRELIXExtraItem] (
    ExtraItemPKID, Value, CreateTime, TypeCode, DisplayName, Name, Description, SequenceNum, TestRecordPKID)
    SELECT a.* FROM [dbo].[TORRELIXExtraItem] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[TORRELIXExtraItem] l WHERE l.ExtraItemPKID = a.ExtraItemPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXExtraItem] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXTestAnnotation] ON;
    INSERT INTO [IVISDM].[dbo].[TORRELIXTestAnnotation] (
    TestAnnotationPKID, FromDevice, CreateTime, InputPhase, LISComment, Code, Chartable, Value,
    FlagForReview, CommentatorName, Source, Type, Name, Description, SequenceNum, TestRecordPKID)
    SELECT a.* FROM [dbo].[TORRELIXTestAnnotation] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[TORRELIXTestAnnotation] l WHERE l.TestAnnotationPKID = a.TestAnnotationPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[TORRELIXTestAnnotation] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMCriticalNotification] ON;
    INSERT INTO [IVISDM].[dbo].[APOCDMCriticalNotification] (
    CriticalNotificationPKID, AnalyteName, PatientFullName, NotifiedCareGiver, NotifiedDTTM,
    NotifedDTTUserAction, ReadBack, Comment, CreateTime, TestRecordPKID, Name, Description, SequenceNum)
    SELECT a.* FROM [dbo].[APOCDMCriticalNotification] a
    WHERE a.TestRecordPKID IN (SELECT TestRecordPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCDMCriticalNotification] l WHERE l.CriticalNotificationPKID = a.CriticalNotificationPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMCriticalNotification] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCQCFileDef] ON;
    INSERT INTO [IVISDM].[dbo].[APOCQCFileDef] (
    QCFileDefPKID, LotNum, QCLevel, ExpirationDate, Comments, Active, CreateTime, CLEWCode, TestTypePKID,
    Manufacturer, Scanned, OriginalSampleID, DeviceModelPKID, ControlSource, CartridgeLotPKID,
    SoftwareVersion, QCLevelPKID, LastModified, StandardDeviation, LocationPKID, ControlTypePKID,
    InServiceDate, Name, Description, SequenceNum, ReagentTypePKID)
    SELECT a.* FROM [dbo].[APOCQCFileDef] a
    WHERE a.QCFileDefPKID IN (SELECT QCFileDefPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCQCFileDef] l WHERE l.QCFileDefPKID = a.QCFileDefPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCQCFileDef] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCQCAnalyteDef] ON;
    INSERT INTO [IVISDM].[dbo].[APOCQCAnalyteDef] (
    QCAnalyteDefPKID, QCFileDefPKID, ExpectedMean, CreateTime, ExpectedLimitLow, ExpectedLimitHigh, Type,
    User2SD, UserMean, status, Unit, Name, Description, SequenceNum, AnalytePKID, WestgardPKID)
    SELECT a.* FROM [dbo].[APOCQCAnalyteDef] a
    WHERE a.QCFileDefPKID IN (SELECT QCFileDefPKID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCQCAnalyteDef] l WHERE l.QCAnalyteDefPKID = a.QCAnalyteDefPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCQCAnalyteDef] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMEMailHistory] ON;
    INSERT INTO [IVISDM].[dbo].[APOCDMEMailHistory] (
    EMailHistoryPKID, NotificationTye, Subject, SenderName, ReceiverName, ReceiverEmail, SendingTime,
    Status, Content, ErrorMsg, CreateTime, FunctionType, ObjectID, Name, Description, SequenceNum)
    SELECT a.* FROM [dbo].[APOCDMEMailHistory] a
    WHERE a.NotificationTye IN ('PatientTest', 'QC') AND a.ObjectID IN (SELECT ObjectID FROM #Archived)
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCDMEMailHistory] l WHERE l.EMailHistoryPKID = a.EMailHistoryPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMEMailHistory] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMEmailAttachment] ON;
    INSERT INTO [IVISDM].[dbo].[APOCDMEmailAttachment] (
    EmailAttachmentPKID, PathName, Type, CreateTime, Name, Description, SequenceNum, EMailHistoryPKID)
    SELECT a.* FROM [dbo].[APOCDMEmailAttachment] a
    WHERE a.EMailHistoryPKID IN (SELECT h.EMailHistoryPKID FROM [dbo].[APOCDMEMailHistory] h WHERE h.NotificationTye IN ('PatientTest', 'QC') AND h.ObjectID IN (SELECT ObjectID FROM #Archived))
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCDMEmailAttachment] l WHERE l.EmailAttachmentPKID = a.EmailAttachmentPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMEmailAttachment] OFF;
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMAuditTrail] ON;
    INSERT INTO [IVISDM].[dbo].[APOCDMAuditTrail] (
    AuditTrailPKID, FunctionType, UserID, ObjectName, ObjectID, EventName, Detail, IsException, Acked,
    CreateTime, SPTransferred, AppID, Name, Description, SequenceNum, ExceptionPKID, TORRELIXDevicePKID,
    DevicePKID)
    SELECT a.* FROM [dbo].[APOCDMAuditTrail] a
    WHERE ((a.FunctionType IN ('PatientTest', 'QC') AND a.ObjectID IN (SELECT ObjectID FROM #Archived))
    OR ((a.FunctionType = 'Email' OR a.EventName IN ('EmailQueued', 'EmailSendFailed', 'EmailSent')) AND a.CreateTime >= CAST(@StartDate AS date) AND a.CreateTime <= DATEADD(day, 1, CAST(@EndDate AS date))))
    AND NOT EXISTS (SELECT * FROM [IVISDM].[dbo].[APOCDMAuditTrail] l WHERE l.AuditTrailPKID = a.AuditTrailPKID);
    SET IDENTITY_INSERT [IVISDM].[dbo].[APOCDMAuditTrail] OFF;
    DROP TABLE #Archived;
END
GO
