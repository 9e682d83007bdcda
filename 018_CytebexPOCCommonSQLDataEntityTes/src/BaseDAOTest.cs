/*
 * Console checks that load all test records, then all test items, through the shared accessor
 * instance and print each object's ToString.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class BaseDAOTest
    {
        public static void TestLoadRecords()
        {
            // Load receives a new, unpopulated instance of the same type, and every returned
            // record is printed.
            List<TestRecordDO> results = DataAccessor.GetInstance().Load<TestRecordDO>(new TestRecordDO());
            foreach (TestRecordDO doobj in results)
                Console.WriteLine(doobj.ToString());
        }

        public static void TestLoadRecordItems()
        {
            List<TestItemDO> results = DataAccessor.GetInstance().Load<TestItemDO>(new TestItemDO());
            foreach (var doobj in results)
                Console.WriteLine(doobj.ToString());
        }
    }
}
