/*
 * Sorts test records by TestTime, latest first, because it returns 1 when the second record is
 * later. Both arguments must be CommonTestRecordDDO, or the cast throws.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class TestRecordTestTimeComparator : IComparer<Cytebex.POC.Framework.BaseDO>
    {
        public int Compare(BaseDO base1, BaseDO base2)
        {
            var ddo1 =(CommonTestRecordDDO) base1;
            var ddo2 = (CommonTestRecordDDO)base2;
            if (ddo1.TestTime.Equals(ddo2.TestTime))
            {
                return 0;
            }
            if (ddo2.TestTime > ddo1.TestTime)
            {
                return 1;
            }
            return -1;
        }
    }
}
