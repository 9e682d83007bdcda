/*
 * Fills the detail collections of one already loaded test record. It opens a SQL connection and
 * picks the schema from the request's test time. It then hands the record to
 * DetailDataReadController, either for every detail kind registered for its runtime type or only
 * for the requested functions. Patient records afterwards get their analyte groups recomputed with
 * temperature, through one of two group methods chosen by device model.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Data.SqlClient;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class CommonRecordDetailSearch : IRecordDetailSearch
    {
        public void FillDetail<T>(DataRequest<T> request, T testRecord) where T : BaseDO, new()
        {
            var record = testRecord as CommonTestRecordDDO;

            var conn = ADOUtil.GetSQLConnection();
            var schemaName = TestRecordViewRouter.Instance().RouteSchemaName(request.TestTime);
            var sqlDataReader = new DetailDataReadController();
            // A null list means load every detail kind for the record's type; an empty list loads
            // nothing.
            if (request.RequestedFuncList == null)
            {
                sqlDataReader.Handle(record, schemaName, conn);
            }
            else
            {
                sqlDataReader.Handle(record, schemaName, request.RequestedFuncList, conn);
            }

            if (testRecord is TestRecordDDO)
            {
                var patientRecord = testRecord as TestRecordDDO;
                if (patientRecord.DeviceModelName == "i-STAT500")
                {
                    CartridgeAnalyteGroupMgr.Instance.HandleDynamicGroupWithTemperature4Dragonfly(patientRecord);
                }
                else
                {
                    CartridgeAnalyteGroupMgr.Instance.HandleDynamicGroupWithTemperature(patientRecord);
                }
            }

            // The connection is closed only after all readers and the grouping step have run,
            // because every reader shares it.
            if (conn != null)
            {
                conn.Close();
            }
        }

        protected virtual string _CreateSQLCmd(string viewName, long PKID)
        {
            return null;
        }

        protected virtual SelectCmd[] _GetSelectedColDef()
        {
            return null;
        }
    }
}
