/*
 * Record-detail search with no members of its own; it inherits CommonRecordDetailSearch unchanged.
 */
using System.Data.SqlClient;

using CRecords = Cytebex.POC.DM.Framework.CommonTestRecordDDO;
namespace Cytebex.POC.DM.SQLDataAcess
{
    internal class FlaggableRecordDetailSearch : CommonRecordDetailSearch
    {
    }
}
