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
-- (a device persister keeps a result's value as the text the device sent, QualityValue); 086's
-- Levey-Jennings filters name the analyte by AnalytePKID and the control lot by its key, as LotNum
CREATE VIEW [dbo].[DM_V_LJQCRecordDDO] AS
SELECT ti.TestItemPKID AS ID, tr.TestRecordPKID AS RecordPKID, f.QCFileDefPKID AS LotNum, COALESCE(f.QCLevel, tr.QCLevel) AS QCLevel, f.QCFileDefPKID, tr.MeasureEndTime AS TestTime,
       ti.AnalytePKID, an.Name AS AnalyteName, CAST(COALESCE(ti.QuantityValue, CASE WHEN ISNUMERIC(ti.QualityValue) = 1 THEN CAST(ti.QualityValue AS decimal(18, 4)) END) AS float) AS Value, CAST(ti.ReportedQuantityValue AS nvarchar(50)) AS ReportedValue,
       ti.UnitLabel, CONCAT(o.FirstName, ' ', o.LastName) AS OperatorName, o.Code AS OperatorID, m.Name AS DeviceModelName,
       d.Name AS DeviceName, cl.LotNum AS CartridgeLotNum, ct.Name AS CartridgeTypeName, tr.Excluded, tr.CartridgeLotPKID,
       tr.CartridgeTypePKID, COALESCE(tr.DeviceModelPKID, 0) AS DeviceModelPKID, tr.DevicePKID, tr.LocationPKID, tr.TestRecordPKID,
       ti.Name, ti.Description, ti.SequenceNum
FROM [dbo].[APOCTestItem] ti
JOIN [dbo].[APOCTestRecord] tr ON tr.TestRecordPKID = ti.TestRecordPKID
LEFT JOIN [dbo].[APOCQCRecord] q ON q.TestRecordPKID = tr.TestRecordPKID
JOIN [dbo].[APOCQCFileDef] f ON f.QCFileDefPKID = COALESCE(q.QCFileDefPKID, tr.QCFileDefPKID)
LEFT JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = ti.AnalytePKID
LEFT JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = tr.OperatorPKID
LEFT JOIN [dbo].[APOCDevice] d ON d.DevicePKID = tr.DevicePKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = tr.DeviceModelPKID
LEFT JOIN [dbo].[APOCCartridgeLot] cl ON cl.CartridgeLotPKID = tr.CartridgeLotPKID
LEFT JOIN [dbo].[APOCCartridgeType] ct ON ct.CartridgeTypePKID = tr.CartridgeTypePKID
WHERE ti.QuantityValue IS NOT NULL OR ISNUMERIC(ti.QualityValue) = 1;
GO
-- one row per certificate, under its operator's ID, by which 067's operator list keeps each operator once
-- and 098's manager report counts an operator's tests
CREATE VIEW [dbo].[DM_V_OperatorCertification] AS
SELECT o.OperatorPKID AS ID, o.OperatorPKID, o.FirstName, m.Name AS DeviceModelLabel, o.MiddleName,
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
-- DeviceDDOSearch (081): the devices in use (a deleted one is kept inactive) with their model, location and alert state
CREATE VIEW [dbo].[DM_V_Device] AS
SELECT d.DevicePKID AS ID, d.DevicePKID, d.Name, m.Description AS ModelName, m.DeviceModelPKID, m.Managed, d.SerialID, d.ComputerName,
       l.Name AS DeviceLocation, d.OperationStatus, d.SWVersion, d.OperationStartDate, d.LastQCTime, dl.Name AS LastDownloadLocation,
       d.LocationPKID, d.InProduction, d.WorkStatus, d.Connected,
       CASE WHEN EXISTS (SELECT * FROM [dbo].[TORRELIXDMDeviceAlert] a WHERE a.DevicePKID = d.DevicePKID) THEN 'true' ELSE 'false' END AS alert,
       d.Port, d.DeviceTestCount AS TestCount, d.LastDownloadTime, d.CreateTime, d.Confirmed
FROM [dbo].[APOCDevice] d
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = d.DeviceModelPKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = d.LocationPKID
LEFT JOIN [dbo].[APOCLocation] dl ON dl.LocationPKID = d.LastDownloadLocationPKID
WHERE d.Active = 1;
GO
-- ADOPatientRecordDDO2Search (081, route "PatientTests"): the patient test records; Acknowledged (no
-- flag of the record left unacknowledged) is the result filters' column, DeviceModelPKID the dashboard's
CREATE VIEW [dbo].[DM_V_PatientTestRecord] AS
SELECT r.TestRecordPKID AS ID, r.TestTypePKID, r.OperatorPKID, r.DevicePKID, r.LocationPKID, r.CartridgeLotPKID, r.CartridgeTypePKID,
       r.SpecimenType AS SampleType, r.SampleID, r.TestLocation AS PhysicalLocation, r.MeasureEndTime AS TestTime, r.FacilityPKID, r.DeptPKID,
       r.OperatorCertified, r.OperatorDataInputType, CAST(r.ReagentValidated AS int) AS ReagentValidated, r.ReagentScanned, CAST(r.PatientIDVerified AS int) AS PatientIDVerified, r.TestSubjectIDScanned,
       r.MeterTempInRange, r.StripTempInRange, r.ConfigProfileName, r.StatusDecision, CAST(r.InvalidOperator AS int) AS InvalidOperator, r.CreateTime,
       r.LabelUIPKID, r.PatientID, r.OriginalPatientID, r.PatientFullName AS PatientName, r.PanelName, r.TransferStatus, r.TransferMsg, r.LISID,
       r.TransferTime, r.LISAckTime, r.PatientDataInputType, r.OrderNumber, r.PatientDOB, r.HasAlert, r.Status, r.PatientGender, r.PatientSex,
       r.Age, r.AgeUnit, r.Weight, r.WeightUnit, r.Height, r.HeightUnit, r.PatientLocation, r.Comment, r.RecordKey,
       CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[APOCTestRecordFlag] rf WHERE rf.TestRecordPKID = r.TestRecordPKID AND rf.Acknowledged = 0) THEN 0 ELSE 1 END AS bit) AS Acknowledged,
       r.DeviceModelPKID
FROM [dbo].[APOCTestRecord] r
WHERE NOT EXISTS (SELECT * FROM [dbo].[APOCQCRecord] q WHERE q.TestRecordPKID = r.TestRecordPKID)
  AND (r.TestTypePKID IS NULL OR r.TestTypePKID NOT IN (SELECT t.TestTypePKID FROM [dbo].[APOCTestType] t WHERE t.Name IN ('CONTROL', 'CALVER_CONTROL', 'PROFICIENCY', 'EQC', 'WHOLE_BLOOD_CONTROL', 'LINEARITY_CONTROL')));
