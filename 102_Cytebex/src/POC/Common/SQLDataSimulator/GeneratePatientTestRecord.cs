/*
 * Reuses a stored patient-type test record. Each Run asks TestRecordDataResource.GetRecord for
 * one, resets its CreateTime and passes it back to SaveChanges, while MultiThreadProcessor decides
 * through Count how many times Run is called.
 */
using System;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task.
    /// </remarks>
    internal class GeneratePatientTestRecord : ISimulationTask
    {
        private int _count;

        public void Run()
        {
            if (Count == 0)
                return;
            
            var da = DataAccessor.GetInstance();
            var dr = new TestRecordDataResource(da);
            TestRecordDO testRecord = null;
            // Same as GenerateISTATTestRecord but for the patient test type; a null result writes
            // nothing.
            testRecord = dr.GetRecord(TestConstants.TESTTYPE_PATIENT, 1); //<Load selectively.

         
            if (testRecord != null)
            {
                // The record's CreateTime becomes the moment of this Run, so each repeated save
                // carries its own run time.
                testRecord.CreateTime = System.DateTime.Now;
                da.SaveChanges(testRecord);
            }
        }

        public string Description
        {
            get { return "GeneratePatientTestRecord"; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
    }
}
