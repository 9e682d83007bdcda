/*
 * Builds and saves one failed control-solution test record from a QC test input DTO. Save first
 * turns the input's test items into item objects and collects their annotations, then records
 * environment data, building an environment input from the reagent's fluid and sensor codes when
 * none is supplied, and saves the internal simulators. It then derives record-level flags from the
 * item flags and the result status, and copies device, operator, reagent, test type and QC file
 * details onto a new test record. Finally it updates the matched device's test count and hands the
 * record to a single data accessor in Created state. Save reads only the DTO captured by the
 * constructor.
 */
namespace Cytebex.POC.DM.TestResultsManagement
{
    using System.Collections.Generic;
    using System.Linq;

    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.Framework;
    using Cytebex.POC.DM.Framework;

    /// <summary>
    /// Persists a QC test input as a record marked Failed; the generic parameter accepts any base
    /// test record DTO, but only the DFQCTestInputDTO case is kept for Save.
    /// </summary>
    public class DFFailedQCTestPersister<T> : DFTestRecordPersister
        where T : BaseTestRecordInputDTO
    {
        #region Fields

        /// <summary>
        /// The input Save works from; it stays at its default when the constructor receives a DTO
        /// of another type.
        /// </summary>
        private DFQCTestInputDTO _qcTestRecordInputDTO;

        #endregion

        #region Constructor

        public DFFailedQCTestPersister(T dto)
        {
            if (dto is DFQCTestInputDTO)
            {
                _qcTestRecordInputDTO = dto as DFQCTestInputDTO;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the test record step by step and passes it to the accessor's SaveChanges as the
        /// last step; the item, annotation, simulator and flag lists built earlier are all attached
        /// to that record.
        /// </summary>
        public void Save()
        {
            // The same accessor loads the device attached to the record and later saves the
            // record.
            DataAccessor da = new DataAccessor();

            List<TestAnnotationDO> testAnnotations = null;
            // Item-level annotations come back through the out parameter and are attached to the
            // record with the environment and QCC annotations.
            List<TestItemDO> testItemsSave = TestItemsPersister.GetTestItemsDOList(_qcTestRecordInputDTO.TestItems.ToList(),
                _qcTestRecordInputDTO.TestTime, out testAnnotations,null);

            // Starts empty so the record still gets an annotation list, to which item annotations
            // are appended, when neither an environment nor any reagent code is present.
            List<TestAnnotationDO> testRecordAnnotations = new List<TestAnnotationDO>();
            if (_qcTestRecordInputDTO.Environment != null)
            {
                // The reagent's fluid and sensor codes overwrite whatever the supplied environment
                // carried before it is saved.
                _qcTestRecordInputDTO.Environment.FluidCode = _qcTestRecordInputDTO.ReagentDTO.TorrelixFluidCode;
                _qcTestRecordInputDTO.Environment.SensorCode =
                    _qcTestRecordInputDTO.ReagentDTO.TorrelixSensorCode;
                testRecordAnnotations = EnvironmentPersister.Save(_qcTestRecordInputDTO.Environment);
            }
            else if (!string.IsNullOrEmpty(_qcTestRecordInputDTO.ReagentDTO.TorrelixFluidCode) ||
                     !string.IsNullOrEmpty(_qcTestRecordInputDTO.ReagentDTO.TorrelixSensorCode))
            {
                // With no environment but at least one reagent code, an environment input is built
                // from the codes and also stored back on the DTO, so the DTO carries it
                // afterwards.
                EnvInputDTO envInput = new EnvInputDTO
                {
                    FluidCode = _qcTestRecordInputDTO.ReagentDTO.TorrelixFluidCode,
                    SensorCode = _qcTestRecordInputDTO.ReagentDTO.TorrelixSensorCode
                };
                _qcTestRecordInputDTO.Environment = envInput;
                testRecordAnnotations = EnvironmentPersister.Save(envInput);
            }

            List<InternalSim4DFDO> internalSimulatorsSave = InternalSIMPersister.Save(_qcTestRecordInputDTO.InternalSimulators);

            // Empty means no range flag; it ends as "OutOfCriticalRange" if any item flag matches
            // the critical IDs, otherwise as "OutOfRange" if any matches low or high.
            string flag = string.Empty;

            List<TestRecordFlagDO> testRecordFlagsSave = new List<TestRecordFlagDO>();

            foreach (TestItemDO testItem in testItemsSave)
            {
                if (null != testItem.TestItemFlags && testItem.TestItemFlags.Count > 0)
                {
                    foreach (TestItemFlagDO item in testItem.TestItemFlags)
                    {
                        //Set out of critical range flag when test record has any item flagged with 'critical low/critical high'
                        if (item.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW") ||
                            item.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH"))
                        {
                            flag = "OutOfCriticalRange";
                            // Leaves the inner loop; the check after it leaves the outer loop too,
                            // so a critical result is never replaced by a later plain out-of-range
                            // flag. For example, items flagged HIGH and then CRITICALLOW give
                            // OutOfRange first and end with OutOfCriticalRange.
                            break;
                        }
                        //Set out of range flag when test record's item flagged with 'low/high' and does not have any item
                        //flagged with 'critical low/critical high'
                        else if (item.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW") ||
                                 item.FlagPKID == AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH"))
                        {
                            flag = "OutOfRange";
                        }

                    }
                }

                if (flag == "OutOfCriticalRange")
                    break;
            }

            // At most one range flag is added to the record; a null result from
            // TestRecordFlagPersister.Save adds nothing.
            if (!string.IsNullOrEmpty(flag))
            {
                if (flag == "OutOfCriticalRange")
                {
                    var OutOfCriticalRangeFlag = TestRecordFlagPersister.Save("OutOfCriticalRange");
                    if (null != OutOfCriticalRangeFlag)
                    {
                        testRecordFlagsSave.Add(OutOfCriticalRangeFlag);
                    }
                }
                else if (flag == "OutOfRange")
                {
                    var OutOfCRange = TestRecordFlagPersister.Save("OutOfRange");
                    if (null != OutOfCRange)
                    {
                        testRecordFlagsSave.Add(OutOfCRange);
                    }
                }
            }

            // Statuses are compared by their string names; operator-rejected and rejected results
            // both get a UserRejected flag alongside any range flag.
            if (_qcTestRecordInputDTO.ResultStatus.ToString() == ResultStatus.OperatorRejected.ToString() ||
                _qcTestRecordInputDTO.ResultStatus.ToString() == ResultStatus.Rejected.ToString())
            {
                var userRejectedFlag = TestRecordFlagPersister.Save("UserRejected");
                if (null != userRejectedFlag)
                {
                    testRecordFlagsSave.Add(userRejectedFlag);
                }
            }

            TestRecordDO testRecord = new TestRecordDO();

            testRecord.DevicePKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.ID;
            testRecord.DeviceModelPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID;
            if (_qcTestRecordInputDTO.OperatorDTO != null)
            {
                testRecord.OperatorPKID = _qcTestRecordInputDTO.OperatorDTO.OperatorPKID;
                // SCN when the operator ID was scanned, MAN otherwise.
                testRecord.OperatorDataInputType = _qcTestRecordInputDTO.OperatorDTO.OperatorIDScanned ? "SCN" : "MAN";
            }
            //Reagent info
            testRecord.CartridgeLotPKID = _qcTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
            testRecord.CartridgeTypePKID = _qcTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
            testRecord.CartridgeSerialsNum = _qcTestRecordInputDTO.ReagentDTO.LotNum;
            testRecord.PanelName = _qcTestRecordInputDTO.ReagentDTO.TypeName;
            //Operator Validation Info
            if (_qcTestRecordInputDTO.OperatorDTO != null)
            {
                // OK and Failed set opposite values; any other validation code leaves both fields
                // null. With no operator DTO, neither these fields nor the operator ID is set.
                if (_qcTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.OK)
                {
                    testRecord.InvalidOperator = false;
                    testRecord.OperatorCertified = true;
                }
                else if (_qcTestRecordInputDTO.OperatorDTO.OperatorIDValidated == ValidationCode.Failed)
                {
                    testRecord.InvalidOperator = true;
                    testRecord.OperatorCertified = false;
                }
                else
                {
                    testRecord.InvalidOperator = null;
                    testRecord.OperatorCertified = null;
                }
            }

            //Reagent Validation Info
            if (_qcTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.OK)
            {
                testRecord.ReagentValidated = true;
            }
            else if (_qcTestRecordInputDTO.ReagentDTO.TORRELIXValidationCode == ValidationCode.Failed)
            {
                testRecord.ReagentValidated = false;
            }
            else
            {
                // Codes other than OK and Failed record the reagent validation as unknown.
                testRecord.ReagentValidated = null;
            }

            // Only the four QC result types below are looked up in the cache by their test type
            // names.
            CachedItemDTO testTypeDTO = null;
            if (_qcTestRecordInputDTO.TestTypeName == TestResultType.QUALITY_CONTROL)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CONTROL");
            }
            else if (_qcTestRecordInputDTO.TestTypeName == TestResultType.CAL_VERF)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CALVER_CONTROL");
            }
            else if (_qcTestRecordInputDTO.TestTypeName == TestResultType.PROFICIENCY)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("PROFICIENCY");
            }
            else if (_qcTestRecordInputDTO.TestTypeName == TestResultType.EXTERNAL_QC)
            {
                testTypeDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("EQC");
            }

            //Control Solution Testing Info
            testRecord.TestTypePKID = System.Convert.ToInt64(testTypeDTO.ID);
            // The QCC code goes into Comment here and is also used as Status below.
            testRecord.Description = _qcTestRecordInputDTO.QCCDescription;
            testRecord.Comment = _qcTestRecordInputDTO.QCCCode;

            //Device info that performed the test
            testRecord.Failed = true;
            testRecord.TestLocation = _qcTestRecordInputDTO.DeviceDTO.RemoteIPAddress;
            // The record key is composed from the whole QC DTO.
            testRecord.RecordKey = RecordkeyPersister.ComposeKey<DFQCTestInputDTO>(_qcTestRecordInputDTO);

            // OverwriteChanges refreshes the loaded devices from the store, replacing values
            // already held in the context.
            var devices = da.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges);

            DeviceDO device = devices.Where(c => c.ID == _qcTestRecordInputDTO.DragonflyDeviceDTO.ID).FirstOrDefault();
            // The DTO's record key string becomes the device's test count; for example "42" gives
            // 42. An empty or null key resets the count to 0.
            if (!string.IsNullOrEmpty(_qcTestRecordInputDTO.RecordKey))
            {
                device.DeviceTestCount = System.Convert.ToInt64(_qcTestRecordInputDTO.RecordKey);
            }
            else
            {
                device.DeviceTestCount = 0;
            }

            // The device, carrying its new test count, is attached to the record.
            testRecord.Device = device;

            //Control Solution Testing Info
            testRecord.MeasureEndTime = _qcTestRecordInputDTO.TestTime;
            testRecord.Status = _qcTestRecordInputDTO.QCCCode;
            // Repeat is true only when Reason equals the string name of ReasonCode.Repeat.
            testRecord.Repeat = _qcTestRecordInputDTO.Reason == ReasonCode.Repeat.ToString();
            testRecord.LocationPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.LocationPKID;
            testRecord.FacilityPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.FacilityPKID;
            testRecord.DeptPKID = _qcTestRecordInputDTO.DragonflyDeviceDTO.DeptPKID;
            testRecord.HasStarCode = _qcTestRecordInputDTO.HasStarValue;
            testRecord.TestItems = testItemsSave;
            testRecord.TestAnnotations = new List<TestAnnotationDO>();
            // The environment annotation list itself becomes the record's list, so the item
            // annotations and reagent extra data below are appended to that same list.
            testRecord.TestAnnotations = testRecordAnnotations;
            foreach (TestAnnotationDO testAnnotation in testAnnotations)
            {
                testRecord.TestAnnotations.Add(testAnnotation);
            }
            if (_qcTestRecordInputDTO.ReagentDTO != null)
            {
                // The manufacture and product IDs from the reagent are each stored as a
                // QCCExtraData annotation, marked as coming from the device and timestamped with
                // local time.
                if (!string.IsNullOrEmpty(_qcTestRecordInputDTO.ReagentDTO.TorrelixManufactureID))
                {                   
                    TestAnnotationDO testAnnotation5 = new TestAnnotationDO();
                    testAnnotation5.Type = "QCCExtraData";
                    testAnnotation5.Name = "ManufactureID";
                    testAnnotation5.Value = _qcTestRecordInputDTO.ReagentDTO.TorrelixManufactureID;
                    testAnnotation5.FromDevice = true;
                    testAnnotation5.Source = "i-STAT500";
                    testAnnotation5.CreateTime = System.DateTime.Now;
                    testRecord.TestAnnotations.Add(testAnnotation5);
                }
                if (!string.IsNullOrEmpty(_qcTestRecordInputDTO.ReagentDTO.TorrelixProductID))
                {
                    TestAnnotationDO testAnnotation6 = new TestAnnotationDO();
                    testAnnotation6.Type = "QCCExtraData";
                    testAnnotation6.Name = "ProductID";
                    testAnnotation6.Value = _qcTestRecordInputDTO.ReagentDTO.TorrelixProductID;
                    testAnnotation6.FromDevice = true;
                    testAnnotation6.Source = "i-STAT500";
                    testAnnotation6.CreateTime = System.DateTime.Now;
                    testRecord.TestAnnotations.Add(testAnnotation6);
                }


            }
            testRecord.InternalSim4DFs = internalSimulatorsSave;


            // QC file details are set only for quality control tests that have a control DTO; a
            // QCFileDefPKID of 0 leaves the file reference null and the sample ID and level unset.
            if (null != _qcTestRecordInputDTO.ControlDTO && _qcTestRecordInputDTO.TestTypeName == TestResultType.QUALITY_CONTROL)
            {
                testRecord.QCFileDefPKID = null;
                if (_qcTestRecordInputDTO.ControlDTO.QCFileDefPKID != 0)
                {
                    testRecord.QCFileDefPKID = _qcTestRecordInputDTO.ControlDTO.QCFileDefPKID;
                    testRecord.SampleID = _qcTestRecordInputDTO.ControlDTO.LotNum;
                    testRecord.QCLevel = _qcTestRecordInputDTO.ControlDTO.LevelCode;
                }
            }

            testRecord.TestRecordFlags = testRecordFlagsSave;
            // HasAlert is set only when at least one range or UserRejected flag was added;
            // otherwise it keeps the value a new TestRecordDO starts with.
            if (null != testRecordFlagsSave && testRecordFlagsSave.Count > 0)
                testRecord.HasAlert = true;

            // Marks the record as new before it is passed to SaveChanges.
            testRecord.SetState(DOState.Created);

            da.SaveChanges(testRecord);

        }
        #endregion
    }
}
