/*
 * Fills a record's detail and history. It opens a connection, routes the request's test time to a
 * schema name, and has DetailAndHistoryReadController load the data into the record through that
 * connection. For TestRecordDDO records it then regroups analytes with temperature, picking the
 * routine by device model, and finally closes the connection.
 */
using Cytebex.POC.Framework;
using System.Data.SqlClient;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.ExceptionHandling;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class PatientRecordDetailWithHistorySearch : IRecordDetailSearch
    {
        #region IRecordDetailSearch Members
        public void FillDetail<T>(DataRequest<T> request, T testRecord) where T : BaseDO, new()
        {
            // The as cast yields null when the record is not a CommonTestRecordDDO, and that null
            // is passed on to the handler.
            CommonTestRecordDDO ddo = testRecord as CommonTestRecordDDO;
            SqlConnection conn = ADOUtil.GetSQLConnection();
            string schemaName = TestRecordViewRouter.Instance().RouteSchemaName(request.TestTime);

            IDetailDataHandler detailDataHandler = new DetailAndHistoryReadController();
            detailDataHandler.Handle(ddo, schemaName, conn);

            //In order to display detail dynamic group with temperature
            if (testRecord is TestRecordDDO)
            {
                TestRecordDDO patientTestRecordDDO = testRecord as TestRecordDDO;
                // This is an exact, case-sensitive comparison, so only that model name takes the
                // Dragonfly routine. Every other TestRecordDDO, including one whose model name is
                // null, takes the general routine.
                if (patientTestRecordDDO.DeviceModelName == "i-STAT500")
                {
                    CartridgeAnalyteGroupMgr.Instance.HandleDynamicGroupWithTemperature4Dragonfly(patientTestRecordDDO);
                }
                else
                {
                    CartridgeAnalyteGroupMgr.Instance.HandleDynamicGroupWithTemperature(patientTestRecordDDO);
                }
            }

            if (conn != null)
            {
                conn.Close();
            }
        }
        #endregion


    }
}
