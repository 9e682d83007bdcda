/*
 * Simulation task that loads one ISTAT test record through TestRecordDataResource and saves it
 * again with CreateTime set to the current time; when no record comes back, nothing is saved.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Generate ISTAT TestRecord by Loading SeedRecord from data access.
    /// </remarks>
    internal class GenerateISTATTestRecord : ISimulationTask
    {
        private int _count;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public void Run()
        {
            if (Count == 0)
                return;

            var da = DataAccessor.GetInstance();
            // The data resource works on the same shared accessor that saves the record
            // afterwards.
            var dr = new TestRecordDataResource(da);
            TestRecordDO testRecord = null;
            testRecord = dr.GetRecord(TestConstants.TESTTYPE_ISTAT, 1); //<Load selectively.

         
            if (testRecord != null)
            {
                testRecord.CreateTime = System.DateTime.Now;
                da.SaveChanges(testRecord);
            }

        }

        public string Description
        {
            get { return "GenerateISTATTestRecord"; }
        }
    }
}
