/*
 * Saves staging test records, choosing the action from the first item's state. New and modified
 * lists go to the base save, while deleted lists are removed with one SQL delete built from their
 * IDs over the entity context's underlying SQL connection. SaveChanges stores the list and the
 * connection in fields that the private helpers read, so it must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Data;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class TestRecordStagingDAO : BaseDAO
    {
        private static string _InsertCmd = "insert into apoctestrecordStaging (ResultData) values(@ResultData)";
        private static string _SelectCmd = "select ID, resultData, Status from apoctestrecordstaging";
        private SqlConnection conn;
        private List<BaseDO> dataList;
        
        /// <summary>
        /// A null or empty list returns before any field is set, so the fields keep the values from
        /// an earlier call.
        /// </summary>
        public override void SaveChanges(List<BaseDO> obList)
        {
            if (obList == null || obList.Count <= 0)
                return;

            dataList = obList;
            var context = GetEntityContext();
           
            conn = (SqlConnection) ((EntityConnection)context.Connection).StoreConnection;

            // Every item is handled by the first item's state; a list mixing states gets one
            // action for all, and None does nothing.
            switch (dataList[0].State)
            {
                case DOState.None:
                    break;
                case DOState.New:
                    base.SaveChanges(obList);
                    break;
                case DOState.Modified:
                    base.SaveChanges(obList);
                    break;
                case DOState.Deleted:
                    DeleteRecords();
                    break;
                default:
                    break;
            }
        }
        
        private void InsertRecords()
        {
            DataTable table = new DataTable();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(_SelectCmd, conn);

            dataAdapter.Fill(table);
            _SetInsertAdapter(dataAdapter, conn);

            foreach(BaseDO data in dataList)
            {
                TestRecordStagingDO rec = (TestRecordStagingDO)data;
                DataRow row =  table.Rows.Add();
                row["ResultData"] = rec.ResultData;
            }

            dataAdapter.Update(table);
        }

        private void _SetInsertAdapter(SqlDataAdapter adapter, SqlConnection conn)
        {
            adapter.InsertCommand = new SqlCommand(_InsertCmd, conn);
            adapter.InsertCommand.Parameters.Add("@ResultData", SqlDbType.NText, 1073741823, "ResultData");
            adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
        }

        private void DeleteRecords()
        {
            string sqlCmdTxt = "Delete from TorrelixTestRecordStaging where ID in (";
            foreach (BaseDO data in dataList)
            {
                // The cast throws InvalidCastException if any item is not a TestRecordStagingDO.
                TestRecordStagingDO rec = (TestRecordStagingDO)data;
                sqlCmdTxt = sqlCmdTxt + rec.ID + ",";
            }
            // Cuts the trailing comma and closes the list: IDs 5 and 7 give "in (5,7," and then
            // "in (5,7)".
            sqlCmdTxt = sqlCmdTxt.Remove(sqlCmdTxt.LastIndexOf(',')) + ")";

            using (SqlCommand cmd = new SqlCommand(sqlCmdTxt, conn))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
