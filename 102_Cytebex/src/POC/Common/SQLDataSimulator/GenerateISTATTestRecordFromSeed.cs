/*
 * Simulation task that produces a batch of ISTAT test records from seed data. Each run asks
 * TSSeedRecordDataResource for _numRecords records one by one and saves every non-null one through
 * the shared DataAccessor.
 */
using System;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Generate ISTAT TestRecord from Seed Records.
    /// </remarks>
    internal class GenerateISTATTestRecordFromSeed : ISimulationTask
    {
        private long _numRecords;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// Defaults to 1 so the processor calls Run once; Run does not read Count, so raising it
        /// multiplies the batch, e.g. Count 2 with 100 records gives up to 200.
        /// </summary>
        private int _count=1;

        public GenerateISTATTestRecordFromSeed(long numRecords)
        {
            _numRecords = numRecords;
        }

        public void Run()
        {
            var da = DataAccessor.GetInstance();

            var dr = new TSSeedRecordDataResource(da);

            for (long num = 0; num < _numRecords; num++)
            {
                DateTime newTimeStamp = DateTime.Now;
                TestRecordDO testRecord = null;
                // The seed resource receives this timestamp, yet CreateTime is set again to a
                // fresh DateTime.Now just before saving.
                testRecord = dr.CreateTestRecord(da, newTimeStamp);
                   
                if (testRecord != null)
                {
                    testRecord.CreateTime = DateTime.Now;
                    da.SaveChanges(testRecord);
                }
            }
        }

        public string Description
        {
            get { return "GenerateISTATTestRecordFromSeed"; }
        }
    }
}
