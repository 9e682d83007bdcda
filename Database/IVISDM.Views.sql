-- The IVISDM views behind the DDO sets of the Entity Framework model DMModel (082 DMEntities) and
-- behind 081's hand-written searches: each gives the columns its DDO class or search reads, off the
-- tables of IVISDM.sql. Applied by Database/apply.sh.
USE IVISDM;
GO
CREATE VIEW [dbo].[DM_V_PatientDDO] AS
SELECT p.PatientPKID AS ID, p.FirstName, p.MiddleName, p.LastName, CONCAT(p.LastName, ', ', p.FirstName) AS FullName,
       p.Gender, p.BirthDate, p.MedicalRecordID, p.Race, p.HomePhone, p.WorkPhone, p.MobilePhone, p.DataSource AS datasource,
       p.Name, p.Description, p.SequenceNum
FROM [dbo].[APOCPatient] p;
GO
CREATE VIEW [dbo].[DM_V_CartridgeType] AS
SELECT t.CartridgeTypePKID AS ID, t.Name AS CartridgeName, t.Name, t.Description, t.SequenceNum
FROM [dbo].[APOCCartridgeType] t;
GO
CREATE VIEW [dbo].[DM_V_CartridgeStatus] AS
SELECT l.CartridgeLotPKID AS ID, t.Name AS CatridgeName, l.CartridgeLotPKID, t.CartridgeTypePKID, COALESCE(t.DeviceModelPKID, 0) AS DeviceModelPKID,
       m.Name AS DeviceModelName, t.DisplayOrder, l.LotNum, l.InitialPassDate, l.RCMStatus AS Status, l.NextQCDueDate, l.ExpirationDate,
       l.Name, l.Description, l.SequenceNum
FROM [dbo].[APOCCartridgeLot] l
JOIN [dbo].[APOCCartridgeType] t ON t.CartridgeTypePKID = l.cartridgeTypePKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = t.DeviceModelPKID;
GO
CREATE VIEW [dbo].[DM_V_DeviceAlertDDO] AS
SELECT a.DeviceAlertPKID AS ID, m.Name AS DeviceModelName, d.SerialID, l.Name AS LocationName, al.Name AS AlertName, a.Detail, a.Action,
       COALESCE(a.StartDate, CAST(a.CreateTime AS datetime2)) AS StartDate, d.LocationPKID, a.DevicePKID, a.DMAlertPKID AS AlertPKID, d.Name AS DeviceName, al.Description AS AlertDescription,
       a.Name, a.Description, a.SequenceNum
FROM [dbo].[TORRELIXDMDeviceAlert] a
JOIN [dbo].[APOCDevice] d ON d.DevicePKID = a.DevicePKID
JOIN [dbo].[APOCDMAlert] al ON al.AlertPKID = a.DMAlertPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = d.DeviceModelPKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = d.LocationPKID;
GO
CREATE VIEW [dbo].[DM_V_LJQCRangeDDO] AS
SELECT ad.QCAnalyteDefPKID AS ID, f.LotNum, f.QCLevel, ad.AnalytePKID, an.Name AS AnalyteName,
       CAST(ad.ExpectedMean AS float) AS ExpectedMean, CAST(ad.ExpectedLimitLow AS float) AS ExpectedLimitLow,
       CAST(ad.ExpectedLimitHigh AS float) AS ExpectedLimitHigh, ad.QCFileDefPKID, f.ControlSource, f.DeviceModelPKID,
       CAST(ad.UserMean AS float) AS UserMean, CAST(ad.User2SD AS float) AS User2SD, ad.Unit, an.AnalyteOrder,
       ad.Name, ad.Description, ad.SequenceNum
FROM [dbo].[APOCQCAnalyteDef] ad
JOIN [dbo].[APOCQCFileDef] f ON f.QCFileDefPKID = ad.QCFileDefPKID
JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = ad.AnalytePKID;
GO
CREATE VIEW [dbo].[DM_V_LJQCRecordDDO] AS
SELECT ti.TestItemPKID AS ID, q.QCRecordPKID AS RecordPKID, f.LotNum, f.QCLevel, q.QCFileDefPKID, tr.MeasureEndTime AS TestTime,
       an.Name AS AnalyteName, CAST(ti.QuantityValue AS float) AS Value, CAST(ti.ReportedQuantityValue AS nvarchar(50)) AS ReportedValue,
       ti.UnitLabel, CONCAT(o.FirstName, ' ', o.LastName) AS OperatorName, o.Code AS OperatorID, m.Name AS DeviceModelName,
       d.Name AS DeviceName, cl.LotNum AS CartridgeLotNum, ct.Name AS CartridgeTypeName, tr.Excluded, tr.CartridgeLotPKID,
       tr.CartridgeTypePKID, COALESCE(tr.DeviceModelPKID, 0) AS DeviceModelPKID, tr.DevicePKID, tr.LocationPKID, tr.TestRecordPKID,
       ti.Name, ti.Description, ti.SequenceNum
