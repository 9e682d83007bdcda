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

-- PatientADTDDOSearch (081): the admitted patients the patient screen lists and searches, with their facility
CREATE VIEW [dbo].[DM_V_PatientADTDDO] AS
SELECT a.PatientADTPKID AS ID, a.FirstName, a.MiddleName, a.LastName, CONCAT(a.LastName, ', ', a.FirstName) AS FullName,
       a.PatientID, a.Gender, a.BirthDate, a.MedicalRecordID, a.AdmissionDate, a.DischargeDate, a.AddressPKID, a.IsActive,
       a.Weight, a.Height, a.Race, a.HomePhone, a.WorkPhone, a.MobilePhone, a.FacilityLocationName, a.DeptLocationName,
       a.BuildingName, a.Bed, a.Room, a.Floor, a.UpdateTime, a.FacilityPKID AS LocationPKID, a.FacilityPKID, a.Deleted, a.CreateTime
FROM [dbo].[APOCPatientADT] a;
GO
