/*
 * Builds and saves one failed patient test record from a device's input DTO in a single call to
 * Save. Save turns the DTO's test items, environment, internal simulator data and notes into data
 * objects through helper persisters. It then derives record-level flags from the item flags, the
 * patient ID format and the result status, and copies device, operator, reagent and patient fields
 * into a new TestRecordDO. It also updates the matching device's test count, attaches annotations,
 * and commits the record through a DataAccessor. The DTO given to the constructor is changed along
 * the way (environment codes, notes), so callers should not expect its original values afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// This class derives from DFTestRecordPersister and is responsible
    /// for the persistence of failed patient test results
    /// from the POCT device into our server.
    /// </summary>
    public class DFFailedPatientTestPersister<T> : DFTestRecordPersister where T : BaseTestRecordInputDTO
    {
        /// <summary>
        /// Holds the input that Save reads every value from; it is set only when the constructor
        /// receives a DFPatientTestInputDTO.
        /// </summary>
        private DFPatientTestInputDTO _patientTestRecordInputDTO;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dto"></param>
        public DFFailedPatientTestPersister(T dto)
        {
            // Only a DFPatientTestInputDTO is kept; any other BaseTestRecordInputDTO leaves the
            // field unset.
            if (dto is DFPatientTestInputDTO)
                _patientTestRecordInputDTO = dto as DFPatientTestInputDTO;
        }

        /// <summary>
        /// Save method.
        /// </summary>
        public void Save()
        {
            // The same accessor loads the device further down and commits the record at the end,
            // so the loaded DeviceDO and the new record go through one accessor.
            DataAccessor accessor = new DataAccessor();
            
            // build up TestItems from TestItemsInputDTO
            List<TestAnnotationDO> envTestAnnotations = null;

            // Converts the input items into TestItemDOs stamped with the test time. Annotations
            // found while converting come back separately through envTestAnnotations and are
            // appended to the record's annotations after the environment ones.
            List<TestItemDO> testItemDOList = TestItemsPersister.GetTestItemsDOList(_patientTestRecordInputDTO.TestItems.ToList(), _patientTestRecordInputDTO.TestTime, out envTestAnnotations);
            List<TestAnnotationDO> testAnnotationsList = new List<TestAnnotationDO>();
            // The reagent's fluid and sensor codes are copied into the environment before it is
            // saved, so the annotations returned by EnvironmentPersister include them. When no
            // environment was sent but either code is present, one is created just to carry them.
            // With neither, the annotation list stays empty.
            if (_patientTestRecordInputDTO.Environment != null)
            {
                _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;

                testAnnotationsList = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
            }
            else if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode) || !String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode))
            {
                // Used for composing envTestAnnotations for AQC flow
                _patientTestRecordInputDTO.Environment = new EnvInputDTO();
                _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;

                testAnnotationsList = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
            }
            // The returned simulator objects are attached to the record near the end of Save.
            List<InternalSim4DFDO> internalSim4DFDOList = InternalSIMPersister.Save(_patientTestRecordInputDTO.InternalSimulators);

            List<String> adjustedNotes;
            // The notes list handed back replaces the DTO's notes, and the returned value is
            // stored later as the record's PatientSex.
            String biologicalSex = NotesPersister.GetBiologicalSex(this._patientTestRecordInputDTO.Notes, out adjustedNotes);
            _patientTestRecordInputDTO.Notes = adjustedNotes;

            // Stays empty when no item is flagged low or high; otherwise ends as "OutOfRange" or
            // "OutOfCriticalRange", with critical taking priority.
            string outOfRangeType = string.Empty;

            List<TestRecordFlagDO> testRecordFlagDOList = new List<TestRecordFlagDO>();
            // A low or high flag only sets OutOfRange and scanning continues, so a later critical
            // flag can still upgrade it. For example, with item one flagged HIGH and item two
            // flagged CRITICALLOW, the value becomes "OutOfRange" after item one, then
            // "OutOfCriticalRange" at item two, where both loops stop.
            foreach (TestItemDO testItemDO in testItemDOList)
            {
                if (testItemDO.TestItemFlags != null && testItemDO.TestItemFlags.Count > 0)
                {
                    foreach (TestItemFlagDO flag in testItemDO.TestItemFlags)
                    {
                        // Flag IDs are looked up by name in the application cache on each
                        // comparison, not once before the loop.
                        if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW")
                            || flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH"))
                        {
                            outOfRangeType = "OutOfCriticalRange";
                            // This break leaves only the inner flag loop; the check after it ends
                            // the outer item loop.
                            break;
                        }
                        else if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW")
                            || flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH"))
                        {
                            outOfRangeType = "OutOfRange";
                        }
                    }
                }

                if (outOfRangeType == "OutOfCriticalRange")
                    break;
            }

            //generate current test record flag
            if (!string.IsNullOrEmpty(outOfRangeType))
            {
                if (outOfRangeType == "OutOfCriticalRange")
                {
                    // The persister may return null, in which case no flag is added; the same null
                    // check guards every flag below.
                    TestRecordFlagDO criticalRangeFlag = TestRecordFlagPersister.Save("OutOfCriticalRange");
                    if (criticalRangeFlag != null)
                        testRecordFlagDOList.Add(criticalRangeFlag);
                }
                else if (outOfRangeType == "OutOfRange")
                {
                    TestRecordFlagDO outOfRangeFlag = TestRecordFlagPersister.Save("OutOfRange");
                    if (outOfRangeFlag != null)
                        testRecordFlagDOList.Add(outOfRangeFlag);
                }
            }

            bool isADTSupported = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("ADTSupported");

            //check test's patientID
            bool isPatientIDValid = true;

            TestRecordMgr testRecordMgr = new TestRecordMgr();
            // The format check runs only when patient data exists and ADT support is off. With no
            // patient, or with ADT enabled, the ID counts as valid and no INVALID_PATIENTID flag
            // is added.
            if (_patientTestRecordInputDTO.PatientDTO != null
                && !isADTSupported
                && !testRecordMgr.IsPatientIDValidFormat(_patientTestRecordInputDTO.PatientDTO.PatientID))
            {
                isPatientIDValid = false;
            }

            //generate patient ID invalid record flag.
            if (!isPatientIDValid)
            {
                TestRecordFlagDO invalidPatientIDFlag = TestRecordFlagPersister.Save("INVALID_PATIENTID");
                if (invalidPatientIDFlag != null)
                    testRecordFlagDOList.Add(invalidPatientIDFlag);
            }

            // The statuses are compared by their string names. Either user-rejection status adds
            // the UserRejected flag after any range and patient-ID flags.
            if (_patientTestRecordInputDTO.ResultStatus.ToString() == ResultStatus.UserRejectAfterScanningBegin.ToString() ||
                _patientTestRecordInputDTO.ResultStatus.ToString() == ResultStatus.UserRejectBeforeScanningBegin.ToString())
            {
                TestRecordFlagDO userRejectedFlag = TestRecordFlagPersister.Save("UserRejected");
                if (userRejectedFlag != null)
                    testRecordFlagDOList.Add(userRejectedFlag);
            }

            TestRecordDO testRecordDO = new TestRecordDO();
            testRecordDO.DevicePKID = this._patientTestRecordInputDTO.DragonflyDeviceDTO.ID;
            testRecordDO.DeviceModelPKID = this._patientTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID;

            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                testRecordDO.OperatorPKID = this._patientTestRecordInputDTO.OperatorDTO.OperatorPKID;
                // "SCN" marks a scanned operator ID and "MAN" a manually entered one; the patient
                // fields below use the same codes.
                testRecordDO.OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? "SCN" : "MAN";
                testRecordDO.OriginalOperatorID = _patientTestRecordInputDTO.OperatorDTO.OperatorID;
            }

            testRecordDO.CartridgeLotPKID = this._patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            testRecordDO.CartridgeTypePKID = this._patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            testRecordDO.CartridgeSerialsNum = this._patientTestRecordInputDTO.ReagentDTO.LotNum;
            testRecordDO.PanelName = this._patientTestRecordInputDTO.ReagentDTO.TypeName;

            // The test type is always the cached "PATIENT" entry, and its ID is converted to a
            // 64-bit key.
            CachedItemDTO testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("PATIENT");
            testRecordDO.TestTypePKID = Convert.ToInt64(testTypeDTO.ID);

            // The QCC description and code become the record's description and comment, and the
            // code is also stored as Status. Failed is set unconditionally, since every record
            // saved here is a failed test.
            testRecordDO.Description = this._patientTestRecordInputDTO.QCCDescription;
            testRecordDO.Comment = this._patientTestRecordInputDTO.QCCCode;
            testRecordDO.Failed = true;
            testRecordDO.PatientSex = biologicalSex;

            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                testRecordDO.PatientFN = this._patientTestRecordInputDTO.PatientDTO.FirstName;
                testRecordDO.PatientMN = this._patientTestRecordInputDTO.PatientDTO.MiddleName;
                testRecordDO.PatientLN = this._patientTestRecordInputDTO.PatientDTO.LastName;
                // Each name part is trimmed, or replaced by an empty string when missing, and then
                // joined with single spaces. For example, " Ann ", null and "Lee" give "Ann  Lee",
                // and the outer trim leaves it unchanged. With all three missing, the result "  "
                // trims to an empty string.
                testRecordDO.PatientFullName = (!String.IsNullOrEmpty(testRecordDO.PatientFN) ? testRecordDO.PatientFN.Trim() : "") + " " + (!String.IsNullOrEmpty(testRecordDO.PatientMN) ? testRecordDO.PatientMN.Trim() : "") + " " + (!String.IsNullOrEmpty(testRecordDO.PatientLN) ? testRecordDO.PatientLN.Trim() : "");
                if (!String.IsNullOrEmpty(testRecordDO.PatientFullName))
                    testRecordDO.PatientFullName = testRecordDO.PatientFullName.Trim();
                testRecordDO.PatientDOB = DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB);
                testRecordDO.PatientGender = _patientTestRecordInputDTO.PatientDTO.Gender;
                testRecordDO.OriginalPatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecordDO.PatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                // The one patient ID from the device fills the original ID, the patient ID and the
                // sample ID.
                testRecordDO.SampleID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                
                // Age is converted only when non-empty; Convert.ToInt16 throws on non-numeric text
                // or on values beyond the Int16 range, such as "40000".
                if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.Age))
                    testRecordDO.Age = Convert.ToInt16(_patientTestRecordInputDTO.PatientDTO.Age);
                
                testRecordDO.AgeUnit = _patientTestRecordInputDTO.PatientDTO.AgeUnit;
                testRecordDO.Weight = _patientTestRecordInputDTO.PatientDTO.Weight;
                testRecordDO.Height = _patientTestRecordInputDTO.PatientDTO.Height;
                testRecordDO.WeightUnit = _patientTestRecordInputDTO.PatientDTO.WeightUnit;
                testRecordDO.HeightUnit = _patientTestRecordInputDTO.PatientDTO.HeightUnit;
                testRecordDO.PatientLocation = _patientTestRecordInputDTO.PatientDTO.PatientLocation;
                testRecordDO.PatientDataInputType = _patientTestRecordInputDTO.PatientDTO.PatientIDScanned ? "SCN" : "MAN";

                // The validation code maps to a three-state value: Pass gives true, Fail gives
                // false, and any other code gives null.
                if (_patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.Pass)
                    testRecordDO.PatientIDVerified = true;
                else if (_patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.Fail)
                    testRecordDO.PatientIDVerified = false;
                else
                    testRecordDO.PatientIDVerified = null;
            }

            // The operator's validation sets two opposite flags together; codes other than Pass or
            // Fail leave both null.
            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                if (_patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.Pass)
                {
                    testRecordDO.InvalidOperator = false;
                    testRecordDO.OperatorCertified = true;
                }
                else if (_patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.Fail)
                {
                    testRecordDO.InvalidOperator = true;
                    testRecordDO.OperatorCertified = false;
                }
                else
                {
                    testRecordDO.InvalidOperator = null;
                    testRecordDO.OperatorCertified = null;
                }
            }

            // The reagent validation uses the same three-state mapping as the patient and operator
            // fields.
            if (_patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.Pass)
                testRecordDO.ReagentValidated = true;
            else if (_patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.Fail)
                testRecordDO.ReagentValidated = false;
            else
                testRecordDO.ReagentValidated = null;

            // The record key is composed by RecordkeyPersister from the whole input DTO.
            testRecordDO.RecordKey = RecordkeyPersister.ComposeKey(this._patientTestRecordInputDTO);

            // With MergeOption.OverwriteChanges, entities returned by this query are refreshed
            // with the current database values, replacing any values already tracked.
            var deviceDODataSource = accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges);

            // The device is matched by the same device ID stored in DevicePKID above.
            DeviceDO deviceDO = deviceDODataSource.Where(c => c.ID == _patientTestRecordInputDTO.DragonflyDeviceDTO.ID).FirstOrDefault();

            // The device's test count is taken from the DTO's RecordKey parsed as Int64, so "1234"
            // gives 1234; an empty key gives 0, and non-numeric text makes Convert.ToInt64 throw.
            if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.RecordKey))
                deviceDO.DeviceTestCount = Convert.ToInt64(_patientTestRecordInputDTO.RecordKey);
            else
                deviceDO.DeviceTestCount = 0L;

            testRecordDO.Device = deviceDO;

            testRecordDO.MeasureEndTime = _patientTestRecordInputDTO.TestTime;
            testRecordDO.Status = _patientTestRecordInputDTO.QCCCode;
            
            // The location comes from the remote IP address on DeviceDTO, a different DTO from the
            // one supplying the device keys above.
            testRecordDO.TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            // Repeat is true only when Reason equals the name of ReasonCode.Repeat.
            testRecordDO.Repeat = _patientTestRecordInputDTO.Reason == ReasonCode.Repeat.ToString() ? true : false;

            // associate to the related foreign tables
            testRecordDO.LocationPKID = this._patientTestRecordInputDTO.DragonflyDeviceDTO.LocationPKID;
            testRecordDO.FacilityPKID = this._patientTestRecordInputDTO.DragonflyDeviceDTO.FacilityPKID;
            testRecordDO.DeptPKID = this._patientTestRecordInputDTO.DragonflyDeviceDTO.DeptPKID;

            testRecordDO.SpecimenType = _patientTestRecordInputDTO.SepcimenType;
            testRecordDO.OrderNumber = _patientTestRecordInputDTO.OrderNumber;

            testRecordDO.HasStarCode = _patientTestRecordInputDTO.HasStarValue;
            testRecordDO.TestItems = testItemDOList;

            testRecordDO.TestAnnotations = new List<TestAnnotationDO>();
            // The record now shares the environment annotation list itself, so every Add below
            // appends to that same list.
            testRecordDO.TestAnnotations = testAnnotationsList;
            // Annotations gathered from the test items are appended after the environment
            // annotations.
            if (envTestAnnotations != null)
            {
                foreach (TestAnnotationDO envTestAnnotation in envTestAnnotations)
                    testRecordDO.TestAnnotations.Add(envTestAnnotation);
            }

            if (_patientTestRecordInputDTO.ReagentDTO != null)
            {
                if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixManufactureID))
                {
                    // The reagent's manufacture ID and product ID are each added as a
                    // device-sourced "QCCExtraData" annotation with a fixed source string and the
                    // local time, but only when the value is non-empty.
                    TestAnnotationDO testAnnotationDO = new TestAnnotationDO();
                    testAnnotationDO.Type = "QCCExtraData";
                    testAnnotationDO.Name = "ManufactureID";
                    testAnnotationDO.Value = _patientTestRecordInputDTO.ReagentDTO.TorrelixManufactureID;
                    testAnnotationDO.FromDevice = true;
                    testAnnotationDO.Source = "i-STAT500";
                    testAnnotationDO.CreateTime = DateTime.Now;
                    testRecordDO.TestAnnotations.Add(testAnnotationDO);
                }

                if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixProductID))
                {
                    TestAnnotationDO testAnnotationDO = new TestAnnotationDO();
                    testAnnotationDO.Type = "QCCExtraData";
                    testAnnotationDO.Name = "ProductID";
                    testAnnotationDO.Value = _patientTestRecordInputDTO.ReagentDTO.TorrelixProductID;
                    testAnnotationDO.FromDevice = true;
                    testAnnotationDO.Source = "i-STAT500";
                    testAnnotationDO.CreateTime = DateTime.Now;
                    testRecordDO.TestAnnotations.Add(testAnnotationDO);
                }
            }

            
            // The flag list built above is attached as is, including when it is empty.
            testRecordDO.InternalSim4DFs = internalSim4DFDOList;
            testRecordDO.TestRecordFlags = testRecordFlagDOList;

            // HasAlert is set only when at least one flag was produced; otherwise it keeps the
            // object's default.
            if (testRecordFlagDOList != null && testRecordFlagDOList.Count > 0)
                testRecordDO.HasAlert = true;

            // The Added state makes SaveChanges treat the record as a new entry rather than an
            // update.
            testRecordDO.SetState(DOState.Added);
            accessor.SaveChanges(testRecordDO);
        }
    }
}
