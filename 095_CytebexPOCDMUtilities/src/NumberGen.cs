/*
 * Gets a new number by saving a fresh UniqueNumberDO marked New through a DataAccessor, then
 * returning the ID the object holds once SaveChanges has run.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Utilities
{
    public class NumberGen
    {
        public static long GetNextNumber()
        {
            using (DataAccessor da = new DataAccessor())
            {
                UniqueNumberDO uniqueNumberDo = new UniqueNumberDO();
                uniqueNumberDo.SetState( DOState.New, true);
                da.SaveChanges(uniqueNumberDo);
                return uniqueNumberDo.ID;
            }
        }
    }
}
