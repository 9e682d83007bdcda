/*
 * Adds nothing to FlaggableRecordDetailSearch; the facade maps QCTestRecordDDO records to it.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Data.SqlClient;
using Cytebex.POC.Common.ExceptionHandling;

namespace Cytebex.POC.DM.SQLDataAcess
{
    class QCDetailSearch: FlaggableRecordDetailSearch
    {
    }
}
