/*
 * Saves each test-record DTO in turn, skipping any whose composed record key already exists and
 * raising a device alert for it, then hands the record to a type-specific persister chosen by test
 * type and by whether the result failed. All the work runs inside DMExceptionMgr.Process, and the
 * status object it fills decides the boolean result and the error note returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class DFTestRecordPersister : BaseTestRecordPersister
    {
        /// <summary>
        /// Returns true unless the exception status reports failure; skipped duplicates and test
        /// types with no matching case do not count as failures.
        /// </summary>
        public override bool Persist<T>(List<T> dtoList, out string errorNote)
        {
            errorNote = "";
            bool saved = true;
          
            ExceptionStatusDO exceptionStatusDo = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                foreach (var testRecord in dtoList)
                {
                    // A fresh DataAccessor is opened per record and disposed at the end of each
                    // iteration, including on the continue paths.
                    using (var da = new DataAccessor())
                    {
                        // The key is composed from the DTO and looked up among stored TestRecordDO
                        // rows; a match means this record was saved before.
                        var recordKey = RecordkeyPersister.ComposeKey(testRecord);

                        TestRecordDO existingRecord =
                            da.LoadQuery<TestRecordDO>().FirstOrDefault(c => c.RecordKey == recordKey);

                        if (existingRecord != null)
                        {
                            // Duplicates are reported as a device alert keyed on the device serial
                            // and logged, then skipped without failing the batch.
                            DeviceManager.CreateDeviceAlert(testRecord.DeviceDTO.SerialID.ToString(), " i-STAT500",
                             "PERSISTENCE_TESTRESULTS_ERR",
                                LabelMgr.GetParameterizedLabel("Msg_PersistentError4DuplicatedKey_1",
                                    new[] {recordKey}), String.Empty);
                            DMLoggerSingleton.Instance.LogContent(
                                    string.Format("Duplicate recordKey found: {0}, skipping persisting.", recordKey), DateTime.Now);
                            continue;
                        }

                        // Failed results take their own persisters, and the continue keeps them
                        // from also reaching the success switch below.
                        if (testRecord.ResultStatus == ResultStatus.Fail)
                        {
                            switch (testRecord.TestTypeName)
                            {
                                case TestResultType.PATIENT:
                                    var failedPatientTestPersister = new DFFailedPatientTestPersister<T>(testRecord);
                                    failedPatientTestPersister.Save();
                                    break;

                                case TestResultType.TRAINING:
                                    var trainingFailedTestPersister = new DFTrainingFailedTestPersister<T>(testRecord);
                                    trainingFailedTestPersister.Save();
                                    break;

                                // All four QC types share one failed-QC persister; a test type not
                                // listed in either switch is neither saved nor reported.
                                case TestResultType.QC_BUTTON:
                                case TestResultType.QC_TEMPERATURE:
                                case TestResultType.QC_TOTAL_HGB:
                                case TestResultType.QC_EQ:
                                    var failedQCTestPersister = new DFFailedQCTestPersister<T>(testRecord);
                                    failedQCTestPersister.Save();
                                    break;
                            }

                            continue;
                        }

                        switch (testRecord.TestTypeName)
                        {
                            case TestResultType.PATIENT:
                                var patientTestPersister = new DFPatientTestPersister<T>(testRecord);
                                patientTestPersister.Save();
                                break;

                            case TestResultType.TRAINING:
                                var trainingTestPersister = new DFTrainingTestPersister<T>(testRecord);
                                trainingTestPersister.Save();
                                break;

                            case TestResultType.QC_BUTTON:
                            case TestResultType.QC_TEMPERATURE:
                            case TestResultType.QC_TOTAL_HGB:
                            case TestResultType.QC_EQ:
                                var qcTestPersister = new DFQCTestPersister<T>(testRecord);
                                qcTestPersister.Save();
                                break;
                        }
                    }
                }
            }, exceptionStatusDo, null);

            // On failure the note is prefixed with the class name so callers can tell which
            // persister produced the message.
            if (!exceptionStatusDo.Success)
            {
                errorNote = "DFTestRecordPersister " + exceptionStatusDo.Message;
                saved = false;
            }

            return saved;
        }
    }
}
