/*
 * Runs SQL against the connection string looked up under "ApplicationServices", opening a fresh
 * connection per call and disposing it when the call returns. Callers pass a prepared SqlCommand
 * or raw text. The engine attaches the connection and timeout, then runs the command as a reader,
 * a scalar or a non-query.
 */
using System.Data;
using System.Data.SqlClient;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.DM.LogManagement;

namespace Cytebex.POC.DM.DataTrimming
{
    public class SQLEngine
    {
        private static SQLEngine _instance = new SQLEngine();

        public static SQLEngine Instance { get => _instance; set => _instance = value; }

        /// <summary>
        /// This field is never assigned in the code shown, so it stays 0, and a CommandTimeout of 0
        /// means no time limit.
        /// </summary>
        private int maxTimeout;

        public SQLEngine()
        {
        }

        /// <summary>
        /// Returns an unopened connection; the caller owns it and must open and dispose it.
        /// </summary>
        public SqlConnection CreateNewConnection()
        {
            SqlConnection connection = new SqlConnection(ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices"));
            return connection;
        }

        public DataTable ExecuteSQLCmd(SqlCommand sqlCommand, bool isNonQuery = false)
        {
            using (SqlConnection connection = new SqlConnection(ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices")))
            {
                connection.Open();
                sqlCommand.Connection = connection;
                sqlCommand.CommandTimeout = maxTimeout;

                if (isNonQuery)
                {
                    sqlCommand.ExecuteNonQuery();
                    // Non-query mode returns null instead of an empty table.
                    return null;
                }
                else
                {
                    DataTable resultTable = new DataTable();
                    var dataReader = sqlCommand.ExecuteReader();
                    // Load reads every row before the using block closes the connection, so the
                    // returned table stays usable afterwards.
                    resultTable.Load(dataReader);
                    return resultTable;
                }
            }
        }

        public object ExecuteScalar(SqlCommand sqlCommand)
        {
            using (SqlConnection connection = new SqlConnection(ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices")))
            {
                connection.Open();
                sqlCommand.Connection = connection;
                sqlCommand.CommandTimeout = maxTimeout;
                return sqlCommand.ExecuteScalar();
            }
        }

        public int ExecuteSQLCmdAndGetResultCount(SqlCommand sqlCommand)
        {
            using (SqlConnection connection = new SqlConnection(ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices")))
            {
                connection.Open();
                sqlCommand.Connection = connection;
                sqlCommand.CommandTimeout = maxTimeout;
                // ExecuteNonQuery reports -1 for statements other than inserts, updates and
                // deletes.
                return sqlCommand.ExecuteNonQuery();
            }
        }

        public DataTable ExecuteSQL(string sqlCommand, bool isNonQuery = false)
        {
            using (SqlConnection connection = new SqlConnection(ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices")))
            {
                connection.Open();
                var cmd = new SqlCommand(sqlCommand, connection);

                if (isNonQuery)
                {
                    // The timeout is set only on this branch, so text queries keep SqlCommand's
                    // 30-second default.
                    cmd.CommandTimeout = maxTimeout;
                    cmd.ExecuteNonQuery();
                    return null;
                }
                else
                {
                    DataTable resultTable = new DataTable();
                    var dataReader = cmd.ExecuteReader();
                    resultTable.Load(dataReader);
                    return resultTable;
                }
            }
        }
    }

}
