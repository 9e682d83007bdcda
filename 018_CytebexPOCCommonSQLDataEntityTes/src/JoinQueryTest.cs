/*
 * Counts test records whose device is at a given location and prints the count.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Linq;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class JoinQueryTest
    { 
        public static void TestTestRecordDeviceJoin()
        {
            int locationID = 2;


            var tempQuery = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges);
            // The filter goes from each record through Device to Location, and Count runs the
            // composed query.
            int count = tempQuery.Where(c => c.Device.Location.ID == locationID).Count();

            Console.WriteLine("count:  " + count);

        }
    }
}