GO
-- The record detail views that 081's DetailViewRouter names and DetailDataReader reads (one row per
-- item, note, flag, ... of a test record, by TestRecordPKID), and the searches over them. The record
-- views name their main table bare, spelt as 039's ViewCommands finds it when it copies a view's
-- definition into an archive schema. An item's FlagName is its worst flag (SeverityNumber) as the
-- result screens show it, by its DisplayText (L, H, CL, CH: 089 TestRecordProcessor's flag markup).
CREATE VIEW [dbo].[DM_V_TestItem] AS
SELECT ti.TestItemPKID AS ID, COALESCE(ti.DisplayName, an.Name) AS DisplayName, an.Name, ti.AnalytePKID, ti.TestRecordPKID,
       ti.QuantityValue, ti.QualityValue, ti.ReportedQualityValue, ti.UnitLabel, ti.MethodCode,
       (SELECT TOP 1 f.DisplayText FROM [dbo].[TORRELIXTestItemFlag] tf JOIN [dbo].[APOCFlag] f ON f.FlagPKID = tf.FlagPKID WHERE tf.TestItemPKID = ti.TestItemPKID ORDER BY f.SeverityNumber DESC) AS FlagName,
       ti.Interpretation, ti.RefLow, ti.RefHigh, ti.RefCLow, ti.RefCHigh, ti.RefMLow, ti.RefMHigh, ti.CriticalTest, ti.Notes,
       ti.IntQCL1Status, ti.IntQCL2Status, ti.IntQCL3Status
FROM apoctestitem ti
LEFT JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = ti.AnalytePKID;
GO
CREATE VIEW [dbo].[DM_V_TestAnnotation] AS
SELECT a.TestAnnotationPKID AS ID, a.Name, a.TestRecordPKID, a.Description, a.Code, a.Value, a.Chartable, a.Source, a.Type, a.FromDevice,
       a.InputPhase, a.CommentatorName, a.CreateTime
FROM TORRELIXTestAnnotation a;
GO
CREATE VIEW [dbo].[DM_V_TestRecordFlag] AS
SELECT rf.TestRecordFlagPKID AS ID, rf.TestRecordPKID, f.Name AS FlagName, f.Description AS FlagDescription, rf.Acknowledged, rf.Corrected
FROM apoctestrecordflag rf
JOIN [dbo].[APOCFlag] f ON f.FlagPKID = rf.FlagPKID;
GO
CREATE VIEW [dbo].[DM_V_CriticalNotification] AS
SELECT c.CriticalNotificationPKID AS ID, c.AnalyteName, c.TestRecordPKID, c.PatientFullName, c.ReadBack, c.NotifiedCareGiver, c.Comment,
       c.NotifiedDTTM, c.NotifedDTTUserAction
FROM APOCDMCriticalNotification c;
GO
CREATE VIEW [dbo].[DM_V_InternalSim4DF] AS
SELECT s.InternalSim4DFPKID AS ID, s.TestRecordPKID, s.channel, s.Config, s.chanOutcome, s.ChanUnit, s.L1, s.L1Outcome, s.L2, s.L2Outcome,
       s.L3, s.L3Outcome, s.Analyte
FROM [dbo].[TORRELIXInternalSim4DF] s;
GO
CREATE VIEW [dbo].[DM_V_ExtraItem] AS
SELECT e.ExtraItemPKID AS ID, e.Name, e.DisplayName, e.Value, e.TypeCode, e.TestRecordPKID
FROM TORRELIXExtraItem e;
GO
CREATE VIEW [dbo].[DM_V_RepeatRecordSet] AS
SELECT s.RepeatRecordSetPKID AS ID, s.OriginalRecordPKID, s.RepeatRecordPKID
FROM TORRELIXRepeatRecordSet s;
GO
CREATE VIEW [dbo].[DM_V_RecordTransfer] AS
SELECT t.RecordTransferPKID AS ID, t.TestRecordPKID, t.ReceiverName, t.TransferMethod, t.TransferDate, t.Acknowledge, t.Success, t.WaitingState,
       t.ReceivedMessage, t.Status, t.Type, t.RecordID, t.OperatorPKID, t.CreateTime
FROM TORRELIXRecordTransfer t;
GO
CREATE VIEW [dbo].[DM_V_AuditTrail] AS
SELECT a.AuditTrailPKID AS ID, a.FunctionType, a.UserID AS UserLogin, a.ObjectName, a.ObjectID, a.AppID, a.EventName, a.Detail,
       COALESCE(a.IsException, CAST(0 AS bit)) AS IsException, COALESCE(a.CreateTime, SYSDATETIMEOFFSET()) AS CreateTime,
       x.Annotation AS ExceptionDetail
FROM apocdmaudittrail a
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
-- (i-STAT DE, QCTestRecordMgr) or of a QC test type (the device persisters store those without one)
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
FROM apoctestrecord r
LEFT JOIN [dbo].[APOCQCRecord] q ON q.TestRecordPKID = r.TestRecordPKID
LEFT JOIN [dbo].[APOCQCFileDef] f ON f.QCFileDefPKID = q.QCFileDefPKID
WHERE q.QCRecordPKID IS NOT NULL OR r.TestTypePKID IN (SELECT t.TestTypePKID FROM [dbo].[APOCTestType] t WHERE t.Name IN ('CONTROL', 'CALVER_CONTROL', 'PROFICIENCY', 'EQC', 'WHOLE_BLOOD_CONTROL', 'LINEARITY_CONTROL'));
GO
-- ADODataLogRecordDDO2Seach (081, route "DataLog"): every test record as the device sent it
CREATE VIEW [dbo].[DM_V_DataLogRecord] AS
SELECT r.TestRecordPKID AS ID, r.TestTypePKID, r.OperatorPKID, r.DevicePKID, r.LocationPKID, r.CartridgeLotPKID, r.CartridgeTypePKID,
       r.SpecimenType AS SampleType, r.SampleID, r.TestLocation AS PhysicalLocation, r.MeasureEndTime AS TestTime, r.FacilityPKID, r.DeptPKID,
       r.OperatorCertified, r.OperatorDataInputType, CAST(r.ReagentValidated AS int) AS ReagentValidated, r.ReagentScanned,
       CAST(r.PatientIDVerified AS int) AS PatientIDVerified, r.TestSubjectIDScanned, r.MeterTempInRange, r.StripTempInRange, r.ConfigProfileName,
       r.StatusDecision, CAST(r.InvalidOperator AS int) AS InvalidOperator, r.CreateTime, r.Status, r.PatientID, r.Failed, r.DeviceModelPKID
FROM apoctestrecord r;
GO
-- ADOFailedRecordDDO2Search (081, route "QualityCheck"): the failed tests; their quality check code is
-- the status the device gave them, and their test type's name (the dashboard counts filter on it)
CREATE VIEW [dbo].[DM_V_QCCRecord] AS
SELECT r.TestRecordPKID AS ID, r.TestTypePKID, r.OperatorPKID, r.DevicePKID, r.LocationPKID, r.CartridgeLotPKID, r.CartridgeTypePKID,
       r.SpecimenType AS SampleType, r.SampleID, r.TestLocation AS PhysicalLocation, r.MeasureEndTime AS TestTime, r.FacilityPKID, r.DeptPKID,
       r.OperatorCertified, r.OperatorDataInputType, CAST(r.ReagentValidated AS int) AS ReagentValidated, r.ReagentScanned,
       CAST(r.PatientIDVerified AS int) AS PatientIDVerified, r.TestSubjectIDScanned, r.MeterTempInRange, r.StripTempInRange, r.ConfigProfileName,
       r.StatusDecision, CAST(r.InvalidOperator AS int) AS InvalidOperator, r.CreateTime, r.Status AS QCCCode, r.PatientID, r.LabelUIPKID AS LabelUIID,
       r.DeviceModelPKID, tt.Name AS TestType
FROM apoctestrecord r
LEFT JOIN [dbo].[APOCTestType] tt ON tt.TestTypePKID = r.TestTypePKID
WHERE r.Failed = 1;
GO
-- the routes' union-all views (TestRecordViewRouter, when the test records are partitioned): the
-- primary schema's records, as this database holds no partition tables
CREATE VIEW [dbo].[DM_V_UnionAll_PatientTestRecord] AS SELECT * FROM [dbo].[DM_V_PatientTestRecord];
GO
CREATE VIEW [dbo].[DM_V_UnionAll_QCRecord] AS SELECT * FROM [dbo].[DM_V_QCRecord];
GO
CREATE VIEW [dbo].[DM_V_UnionAll_DatalogRecord] AS SELECT * FROM [dbo].[DM_V_DataLogRecord];
GO
CREATE VIEW [dbo].[DM_V_UnionAll_QCC] AS SELECT * FROM [dbo].[DM_V_QCCRecord];
GO
CREATE VIEW [dbo].[DM_V_UnionAll_AuditTrail] AS SELECT * FROM [dbo].[DM_V_AuditTrail];
GO
-- ControlLotDDOSearch (081): the control (QC file) lots with their model, test type and control type
CREATE VIEW [dbo].[DM_V_ControlLot] AS
SELECT f.QCFileDefPKID AS ID, f.LotNum, f.QCLevel, f.ExpirationDate, f.Manufacturer, f.InServiceDate, f.DeviceModelPKID,
       m.Description AS DeviceModelDescription, f.TestTypePKID, tt.Description AS TestTypeDescription, f.ControlTypePKID, ct.Name AS ControlTypeName
FROM [dbo].[APOCQCFileDef] f
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = f.DeviceModelPKID
LEFT JOIN [dbo].[APOCTestType] tt ON tt.TestTypePKID = f.TestTypePKID
LEFT JOIN [dbo].[APOCControlType] ct ON ct.ControlTypePKID = f.ControlTypePKID;
GO
-- CartridgeLotDDOSearch (081): the cartridge lots with their type, once each, and the first facility
-- a lot is assigned to (052 keeps a lot's facilities in APOCCartridgeLotByLocation)
CREATE VIEW [dbo].[DM_V_CartridgeLot] AS
SELECT l.CartridgeLotPKID, l.LotNum, l.PurchaseVolume, l.ScannedTestCount, l.UnscannedTestCount, l.Enabled, l.ManufactureLocation, l.RCMStatus,
       l.RCMTrackingStatusPKID, l.ExpirationDate, l.UDExpirationDate, l.InitialPassDate, l.InServiceDate, l.LastQCPassDate, l.NextQCDueDate,
       l.ReceivingDate, l.RecerverName, l.ReceivingLocation, l.ReceivingTemperatureStrip, t.CartridgeTypePKID, t.Name AS CartridgeTypeName,
       t.LocalizeName, t.DeviceModelPKID, t.QCDueWarning AS WarningLevel, t.CreateTime AS TypeCreateTime, l.CreateTime AS LotCreateTime,
       (SELECT MIN(ll.LocationPKID) FROM [dbo].[APOCCartridgeLotByLocation] ll WHERE ll.CartridgeLotPKID = l.CartridgeLotPKID) AS FacilityPKID
FROM [dbo].[APOCCartridgeLot] l
JOIN [dbo].[APOCCartridgeType] t ON t.CartridgeTypePKID = l.cartridgeTypePKID;
GO
-- DeviceEventsDDOSearch (081): the events the devices reported, named by the text that 043
-- PersistDeviceEvents keeps in Description
CREATE VIEW [dbo].[DM_V_DeviceEvents] AS
SELECT e.DeviceEventPKID AS ID, e.Description AS EventName, e.EventType, e.Severity, e.EventDateTime, m.Name AS DeviceModelName,
       m.Description AS DeviceModelDescription, d.DeviceModelPKID, d.SerialID, e.DevicePKID, d.LocationPKID, d.FacilityPKID, d.DeptPKID,
       e.OperatorPKID, e.Acknowledged, e.AcknowledgedBy, e.AcknowledgedDateTime
FROM [dbo].[APOCDeviceEvent] e
JOIN [dbo].[APOCDevice] d ON d.DevicePKID = e.DevicePKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = d.DeviceModelPKID;
GO
-- DeviceWithAlertDDOSearch (081): the devices of DM_V_Device that have an alert
CREATE VIEW [dbo].[DM_V_DeviceWithAlert] AS
SELECT * FROM [dbo].[DM_V_Device] WHERE alert = 'true';
GO
-- DeviceOperatorDDOSearch (081): each operator's certification for a device model at each facility it
-- works at, with the change times and codes the operator lists sent to the devices are built from
CREATE VIEW [dbo].[DM_V_DeviceOperator] AS
SELECT o.Code AS OperatorID, o.FirstName, o.MiddleName, o.LastName, c.StartDate AS ActiveDate, c.ExpirationDate, r.Name AS Permission,
       o.Password, ol.UpdateTime AS OprLocationUpdateTime, ol.CUDCode AS OprLocationCUDCode, o.UpdateTime AS OprUpdtateTime,
       o.CUDCode AS OprCUDCode, c.UpdateTime AS CertUpdateTime, c.CUDCode AS CertCUDCode, o.IncrIndicatorTime, c.DeviceModelPKID,
       o.OperatorPKID, ol.FacilityLocPKID, o.Active
FROM [dbo].[APOCOperator] o
JOIN [dbo].[APOCCertification] c ON c.UserPKID = o.OperatorPKID
JOIN [dbo].[TORRELIXOperatorByLocation] ol ON ol.UserPKID = o.OperatorPKID
LEFT JOIN [dbo].[APOCRole] r ON r.RolePKID = c.RolePKID;
GO
-- DeviceAndDownloaderDDOSearch (081): the devices, the downloaders among them
CREATE VIEW [dbo].[DM_V_DeviceAndDLDR] AS
SELECT * FROM [dbo].[DM_V_Device];
GO
-- LOINCodeSearch (081): the universal (LOINC) codes of the analytes each device model measures
CREATE VIEW [dbo].[DM_V_LOINCCodeByDeviceModelName] AS
SELECT m.DeviceModelPKID AS ModelPKID, an.Name AS AnalyteName, st.Name AS SpecimenTypeCode, u.Code, m.Name AS ModelName
FROM [dbo].[APOCAnalyteUniversalCode] u
JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = u.AnalytePKID
JOIN [dbo].[APOCAnalyteByDeviceModel] am ON am.AnalytePKID = u.AnalytePKID
JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = am.DeviceModelPKID
LEFT JOIN [dbo].[APOCSpecimenType] st ON st.SpecimenTypePKID = u.SpecimenTypePKID;
GO
-- LinearityQCRangeDDOSearch and LinearityQCRecordSearch (081): the control ranges and results, as the
-- Levey-Jennings views above (the record search counts PKID, the result's test item)
CREATE VIEW [dbo].[DM_V_LinearityQCRangeDDO] AS
SELECT ID, Name, AnalyteName, QCLevel, ExpectedMean, ExpectedLimitLow, ExpectedLimitHigh, Unit, ControlSource, DeviceModelPKID, LotNum, QCFileDefPKID
FROM [dbo].[DM_V_LJQCRangeDDO];
GO
CREATE VIEW [dbo].[DM_V_LinearityQCRecordDDO] AS
SELECT ID AS PKID, RecordPKID, (SELECT f.LotNum FROM [dbo].[APOCQCFileDef] f WHERE f.QCFileDefPKID = v.QCFileDefPKID) AS LotNum, QCLevel, QCFileDefPKID, TestTime, AnalyteName, Value, UnitLabel, OperatorName, OperatorID, DeviceModelName, DeviceName,
       CartridgeLotNum, CartridgeTypeName, Excluded, CartridgeLotPKID, CartridgeTypePKID, DeviceModelPKID, DevicePKID, TestRecordPKID, LocationPKID
FROM [dbo].[DM_V_LJQCRecordDDO] v;
GO
-- MeterCannedComment4ConnDDOSearch (081): the canned comments sent to the meters
CREATE VIEW [dbo].[DM_V_MeterCannedComment4Conn] AS
SELECT c.MeterCannedCommentPKID AS ID, c.Text, c.SortOrder, c.LanguagePKID, c.DeviceModelPKID, m.Name AS DeviceModelName, c.TestTypePKID,
       tt.Name AS TestTypeName, c.CartridgeTypePKID, ct.Name AS CartridgeTypeName, c.UpdateTime, c.CUDCode
FROM [dbo].[APOCMeterCannedComment] c
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = c.DeviceModelPKID
LEFT JOIN [dbo].[APOCTestType] tt ON tt.TestTypePKID = c.TestTypePKID
LEFT JOIN [dbo].[APOCCartridgeType] ct ON ct.CartridgeTypePKID = c.CartridgeTypePKID;
GO
-- Reagent4ConnDDOSearch (081): the cartridge (reagent) lots sent to the meters
CREATE VIEW [dbo].[DM_V_Reagent4Conn] AS
SELECT l.CartridgeLotPKID, l.LotNum, t.CartridgeTypePKID, t.Name AS CartridgeTypeName, t.DeviceModelPKID, l.ExpirationDate, l.UDExpirationDate,
       l.ManufactureDate, l.NextQCDueDate, l.RCMStatus, l.LowStartLimit, l.LowEndLimit, l.HighStartLimit, l.HighEndLimit, l.UpdateTime,
       l.CUDCODE AS CUDCode, l.LocationPKID AS FacilityPKID
FROM [dbo].[APOCCartridgeLot] l
JOIN [dbo].[APOCCartridgeType] t ON t.CartridgeTypePKID = l.cartridgeTypePKID;
GO
-- RCMQCRecordDDOSearch (081): the QC runs each cartridge lot's RCM (received cartridge monitoring) phase asks for
CREATE VIEW [dbo].[DM_V_RCMQCRecord] AS
SELECT q.RCMQCRecordPKID, l.CartridgeLotPKID, l.LotNum, t.Name AS CartridgeTypeName, l.LastQCPassDate, h.CreditWindowStartDTT, h.QCDueDTT,
       q.Credited, q.CompleteDate, q.QCTestTime, q.OperatorName, q.DeviceSerialNum, q.QCResultStatus, c.Name AS ControlTypeName,
       m.Name AS DeviceModel, COALESCE(s.RCMPhase, h.Phase) AS RCMPhase, t.InitialQCTimeWindow, t.QCDueWarning, t.GracePeriodHours, t.RCMSchedule,
       h.RCMHistoryPKID, h.Frequency AS HistoryFrequency, h.GracePeriod AS HistoryGracePeriod, h.CreditWindow AS HistoryCreditWindow
FROM [dbo].[APOCRCMQCRecord] q
JOIN [dbo].[APOCCartridgeLot] l ON l.CartridgeLotPKID = q.CartridgeLotPKID
JOIN [dbo].[APOCCartridgeType] t ON t.CartridgeTypePKID = l.cartridgeTypePKID
LEFT JOIN [dbo].[APOCRCMHistory] h ON h.RCMHistoryPKID = q.RCMHistoryPKID
LEFT JOIN [dbo].[APOCRCMQCSetup] s ON s.RCMQCSetupPKID = q.RCMQCSetupPKID
LEFT JOIN [dbo].[APOCControlType] c ON c.ControlTypePKID = s.ControlTypePKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = COALESCE(h.DeviceModelPKID, t.DeviceModelPKID);
GO
-- EQCReportSearch (081): the electronic QC (EQC) tests
CREATE VIEW [dbo].[DM_V_EQCReport] AS
SELECT r.TestRecordPKID AS ID, r.OperatorPKID, r.LocationPKID, r.DevicePKID, r.MeasureEndTime AS TestTime, r.Comment, r.TestTypePKID,
       r.DeviceModelPKID, r.FacilityPKID, r.DeptPKID, r.CreateTime
FROM [dbo].[APOCTestRecord] r
JOIN [dbo].[APOCTestType] tt ON tt.TestTypePKID = r.TestTypePKID
WHERE tt.Name = 'EQC';
GO
-- AnalyteResultSearch (081): one row per result (test item) with its test record
CREATE VIEW [dbo].[DM_V_AnalyteResult] AS
SELECT r.TestRecordPKID AS ID, r.TestTypePKID, r.OperatorPKID, r.DevicePKID, r.LocationPKID, r.CartridgeLotPKID, r.CartridgeTypePKID,
       r.FacilityPKID, r.DeptPKID, r.MeasureEndTime AS TestTime, r.CreateTime, r.TransferTime, r.QCLevel, r.Status, r.SpecimenType AS SampleType,
       r.TransferStatus, r.PatientID, r.PatientFullName AS PatientName, r.PatientSex, r.PatientDOB, an.Name AS AnalyteName,
       COALESCE(ti.ReportedQualityValue, ti.QualityValue, CAST(ti.QuantityValue AS nvarchar(50))) AS AnalyteValue, ti.RefLow, ti.RefHigh,
       ti.UnitLabel, ti.Notes AS AnalyteNotes, ti.Interpretation AS FlagAbbr, r.QCFileDefPKID, r.Comment, r.DeviceModelPKID
FROM [dbo].[APOCTestItem] ti
JOIN [dbo].[APOCTestRecord] r ON r.TestRecordPKID = ti.TestRecordPKID
LEFT JOIN [dbo].[APOCAnalyte] an ON an.AnalytePKID = ti.AnalytePKID;
GO
-- WorkFacilityReportSearch (081): each operator's certified device models at each facility it works at
CREATE VIEW [dbo].[DM_V_WorkFacilityDDO] AS
SELECT o.Code AS OperatorID, CONCAT(o.LastName, ', ', o.FirstName) AS FullName, m.Name AS DeviceModelName, m.Description AS DeviceModelDescription,
       l.Name AS WorkFacility, ol.UpdateTime, CASE WHEN ol.FacilityLocPKID = o.HomelocationPKID THEN 'Y' ELSE 'N' END AS IsHomefacility,
       o.OperatorPKID, ol.FacilityLocPKID
FROM [dbo].[APOCOperator] o
JOIN [dbo].[TORRELIXOperatorByLocation] ol ON ol.UserPKID = o.OperatorPKID
JOIN [dbo].[APOCCertification] c ON c.UserPKID = o.OperatorPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = c.DeviceModelPKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = ol.FacilityLocPKID;
GO
-- Operator competency and device configuration (081's OCMProfileDDOSearch, OCMCriteriaDDOSearch,
-- ConfigProfileUIDDOSearch, ConfigCategoryDDOSearch, DeviceConfigProfileDDOSearch): the competency
-- profiles and criteria with their device model, the configuration profiles and categories as their
-- pages list them (Assigner/Updater: the user who last saved it; Assigned: whether a device or a
-- profile uses it), and the devices with the profile assigned to them.
CREATE VIEW [dbo].[DM_V_OCMProfile] AS
SELECT p.OCMProfilePKID AS ID, p.DeviceModelPKID, p.Name, p.Version, p.Description, p.Comment, p.CertPhase, p.CertInterval,
       p.IsOrganizationDefault, p.CreditWindow, m.Name AS DeviceModelName, m.Description AS DMDescription, p.AutoCertEnabled,
       p.LinkedProfileID, p.Updater, p.UpdateTime, p.CreateTime
FROM [dbo].[APOCOCMProfile] p
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = p.DeviceModelPKID;
GO
CREATE VIEW [dbo].[DM_V_ConfigProfileUIDDO] AS
SELECT p.ConfigProfilePKID AS ID, p.Name, p.[User] AS Assigner,
       CASE WHEN EXISTS (SELECT * FROM [dbo].[APOCDevice] d WHERE d.ConfigProfilePKID = p.ConfigProfilePKID) THEN 'Yes' ELSE 'No' END AS Assigned,
       p.UpdateTime, p.Version, m.Name AS DeviceModelName, COALESCE(p.DeviceModelPKID, 0) AS DeviceModelPKID, p.Description, p.Comment,
       p.IsOrganizationDefault, p.IsFactoryDefault, p.localize
FROM [dbo].[APOCConfigProfile] p
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = p.DeviceModelPKID;
GO
CREATE VIEW [dbo].[DM_V_OCMCriteria] AS
SELECT c.OCMCriteriaPKID AS ID, c.CriteriaCategoryPKID, c.CriteriaSubCategoryPKID, c.Name, c.Version, c.DeviceModelPKID, c.Updater,
       c.UpdateTime, m.Name AS DeviceModelName, m.Description AS DMDescription, cc.Name AS CategoryName, sc.Name AS SubcategoryName
FROM [dbo].[APOCOCMCriteria] c
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = c.DeviceModelPKID
LEFT JOIN [dbo].[APOCOCMCriteriaCategory] cc ON cc.OCMCriteriaCategoryPKID = c.CriteriaCategoryPKID
LEFT JOIN [dbo].[APOCOCMCriteriaSubCategory] sc ON sc.OCMCriteriaSubCategoryPKID = c.CriteriaSubCategoryPKID;
GO
CREATE VIEW [dbo].[DM_V_ConfigCategoryDDO] AS
SELECT h.ConfigCategoryHeaderPKID AS ID, h.ConfigCategoryItemPKID, h.Name AS CategoryHeaderName, i.Name AS CategoryTypeName,
       COALESCE(h.DeviceModelPKID, 0) AS DeviceModelPKID, m.Name AS DeviceModelName,
       CASE WHEN EXISTS (SELECT * FROM [dbo].[APOCConfigProfileCategory] pc WHERE pc.ConfigCategoryHeaderPKID = h.ConfigCategoryHeaderPKID) THEN 'Yes' ELSE 'No' END AS Assigned,
       h.Version, h.IsFactoryDefault, h.UpdateTime, h.Localize, h.[User] AS Updater
FROM [dbo].[APOCConfigCategoryHeader] h
LEFT JOIN [dbo].[APOCConfigCategoryItem] i ON i.ConfigCategoryItemPKID = h.ConfigCategoryItemPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = h.DeviceModelPKID;
GO
CREATE VIEW [dbo].[DM_V_DeviceConfigProfileDDO] AS
SELECT d.DevicePKID AS ID, d.ConfigProfilePKID, d.Name, d.SerialID, COALESCE(d.LocationPKID, 0) AS LocationPKID, l.Name AS DeviceLocation,
       p.Name AS CurrentProfile, COALESCE(p.localize, CAST(0 AS bit)) AS localize, p.Version AS CurrentVersion, d.InstallConfigProfileInfo AS InstalledProfile,
       p.[User] AS Assigner, COALESCE(d.MeterConfigUpdateTime, p.UpdateTime) AS UpdateTime, COALESCE(d.DeviceModelPKID, 0) AS DeviceModelPKID
FROM [dbo].[APOCDevice] d
LEFT JOIN [dbo].[APOCConfigProfile] p ON p.ConfigProfilePKID = d.ConfigProfilePKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = d.LocationPKID;
GO

-- PatientADTDDOSearch (081): the admitted patients the patient screen lists and searches, with their facility:
-- where no facility key is kept, the facility its facility name names (069's Add keeps a facility's name,
-- Unassigned; 068's HIS ADT the name a facility is mapped to, its ADTLocationName), the first if two have it
CREATE VIEW [dbo].[DM_V_PatientADTDDO] AS
SELECT a.PatientADTPKID AS ID, a.FirstName, a.MiddleName, a.LastName, CONCAT(a.LastName, ', ', a.FirstName) AS FullName,
       a.PatientID, a.Gender, a.BirthDate, a.MedicalRecordID, a.AdmissionDate, a.DischargeDate, a.AddressPKID, a.IsActive,
       a.Weight, a.Height, a.Race, a.HomePhone, a.WorkPhone, a.MobilePhone, a.FacilityLocationName, a.DeptLocationName,
       a.BuildingName, a.Bed, a.Room, a.Floor, a.UpdateTime, COALESCE(a.FacilityPKID, f.LocationPKID) AS LocationPKID,
       COALESCE(a.FacilityPKID, f.LocationPKID) AS FacilityPKID, a.Deleted, a.CreateTime
FROM [dbo].[APOCPatientADT] a
LEFT JOIN [dbo].[APOCLocation] f ON f.LocationPKID = (SELECT MIN(l.LocationPKID) FROM [dbo].[APOCLocation] l
                                                      JOIN [dbo].[APOCLocationType] t ON t.LocationTypePKID = l.LocationTypePKID
                                                      WHERE t.Name = 'Facility' AND a.FacilityLocationName IN (l.Name, l.ADTLocationName));
GO
-- PatientADT4ConnDDOSearch (081): the admitted patients (ADT) sent to the meters, with their facility
-- as DM_V_PatientADTDDO gives it
CREATE VIEW [dbo].[DM_V_PatientADT4ConnDDO] AS
SELECT a.PatientADTPKID AS ID, a.FirstName, a.MiddleName, a.LastName, CONCAT(a.LastName, ', ', a.FirstName) AS FullName, a.PatientID, a.Gender,
       a.BirthDate, a.Weight, a.Height, a.WeightUnit, a.HeightUnit, a.FacilityLocationName,
       a.DeptLocationName AS PatientLocation, a.UpdateTime AS Updatetime,
       a.CUDCode, a.DischargeDate, p.FacilityPKID
FROM [dbo].[APOCPatientADT] a
JOIN [dbo].[DM_V_PatientADTDDO] p ON p.ID = a.PatientADTPKID;
GO

-- Operator certification, competency tracking and device configuration searches of 081
-- (CertificateDDOSearch, CertificateExportDDOSearch, CompetencyCertificationDDOSearch,
-- OperatorCert4InstrDDOSearch, OCMOprCmpTrackerDDOSearch, OCMOprCmpCriteriaExportDDOSearch,
-- OCMCertificationProfileHstryDDOSearch, OCMOprCertificationHstryDDOSearch, ConfigProfileDDOSearch,
-- ConfigCategoryValueDDOSearch, ProfileConfigCategoryValueDDOSearch, DeviceModelConfigItemDefaultDDOSearch).
-- The certificates: each operator's certification for a device model, with its role and home location,
-- and its status as 066's getCertificationStatus reckons it from the granted expiry (Expired, Due within
-- the CertificationExpireWarning days, else Certified; N/A for an inactive operator or no expiry), which
-- the certification alerts (092 CertificateDS, CertificateDueDS) and counts (034 CountMgr) filter on
CREATE VIEW [dbo].[DM_V_certificate] AS
SELECT c.CertificationPKID AS ID, o.FirstName, o.LastName, o.MiddleName, o.Code AS OperatorID, mg.Code AS MgrOperatorID, o.Email,
       CASE WHEN o.IsManager = 1 THEN 'true' ELSE 'false' END AS IsManager, o.WorkPhone, m.Name AS DeviceModelName, c.DeviceModelPKID,
       CASE WHEN o.Active <> 'Y' OR c.GrantedExpirationDate IS NULL THEN 'N/A'
            WHEN CAST(c.GrantedExpirationDate AS datetime2) < SYSDATETIME() THEN 'Expired'
            WHEN CAST(c.GrantedExpirationDate AS datetime2) < DATEADD(DAY, (SELECT CAST(MIN(w.Value) AS int) FROM [dbo].[APOCDMSysConfigValue] w
                                                                            WHERE w.Name = 'CertificationExpireWarning'), SYSDATETIME()) THEN 'Due'
            ELSE 'Certified' END AS Status, c.OriginalCertDate, c.StartDate, c.ExpirationDate, r.Name AS RoleName, r.Description AS RoleDescription, c.Lockout,
       COALESCE(o.HomelocationPKID, 0) AS LocationPKID, l.Name AS HomeLocation, o.OperatorPKID, COALESCE(c.RolePKID, 0) AS RolePKID,
       o.Lockout AS OperatorLockout, CONVERT(nvarchar(10), c.OriginalCertDate, 101) AS InitialCertDateFormated,
       CONVERT(nvarchar(10), c.StartDate, 101) AS StartDateFormated, CONVERT(nvarchar(10), c.ExpirationDate, 101) AS ExpirationDateFormated,
       o.Active
FROM [dbo].[APOCCertification] c
JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = c.UserPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = c.DeviceModelPKID
LEFT JOIN [dbo].[APOCRole] r ON r.RolePKID = c.RolePKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = o.HomelocationPKID
LEFT JOIN [dbo].[APOCOperator] mg ON mg.OperatorPKID = o.ManagerPKID
WHERE c.Deleted = 0;
GO
CREATE VIEW [dbo].[DM_V_CertificateExport] AS
SELECT * FROM [dbo].[DM_V_certificate];
GO
-- The certifications with the certification policy of their device model and phase (initial or not)
CREATE VIEW [dbo].[DM_V_CompetencyCertification] AS
SELECT c.CertificationPKID AS ID, c.CertificationPKID, c.IsInitialCert AS IsInitial, c.Lockout AS LockOut, c.GrantedExpirationDate, c.ExpirationDate,
       COALESCE(c.RolePKID, 0) AS RolePKID, r.Description AS RoleDescription, o.OperatorPKID, o.FirstName, o.MiddleName, o.LastName,
       o.Code AS OperatorID, c.DeviceModelPKID, m.Description AS DeviceModelDescription, c.Status AS CompetencyStatus,
       (SELECT MIN(p.CertPolicyPKID) FROM [dbo].[APOCCertPolicy] p
        WHERE p.DeviceModelPKID = c.DeviceModelPKID AND p.IsInitialCert = c.IsInitialCert AND p.Active = 1) AS PolicyPKID,
       l.Name AS HomeLocation, COALESCE(o.HomelocationPKID, 0) AS LocationPKID
FROM [dbo].[APOCCertification] c
JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = c.UserPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = c.DeviceModelPKID
LEFT JOIN [dbo].[APOCRole] r ON r.RolePKID = c.RolePKID
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = o.HomelocationPKID
WHERE c.Deleted = 0;
GO
-- The certified active operators of each facility (institution) and department, as sent to the instruments
CREATE VIEW [dbo].[DM_V_OperatorCert4Instr] AS
SELECT c.CertificationPKID AS ID, f.Name AS Institution, d.Name AS Dept, o.Code AS OperatorID, CONCAT(o.LastName, ', ', o.FirstName) AS FullName,
       o.FirstName, LEFT(o.MiddleName, 1) AS MiddleInitial, o.LastName, CAST(c.StartDate AS datetime2) AS StartDate,
       CAST(c.ExpirationDate AS datetime2) AS EndDate, r.Name AS Permission, c.DeviceModelPKID, m.Name AS DeviceModelName, ol.FacilityLocPKID
FROM [dbo].[APOCCertification] c
JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = c.UserPKID
JOIN [dbo].[TORRELIXOperatorByLocation] ol ON ol.UserPKID = o.OperatorPKID
LEFT JOIN [dbo].[APOCLocation] f ON f.LocationPKID = ol.FacilityLocPKID
LEFT JOIN [dbo].[APOCLocation] d ON d.LocationPKID = ol.LocationPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = c.DeviceModelPKID
LEFT JOIN [dbo].[APOCRole] r ON r.RolePKID = c.RolePKID
WHERE c.Deleted = 0 AND o.Active = 'Y';
GO
-- The competency trackers: one tracker per operator and device model that has a competency profile,
-- one row per criterion of the tracker's profile (Credit 1 once the operator has an event of the
-- criterion's sub-category since tracking started, of whatever source: 063's TrackerMgr matches events
-- by sub-category, and a manual credit is kept under the category ManualEvt), with the operator's latest
-- certification for the model (InWindow 1 once its expiration is within the profile's credit window)
CREATE VIEW [dbo].[DM_V_OCMOprCmpTracker] AS
SELECT o.OperatorPKID * 100000 + m.DeviceModelPKID AS ID, CAST(o.OperatorPKID * 100000 + m.DeviceModelPKID AS nvarchar(20)) AS TrackerID,
       o.OperatorPKID, oc.OCMOperatorCompetencyPKID AS OprCmpPKID, oc.ProfilePKID, COALESCE(o.HomelocationPKID, 0) AS LocationPKID,
       m.DeviceModelPKID, o.Code AS OperatorID, o.FirstName, o.LastName, CONCAT(o.LastName, ', ', o.FirstName) AS OperatorName,
       l.Name AS LocationName, p.Name AS ProfileName, m.Name AS DeviceModelName, m.Description AS DMDescription, cr.Name AS CriteriaName,
       CASE WHEN EXISTS (SELECT * FROM [dbo].[APOCOCMOperatorEvent] e WHERE e.OperatorPKID = o.OperatorPKID AND e.DeviceModelPKID = m.DeviceModelPKID
                         AND e.CriteriaSubCategoryPKID = cr.CriteriaSubCategoryPKID
                         AND (oc.TrackingStartDate IS NULL OR e.EventTime >= oc.TrackingStartDate)) THEN 1 ELSE 0 END AS Credit,
       CASE WHEN cr.OCMCriteriaPKID IS NULL THEN 0 ELSE 1 END AS HasCriteria, cr.OCMCriteriaPKID AS CriteriaPKID, cr.CriteriaCategoryPKID,
       cr.CriteriaSubCategoryPKID, oc.TrackingStartDate, oc.TrackingEndDate, oc.RecertProfilePKID, oc.ProfileSource, oc.RecertProfileSource,
       c.CertificationPKID, c.GrantedExpirationDate AS CertExpirationDate, p.CertPhase, c.Status, COALESCE(p.AutoCertEnabled, CAST(0 AS bit)) AS AutoCertEnabled,
       CASE WHEN c.GrantedExpirationDate IS NOT NULL AND DATEADD(DAY, -COALESCE(p.CreditWindow, 0), CAST(c.GrantedExpirationDate AS datetime2)) <= SYSDATETIME()
            THEN 1 ELSE 0 END AS InWindow,
       c.CertifiedBy, c.OriginalCertDate, c.StartDate AS LastCertifiedDate, oc.UpdateTime
FROM [dbo].[APOCOperator] o
JOIN [dbo].[APOCDeviceModel] m ON EXISTS (SELECT * FROM [dbo].[APOCOCMProfile] mp WHERE mp.DeviceModelPKID = m.DeviceModelPKID)
LEFT JOIN [dbo].[APOCLocation] l ON l.LocationPKID = o.HomelocationPKID
LEFT JOIN [dbo].[APOCOCMOperatorCompetency] oc ON oc.OperatorPKID = o.OperatorPKID AND oc.DeviceModelPKID = m.DeviceModelPKID
LEFT JOIN [dbo].[APOCOCMProfile] p ON p.OCMProfilePKID = oc.ProfilePKID
LEFT JOIN [dbo].[APOCOCMCriteriaByProfile] cp ON cp.ProfilePKID = oc.ProfilePKID
LEFT JOIN [dbo].[APOCOCMCriteria] cr ON cr.OCMCriteriaPKID = cp.CriteriaPKID
LEFT JOIN [dbo].[APOCCertification] c ON c.CertificationPKID = (SELECT MAX(c2.CertificationPKID) FROM [dbo].[APOCCertification] c2
                                                                WHERE c2.UserPKID = o.OperatorPKID AND c2.DeviceModelPKID = m.DeviceModelPKID AND c2.Deleted = 0);
GO
-- The operators' competency events, with their criterion sub-category and device model, under the
-- operator's home location, by which 048's criteria export (305) filters
CREATE VIEW [dbo].[DM_V_OCMOprCmpCriteriaExport] AS
SELECT e.OCMOperatorEventPKID AS ID, o.LastName, o.FirstName, o.Code AS OperatorID, e.CriteriaSubCategoryCode AS EventCode,
       sc.Name AS SubCategoryName, sc.Description AS SubCategoryDescription, m.Name AS DeviceModelName, m.Description AS DeviceModelDescription,
       e.DeviceModelPKID, COALESCE(o.HomelocationPKID, 0) AS LocationPKID
FROM [dbo].[APOCOCMOperatorEvent] e
JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = e.OperatorPKID
LEFT JOIN [dbo].[APOCOCMCriteriaSubCategory] sc ON sc.OCMCriteriaSubCategoryPKID = e.CriteriaSubCategoryPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = e.DeviceModelPKID;
GO
CREATE VIEW [dbo].[DM_V_OCMCertificationProfileHstry] AS
SELECT h.CertificationProfileHstryPKID AS ID, h.CertificationHstryPKID, h.DeviceModelPKID, h.Source, h.Name, h.Version, h.Status, h.CriteriaDetails,
       h.SuperUser, h.Comment, h.EventTime, h.Description
FROM [dbo].[APOCCertificationProfileHstry] h;
GO
-- Each certification's history (one row per certifying), with its operator
CREATE VIEW [dbo].[DM_V_OCMOprCertificationHstry] AS
SELECT h.CertificationHstryPKID AS ID, o.OperatorPKID, o.Code AS OperatorID, o.FirstName, o.LastName, CONCAT(o.LastName, ', ', o.FirstName) AS OperatorName,
       h.ExpirationDate AS CertExpirationDate, COALESCE(o.HomelocationPKID, 0) AS LocationPKID, h.LocationName AS HomeLocationName, h.CertifiedDate,
       h.OCMProfileVersion AS ProfileVersion, h.OCMProfileName AS ProfileName, h.Comment, h.DeviceModelPKID, m.Description AS DMDescription,
       h.CertificationPKID, h.CertifyBy, h.CertPhase
FROM [dbo].[APOCCertificationHstry] h
JOIN [dbo].[APOCCertification] c ON c.CertificationPKID = h.CertificationPKID
JOIN [dbo].[APOCOperator] o ON o.OperatorPKID = c.UserPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = h.DeviceModelPKID;
GO
-- The configuration values: of each category (ConfigCategoryValueDDO), of each profile through its
-- categories (ProfileConfigCategoryValueDDO; ConfigProfileDDO: the item name and value pairs sent to the
-- meters, ConfigCode being an item's validation rule in 041), and each device model item with its default option (DeviceModelConfigItemDefaultDDO)
CREATE VIEW [dbo].[DM_V_ConfigCategoryValueDDO] AS
SELECT v.ConfigCategoryValuePKID AS ID, v.ConfigCategoryHeaderPKID, v.DeviceModelConfigItemPKID, mi.DeviceTypeConfigItemPKID, h.ConfigCategoryItemPKID,
       mi.DeviceModelPKID, v.ConfigItemOptionPKID, v.InstCode, v.DisplayValue, ti.Name AS ItemName, ti.Description AS ItemDescription, ti.ConfigCode,
       ti.KeyValueType, ti.UIType, ti.MarkupStyle AS ItemMarkupStyle, ti.Min, ti.Max, ti.ColSpan, ti.IsRequired, ti.SetName, ti.StakeholderText,
       ti.LayoutPosition, ti.DisabledByAttrib, ti.DisabledByAttribValue, ti.SpecialInstruction, g.DisplayOrder AS GroupDisplayOrder,
       mi.DisplayOrder AS ItemDisplayOrder, g.Name AS GroupName, g.MarkupStyle AS GroupMarkupStyle, v.AllowChangeState, g.LayoutGrid AS GroupLayoutGrid
FROM [dbo].[APOCConfigCategoryValue] v
JOIN [dbo].[APOCConfigCategoryHeader] h ON h.ConfigCategoryHeaderPKID = v.ConfigCategoryHeaderPKID
JOIN [dbo].[APOCDeviceModelConfigItem] mi ON mi.DeviceModelConfigItemPKID = v.DeviceModelConfigItemPKID
JOIN [dbo].[APOCDeviceTypeConfigItem] ti ON ti.DeviceTypeConfigItemPKID = mi.DeviceTypeConfigItemPKID
LEFT JOIN [dbo].[APOCConfigItemGroup] g ON g.ConfigItemGroupPKID = mi.ConfigItemGroupPKID;
GO
CREATE VIEW [dbo].[DM_V_ProfileConfigCategoryValueDDO] AS
SELECT v.ConfigCategoryValuePKID AS ID, v.ConfigCategoryHeaderPKID, mi.DeviceTypeConfigItemPKID, v.DeviceModelConfigItemPKID,
       h.ConfigCategoryItemPKID AS ConfigCategoryTypePKID, ci.Description AS CategoryTypeDescription, pc.ConfigProfilePKID AS ProfilePKID,
       mi.DeviceModelPKID, m.Description AS DeviceModelDescription, h.Name AS CustomCategoryName, v.ConfigItemOptionPKID, v.InstCode, v.DisplayValue,
       ti.Name AS ParameterName, ti.Description AS ParameterDescription, ti.KeyValueType, ti.UIType, mi.DisplayOrder AS ItemDisplayOrder,
       g.DisplayOrder AS GroupDisplayOrder, g.Description AS GroupDescription
FROM [dbo].[APOCConfigProfileCategory] pc
JOIN [dbo].[APOCConfigCategoryHeader] h ON h.ConfigCategoryHeaderPKID = pc.ConfigCategoryHeaderPKID
JOIN [dbo].[APOCConfigCategoryValue] v ON v.ConfigCategoryHeaderPKID = h.ConfigCategoryHeaderPKID
JOIN [dbo].[APOCDeviceModelConfigItem] mi ON mi.DeviceModelConfigItemPKID = v.DeviceModelConfigItemPKID
JOIN [dbo].[APOCDeviceTypeConfigItem] ti ON ti.DeviceTypeConfigItemPKID = mi.DeviceTypeConfigItemPKID
LEFT JOIN [dbo].[APOCConfigCategoryItem] ci ON ci.ConfigCategoryItemPKID = h.ConfigCategoryItemPKID
LEFT JOIN [dbo].[APOCConfigItemGroup] g ON g.ConfigItemGroupPKID = mi.ConfigItemGroupPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = mi.DeviceModelPKID;
GO
CREATE VIEW [dbo].[DM_V_ConfigProfileDDO] AS
SELECT v.ConfigCategoryValuePKID AS ID, v.InstCode, p.ConfigProfilePKID, m.Name AS DeviceModelName,
       COALESCE(p.IsOrganizationDefault, CAST(0 AS bit)) AS IsOrganizationDefault, COALESCE(p.IsFactoryDefault, CAST(0 AS bit)) AS IsFactoryDefault,
       ti.Name
FROM [dbo].[APOCConfigProfile] p
JOIN [dbo].[APOCConfigProfileCategory] pc ON pc.ConfigProfilePKID = p.ConfigProfilePKID
JOIN [dbo].[APOCConfigCategoryValue] v ON v.ConfigCategoryHeaderPKID = pc.ConfigCategoryHeaderPKID
JOIN [dbo].[APOCDeviceModelConfigItem] mi ON mi.DeviceModelConfigItemPKID = v.DeviceModelConfigItemPKID
JOIN [dbo].[APOCDeviceTypeConfigItem] ti ON ti.DeviceTypeConfigItemPKID = mi.DeviceTypeConfigItemPKID
LEFT JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = p.DeviceModelPKID;
GO
CREATE VIEW [dbo].[DM_V_DeviceModelConfigItemDefaultDDO] AS
SELECT mi.DeviceModelConfigItemPKID AS ID, CAST(0 AS bigint) AS ConfigCategoryHeaderPKID, mi.DeviceModelConfigItemPKID, mi.DeviceTypeConfigItemPKID,
       mi.ConfigCategoryItemPKID, mi.DeviceModelPKID, op.ConfigItemOptionPKID, op.InstCode, op.DisplayName AS DisplayValue, ti.Name AS ItemName,
       ti.Description AS ItemDescription, ti.ConfigCode, ti.KeyValueType, ti.UIType, ti.MarkupStyle AS ItemMarkupStyle, ti.Min, ti.Max, ti.ColSpan,
       ti.IsRequired, ti.SetName, ti.StakeholderText, ti.LayoutPosition, ti.DisabledByAttrib, ti.DisabledByAttribValue, ti.SpecialInstruction,
       g.DisplayOrder AS GroupDisplayOrder, mi.DisplayOrder AS ItemDisplayOrder, g.Name AS GroupName, g.MarkupStyle AS GroupMarkupStyle,
       CAST(0 AS bit) AS AllowChangeState, g.LayoutGrid AS GroupLayoutGrid
FROM [dbo].[APOCDeviceModelConfigItem] mi
JOIN [dbo].[APOCDeviceTypeConfigItem] ti ON ti.DeviceTypeConfigItemPKID = mi.DeviceTypeConfigItemPKID
LEFT JOIN [dbo].[APOCConfigItemOption] op ON op.ConfigItemOptionPKID = (SELECT MIN(o2.ConfigItemOptionPKID) FROM [dbo].[APOCConfigItemOption] o2
                                                                         WHERE o2.DeviceTypeConfigItemPKID = ti.DeviceTypeConfigItemPKID AND o2.IsDefault = 1)
LEFT JOIN [dbo].[APOCConfigItemGroup] g ON g.ConfigItemGroupPKID = mi.ConfigItemGroupPKID;
GO
-- DeviceAndProfileMapDDOSearch (081): the MeterCOM meters (Pegasus, Gemini) in use (a deleted one is kept inactive) of the facilities a MeterCOM server serves,
-- with their facility, model and assigned configuration profile, for 109's instrument and profile lists
CREATE VIEW [dbo].[DM_VCon_DeviceAndProfileMap] AS
SELECT d.DevicePKID AS ID, d.FacilityPKID, d.ConfigProfilePKID, d.DeviceModelPKID, d.DevicePKID AS Devicepkid, d.SerialID, d.ProfileUpdateTime, s.MeterCOMID
FROM [dbo].[APOCDevice] d
JOIN [dbo].[APOCDeviceModel] m ON m.DeviceModelPKID = d.DeviceModelPKID
JOIN [dbo].[APOCMeterCOMServerByFacility] sf ON sf.LocationPKID = d.FacilityPKID
JOIN [dbo].[APOCMeterCOMServer] s ON s.MeterCOMServerPKID = sf.MeterCOMServerPKID
WHERE m.Name IN ('Pegasus', 'Gemini') AND d.Active = 1;
GO