FROM [dbo].[APOCTestItem] ti
JOIN [dbo].[APOCTestRecord] tr ON tr.TestRecordPKID = ti.TestRecordPKID
JOIN [dbo].[APOCQCRecord] q ON q.TestRecordPKID = tr.TestRecordPKID
JOIN [dbo].[APOCQCFileDef] f ON f.QCFileDefPKID = q.QCFileDefPKID
LEFT JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = ti.AnalytePKID
LEFT JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = tr.OperatorPKID
LEFT JOIN [dbo].[APOCDevice] d ON d.DevicePKID = tr.DevicePKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = tr.DeviceModelPKID
LEFT JOIN [dbo].[APOCCartridgeLot] cl ON cl.CartridgeLotPKID = tr.CartridgeLotPKID
LEFT JOIN [dbo].[APOCCartridgeType] ct ON ct.CartridgeTypePKID = tr.CartridgeTypePKID
WHERE ti.QuantityValue IS NOT NULL;
GO
CREATE VIEW [dbo].[DM_V_OperatorCertification] AS
SELECT c.CertificationPKID AS ID, o.OperatorPKID, o.FirstName, m.Name AS DeviceModelLabel, o.MiddleName,
       COALESCE(o.IsManager, CAST(0 AS bit)) AS IsManager, o.WorkPhone,
       mg.Code AS ManagerID, o.LastName, o.Code AS OperatorID, c.Lockout, c.Status, o.Active, l.Name AS Location, o.Email,
       COALESCE(o.HomelocationPKID, 0) AS LocationPKID, c.ExpirationDate, COALESCE(c.CreateTime, CURRENT_TIMESTAMP) AS CreateTime,
       COALESCE(o.APOCDMLabelUIPKID, 0) AS LabelUIID,
       c.Name, c.Description, c.SequenceNum
FROM [dbo].[APOCCertification] c
JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = c.UserPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = c.DeviceModelPKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = o.HomelocationPKID
LEFT JOIN [dbo].[APOCOperator] mg ON mg.OperatorPKID = o.ManagerPKID;
GO
-- DeviceDDOSearch (081): the devices with their model, location and alert state
CREATE VIEW [dbo].[DM_V_Device] AS
SELECT d.DevicePKID AS ID, d.DevicePKID, d.Name, m.Description AS ModelName, m.DeviceModelPKID, m.Managed, d.SerialID, d.ComputerName,
       l.Name AS DeviceLocation, d.OperationStatus, d.SWVersion, d.OperationStartDate, d.LastQCTime, dl.Name AS LastDownloadLocation,
       d.LocationPKID, d.InProduction, d.WorkStatus, d.Connected,
       CASE WHEN EXISTS (SELECT * FROM [dbo].[TORRELIXDMDeviceAlert] a WHERE a.DevicePKID = d.DevicePKID) THEN 'true' ELSE 'false' END AS alert,
       d.Port, d.DeviceTestCount AS TestCount, d.LastDownloadTime, d.CreateTime, d.Confirmed
FROM [dbo].[APOCDevice] d
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = d.DeviceModelPKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = d.LocationPKID
LEFT JOIN [dbo].[APOCLocation] dl ON dl.LocationPKID = d.LastDownloadLocationPKID;
GO
CREATE VIEW [dbo].[DM_V_PatientTestRecord] AS
SELECT r.TestRecordPKID AS ID, r.TestTypePKID, r.OperatorPKID, r.DevicePKID, r.LocationPKID, r.CartridgeLotPKID, r.CartridgeTypePKID,
       r.SpecimenType AS SampleType, r.SampleID, r.TestLocation AS PhysicalLocation, r.MeasureEndTime AS TestTime, r.FacilityPKID, r.DeptPKID,
       r.OperatorCertified, r.OperatorDataInputType, r.ReagentValidated, r.ReagentScanned, r.PatientIDVerified, r.TestSubjectIDScanned,
       r.MeterTempInRange, r.StripTempInRange, r.ConfigProfileName, r.StatusDecision, r.InvalidOperator, r.CreateTime,
       r.LabelUIPKID, r.PatientID, r.OriginalPatientID, r.PatientFullName AS PatientName, r.PanelName, r.TransferStatus, r.TransferMsg, r.LISID,
       r.TransferTime, r.LISAckTime, r.PatientDataInputType, r.OrderNumber, r.PatientDOB, r.HasAlert, r.Status, r.PatientGender, r.PatientSex,
       r.Age, r.AgeUnit, r.Weight, r.WeightUnit, r.Height, r.HeightUnit, r.PatientLocation, r.Comment, r.RecordKey
