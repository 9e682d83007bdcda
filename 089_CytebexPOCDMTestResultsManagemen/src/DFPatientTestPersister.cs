/*
 * Builds one patient TestRecordDO from a patient test input DTO, saves it through DataAccessor,
 * and then queues it for the LIS. Save calls helper persisters in a fixed order. Notes and result
 * notes are parsed first so that their outputs (test mode, comment, biological sex, service-mode
 * annotations, extra items) can be attached. Record-level flags are then derived from the test
 * item flags, the patient ID format and the result status. The record's annotation list starts as
 * the returned result notes and then grows with environment, service-mode, test-time and per-note
 * CMT annotations. The only state is the DTO captured by the constructor, which Save reads and
 * also changes (Environment and Notes).
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Generic over the input DTO type, but the work is done only through the DFPatientTestInputDTO
    /// cast in the constructor.
    /// </summary>
    public class DFPatientTestPersister<T> : DFTestRecordPersister where T : BaseTestRecordInputDTO
    {
        /// <summary>
        /// Set only when the constructor receives a DFPatientTestInputDTO; Save dereferences it
        /// throughout, so the persister is usable only when built with that subtype.
        /// </summary>
        DFPatientTestInputDTO _patientTestRecordInputDTO;
        private Dictionary<string, string> _interprationMap = new Dictionary<string, string>()
                    {
                        {"L",  FlagDef.LOW},
                        {"H",  FlagDef.HIGH},
                        {"LL", FlagDef.CRITICALLOW},
                        {"HH", FlagDef.CRITICALHIGH},
                        {"<",  FlagDef.INSTRUMENTLOW},
                        {">",  FlagDef.INSTRUMENTHIGH},

                    };
        public DFPatientTestPersister(T dto)
        {
            // For any other BaseTestRecordInputDTO subtype the field is left null.
            if (dto is DFPatientTestInputDTO)
            {
                _patientTestRecordInputDTO = dto as DFPatientTestInputDTO;
            }

        }
        /// <summary>
        /// Persists the record in a single SaveChanges call after all child objects are built, then
        /// marks it pending for the LIS only when the patient ID format passed and the result was
        /// neither rejected nor unanswered.
        /// </summary>
        public void Save()
        {
            DataAccessor da = new DataAccessor();
            string PatientTestMode = null;
            if (_patientTestRecordInputDTO.ResultNotes != null && _patientTestRecordInputDTO.ResultNotes.Count > 0)
            {
                // The patient test mode comes from the first result note whose TorrelixID is
                // "PTM"; if there are no result notes or none match, the mode stays null.
                ResultNoteInputDTO modeNote = _patientTestRecordInputDTO.ResultNotes.Where(c => c.TorrelixID == "PTM").FirstOrDefault();
                if (modeNote != null)
                {
                    PatientTestMode = modeNote.InputValue;
                }
            }

            List<TestAnnotationDO> testedAnnotationsOfTestTimeExceedingThreshold;
            // Besides the test item DOs, this returns through the out parameter the annotations
            // for items whose test time exceeded a threshold; they are appended to the record's
            // annotations further down.
            var testItems = TestItemsPersister.GetTestItemsDOList(_patientTestRecordInputDTO.TestItems.ToList(), _patientTestRecordInputDTO.TestTime, out testedAnnotationsOfTestTimeExceedingThreshold, PatientTestMode);

            var criticalNotifications = CriticalNotificationPersister.Save(_patientTestRecordInputDTO.CriticalNotificationDTO);

            var resultNotes = ResultNotePersister.Save(_patientTestRecordInputDTO.ResultNotes, _patientTestRecordInputDTO.TestTime);
            var environmentAnnotations = new List<TestAnnotationDO>();
            var environmentExtraItems = new List<ExtraItemDO>();

            // The fluid and sensor codes always come from the reagent DTO, overwriting any values
            // already in Environment, so environment annotations and extra items carry the
            // cartridge's codes.
            if (_patientTestRecordInputDTO.Environment != null)
            {
                _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;

                environmentAnnotations = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
                environmentExtraItems = DFExtraDataPersister.SaveEnv(_patientTestRecordInputDTO.Environment);
            }
            else
            {
                // With no Environment, one is created only if at least one of the two codes is
                // non-empty; otherwise both environment lists stay empty and nothing
                // environment-related is saved.
                if (!String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode)
                    || !String.IsNullOrEmpty(_patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode))
                {
                    _patientTestRecordInputDTO.Environment = new EnvInputDTO();
                    _patientTestRecordInputDTO.Environment.FluidCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                    _patientTestRecordInputDTO.Environment.SensorCode = _patientTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;

                    environmentAnnotations = EnvironmentPersister.Save(_patientTestRecordInputDTO.Environment);
                    environmentExtraItems = DFExtraDataPersister.SaveEnv(_patientTestRecordInputDTO.Environment);
                }
            }

            var internalSIMDOs = InternalSIMPersister.Save(_patientTestRecordInputDTO.InternalSimulators);

            List<string> notes;
            // GetBiologicalSex pulls the sex out of the notes and returns the rest through the out
            // parameter, which replaces the DTO's Notes. The CMT loop near the end therefore sees
            // this reduced list.
            var biologicalSex = NotesPersister.GetBiologicalSex(_patientTestRecordInputDTO.Notes, out notes);
            _patientTestRecordInputDTO.Notes = notes;
            List<string> remainingNotes;
            // Save turns the notes into the record comment and passes back the notes it did not
            // consume; only those remaining notes feed the service-mode annotations and the
            // result-ID extra items.
            var comment = NotesPersister.Save(_patientTestRecordInputDTO.Notes, out remainingNotes);
            var serviceModeNotes = Service2AnnotationNotesPersister.Save(remainingNotes);

            var extraItems = DFExtraDataPersister.SaveResultID(remainingNotes);

            string testRecordFlag = string.Empty;
            List<TestRecordFlagDO> testFlagSetLst = new List<TestRecordFlagDO>();
            // Scans every flag on every test item. Critical low or high ends both loops at once,
            // because it outranks everything else. Low or high sets OutOfRange but keeps scanning
            // in case a critical flag follows. For example, item 1 flagged HIGH and item 2 flagged
            // CRITICALLOW gives OutOfCriticalRange.
            foreach (var item in testItems)
            {
                if (item.TestItemFlags != null && item.TestItemFlags.Count > 0)
                {
                    foreach (var flag in item.TestItemFlags)
                    {
                        if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW") || flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH"))
                        {
                            testRecordFlag = "OutOfCriticalRange";
                            break;
                        }
                        else if (flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW") || flag.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH"))
                        {
                            testRecordFlag = "OutOfRange";
                        }
                    }

                }
                if (testRecordFlag == "OutOfCriticalRange")
                    break;
            }

            // At most one range flag is saved. An empty testRecordFlag means no item carried a
            // low, high or critical flag.
            if (!string.IsNullOrEmpty(testRecordFlag))
            {
                if (testRecordFlag == "OutOfCriticalRange")
                {
                    TestRecordFlagDO testRecord = TestRecordFlagPersister.Save("OutOfCriticalRange");
                    // A null return from TestRecordFlagPersister.Save just means no flag is added;
                    // the same guard is used for every record flag below.
                    if (testRecord != null)
                        testFlagSetLst.Add(testRecord);
                }
                else if (testRecordFlag == "OutOfRange")
                {
                    TestRecordFlagDO testRecord = TestRecordFlagPersister.Save("OutOfRange");
                    if (testRecord != null)
                        testFlagSetLst.Add(testRecord);
                }
            }

            bool idValidationIsOn = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("ADTSupported");
            bool idFormatIsValid = true;
            TestRecordMgr testRecordMgr = new TestRecordMgr();
            // The format check runs only when a patient is present and the ADTSupported setting is
            // false. When ADTSupported is true, or there is no patient, the ID counts as valid.
            if (_patientTestRecordInputDTO.PatientDTO!=null && !idValidationIsOn && !testRecordMgr.IsPatientIDValidFormat(_patientTestRecordInputDTO.PatientDTO.PatientID))
            {
                idFormatIsValid = false;
            }

            if (!idFormatIsValid)
            {
                TestRecordFlagDO testRecord = TestRecordFlagPersister.Save("INVALID_PATIENTID");
                if (testRecord != null)
                    testFlagSetLst.Add(testRecord);
            }

            // NoResponse results are also flagged with "UserRejected"; both statuses are later
            // kept from being queued for the LIS.
            if (_patientTestRecordInputDTO.ResultStatus == ResultStatus.UserRejected || _patientTestRecordInputDTO.ResultStatus == ResultStatus.NoResponse)
            {
                TestRecordFlagDO testRecord = TestRecordFlagPersister.Save("UserRejected");
                if (testRecord != null)
                    testFlagSetLst.Add(testRecord);
            }

            // OperatorCertified and InvalidOperator are opposite readings of the same validation
            // code, and any code other than Valid or Invalid leaves both null. PatientID,
            // OriginalPatientID and SampleID all receive the same patient ID. PatientFullName
            // trims each part and joins them with spaces, and the outer Trim removes only the
            // ends, so first "Ann", no middle name and last "Lee" gives "Ann  Lee" with two inner
            // spaces. A non-numeric or out-of-range Age string makes Convert.ToInt16 throw. Device
            // is reloaded with OverwriteChanges, so its stored values replace any pending changes
            // on a tracked copy.
            var testRecordDO = new TestRecordDO
                            {
                                DevicePKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.ID,
                                DeviceModelPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID,
                                OperatorPKID = _patientTestRecordInputDTO.OperatorDTO == null
                                                     ? null
                                                     : new Nullable<Int64>(_patientTestRecordInputDTO.OperatorDTO.OperatorPKID),
                                OperatorDataInputType = _patientTestRecordInputDTO.OperatorDTO == null ? null : _patientTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? "SCN" : "MAN",
                                OriginalOperatorID = _patientTestRecordInputDTO.OperatorDTO == null ? null : _patientTestRecordInputDTO.OperatorDTO.OperatorID,
                                CartridgeLotPKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeLotPKID,
                                CartridgeTypePKID = _patientTestRecordInputDTO.ReagentDTO.CartridgeTypePKID,
                                CartridgeSerialsNum = _patientTestRecordInputDTO.ReagentDTO.LotNum,
                                PanelName = _patientTestRecordInputDTO.ReagentDTO.TypeName,
                                TestTypePKID = Convert.ToInt64(AppCacheMgr.GetInstance().GetCachedTestTypeByName("PATIENT").ID),
                                Description = "PATIENT",
                                PatientSex = biologicalSex,
                                PatientFN = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.FirstName,
                                PatientMN = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.MiddleName,
                                PatientLN = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.LastName,
                                PatientFullName = _patientTestRecordInputDTO.PatientDTO == null ? null :
                                    ((!String.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.FirstName) ?
                                    _patientTestRecordInputDTO.PatientDTO.FirstName.Trim() : "") + " " +
                                    (!String.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.MiddleName) ?
                                    _patientTestRecordInputDTO.PatientDTO.MiddleName.Trim() : "") + " " +
                                    (!String.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.LastName) ?
                                    _patientTestRecordInputDTO.PatientDTO.LastName.Trim() : "")).Trim(),
                                PatientDOB = _patientTestRecordInputDTO.PatientDTO == null ? null : DateUtilities.ConvertPOCT1DOB2Date(_patientTestRecordInputDTO.PatientDTO.DOB),
                                PatientGender = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.Gender,
                                OriginalPatientID = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.PatientID,
                                PatientID = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.PatientID,
                                SampleID = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.PatientID,
                                Age = (_patientTestRecordInputDTO.PatientDTO == null || String.IsNullOrEmpty(_patientTestRecordInputDTO.PatientDTO.Age)) ? null : new Nullable<Int16>(Convert.ToInt16(_patientTestRecordInputDTO.PatientDTO.Age)),
                                AgeUnit = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.AgeUnit,
                                Weight = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.Weight,
                                Height = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.Height,
                                WeightUnit = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.WeightUnit,
                                HeightUnit = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.HeightUnit,
                                PatientLocation = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.PatientLocation,
                                PatientDataInputType = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.PatientIDScanned ? "SCN" : "MAN",
                                PatientIDVerified = _patientTestRecordInputDTO.PatientDTO == null ? null : _patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.Valid ? new Nullable<bool>(true) : _patientTestRecordInputDTO.PatientDTO.TORRELIXValidationCode == ValidationCode.Invalid ? new Nullable<bool>(false) : null,
                                InvalidOperator = _patientTestRecordInputDTO.OperatorDTO == null ? null : _patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.Valid ? new Nullable<bool>(false) : _patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.Invalid ? new Nullable<bool>(true) : null,
                                OperatorCertified = _patientTestRecordInputDTO.OperatorDTO == null ? null : _patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.Valid ? new Nullable<bool>(true) : _patientTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.Invalid ? new Nullable<bool>(false) : null,
                                ReagentValidated = _patientTestRecordInputDTO.ReagentDTO == null ? null : _patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.Valid ? new Nullable<bool>(true) : _patientTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.Invalid ? new Nullable<bool>(false) : null,
                                RecordKey = RecordkeyPersister.ComposeKey(_patientTestRecordInputDTO),
                                Device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == _patientTestRecordInputDTO.DragonflyDeviceDTO.ID).FirstOrDefault(),
                                MeasureEndTime = _patientTestRecordInputDTO.TestTime,
                                Status = _patientTestRecordInputDTO.ResultStatus == ResultStatus.Accepted ? "Accepted" : _patientTestRecordInputDTO.ResultStatus == ResultStatus.UserRejected ? "Rejected" : _patientTestRecordInputDTO.ResultStatus == ResultStatus.NoResponse ? "NoResponse" : _patientTestRecordInputDTO.ResultStatus == ResultStatus.NotApplicable ? "NotApplicable" : null,

                                TestLocation = _patientTestRecordInputDTO.DeviceDTO.RemoteIPAddress,
                                Comment = comment,
                                Repeat = _patientTestRecordInputDTO.Reason == ReasonCode.Repeat.ToString() ? true : false,
                                LocationPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.LocationPKID,
                                FacilityPKID =_patientTestRecordInputDTO.DragonflyDeviceDTO.FacilityPKID,
                                DeptPKID = _patientTestRecordInputDTO.DragonflyDeviceDTO.DeptPKID,
                                SpecimenType = _patientTestRecordInputDTO.SepcimenType,
                                OrderNumber = _patientTestRecordInputDTO.OrderNumber,
                                HasStarCode = _patientTestRecordInputDTO.HasStarValue,

                                TestItems = testItems,
                                CriticalNotifications = criticalNotifications,
                                TestAnnotations = new List<TestAnnotationDO>()
                            };
            // Device must have been found above, because it is dereferenced here. The DTO's
            // RecordKey string is parsed as the device's test count (an empty string gives 0),
            // while the record's own RecordKey was composed separately by RecordkeyPersister.
            testRecordDO.Device.DeviceTestCount = !string.IsNullOrEmpty(_patientTestRecordInputDTO.RecordKey) ? Convert.ToInt64(_patientTestRecordInputDTO.RecordKey) : Convert.ToInt64(0);
            // The list returned for the result notes becomes the record's annotation list. The
            // appends that follow keep this order: environment, service-mode, test-time threshold
            // annotations, then the CMT notes.
            testRecordDO.TestAnnotations = resultNotes;
            foreach (var item in environmentAnnotations)
            {
                testRecordDO.TestAnnotations.Add(item);
            }
            foreach (var item in serviceModeNotes)
            {
                testRecordDO.TestAnnotations.Add(item);
            }

            foreach (var item in testedAnnotationsOfTestTimeExceedingThreshold)
            {
                testRecordDO.TestAnnotations.Add(item);
            }

            // Extra items are collected in order: environment items, manufacturer and product IDs
            // from the reagent, then result-ID items taken from the remaining notes.
            testRecordDO.ExtraItems = new List<ExtraItemDO>();
            foreach (var item in environmentExtraItems)
            {
                testRecordDO.ExtraItems.Add(item);
            }

            var generalExtraItems = DFExtraDataPersister.SaveManufIDProductID(_patientTestRecordInputDTO.ReagentDTO.TorrelixManufactureID, _patientTestRecordInputDTO.ReagentDTO.TorrelixProductID);
            foreach (var item in generalExtraItems)
            {
                testRecordDO.ExtraItems.Add(item);
            }


            foreach (var item in extraItems)
            {
                testRecordDO.ExtraItems.Add(item);
            }

            // A missing operator, or a full name that is empty or only whitespace, gives a null
            // commentator name on the CMT annotations.
            string operatorName = _patientTestRecordInputDTO.OperatorDTO==null?null:string.IsNullOrEmpty(_patientTestRecordInputDTO.OperatorDTO.FullName) || string.IsNullOrEmpty(_patientTestRecordInputDTO.OperatorDTO.FullName.Trim())? null: _patientTestRecordInputDTO.OperatorDTO.FullName;

            // Iterates the notes left after biological-sex extraction, not the narrower list left
            // by NotesPersister.Save, so a note already used for the comment can also appear here
            // as a CMT annotation.
            if (_patientTestRecordInputDTO.Notes != null && _patientTestRecordInputDTO.Notes.Count > 0)
            {
                foreach (var item in _patientTestRecordInputDTO.Notes)
                {
                    // Notes containing "torrelixID" in any letter case are skipped; every other
                    // remaining note becomes a CMT annotation attributed to the operator.
                    if (!item.ToUpper().Contains("torrelixID".ToUpper()))
                    {
                        this._AddKeyValueToAnnotations(testRecordDO, "CMT", item, "CMT", operatorName);
                    }
                }
            }

            testRecordDO.InternalSim4DFs = internalSIMDOs;
            testRecordDO.TestRecordFlags = testFlagSetLst;
            // HasAlert is set only when at least one record flag was actually saved (range,
            // invalid patient ID or rejected); otherwise it keeps its default.
            if (testFlagSetLst != null && testFlagSetLst.Count > 0)
            {
                testRecordDO.HasAlert = true;
            }
            // Marks the whole graph as new so that SaveChanges inserts it.
            testRecordDO.SetState(DOState.Created);

            da.SaveChanges(testRecordDO);

            //so that citcuit flow will not be triggered when the test items are invalid because of format issues or patientID in the record is invalid 
            //Plus no response or User rejeect will not be sent to LIS
            if (idFormatIsValid && _patientTestRecordInputDTO.ResultStatus != ResultStatus.UserRejected
                && _patientTestRecordInputDTO.ResultStatus != ResultStatus.NoResponse
                )
            {
                // This runs after SaveChanges, using the saved record's ID.
                RecordTransferMgr.GetInstance().SetPendingToLIS(testRecordDO.ID);
            }
        }

        /// <summary>
        /// Builds one device-sourced annotation in which the value fills both Description and
        /// Value, and the comment type fills both Type and Code. Its CreateTime is the record's
        /// MeasureEndTime (the test time), not the current time. The record's TestAnnotations must
        /// already be assigned when this is called.
        /// </summary>
        private void _AddKeyValueToAnnotations(TestRecordDO testRecordDO, string name, string value, string commentType,string oprName)
        {
            TestAnnotationDO newFieldType = new TestAnnotationDO
            {
                Source = "i-STAT500",
                Name = name,
                Description = value,
                Type = commentType,
                Code = commentType,
                Value = value,
                Chartable = true,
                FromDevice = true,
                FlagForReview = false,
                InputPhase = "PST",
                CommentatorName= oprName,
                CreateTime = testRecordDO.MeasureEndTime,
            };
            testRecordDO.TestAnnotations.Add(newFieldType);
        }
    }
}
