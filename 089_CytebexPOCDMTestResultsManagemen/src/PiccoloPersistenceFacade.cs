/*
 * Writes a batch of result DTOs as test records while skipping any whose composed record key
 * already exists. For each DTO it composes the key, looks for an existing TestRecordDO with that
 * key and then hands the DTO to a type-specific persister. ERROR results go to the failed-patient
 * persister, and other results go to the patient or QC persister.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Persist the result data object for POC simple platform( Piccolo/LiaisonXL )
    /// Result and control are implemented in a generic class, interface
    /// </summary>
    public class PiccoloPersistenceFacade
    {
        /// <summary>
        /// Each DTO is handled in turn, and a persister exception stops the loop, so DTOs after it
        /// are not written.
        /// </summary>
        public bool Persist<T>(List<T> dtoList, out string errorNote) where T : BaseTestRecordInputDTO
        {
            foreach (var dto in dtoList)
            {
                // A fresh DataAccessor for each DTO is used only for the duplicate lookup; the
                // persisters open their own.
                using (DataAccessor dataAccessor = new DataAccessor())
                {
                    string recordKey = PiccoloRecordKeyPersister.ComposeKey<T>(dto);

                    // OverwriteChanges makes the query return current database values rather than
                    // stale cached entities.
                    TestRecordDO testRecordDO = (from c in dataAccessor.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                                 where (c.RecordKey == recordKey)
                                                 select c).FirstOrDefault();

                    // A matching key is logged and skipped, and the using block still disposes the
                    // accessor on continue.
                    if (testRecordDO != null)
                    {
                        DMLoggerSingleton.Instance.LogContent(string.Format("Duplicate recordKey found: {0}, skipping persisting.", recordKey), DateTime.Now);
                        Console.WriteLine("Duplicate recordKey found: {0}, skipping persisting.", recordKey);
                        continue;
                    }

                    // For ERROR results only PATIENT has a case, so a QC result with ERROR status
                    // is not persisted.
                    if (dto.ResultStatus == ResultStatus.ERROR)
                    {
                        TestResultType sampleTestType = dto.TestTypeName;

                        switch (sampleTestType)
                        {
                            case TestResultType.PATIENT:
                                PiccoloFailedPatientPersister<T> failedPatientPersister = new PiccoloFailedPatientPersister<T>(dto);
                                failedPatientPersister.Save();
                                break;
                        }
                    }
                    else
                    {
                        TestResultType sampleTestType = dto.TestTypeName;

                        switch (sampleTestType)
                        {
                            case TestResultType.PATIENT:
                                PiccoloPatientPersister<T> patientPersister = new PiccoloPatientPersister<T>(dto);
                                patientPersister.Save();
                                break;

                            case TestResultType.QC:
                                PiccoloQCPersister<T> qcPersister = new PiccoloQCPersister<T>(dto);
                                qcPersister.Save();
                                break;
                        }
                    }
                    
                    // The key is composed again only to print it once the record is saved.
                    string key = PiccoloRecordKeyPersister.ComposeKey<T>(dto);
                    Console.WriteLine("Testrecord persisted with recorkey {0}", key);
                }
            }

            // After the loop it returns true with an empty note.
            errorNote = "";
            return true;
        }
    }
}
