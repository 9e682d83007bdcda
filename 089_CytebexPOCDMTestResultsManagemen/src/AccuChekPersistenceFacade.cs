/*
 * Writes a batch of prepared readings by handing each one to the persister for its test type.
 * Patient and training readings go to their own persisters, and the three QC types go to the QC
 * persister. Readings of any other type are skipped but still logged with their composed record
 * key. Persist returns true with an empty error note once the loop ends; failures surface only as
 * exceptions from the persisters.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.AppCacheMgmt;


namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekPersistenceFacade
    {

        public bool Persist<T>(List<T> dtoList, out string errorNote) where T : BaseTestRecordInputDTO
        {
            
            foreach(T deviceTestReading in dtoList)
            {
               
                switch (deviceTestReading.TestTypeName)
                {
                    case TestResultType.PATIENT:

                        AccuChekPatientPersister<T> accuChekPatientPersistor = new AccuChekPatientPersister<T>(deviceTestReading);
                        accuChekPatientPersistor.Save();

                        break;
                    case TestResultType.TR:
                        AccuChekTrainingPersister<T> accuChekTrainingPersister = new AccuChekTrainingPersister<T>(deviceTestReading);
                        accuChekTrainingPersister.Save();
                        break;
                    case TestResultType.AQC:
                    case TestResultType.CQC:
                    case TestResultType.ManualQC:
                        AccuChekQCPersister<T> accuChekQCPersistor = new AccuChekQCPersister<T>(deviceTestReading);
                        accuChekQCPersistor.Save();
                        break;
                    default:
                        // Other types are not written, yet the key below is still printed for
                        // them.
                        break;
                }

               string  id = AccuChekRecordKeyPersister.ComposeKey<T>(deviceTestReading);
               Console.WriteLine("Testrecord persisted with recorkey {0}", id);
            }

            errorNote = "";
            return true;

        }





    }
}
