/*
 * Turns a failed training test, submitted as a DFPatientTestInputDTO, into one new TestRecordDO
 * and saves it through a DataAccessor. The constructor keeps the DTO only when it is a
 * DFPatientTestInputDTO. Save reads that DTO and also writes back into it: it fills in the
 * environment and replaces the notes. Save first has helper persisters build test items,
 * annotations, environment data and internal simulator results, then derives record flags from
 * item flags, patient ID format and result status. It then copies device, operator, reagent and
 * patient fields, updates the device's test count, attaches all the parts and saves once at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestManagement;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.LocationManagement;
using System.Data.Objects;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Common.Utilities.Serialization;
using Newtonsoft.Json;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Generic in T only so callers can pass any BaseTestRecordInputDTO; Save works solely on the
    /// DFPatientTestInputDTO kept by the constructor.
    /// </summary>
    public class DFTrainingFailedTestPersister<T> : DFTestRecordPersister where T : BaseTestRecordInputDTO
    {
        /// <summary>
        /// Stays null when the constructor receives any other kind of T, and Save dereferences it
        /// from its first steps, so it must be set before Save runs.
        /// </summary>
        private DFPatientTestInputDTO _patientTestRecordInputDTO;

        /// <summary>
        /// The type test comes before the cast, so the as-cast here never yields null for a
        /// non-null dto.
        /// </summary>
        public DFTrainingFailedTestPersister(T dto)
        {
            if (dto is DFPatientTestInputDTO)
            {
                _patientTestRecordInputDTO = dto as DFPatientTestInputDTO;
            }
        }

        public void Save()
        {
            // The same accessor loads the device further down and saves the record at the end, so
            // the device entity and the record go through one accessor.
            DataAccessor accessor = new DataAccessor();
            List<TestAnnotationDO> tsDOList;
            // Builds the item data objects and returns, through the out parameter, the annotations
            // derived from the items; these are merged into the record's annotations later.
            List<TestItemDO> tiDOList = TestItemsPersister.GetTestItemsDOList(_patientTestRecordInputDTO.TestItems.ToList(), _patientTestRecordInputDTO.TestTime, out tsDOList, null);
            List<TestAnnotationDO> enviroAnnotationDOList = new List<TestAnnotationDO>();
            // The reagent's fluid and sensor codes are copied onto the environment before it is
            // saved, so the environment annotations carry them.
            if (_patientTestRecordInputDTO.Environment != null)
            {
                _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;
                enviroAnnotationDOList = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
            }
            else if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode) || !String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode))
            {
                _patientTestRecordInputDTO.Environment = new EnvInputDTO();
                _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;
                enviroAnnotationDOList = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
            }
            List<InternalSim4DFDO> doList = InternalSIMPersister.Save(_patientTestRecordInputDTO.InternalSimulators);
            List<string> convertedNotes;
            // Returns the biological sex taken from the notes and hands back a converted notes
            // list, which replaces the DTO's notes.
            string bioSex = NotesPersister.GetBiologicalSex(_patientTestRecordInputDTO.Notes, out convertedNotes);
            _patientTestRecordInputDTO.Notes = convertedNotes;
            var result = string.Empty;
            List<TestRecordFlagDO> testRecordFalgList = new List<TestRecordFlagDO>();
            // result carries over from one item to the next and only ever rises in severity.
            // Example: item 1 has HIGH, so result is OutOfRange; item 2 has CRITICALLOW, so result
            // becomes OutOfCriticalRange and both loops stop. An item with no flags leaves an
            // earlier OutOfRange in place.
            foreach (TestItemDO tiDO in tiDOList)
            {
                if (tiDO.TestItemFlags != null && tiDO.TestItemFlags.Count > 0)
                {
                    foreach (TestItemFlagDO tiFlagDO in tiDO.TestItemFlags)
                    {
                        if (tiFlagDO.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW") ||
                            tiFlagDO.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH"))
                        {
                            result = "OutOfCriticalRange";
                            // Leaves the inner loop only; the check below then ends the outer
                            // loop, because no later flag can outrank a critical one.
                            break;
                        }
                        else if (tiFlagDO.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW") ||
                            tiFlagDO.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH"))
                        {
                            result = "OutOfRange";
                        }
                    }
                }
                if (result == "OutOfCriticalRange")
                {
                    break;
                }
            }

            // At most one of the two range flags is added, and the critical one takes precedence.
            if (!string.IsNullOrEmpty(result))//save out of range or out of critical range flag
            {
                if (result == "OutOfCriticalRange")
                {
                    TestRecordFlagDO outOfCriticalTestRecordFlagDO = TestRecordFlagPersister.Save("OutOfCriticalRange");
                    if (outOfCriticalTestRecordFlagDO != null)
                    {
                        testRecordFalgList.Add(outOfCriticalTestRecordFlagDO);
                    }
                }
                else if (result == "OutOfRange")
                {
                    TestRecordFlagDO outOfTestRecordFlagDO = TestRecordFlagPersister.Save("OutOfRange");
                    if (outOfTestRecordFlagDO != null)
                    {
                        testRecordFalgList.Add(outOfTestRecordFlagDO);
                    }
                }
            }
            // When ADT is supported the patient ID format is not checked; with no patient at all
            // the ID also counts as valid.
            bool _isADTOn = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("ADTSupported");
            bool isPatientIDValidFormat = true;
            TestRecordMgr trMgr = new TestRecordMgr();

            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                if (!_isADTOn && !trMgr.IsPatientIDValidFormat(_patientTestRecordInputDTO.PatientDTO.PatientID))
                {
                    isPatientIDValidFormat = false;
                }
            }
            // The INVALID_PATIENTID flag is added only after a format check that actually failed.
            if (!isPatientIDValidFormat)
            {
                TestRecordFlagDO invalidPatientIDTestRecordFlagDO = TestRecordFlagPersister.Save("INVALID_PATIENTID");
                if (invalidPatientIDTestRecordFlagDO != null)
                {
                    testRecordFalgList.Add(invalidPatientIDTestRecordFlagDO);
                }
            }

            // The statuses are compared by their names, so an input status with the same name as
            // RESULT_INVALID or OPERATOR_REJECTED adds the UserRejected flag.
            if (_patientTestRecordInputDTO.ResultStatus.ToString() == ResultStatus.RESULT_INVALID.ToString() ||
                _patientTestRecordInputDTO.ResultStatus.ToString() == ResultStatus.OPERATOR_REJECTED.ToString())//save user rejected flag
            {
                TestRecordFlagDO userRejectedTestRecordFlagDO = TestRecordFlagPersister.Save("UserRejected");
                if (userRejectedTestRecordFlagDO != null)
                {
                    testRecordFalgList.Add(userRejectedTestRecordFlagDO);
                }
            }

            TestRecordDO testRecordDO = new TestRecordDO();
            testRecordDO.DevicePKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.ID;
            testRecordDO.DeviceModelPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID;

            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                testRecordDO.OperatorPKID = _patientTestRecordInputDTO.OperatorDTO.OperatorPKID;
                // Records whether the operator ID was scanned (SCN) or typed in by hand (MAN).
                testRecordDO.OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? "SCN" : "MAN";
            }

            testRecordDO.CartridgeLotPKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            testRecordDO.CartridgeTypePKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            testRecordDO.CartridgeSerialsNum = _patientTestRecordInputDTO.ReagentDTO.LotNum;
            testRecordDO.PanelName = _patientTestRecordInputDTO.ReagentDTO.TypeName;
            // Every record saved here gets the TRAINING test type and Failed set to true, whatever
            // the result status was.
            CachedItemDTO testType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("TRAINING");
            testRecordDO.TestTypePKID = Convert.ToInt64(testType.ID);
            // The QCC description and code go into Description and Comment, and the code is reused
            // as Status further down.
            testRecordDO.Description = _patientTestRecordInputDTO.QCCDescription;
            testRecordDO.Comment = _patientTestRecordInputDTO.QCCCode;
            testRecordDO.Failed = true;
            testRecordDO.PatientSex = bioSex;
            if (_patientTestRecordInputDTO.PatientDTO != null)
            {
                testRecordDO.PatientFN = _patientTestRecordInputDTO.PatientDTO.FirstName;
                testRecordDO.PatientMN = _patientTestRecordInputDTO.PatientDTO.MiddleName;
                testRecordDO.PatientLN = _patientTestRecordInputDTO.PatientDTO.LastName;
                // Each name part is trimmed and joined with single spaces, empty parts included.
                // Example: "Ann", null, "Lee" gives "Ann  Lee" (two inner spaces). All three empty
                // gives three spaces, which the next Trim reduces to "".
                testRecordDO.PatientFullName = (!string.IsNullOrEmpty(testRecordDO.PatientFN) ? testRecordDO.PatientFN.Trim() : "") + " " +
                                (!string.IsNullOrEmpty(testRecordDO.PatientMN) ? testRecordDO.PatientMN.Trim() : "") + " " +
                                (!string.IsNullOrEmpty(testRecordDO.PatientLN) ? testRecordDO.PatientLN.Trim() : "");
                if (!string.IsNullOrEmpty(testRecordDO.PatientFullName))
                {
                    testRecordDO.PatientFullName = testRecordDO.PatientFullName.Trim();
                }
                // The DOB arrives as a POCT1-style value and is converted to a date by
                // DateUtilities.
                testRecordDO.PatientDOB = DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB);
                testRecordDO.PatientGender = _patientTestRecordInputDTO.PatientDTO.Gender;
                testRecordDO.OriginalPatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                // The patient ID is stored three times: as the original ID, as the current ID and
                // as the sample ID.
                testRecordDO.PatientID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                testRecordDO.SampleID = _patientTestRecordInputDTO.PatientDTO.PatientID;
                if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.Age))
                {
                    // Age is set only when a string is present; Convert.ToInt16 throws on text
                    // that is not a number or that does not fit in a short.
                    testRecordDO.Age = Convert.ToInt16(_patientTestRecordInputDTO.PatientDTO.Age);
                }
                testRecordDO.AgeUnit = _patientTestRecordInputDTO.PatientDTO.AgeUnit;
                testRecordDO.Weight = _patientTestRecordInputDTO.PatientDTO.Weight;
                testRecordDO.Height = _patientTestRecordInputDTO.PatientDTO.Height;
                testRecordDO.WeightUnit = _patientTestRecordInputDTO.PatientDTO.WeightUnit;
                testRecordDO.HeightUnit = _patientTestRecordInputDTO.PatientDTO.HeightUnit;
                testRecordDO.PatientLocation = _patientTestRecordInputDTO.PatientDTO.PatientLocation;
                testRecordDO.PatientDataInputType = _patientTestRecordInputDTO.PatientDTO.PatientIDScanned ? "SCN" : "MAN";
                // Each validation code maps to a nullable flag: VALID gives true, INVALID gives
                // false, and any other code gives null.
                if (_patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.VALID)
                {
                    testRecordDO.PatientIDVerified = true;
                }
                else if (_patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.INVALID)
                {
                    testRecordDO.PatientIDVerified = false;
                }
                else
                {
                    testRecordDO.PatientIDVerified = null;
                }
            }
            if (_patientTestRecordInputDTO.OperatorDTO != null)
            {
                // The two operator fields always hold opposite values, or are both null when the
                // validation code is neither VALID nor INVALID.
                if (_patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.VALID)
                {
                    testRecordDO.InvalidOperator = false;
                    testRecordDO.OperatorCertified = true;
                }
                else if (_patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.INVALID)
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
            if (_patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.VALID)
            {
                testRecordDO.ReagentValidated = true;
            }
            else if (_patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.INVALID)
            {
                testRecordDO.ReagentValidated = false;
            }
            else
            {
                testRecordDO.ReagentValidated = null;
            }

            // The record key is composed from the whole DTO by RecordkeyPersister.
            testRecordDO.RecordKey = RecordkeyPersister.ComposeKey<DFPatientTestInputDTO>(_patientTestRecordInputDTO);
            // OverwriteChanges makes the loaded device take its current stored values, replacing
            // any values already tracked for it.
            IQueryable<DeviceDO> deviceDOQuery = accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges);

            DeviceDO deviceDO = deviceDOQuery.Where(c => c.ID == _patientTestRecordInputDTO.DragonflyDeviceDTO.ID).FirstOrDefault();
            // The DTO's RecordKey string becomes the device's test count, or 0 when it is empty;
            // Convert.ToInt64 throws on text that is not a number.
            if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.RecordKey))
            {
                deviceDO.DeviceTestCount = Convert.ToInt64(_patientTestRecordInputDTO.RecordKey);
            }
            else
            {
                deviceDO.DeviceTestCount = 0;
            }
            // The device, with its updated count, is attached to the record so that it goes with
            // the record into SaveChanges.
            testRecordDO.Device = deviceDO;
            testRecordDO.MeasureEndTime = _patientTestRecordInputDTO.TestTime;
            testRecordDO.Status = _patientTestRecordInputDTO.QCCCode;
            testRecordDO.TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            // Repeat is true only when Reason equals the name of ReasonCode.REPEAT.
            testRecordDO.Repeat = _patientTestRecordInputDTO.Reason == ReasonCode.REPEAT.ToString();
            testRecordDO.LocationPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.LocationPKID;
            testRecordDO.FacilityPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.FacilityPKID;
            testRecordDO.DeptPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.DeptPKID;
            testRecordDO.SpecimenType = _patientTestRecordInputDTO.SepcimenType;
            testRecordDO.OrderNumber = _patientTestRecordInputDTO.OrderNumber;
            testRecordDO.HasStarCode = _patientTestRecordInputDTO.HasStarValue;

            testRecordDO.TestItems = tiDOList;//test result
            testRecordDO.TestAnnotations = new List<TestAnnotationDO>();
            // From here on the environment annotation list itself is the record's annotation list,
            // so the item annotations and device IDs below are appended to that same list object.
            testRecordDO.TestAnnotations = enviroAnnotationDOList;//environmental data
            foreach (TestAnnotationDO tsDO in tsDOList)
            {
                testRecordDO.TestAnnotations.Add(tsDO);
            }
            // Manufacture and product IDs are each added as one QCCExtraData annotation marked
            // FromDevice, and only when the value is non-empty.
            if (_patientTestRecordInputDTO.ReagentDTO != null)
            {
                if (!string.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixManufactureID))
                {
                    TestAnnotationDO manuIDAnnotation = new TestAnnotationDO();
                    manuIDAnnotation.Type = "QCCExtraData";
                    manuIDAnnotation.Name = "ManufactureID";
                    manuIDAnnotation.Value = _patientTestRecordInputDTO.ReagentDTO.TorrelixManufactureID;
                    manuIDAnnotation.FromDevice = true;
                    manuIDAnnotation.Source = "i-STAT500";
                    manuIDAnnotation.CreateTime = DateTime.Now;
                    testRecordDO.TestAnnotations.Add(manuIDAnnotation);
                }

                if (!string.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixProductID))
                {
                    TestAnnotationDO productIDAnnotation = new TestAnnotationDO();
                    productIDAnnotation.Type = "QCCExtraData";
                    productIDAnnotation.Name = "ProductID";
                    productIDAnnotation.Value = _patientTestRecordInputDTO.ReagentDTO.TorrelixProductID;
                    productIDAnnotation.FromDevice = true;
                    productIDAnnotation.Source = "i-STAT500";
                    productIDAnnotation.CreateTime = DateTime.Now;
                    testRecordDO.TestAnnotations.Add(productIDAnnotation);
                }
            }

            testRecordDO.InternalSim4DFs = doList;//internal simulator results
            testRecordDO.TestRecordFlags = testRecordFalgList;//test record flag
            // Any flag added above (range, invalid patient ID or user rejected) marks the record
            // as having an alert.
            if (testRecordFalgList != null && testRecordFalgList.Count > 0)
            {
                testRecordDO.HasAlert = true;
            }
            // The record is marked New before it is handed to SaveChanges, which persists the
            // record together with its attached items, annotations, simulator results, flags and
            // device.
            testRecordDO.SetState(DOState.New);
            accessor.SaveChanges(testRecordDO);
        }
    }
}