FROM [dbo].[APOCTestRecord] r
WHERE NOT EXISTS (SELECT * FROM [dbo].[APOCQCRecord] q WHERE q.TestRecordPKID = r.TestRecordPKID);
GO
-- The record detail views that 081's DetailViewRouter names and DetailDataReader reads (one row per
-- item, note, flag, ... of a test record, by TestRecordPKID), and the searches over them.
CREATE VIEW [dbo].[DM_V_TestItem] AS
SELECT ti.TestItemPKID AS ID, COALESCE(ti.DisplayName, an.Name) AS DisplayName, an.Name, ti.AnalytePKID, ti.TestRecordPKID,
       ti.QuantityValue, ti.QualityValue, ti.ReportedQualityValue, ti.UnitLabel, ti.MethodCode,
       (SELECT MIN(f.Name) FROM [dbo].[TORRELIXTestItemFlag] tf JOIN [dbo].[APOCFlag] f ON f.FlagPKID = tf.FlagPKID WHERE tf.TestItemPKID = ti.TestItemPKID) AS FlagName,
       ti.Interpretation, ti.RefLow, ti.RefHigh, ti.RefCLow, ti.RefCHigh, ti.RefMLow, ti.RefMHigh, ti.CriticalTest, ti.Notes,
       ti.IntQCL1Status, ti.IntQCL2Status, ti.IntQCL3Status
FROM [dbo].[APOCTestItem] ti
LEFT JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = ti.AnalytePKID;
GO
CREATE VIEW [dbo].[DM_V_TestAnnotation] AS
SELECT a.TestAnnotationPKID AS ID, a.Name, a.TestRecordPKID, a.Description, a.Code, a.Value, a.Chartable, a.Source, a.Type, a.FromDevice,
       a.InputPhase, a.CommentatorName, a.CreateTime
FROM [dbo].[TORRELIXTestAnnotation] a;
GO
CREATE VIEW [dbo].[DM_V_TestRecordFlag] AS
SELECT rf.TestRecordFlagPKID AS ID, rf.TestRecordPKID, f.Name AS FlagName, f.Description AS FlagDescription, rf.Acknowledged, rf.Corrected
FROM [dbo].[APOCTestRecordFlag] rf
JOIN [dbo].[APOCFlag] f ON f.FlagPKID = rf.FlagPKID;
GO
CREATE VIEW [dbo].[DM_V_CriticalNotification] AS
SELECT c.CriticalNotificationPKID AS ID, c.AnalyteName, c.TestRecordPKID, c.PatientFullName, c.ReadBack, c.NotifiedCareGiver, c.Comment,
       c.NotifiedDTTM, c.NotifedDTTUserAction
FROM [dbo].[APOCDMCriticalNotification] c;
GO
CREATE VIEW [dbo].[DM_V_InternalSim4DF] AS
SELECT s.InternalSim4DFPKID AS ID, s.TestRecordPKID, s.channel, s.Config, s.chanOutcome, s.ChanUnit, s.L1, s.L1Outcome, s.L2, s.L2Outcome,
       s.L3, s.L3Outcome, s.Analyte
