/*
 * Record-detail search with no members of its own; it inherits the whole CommonRecordDetailSearch
 * fill behaviour unchanged.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DataLogRecordDetailSearch : CommonRecordDetailSearch
    {
    }
}
