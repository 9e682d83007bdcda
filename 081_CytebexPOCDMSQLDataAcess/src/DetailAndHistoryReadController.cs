/*
 * Detail read controller whose three-argument Handle ignores the record's type and always runs the
 * full patient handler list, resolving each handler's view in the given schema.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using CRecords = Cytebex.POC.DM.Framework.CommonTestRecordDDO;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DetailAndHistoryReadController : DetailDataReadController
    {
        public override void Handle(CRecords ddo, string schemaName, SqlConnection conn)
        {
            DetailViewRouter router = DetailViewRouter.Instance;
            string ddoName = ddo.GetType().Name;
            List<DetailDataItemHandler> handlers = _GetPatientDetailAndHistoryHandlers();
            foreach (var h in handlers)
            {
                var viewName = router.FindView(schemaName, h.FuncName);
                h.DataReader.Invoke(ddo, viewName, conn);
            }
        }
    }
}
