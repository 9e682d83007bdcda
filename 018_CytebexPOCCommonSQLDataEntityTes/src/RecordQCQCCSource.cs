/*
 * QC record source whose GetFailedValue returns true, so each record from GetRecord is marked
 * failed and never goes through ProcessSuccessRecord.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class RecordQCQCCSource : RecordQCSource
    {
        public RecordQCQCCSource(DataAccessor da)
            :base(da)
        {
        }
        
        /// <summary>
        /// All qcc records should be failed.
        /// </summary>
        /// <returns></returns>
        protected override bool GetFailedValue()
        {
            return true;
        }
    }
}