FROM [dbo].[TORRELIXInternalSim4DF] s;
GO
CREATE VIEW [dbo].[DM_V_ExtraItem] AS
SELECT e.ExtraItemPKID AS ID, e.Name, e.DisplayName, e.Value, e.TypeCode, e.TestRecordPKID
FROM [dbo].[TORRELIXExtraItem] e;
GO
CREATE VIEW [dbo].[DM_V_RepeatRecordSet] AS
SELECT s.RepeatRecordSetPKID AS ID, s.OriginalRecordPKID, s.RepeatRecordPKID
FROM [dbo].[TORRELIXRepeatRecordSet] s;
GO
CREATE VIEW [dbo].[DM_V_RecordTransfer] AS
SELECT t.RecordTransferPKID AS ID, t.TestRecordPKID, t.ReceiverName, t.TransferMethod, t.TransferDate, t.Acknowledge, t.Success, t.WaitingState,
       t.ReceivedMessage, t.Status, t.Type, t.RecordID, t.OperatorPKID, t.CreateTime
FROM [dbo].[TORRELIXRecordTransfer] t;
GO
CREATE VIEW [dbo].[DM_V_AuditTrail] AS
SELECT a.AuditTrailPKID AS ID, a.FunctionType, a.UserID AS UserLogin, a.ObjectName, a.ObjectID, a.AppID, a.EventName, a.Detail,
       COALESCE(a.IsException, CAST(0 AS bit)) AS IsException, COALESCE(a.CreateTime, SYSDATETIMEOFFSET()) AS CreateTime,
       x.Annotation AS ExceptionDetail
FROM [dbo].[APOCDMAuditTrail] a
LEFT JOIN [dbo].[TORRELIXException] x ON x.ExceptionPKID = a.ExceptionPKID;
GO
-- CartridgeAnalyteGroupMgr (081): the analytes of each cartridge type with their group
CREATE VIEW [dbo].[DM_V_CartridgeAnalyteGroup] AS
SELECT ac.AnalyteByCartridgeTypePKID AS ID, ac.CartridgeTypePKID, ct.Name AS CartridgeTypeName, ac.AnalyteOrder, ac.IsMeasured,
       g.OrderNum AS GroupOrder, g.Name AS GroupName, g.Description AS GroupLabel, ac.AnalytePKID, an.Name AS AnalyteName
FROM [dbo].[APOCAnalyteByCartridgeType] ac
JOIN [dbo].[APOCCartridgeType] ct ON ct.CartridgeTypePKID = ac.CartridgeTypePKID
JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = ac.AnalytePKID
LEFT JOIN [dbo].[APOCAnalyteGroup] g ON g.AnalyteGroupPKID = ac.AnalyteGroupPKID;
GO
-- ADOQCRecordDDO2Search (081, route "QC"): the QC (control) records, a test record with its QC record
CREATE VIEW [dbo].[DM_V_QCRecord] AS
SELECT r.TestRecordPKID AS ID, r.TestTypePKID, r.OperatorPKID, r.DevicePKID, r.LocationPKID, r.CartridgeLotPKID, r.CartridgeTypePKID,
       r.SpecimenType AS SampleType, r.SampleID, r.TestLocation AS PhysicalLocation, r.MeasureEndTime AS TestTime, r.FacilityPKID, r.DeptPKID,
       r.OperatorCertified, r.OperatorDataInputType, CAST(r.ReagentValidated AS int) AS ReagentValidated, r.ReagentScanned,
       CAST(r.PatientIDVerified AS int) AS PatientIDVerified, r.TestSubjectIDScanned, r.MeterTempInRange, r.StripTempInRange, r.ConfigProfileName,
       r.StatusDecision, CAST(r.InvalidOperator AS int) AS InvalidOperator, r.CreateTime, r.Status, r.HasAlert, COALESCE(f.QCLevel, r.QCLevel) AS QCLevel,
       r.Excluded, r.Comment, r.RecordKey, COALESCE(q.QCFileDefPKID, r.QCFileDefPKID) AS QCFileDefPKID, r.PatientID, r.PatientFullName AS PatientName,
       r.PatientDataInputType, r.PatientDOB, r.PatientGender, r.PatientSex, r.Age, r.AgeUnit, r.Weight, r.WeightUnit, r.Height, r.HeightUnit,
       r.PatientLocation, r.OrderNumber, r.TransferStatus, r.TransferMsg, r.LISID, r.TransferTime, r.LISAckTime, r.LabelUIPKID AS LabelUIID,
       q.QCRecordPKID, q.QCSampleSource, q.ResultStatus, r.DeviceModelPKID
FROM [dbo].[APOCTestRecord] r
JOIN [dbo].[APOCQCRecord] q ON q.TestRecordPKID = r.TestRecordPKID
LEFT JOIN [dbo].[APOCQCFileDef] f ON f.QCFileDefPKID = q.QCFileDefPKID;
GO
