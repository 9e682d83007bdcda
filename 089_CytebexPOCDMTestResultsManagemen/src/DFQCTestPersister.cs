/*
 * Converts one quality-control test input DTO into a test record data object and saves it through
 * a DataAccessor, together with its items, annotations, flags, internal simulator entries and
 * device link. Save first has helper persisters turn the parts of the DTO into lists. It then
 * fills the record's fields and gathers the annotation lists into one. After SaveChanges it queues
 * the record for LIS when configured, logs an operator event and may add a cartridge-lot QC
 * record. The constructor stores the DTO only when it is a DFQCTestInputDTO, and Save reads that
 * stored field throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// The type parameter only constrains the constructor argument; all later work uses the DTO as
    /// a DFQCTestInputDTO.
    /// </summary>
    public class DFQCTestPersister<T> : DFTestRecordPersister
        where T : BaseTestRecordInputDTO
    {

        /// <summary>
        /// Set by the constructor and read by Save; it stays null when the constructor gets a DTO
        /// of another type.
        /// </summary>
        private DFQCTestInputDTO _qcTestRecordInputDTO;

        public DFQCTestPersister(T dto)
        {
            // The is check followed by the as cast assigns only for DFQCTestInputDTO or a type
            // derived from it; any other DTO leaves the field unassigned.
            if (dto is DFQCTestInputDTO)
                _qcTestRecordInputDTO = dto as DFQCTestInputDTO;
        }


        public void Save()
        {
            // One accessor serves both the device lookup and the final SaveChanges, so the loaded
            // device and the new record go through the same accessor.
            DataAccessor dataAccessor = new Common.DataProvider.DataAccessor();
            string ptm = null;

            if (_qcTestRecordInputDTO.ResultNotes != null && _qcTestRecordInputDTO.ResultNotes.Count > 0)
            {
                // Only the first result note with TorrelixID "PTM" is used. Its value is passed into
                // test item conversion. With no such note, ptm stays null.
                ResultNoteInputDTO rnInputPTMDTO = _qcTestRecordInputDTO.ResultNotes.Where(c =>c.TorrelixID == "PTM").FirstOrDefault();
                if (rnInputPTMDTO != null)
                {
                    ptm = rnInputPTMDTO.InputValue;
                }
            }


            // Filled through the out parameter of GetTestItemsDOList and appended to the record's
            // annotations later, after a null check.
            List<TestAnnotationDO> annotationItems;
            List<TestItemDO> testItemDOs = TestItemsPersister.GetTestItemsDOList(_qcTestRecordInputDTO.TestItems.ToList(), _qcTestRecordInputDTO.TestTime, out annotationItems, ptm);

            // This list becomes the record's annotation collection itself; the environment, note,
            // item and comment annotations are appended to it below.
            List<TestAnnotationDO> annotationResultNotes = ResultNotePersister.Save(_qcTestRecordInputDTO.ResultNotes, _qcTestRecordInputDTO.TestTime);


            // Starts empty, so the append loop below adds nothing when neither branch saves an
            // environment.
            List<TestAnnotationDO> annotationReagentAndSensor = new List<TestAnnotationDO>();
            // With an Environment present, the reagent's fluid and sensor codes overwrite its
            // codes. Without one, an EnvInputDTO is created only when at least one of those codes
            // is non-empty; for example, a set fluid code with an empty sensor code still creates
            // it.
            if (_qcTestRecordInputDTO.Environment != null)
            {
                _qcTestRecordInputDTO.Environment.FluidCode = _qcTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _qcTestRecordInputDTO.Environment.SensorCode = _qcTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;
                annotationReagentAndSensor = EnvironmentPersister.Save(_qcTestRecordInputDTO.Environment);
            } else if (!String.IsNullOrEmpty(_qcTestRecordInputDTO.ReagentDTO.TorrelixFluidCode) || !String.IsNullOrEmpty(_qcTestRecordInputDTO.ReagentDTO.TorrelixSensorCode))
            {
                _qcTestRecordInputDTO.Environment = new EnvInputDTO();
                _qcTestRecordInputDTO.Environment.FluidCode = _qcTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _qcTestRecordInputDTO.Environment.SensorCode = _qcTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;
                annotationReagentAndSensor = EnvironmentPersister.Save(_qcTestRecordInputDTO.Environment);
            }

            List<InternalSim4DFDO> isim4dfDOs = InternalSIMPersister.Save(_qcTestRecordInputDTO.InternalSimulators);

            List<string> service2AnnotationNotes;
            // Returns the notes combined into one string, later stored as the record's Comment,
            // and hands back through the out parameter the notes that become annotations in the
            // next step.
            string combinedNotes = NotesPersister.Save(_qcTestRecordInputDTO.Notes, out service2AnnotationNotes);

            List<TestAnnotationDO> annotationNotes = Service2AnnotationNotesPersister.Save(service2AnnotationNotes);

            List<TestRecordFlagDO> testRecordFlagDOs = new List<TestRecordFlagDO>();

            // A QCFAILED flag is added only for CONTROL tests whose status is FAILED or
            // FAILED_OVERRIDE, and a null result from TestRecordFlagPersister.Save adds nothing;
            // any flag in the list later sets HasAlert.
            if (_qcTestRecordInputDTO.TestTypeName == TestResultType.CONTROL)
            {
                if ((_qcTestRecordInputDTO.ResultStatus == ResultStatus.FAILED)
                    || (_qcTestRecordInputDTO.ResultStatus == ResultStatus.FAILED_OVERRIDE))
                {
                    TestRecordFlagDO QCFailTestRecordFlagDO = TestRecordFlagPersister.Save(TestRecordFlagName.QCFAILED.ToString());
                    if (QCFailTestRecordFlagDO != null)
                    {
                        testRecordFlagDOs.Add(QCFailTestRecordFlagDO);
                    }
                }
            }



            TestRecordDO testRecordDO = new TestRecordDO();
            testRecordDO.DevicePKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.ID;
            testRecordDO.DeviceModelPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID;
            if (_qcTestRecordInputDTO.OperatorDTO != null)
            {
                testRecordDO.OperatorPKID = _qcTestRecordInputDTO.OperatorDTO.OperatorPKID;
                // Only a value of true gives SCN; any other value gives MAN.
                testRecordDO.OperatorDataInputType = (_qcTestRecordInputDTO.OperatorDTO.OperatorIDScanned == true) ? "SCN" : "MAN";
                testRecordDO.OriginalOperatorID = _qcTestRecordInputDTO.OperatorDTO.OperatorID;
            }

            testRecordDO.CartridgeLotPKID = _qcTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            testRecordDO.CartridgeTypePKID = _qcTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            testRecordDO.CartridgeSerialsNum = _qcTestRecordInputDTO.ReagentDTO.LotNum;
            testRecordDO.PanelName = _qcTestRecordInputDTO.ReagentDTO.TypeName;

            // Maps the operator validation code to two nullable flags. NOTRANSMIT means valid and
            // certified, WARNING means invalid and not certified, and any other code sets both to
            // null. Without an OperatorDTO these fields are not assigned here.
            if (_qcTestRecordInputDTO.OperatorDTO != null)
            {
                if (_qcTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.NOTRANSMIT)
                {
                    testRecordDO.InvalidOperator = false;
                    testRecordDO.OperatorCertified = true;
                }
                else if (_qcTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.WARNING)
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

            // The same three-way mapping for the reagent: NOTRANSMIT gives true, WARNING gives
            // false, and any other code gives null.
            if (_qcTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.NOTRANSMIT)
            {
                testRecordDO.ReagentValidated = true;
            }
            else if (_qcTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.WARNING)
            {
                testRecordDO.ReagentValidated = false;
            }
            else
            {
                testRecordDO.ReagentValidated = null;
            }

            // Each of the four test types looks up the cached test type with the same name and
            // also uses that name as the Description.
            CachedItemDTO testTypeDTO = null;
            if (_qcTestRecordInputDTO.TestTypeName == TestResultType.CONTROL)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CONTROL");
                testRecordDO.Description = "CONTROL";
            }
            else if (_qcTestRecordInputDTO.TestTypeName == TestResultType.CALVER_CONTROL)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CALVER_CONTROL");
                testRecordDO.Description = "CALVER_CONTROL";

            } else if (_qcTestRecordInputDTO.TestTypeName == TestResultType.PROFICIENCY)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("PROFICIENCY");
                testRecordDO.Description = "PROFICIENCY";
            }
            else if (_qcTestRecordInputDTO.TestTypeName == TestResultType.EQC)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("EQC");
                testRecordDO.Description = "EQC";
            }
            // Convert.ToInt64 turns the cached item's ID into the record's test type key.
            testRecordDO.TestTypePKID = Convert.ToInt64(testTypeDTO.ID);
            testRecordDO.RecordKey = RecordkeyPersister.ComposeKey<DFQCTestInputDTO>(_qcTestRecordInputDTO);

            // With MergeOption.OverwriteChanges, Entity Framework replaces any tracked values with
            // the stored ones, so the device entity holds database values before its test count is
            // set.
            var devices = dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges);
            DeviceDO device = devices.Where(c => c.ID == _qcTestRecordInputDTO.DragonflyDeviceDTO.ID).FirstOrDefault();
            // The DTO's RecordKey string is parsed as the device's test count; for example "42"
            // gives 42, and an empty or null key gives 0. A non-numeric key makes Convert.ToInt64
            // throw before anything is saved.
            if (!String.IsNullOrEmpty(_qcTestRecordInputDTO.RecordKey))
            {
                device.DeviceTestCount = Convert.ToInt64(_qcTestRecordInputDTO.RecordKey);
            }
            else
            {
                device.DeviceTestCount = 0;
            }

            // Links the loaded device, carrying its new test count, to the record.
            testRecordDO.Device = device;

            testRecordDO.MeasureEndTime = _qcTestRecordInputDTO.TestTime;
            // Six result codes collapse into three Status strings, and StatusDecision records
            // whether an override applied. For example, PASSED_OVERRIDE gives Passed with Override
            // and ACC_OVERRIDE gives NotApplicable with Override. Any other code leaves both
            // fields unassigned.
            if (_qcTestRecordInputDTO.ResultStatus == ResultStatus.PASSED)
            {
                testRecordDO.Status = "Passed";
                testRecordDO.StatusDecision = ResultStatusDecision.Normal.ToString();
            }
            else if (_qcTestRecordInputDTO.ResultStatus == ResultStatus.PASSED_OVERRIDE)
            {
                testRecordDO.Status = "Passed";
                testRecordDO.StatusDecision = ResultStatusDecision.Override.ToString();
            }
            else if (_qcTestRecordInputDTO.ResultStatus == ResultStatus.FAILED)
            {
                testRecordDO.Status = "Failed";
                testRecordDO.StatusDecision = ResultStatusDecision.Normal.ToString();
            }
            else if (_qcTestRecordInputDTO.ResultStatus == ResultStatus.FAILED_OVERRIDE)
            {
                testRecordDO.Status = "Failed";
                testRecordDO.StatusDecision = ResultStatusDecision.Override.ToString();
            }
            else if (_qcTestRecordInputDTO.ResultStatus == ResultStatus.ACCEPTED)
            {
                testRecordDO.Status = "NotApplicable";
                testRecordDO.StatusDecision = ResultStatusDecision.Normal.ToString();
            }
            else if (_qcTestRecordInputDTO.ResultStatus == ResultStatus.ACC_OVERRIDE)
            {
                testRecordDO.Status = "NotApplicable";
                testRecordDO.StatusDecision = ResultStatusDecision.Override.ToString();
            }
            testRecordDO.TestLocation = _qcTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            testRecordDO.Comment = combinedNotes;
            // Repeat is true only when Reason equals the name of the RETEST code.
            testRecordDO.Repeat = _qcTestRecordInputDTO.Reason == ReasonCode.RETEST.ToString() ? true : false;
            testRecordDO.LocationPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.LocationPKID;
            testRecordDO.FacilityPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.FacilityPKID;
            testRecordDO.DeptPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.DeptPKID;
            testRecordDO.HasStarCode = _qcTestRecordInputDTO.HasStarValue;

            testRecordDO.TestItems = testItemDOs;
            testRecordDO.TestAnnotations = new List<TestAnnotationDO>();

            // The record's annotation list is the same list object that ResultNotePersister.Save
            // returned, so the appends below add to that list.
            testRecordDO.TestAnnotations = annotationResultNotes;


            foreach (var annotation in annotationReagentAndSensor)
            {
                testRecordDO.TestAnnotations.Add(annotation);
            }

            foreach (var annotation in annotationNotes)
            {
                testRecordDO.TestAnnotations.Add(annotation);
            }


            // Only the item annotations are checked for null before appending.
            if (annotationItems != null)
            {
                foreach (TestAnnotationDO item in annotationItems)
                {
                    testRecordDO.TestAnnotations.Add(item);
                }
            }

            testRecordDO.InternalSim4DFs = isim4dfDOs;


            // For CONTROL and CALVER_CONTROL, QCFileDefPKID is first cleared and then set, along
            // with the sample ID and QC level, only when the control has a non-zero file
            // definition key. For PROFICIENCY and EQC, the control lot number fills both SampleID
            // and PatientID.
            if (_qcTestRecordInputDTO.ControlDTO != null)
            {
                if (_qcTestRecordInputDTO.TestTypeName == TestResultType.CONTROL || _qcTestRecordInputDTO.TestTypeName == TestResultType.CALVER_CONTROL)
                {
                    testRecordDO.QCFileDefPKID = null;

                    if (_qcTestRecordInputDTO.ControlDTO.QCFileDefPKID != 0)
                    {
                        testRecordDO.QCFileDefPKID = _qcTestRecordInputDTO.ControlDTO.QCFileDefPKID;
                        testRecordDO.SampleID = _qcTestRecordInputDTO.ControlDTO.LotNum;
                        testRecordDO.QCLevel = _qcTestRecordInputDTO.ControlDTO.LevelCode;
                    }
                }
                else if (_qcTestRecordInputDTO.TestTypeName == TestResultType.PROFICIENCY || _qcTestRecordInputDTO.TestTypeName == TestResultType.EQC)
                {
                    testRecordDO.SampleID = _qcTestRecordInputDTO.ControlDTO.LotNum;
                    testRecordDO.PatientID = _qcTestRecordInputDTO.ControlDTO.LotNum;
                }
            }

            #region DF related


            try
            {
                // For EQC tests with FAILED_OVERRIDE, each non-empty QCC code or description
                // becomes its own annotation, stamped with the current time rather than the test
                // time.
                if (_qcTestRecordInputDTO.TestTypeName == TestResultType.EQC && _qcTestRecordInputDTO.ResultStatus == ResultStatus.FAILED_OVERRIDE)
                {
						if (!String.IsNullOrEmpty(_qcTestRecordInputDTO.QCCCode))
						{
							 TestAnnotationDO testAnnotationDO = new TestAnnotationDO();
							 testAnnotationDO.Type = "QCC";
							 testAnnotationDO.Name = "QCCCode";
							 testAnnotationDO.Value = _qcTestRecordInputDTO.QCCCode;
							 testAnnotationDO.FromDevice = true;
							 testAnnotationDO.Source = "i-STAT500";
							 testAnnotationDO.CreateTime = DateTime.Now;
							 testRecordDO.TestAnnotations.Add(testAnnotationDO);
						}
						if (!String.IsNullOrEmpty(_qcTestRecordInputDTO.QCCDescription))
						{
							 TestAnnotationDO testAnnotationDO = new TestAnnotationDO();
							 testAnnotationDO.Type = "QCC";
							 testAnnotationDO.Name = "QCCDescription";
							 testAnnotationDO.Value = _qcTestRecordInputDTO.QCCDescription;
							 testAnnotationDO.FromDevice = true;
							 testAnnotationDO.Source = "i-STAT500";
							 testAnnotationDO.CreateTime = DateTime.Now;
							 testRecordDO.TestAnnotations.Add(testAnnotationDO);
						}
                }

                // Null when there is no operator or the full name is only whitespace; otherwise
                // the untrimmed full name, used as the commentator on each note annotation.
                string oprFullNameForCommentary = _qcTestRecordInputDTO.OperatorDTO == null ? null : String.IsNullOrEmpty(_qcTestRecordInputDTO.OperatorDTO.FullName.Trim()) ? null : _qcTestRecordInputDTO.OperatorDTO.FullName;

                if (_qcTestRecordInputDTO.Notes != null && _qcTestRecordInputDTO.Notes.Count > 0)
                {
                    foreach (string note in _qcTestRecordInputDTO.Notes)
                    {
                        // Notes that contain APOCID in any letter case are skipped. Each other
                        // note becomes a CMT annotation, in addition to its part in the combined
                        // Comment string.
                        if (!note.ToUpper().Contains("APOCID".ToUpper()))
                        {
                            _AddKeyValueToAnnotations(testRecordDO, "CMT", note, "CMT", oprFullNameForCommentary);
                        }
                    }
                }

                // Flags are attached just before saving, and HasAlert is set only when at least
                // one flag exists.
                testRecordDO.TestRecordFlags = testRecordFlagDOs;
                if (testRecordFlagDOs != null && testRecordFlagDOs.Count > 0)
                {
                    testRecordDO.HasAlert = true;
                }


                // The record is marked CREATED before SaveChanges; the transfer and event steps
                // below run only after this save has returned.
                testRecordDO.SetState(DOState.CREATED);
                dataAccessor.SaveChanges(testRecordDO);


                RecordTransferMgr transferMgr = RecordTransferMgr.GetInstance();
                // With the SendQCResultstoLIS setting on, CONTROL, CALVER_CONTROL and PROFICIENCY
                // records are marked pending for LIS, but EQC records are not. This step runs
                // after the save and uses the record's ID at that point.
                if (AppCacheMgr.GetInstance().GetSysConfigItemBoolValue(SysConfigItemNames.SendQCResultstoLIS.ToString()) == true)
                {
                    if (_qcTestRecordInputDTO.TestTypeName.ToString() == TestResultType.CONTROL.ToString()
                        || _qcTestRecordInputDTO.TestTypeName.ToString() == TestResultType.CALVER_CONTROL.ToString()
                        || _qcTestRecordInputDTO.TestTypeName.ToString() == TestResultType.PROFICIENCY.ToString())
                    {
                        transferMgr.SetPendingToLIS(testRecordDO.ID);
                    }
                }

                // An operator QC event is saved for Passed records, and only when an operator is
                // present.
                if (testRecordDO.Status == "Passed" || testRecordDO.Status == "Accepted")
                {
                    if (_qcTestRecordInputDTO.OperatorDTO != null)
                    {
                        OCMOprEventPersister.SaveQCTest(_qcTestRecordInputDTO);
                    }
                }


                #region Cartridge Lot QC Supported
                // When the cartridge-lot QC setting is on, a Passed record also produces an RCM QC
                // record built from the reagent, control, operator and device data. A missing
                // control gives null control fields, and a missing operator gives empty name
                // strings.
                bool isCartridgeLotQCEnabled = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue(SysConfigItemNames.CartridgeLotQCEnabled.ToString());
                if (testRecordDO.Status == "Passed")
                {
                    if (isCartridgeLotQCEnabled == true)
                    {
                        // Only one thread at a time, among instances with the same type argument,
                        // runs this save.
                        lock (thisLock)
                        {
                            RCMQCRecordPersister.Save(new RCMQCRecordInputDTO()
                            {
                                CartridgeTypePKID = _qcTestRecordInputDTO.ReagentDTO.CartridgeTypePKID,
                                ControlName = _qcTestRecordInputDTO.ControlDTO != null ? _qcTestRecordInputDTO.ControlDTO.ProductID : null,
                                LevelCode = _qcTestRecordInputDTO.ControlDTO != null ? _qcTestRecordInputDTO.ControlDTO.LevelCode : null,
                                CartridgeLotNum = _qcTestRecordInputDTO.ReagentDTO.LotNum,
                                TestTime = _qcTestRecordInputDTO.TestTime,
                                OperatorFirstName = _qcTestRecordInputDTO.OperatorDTO != null ? _qcTestRecordInputDTO.OperatorDTO.FirstName : "",
                                OperatorMiddleName = _qcTestRecordInputDTO.OperatorDTO != null ? _qcTestRecordInputDTO.OperatorDTO.MiddleInitial : "",
                                OperatorLastName = _qcTestRecordInputDTO.OperatorDTO != null ? _qcTestRecordInputDTO.OperatorDTO.LastName : "",
                                SerialID = _qcTestRecordInputDTO.DragonflyDeviceDTO.SerialID,
                                DeviceModelPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID
                            });
                        }
                    }
                }
                #endregion


            }
            finally
            {
            }
            #endregion
        }

        /// <summary>
        /// Builds one chartable, device-sourced annotation whose Name, Description, Value, Type and
        /// Code come from the arguments, stamps it with the record's MeasureEndTime, and appends
        /// it. The record's TestAnnotations list must therefore already exist.
        /// </summary>
        private void _AddKeyValueToAnnotations(TestRecordDO testRecordDO, string name, string value, string commentType, string oprName)
        {
            TestAnnotationDO annotationDO = new TestAnnotationDO();

            annotationDO.Source = "i-STAT500";
            annotationDO.Name = name;
            annotationDO.Description = value;
            annotationDO.Type = commentType;
            annotationDO.Code = commentType;
            annotationDO.Value = value;
            annotationDO.Chartable = true;
            annotationDO.FromDevice = true;
            annotationDO.FlagForReview = false;
            annotationDO.InputPhase = "PST";
            annotationDO.CommentatorName = oprName;
            annotationDO.CreateTime = testRecordDO.MeasureEndTime;
            testRecordDO.TestAnnotations.Add(annotationDO);
        }

        /// <summary>
        /// Because this is a static field of a generic class, one lock object exists for each type
        /// argument T, and instances with the same T share it.
        /// </summary>
        private static readonly Object thisLock = new Object(); 

    }


}
