using System;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// The test record data resource over the seed records: loads them once, then makes each new
    /// record from a random seed.
    /// </summary>
    public class TSSeedRecordDataResource : TSRecordDataResource
    {
        public TSSeedRecordDataResource(DataAccessor da)
            : base(da, false)
        {
            InitSeedRecords();
        }

        public TestRecordDO CreateTestRecord(DataAccessor da, DateTime testStartTime)
        {
            return GetRecordFromSeed(testStartTime);
        }
    }
}
