/*
 * Persists incoming test-record DTOs in two stages. SerializeInputDTO cleans each record's string
 * fields through DFValidator and saves the operator, reagent, test-item and QC-definition data on
 * one shared DataAccessor, copying the returned keys back into the DTO. It then either queues the
 * record as JSON in the staging table or collects it for direct persistence through
 * TestRecordPersistenceFacade. ProcessDeserializedInputDTO later drains the staging table in
 * batches of IDs, running a bounded number of parallel workers that deserialize, persist and
 * delete each row, and copying failures and duplicates to a staging-error table. Three static lock
 * objects make concurrent callers in the process take turns on the operator, reagent and
 * QC-definition saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceManagement;
using Newtonsoft.Json;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Common.Utilities;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Cytebex.POC.Common.Utilities.Serialization;
using System.Configuration;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Holds only static members, so its only shared state is the three lock objects declared at
    /// the end of the class.
    /// </summary>
    public class PersistMgr
    {
        /// <summary>
        /// Method to serialize DTO object and store it in a data base table
        /// </summary>
        /// <param name="dtoList">List of test record input DTOs</param>
        public static bool SerializeInputDTO<T>(List<T> dtoList, out string errorNote)where T: BaseTestRecordInputDTO
        {
            // errorNote is only overwritten by the facade Persist calls, so when every record goes
            // to the staging table the caller gets an empty note and true.
            errorNote = "";
            // ret is overwritten by each Persist call, so when both lists are persisted the
            // returned value and errorNote come from the QC call alone.
            bool ret = true;
            TestRecordStagingDO testRecordStagingDO = null;
            // Staging rows are collected across the whole loop and written in one SaveChanges
            // after every record has been cleaned and enriched.
            List<BaseDO> testRecordsForMovingToStagingTable = new List<BaseDO>();

            // One DataAccessor serves every persister call for the whole batch and is disposed
            // when the method returns or throws.
            using (DataAccessor da = new DataAccessor())
            {
                List<DFPatientTestInputDTO> patientTestInputs = new List<DFPatientTestInputDTO>();
                List<DFQCTestInputDTO> qcTestInputDTOs = new List<DFQCTestInputDTO>();
                // Records are handled in list order. An exception on any record aborts the call
                // before the staging rows are saved, so none of that batch's records reach the
                // staging table.
                foreach (T dto in dtoList)
                {
                    // A single Unknown record rejects the whole batch.
                    if (dto.TestTypeName == TestResultType.Unknown)
                    {
                        throw new NotSupportedException("The unknown role_cd is not supported.");
                    }

                    // Patient and External results use the OBS1 status validator. Every other type
                    // (Control, CheckBattery, Verify, Simulation) uses the OBS2 validator.
                    if (dto.TestTypeName == TestResultType.Patient || dto.TestTypeName == TestResultType.External)
                    {
                        dto.ResultStatus = DFValidator.ValidateOBS1TORRELIXStatus(dto.ResultStatus);
                    }
                    else
                    {
                        dto.ResultStatus = DFValidator.ValidateOBS2TORRELIXStatus(dto.ResultStatus);
                    }

                    // the SIM type requires proper settings to avoid crash, unsure of the root cause
                    if (dto.TestTypeName == TestResultType.Simulation)
                    {
                        // Setting the name here, before the empty-name check below, means
                        // Simulation records never fail that check.
                        dto.ReagentDTO.TypeName = "Simulator";
                    }

                    // NAME and LOTNUM are required for all tests
                    if (string.Equals(dto.ReagentDTO.TypeName, string.Empty))
                    {
                        throw new NotSupportedException(DMSysLabelConstants.RSTNameIsNullErrorMsg);
                    }
                    if (string.Equals(dto.ReagentDTO.LotNum, string.Empty))
                    {
                        throw new NotSupportedException(DMSysLabelConstants.RSTLotNumIsNullErrorMsg);
                    }
                    
                    // validate internal string fields
                    if (dto.TestTypeName == TestResultType.Patient || dto.TestTypeName == TestResultType.External)
                    {
                        // Patient and External records must be DFPatientTestInputDTO instances.
                        // For any other runtime type, the as cast yields null and the next line
                        // throws NullReferenceException.
                        DFPatientTestInputDTO pt = dto as DFPatientTestInputDTO;
                        if (pt.PatientDTO != null)
                        {
                            pt.PatientDTO.PatientLocation = DFValidator.ValidateItemValue(pt.PatientDTO.PatientLocation);
                            pt.PatientDTO.FirstName = DFValidator.ValidateItemValue(pt.PatientDTO.FirstName);
                            pt.PatientDTO.MiddleName = DFValidator.ValidateItemValue(pt.PatientDTO.MiddleName);
                            pt.PatientDTO.LastName = DFValidator.ValidateItemValue(pt.PatientDTO.LastName);

                            pt.PatientDTO.Age = DFValidator.ValidateItemValue(pt.PatientDTO.Age);
                            pt.PatientDTO.AgeUnit = DFValidator.ValidateItemValue(pt.PatientDTO.AgeUnit);
                            // Gender goes through a dedicated code validator rather than the
                            // generic item validator used for the other fields.
                            pt.PatientDTO.Gender = DFValidator.ValidateGenderCode(pt.PatientDTO.Gender);
                            pt.PatientDTO.Weight = DFValidator.ValidateItemValue(pt.PatientDTO.Weight);
                            pt.PatientDTO.WeightUnit = DFValidator.ValidateItemValue(pt.PatientDTO.WeightUnit);
                            pt.PatientDTO.Height = DFValidator.ValidateItemValue(pt.PatientDTO.Height);
                            pt.PatientDTO.HeightUnit = DFValidator.ValidateItemValue(pt.PatientDTO.HeightUnit);
                        }
                        // Specimen type and order number are cleaned even when PatientDTO is null.
                        pt.SepcimenType = DFValidator.ValidateItemValue(pt.SepcimenType);
                        pt.OrderNumber = DFValidator.ValidateItemValue(pt.OrderNumber);
                    }

                    // 1.handle Operator
                    if (dto.OperatorDTO != null)
                    {
                        dto.OperatorDTO.FirstName = DFValidator.ValidateItemValue(dto.OperatorDTO.FirstName);
                        dto.OperatorDTO.MiddleInitial = DFValidator.ValidateItemValue(dto.OperatorDTO.MiddleInitial);
                        dto.OperatorDTO.LastName = DFValidator.ValidateItemValue(dto.OperatorDTO.LastName);

                        // The operator save needs dto.DeviceDTO to be non-null, because it passes
                        // the device model key.
                        CachedOperatorDTO new1OperatorDTO = null;
                        // add the lock here
                        lock (lockObject)
                        {
                            // The lock makes concurrent SerializeInputDTO calls take turns on
                            // operator saves.
                            new1OperatorDTO = OperatorPersister.Instance().Save(dto.OperatorDTO, da, dto.DeviceDTO.DeviceModelPKID);
                        }
                        // The saved operator's ID and full name are written back into the DTO, so
                        // they travel with the record into the staging JSON or the facade. A null
                        // result from Save would throw here.
                        dto.OperatorDTO.OperatorPKID = Convert.ToInt64(new1OperatorDTO.ID);
                        dto.OperatorDTO.FullName = new1OperatorDTO.FullName;
                    }

                    // 2.handle Reagent
                    // remember these fields could also be private labeled and case sensitive
                    dto.ReagentDTO.TorrelixManufactureID = DFValidator.ValidateItemValue(dto.ReagentDTO.TorrelixManufactureID);
                    dto.ReagentDTO.TorrelixProductID = DFValidator.ValidateItemValue(dto.ReagentDTO.TorrelixProductID);
                    dto.ReagentDTO.TorrelixFluidCode = DFValidator.ValidateItemValue(dto.ReagentDTO.TorrelixFluidCode);
                    dto.ReagentDTO.TorrelixSensorCode = DFValidator.ValidateItemValue(dto.ReagentDTO.TorrelixSensorCode);

                    // ReagentPersister.Save runs under its own lock. A null result leaves the
                    // reagent's PKIDs as they arrived.
                    TestRecordDO testRecordDO = null;
                    lock (lock4ReagentSave)
                    {
                        testRecordDO = ReagentPersister.Save(dto, da);
                    }
                    if (testRecordDO != null)
                    {
                        // CartridgeLotPKID is passed on to QCFileDefPersister.Save below, so the
                        // reagent save has to come before the QC definition save.
                        dto.ReagentDTO.CartridgeLotPKID = testRecordDO.CartridgeLotPKID;
                        dto.ReagentDTO.CartridgeTypePKID = testRecordDO.CartridgeTypePKID;
                    }

                    // 3.handle CriticalNotification
                    if (dto.TestTypeName == TestResultType.Patient)
                    {
                        // Only Patient records have their critical notification cleaned. External
                        // records, though they share the patient DTO type, skip this step.
                        DFPatientTestInputDTO pDTO = dto as DFPatientTestInputDTO;
                        if (pDTO.CriticalNotificationDTO != null)
                        {
                            pDTO.CriticalNotificationDTO.PatientFulName = DFValidator.ValidateItemValue(pDTO.CriticalNotificationDTO.PatientFulName);
                            pDTO.CriticalNotificationDTO.Comment = DFValidator.ValidateItemValue(pDTO.CriticalNotificationDTO.Comment);
                        }
                    }

                    // 4.handle environment
                    DFTestRecordInputDTO recordDTO = dto as DFTestRecordInputDTO;
                    if (recordDTO.Environment != null)
                    {
                        recordDTO.Environment.CLEW_Name = DFValidator.ValidateItemValue(recordDTO.Environment.CLEW_Name);
                        recordDTO.Environment.CoreSftName = DFValidator.ValidateItemValue(recordDTO.Environment.CoreSftName);
                        recordDTO.Environment.mmAppName = DFValidator.ValidateItemValue(recordDTO.Environment.mmAppName);
                        recordDTO.Environment.PrefGuid = DFValidator.ValidateItemValue(recordDTO.Environment.PrefGuid);
                        recordDTO.Environment.PrefName = DFValidator.ValidateItemValue(recordDTO.Environment.PrefName);
                        recordDTO.Environment.Pressure = DFValidator.ValidateItemValue(recordDTO.Environment.Pressure);
                        recordDTO.Environment.Temperature = DFValidator.ValidateItemValue(recordDTO.Environment.Temperature);
                        recordDTO.Environment.Voltage = DFValidator.ValidateItemValue(recordDTO.Environment.Voltage);
                    }

                    // 5. make sure the result notes won't crash the system if private labeled
                    DFTestRecordInputDTO drDTO = dto as DFTestRecordInputDTO;
                    // A null or empty ResultNotes list is skipped.
                    if (drDTO.ResultNotes != null && drDTO.ResultNotes.Count > 0)
                    {
                        foreach (ResultNoteInputDTO resultNote in drDTO.ResultNotes)
                        {
                            resultNote.InputLabel = DFValidator.ValidateItemValue(resultNote.InputLabel);
                            resultNote.InputValue = DFValidator.ValidateItemValue(resultNote.InputValue);
                            resultNote.TorrelixID = DFValidator.ValidateItemValue(resultNote.TorrelixID);
                            resultNote.InputPhase = DFValidator.ValidateItemValue(resultNote.InputPhase);
                        }
                    }

                    // for test Items, re-assign the value after it gets saved.
                    dto.TestItems = TestItemsPersister.Save(dto.TestItems.ToList(), da);

                    // handle the QC definitions if QC test.
                    if (dto.TestTypeName == TestResultType.Control || dto.TestTypeName == TestResultType.CheckBattery)
                    {
                        DFQCTestInputDTO qcTestInput = dto as DFQCTestInputDTO;
                        if (qcTestInput.ControlDTO != null)
                        {
                            // make sure there are no nulls as the LOT and LEVEL code is part of QC DEF compose key
                            qcTestInput.ControlDTO.LotNum = DFValidator.ValidateItemValue(qcTestInput.ControlDTO.LotNum);
                            qcTestInput.ControlDTO.LevelCode = DFValidator.ValidateItemValue(qcTestInput.ControlDTO.LevelCode);
                            qcTestInput.ControlDTO.ProductID = DFValidator.ValidateItemValue(qcTestInput.ControlDTO.ProductID);

                            // Both branches make the same Save call. The else branch first
                            // replaces each empty value with "n/a". For example, LotNum "" with
                            // LevelCode "L1" and ProductID "" is saved as "n/a"/"L1"/"n/a". When
                            // both lot and level are present, an empty ProductID is passed on as
                            // is.
                            if (!string.IsNullOrEmpty(qcTestInput.ControlDTO.LotNum) && !string.IsNullOrEmpty(qcTestInput.ControlDTO.LevelCode))
                            {
                                CachedQCFileDefDTO qcfileDefDTO = null;

                                lock (lock4QCDefSave)
                                {
                                    // Shares lock4QCDefSave with the call in the else branch, so
                                    // both kinds of QC definition save take turns.
                                    qcfileDefDTO = QCFileDefPersister.Save(qcTestInput.ControlDTO, da, dto.DeviceDTO.DeviceModelPKID, dto.ReagentDTO.CartridgeLotPKID, dto.TestTypeName);
                                }
                                if (qcfileDefDTO != null)
                                {
                                    qcTestInput.ControlDTO.QCFileDefPKID = Convert.ToInt64(qcfileDefDTO.ID);
                                }

                            } else
                            {
                                if (string.IsNullOrEmpty(qcTestInput.ControlDTO.LotNum))
                                {
                                    qcTestInput.ControlDTO.LotNum = "n/a";
                                }
                                if (string.IsNullOrEmpty(qcTestInput.ControlDTO.LevelCode))
                                {
                                    qcTestInput.ControlDTO.LevelCode = "n/a";
                                }
                                // product ID will get a proper value to avoid failure
                                if (string.IsNullOrEmpty(qcTestInput.ControlDTO.ProductID))
                                {
                                    qcTestInput.ControlDTO.ProductID = "n/a";
                                }

                                CachedQCFileDefDTO qcfileDefDTO = null;

                                lock (lock4QCDefSave)
                                {
                                    qcfileDefDTO = QCFileDefPersister.Save(qcTestInput.ControlDTO, da, dto.DeviceDTO.DeviceModelPKID, dto.ReagentDTO.CartridgeLotPKID, dto.TestTypeName);
                                }
                                if (qcfileDefDTO != null)
                                {
                                    qcTestInput.ControlDTO.QCFileDefPKID = Convert.ToInt64(qcfileDefDTO.ID);
                                }
                            }
                        }
                    }
                    BaseTestRecordInputDTO baseDTO = dto as BaseTestRecordInputDTO;

                    // add to staging table
                    if (IsUseStagingTable() && baseDTO.TestTypeName != TestResultType.Control)
                    {
                        testRecordStagingDO = new TestRecordStagingDO()
                        {
                            ResultData = JsonConvert.SerializeObject(dto),
                            SerialNum = dto.DeviceDTO.SerialID
                        };
                        // Only the last queued row is kept in testRecordStagingDO. The list is
                        // what gets saved.
                        testRecordsForMovingToStagingTable.Add(testRecordStagingDO);
                    }
                    else
                    {
                        // add to persisting lists
                        baseDTO = dto as BaseTestRecordInputDTO;
                        // With staging on, only Control records reach this branch, so they land in
                        // the QC list and the patient list stays empty.
                        if (baseDTO.TestTypeName == TestResultType.Patient || baseDTO.TestTypeName == TestResultType.External)
                        {                            
                            DFPatientTestInputDTO diInput = (DFPatientTestInputDTO)baseDTO;
                            patientTestInputs.Add(diInput);
                        }
                        else if (baseDTO.TestTypeName == TestResultType.Control || baseDTO.TestTypeName == TestResultType.CheckBattery 
                            || baseDTO.TestTypeName == TestResultType.Verify || baseDTO.TestTypeName == TestResultType.Simulation)
                        {
                            DFQCTestInputDTO diInput = (DFQCTestInputDTO)baseDTO;
                            qcTestInputDTOs.Add(diInput);
                        }
                    }
                    
                }

                // save the queued records to the staging table.
                if (IsUseStagingTable())
                {
                    // Runs even when the list is empty. The console line reports how many rows
                    // were queued in this call.
                    da.SaveChanges(testRecordsForMovingToStagingTable);
                    Console.WriteLine("Queued {0} testrecords, started: {1}", testRecordsForMovingToStagingTable.Count.ToString(), DateTime.Now.ToString());
                } 

                if (qcTestInputDTOs.Count > 0)
                {
                    TestRecordPersistenceFacade testRecordPersister = new TestRecordPersistenceFacade();
                    if (patientTestInputs != null && patientTestInputs.Count > 0)
                    {
                        ret = testRecordPersister.Persist(patientTestInputs, out errorNote);
                    }
                    if (qcTestInputDTOs != null && qcTestInputDTOs.Count > 0)
                    {
                        ret = testRecordPersister.Persist(qcTestInputDTOs, out errorNote);
                    }
                }
            }            
            return ret;
        }

        /// <summary>
        /// Always returns true. Both SerializeInputDTO decisions depend on it: staging versus
        /// direct lists, and whether the queued rows are saved.
        /// </summary>
        private static bool IsUseStagingTable()
        {
            bool isUseStagingTable = true;
            return isUseStagingTable;
        }

        /// <summary>
        /// Method to deserialize and persit deserialized tet results and delete records from TestRecordStaging table
        /// </summary>
        public static void ProcessDeserializedInputDTO()
        {
            // The outer catch logs only the stack trace for any failure here, such as reading the
            // setting, fetching a batch, or an AggregateException from Parallel.ForEach. The
            // method then ends without rethrowing.
            try
            {
                int maxThreadCount = 1;
                ParallelOptions parallelOptions;
                List<long> stagingRecordIDs;
                ConcurrentBag<string> allRecordKeys = new ConcurrentBag<string>();

                // int.TryParse sets maxThreadCount to 0 when the setting is missing or not a
                // number, which overrides the initial 1 and makes the method return at once.
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["numberOfStagingThreads"], out maxThreadCount);
                // if this setting is not correct, exit
                if (maxThreadCount <= 0) return;

                parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = maxThreadCount };
                // Each pass fetches up to 50 IDs, and the loop ends when the fetch returns null
                // because the table is empty. Every path below deletes the row it handled, which
                // is what lets the table shrink and the loop end.
                while ((stagingRecordIDs = _GetTestRecordStagingRecords()) != null)
                {
                    // Each ID opens its own DataAccessor and facade, so parallel workers share
                    // nothing except allRecordKeys.
                    Parallel.ForEach(stagingRecordIDs, parallelOptions, testRecordStagingId =>
                    {
                        TestRecordPersistenceFacade testRecordPersister = new TestRecordPersistenceFacade();
                        List<DFPatientTestInputDTO> patientTestInputs = new List<DFPatientTestInputDTO>();
                        List<DFQCTestInputDTO> qcTestInputDTOs = new List<DFQCTestInputDTO>();

                        using (DataAccessor da = new DataAccessor())
                        {
                            // OverwriteChanges reloads the row's current database values. The
                            // result is null if the row is already gone, and that case returns
                            // without any error record.
                            TestRecordStagingDO testRecordStagingDO = da.LoadQuery<TestRecordStagingDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(t => t.ID == testRecordStagingId).FirstOrDefault();

                            // recordKey stays empty when deserialization fails, so the exception
                            // path logs an empty key.
                            var recordKey = string.Empty;
                            string errorNote = "";
                            bool persistStatus = false;

                            try
                            {
                                if (testRecordStagingDO == null)
                                {
                                    return;
                                }

                                persistStatus = false;
                                errorNote = "";
                                // The first deserialization, to the base type, is used only to
                                // read TestTypeName and compose the record key. The concrete DTO
                                // is deserialized again below from the same JSON.
                                BaseTestRecordInputDTO baseDTO = (BaseTestRecordInputDTO)JsonConvert.DeserializeObject(testRecordStagingDO.ResultData, typeof(BaseTestRecordInputDTO));
                                recordKey = RecordkeyPersister.ComposeKey<BaseTestRecordInputDTO>(baseDTO);

                                // allRecordKeys lives for the whole ProcessDeserializedInputDTO
                                // call across batches. Only keys of successfully persisted rows
                                // are added, so a later row with the same key is copied to the
                                // error table and deleted without persisting.
                                if (allRecordKeys.Contains(recordKey))
                                {
                                    string errorLogNote = string.Format("Duplicate recordKey found: {0}, skipping persisting.", recordKey);
                                    DeviceManager.CreateDeviceAlert(testRecordStagingDO.SerialNum, " i-STAT500", "PERSISTENCE_TESTRESULTS_ERR", errorLogNote, "");
                                    DMLoggerSingleton.Instance.LogContent(errorLogNote, DateTime.Now);
                                    da.SaveChanges(new TestRecordStagingErrorDO()
                                    {
                                        ResultData = testRecordStagingDO.ResultData,
                                        ErrorDescription = errorLogNote,
                                        SerialNum = testRecordStagingDO.SerialNum
                                    });
                                    testRecordStagingDO.SetState(DOState.Delete);
                                    da.SaveChanges(testRecordStagingDO);
                                    return;
                                }
                                
                                // A TestTypeName outside both groups leaves persistStatus false,
                                // so it takes the failure path with an empty errorNote.
                                if (baseDTO.TestTypeName == TestResultType.Patient || baseDTO.TestTypeName == TestResultType.External)
                                {
                                    DFPatientTestInputDTO diInput = (DFPatientTestInputDTO)JsonConvert.DeserializeObject(testRecordStagingDO.ResultData, typeof(DFPatientTestInputDTO));
                                    patientTestInputs = new List<DFPatientTestInputDTO>();
                                    patientTestInputs.Add(diInput);
                                    // A fresh one-element list is handed to the facade, so each
                                    // staged row is persisted and judged on its own.
                                    persistStatus = testRecordPersister.Persist(patientTestInputs, out errorNote);
                                }
                                else if (baseDTO.TestTypeName == TestResultType.Control || baseDTO.TestTypeName == TestResultType.CheckBattery 
                                    || baseDTO.TestTypeName == TestResultType.Verify || baseDTO.TestTypeName == TestResultType.Simulation)
                                {
                                    DFQCTestInputDTO diInput = (DFQCTestInputDTO)JsonConvert.DeserializeObject(testRecordStagingDO.ResultData, typeof(DFQCTestInputDTO));
                                    qcTestInputDTOs = new List<DFQCTestInputDTO>();
                                    qcTestInputDTOs.Add(diInput);
                                    persistStatus = testRecordPersister.Persist(qcTestInputDTOs, out errorNote);
                                    
                                }

                                // On success the staging row is deleted before its key is
                                // recorded. If that delete throws, the catch below handles the row
                                // and the key is never added.
                                if (persistStatus)
                                {
                                    testRecordStagingDO.SetState(DOState.Delete);
                                    da.SaveChanges(testRecordStagingDO);
                                    allRecordKeys.Add(recordKey);
                                }
                                else
                                {
                                    // On failure the raw JSON and the facade's errorNote go to the
                                    // error table, and the staging row is still deleted, so a
                                    // failed row is not retried from staging.
                                    DeviceManager.CreateDeviceAlert(testRecordStagingDO.SerialNum, " i-STAT500", "PERSISTENCE_TESTRESULTS_ERR",
                                        string.Format("Error occured persisting recordKey: {0} - {1}.", recordKey, errorNote),
                                        "Check TorrelixTestRecordStagingError table.");
                                    da.SaveChanges(new TestRecordStagingErrorDO()
                                    {
                                        ResultData = testRecordStagingDO.ResultData,
                                        ErrorDescription = errorNote,
                                        SerialNum = testRecordStagingDO.SerialNum
                                    });
                                    testRecordStagingDO.SetState(DOState.Delete);
                                    da.SaveChanges(testRecordStagingDO);
                                    Console.WriteLine(string.Format("Error occured persisting recordKey: {0} - {1}.", recordKey, errorNote));
                                    DMLoggerSingleton.Instance.LogContent(string.Format("Error occured persisting recordKey: {0} - {1}.", recordKey, errorNote), DateTime.Now);
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception path records the stack trace rather than the
                                // message as the error description, then deletes the staging row
                                // the same way as the failure path.
                                DeviceManager.CreateDeviceAlert(testRecordStagingDO.SerialNum, " i-STAT500", "PERSISTENCE_TESTRESULTS_ERR",
                                    string.Format("Error occured persisting recordKey: {0} - {1}.", recordKey, ex.StackTrace.ToString()), 
                                    "Check TorrelixTestRecordStagingError table.");
                                da.SaveChanges(new TestRecordStagingErrorDO()
                                {
                                    ResultData = testRecordStagingDO.ResultData,
                                    ErrorDescription = ex.StackTrace.ToString(),
                                    SerialNum = testRecordStagingDO.SerialNum
                                });
                                testRecordStagingDO.SetState(DOState.Delete);
                                da.SaveChanges(testRecordStagingDO);
                                Console.WriteLine(string.Format("Error occured persisting recordKey: {0} - {1}.", recordKey, ex.StackTrace.ToString()));
                                DMLoggerSingleton.Instance.LogContent(string.Format("Error occured persisting recordKey: {0} - {1}.", recordKey, ex.StackTrace.ToString()), DateTime.Now);
                            }
                        }
                    });
                    // The count is the batch size, which includes rows that were skipped,
                    // duplicated or failed.
                    Console.WriteLine("Persisted {0} testrecords, started: {1}\n", stagingRecordIDs.Count.ToString(), DateTime.Now.ToString());
                }
                
            }
            catch(Exception ex1)
            {
                Console.WriteLine(string.Format("Error occured during persistence: {0} ", ex1.StackTrace.ToString()));
                DMLoggerSingleton.Instance.LogContent(string.Format("Error occured during persistence: {0} ", ex1.StackTrace.ToString()), DateTime.Now);
            }            
        }
        
        /// <summary>
        /// Take with no OrderBy leaves the choice of rows to the database. An empty result returns
        /// null, not an empty list, and that null is the end signal for the caller's while loop.
        /// </summary>
        private static List<long> _GetTestRecordStagingRecords(int maxCount = 50)
        {
            List<long> ids = new List<long>();
            using (DataAccessor da = new DataAccessor())
            {
                ids = da.LoadQuery<TestRecordStagingDO>(System.Data.Objects.MergeOption.OverwriteChanges).Take(maxCount).Select(t => t.ID).ToList();                
                var count = ids.Count();
                if (count == 0) return null;
            }
            return ids;
        }

        /// <summary>
        /// These locks are static and readonly, so they apply across all callers in the process.
        /// Each one guards a single persister's Save: operators, QC file definitions and reagents.
        /// </summary>
        private static readonly Object lockObject = new Object();
        private static readonly Object lock4QCDefSave = new Object();
        private static readonly Object lock4ReagentSave = new Object();
    }
}
