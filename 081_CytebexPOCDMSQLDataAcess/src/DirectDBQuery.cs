/*
 * Runs single-value SQL queries over a connection from ADOUtil.GetSQLConnection and reads column 0
 * of every row. The last row's value wins, and a query with no rows yields the default: 0, an
 * empty string or the current time. The device model key for i-STAT300 is cached in a static
 * field. A test record's end time is found through the entity model, or through StaticSQLDef's
 * query text when a table partition row exists.
 */
using System;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DirectDBQuery
    {
        /// <summary>
        /// A value of -1 means the key has not been found yet. GetiSTAT1DeviceModelPKID replaces it
        /// once a row is read.
        /// </summary>
        private static long _iSTAT1DeviceModelPKID = -1L;

        public static long QueryLongNum(string sqlCmd)
        {
            long result = 0L;
            using (SqlConnection conn = ADOUtil.GetSQLConnection())
            {
                SqlCommand cmd = new SqlCommand(sqlCmd, conn);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // GetInt64 needs a bigint first column. Each row overwrites result, so the
                    // last row is returned.
                    result = reader.GetInt64(0);
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Looked up once and kept for the lifetime of the process.
        /// </summary>
        public static long GetiSTAT1DeviceModelPKID()
        {
            // If the query returns no row, the field stays -1 and the lookup runs again on the
            // next call.
            if (_iSTAT1DeviceModelPKID == -1L)
            {
                string sql = "select devicemodelpkid from apocdevicemodel where name = 'i-STAT300'";
                using (SqlConnection conn = ADOUtil.GetSQLConnection())
                {
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        _iSTAT1DeviceModelPKID = reader.GetInt64(0);
                    }
                    conn.Close();
                }
            }
            return _iSTAT1DeviceModelPKID;
        }

        public static int QueryIntNum(string sqlCmd, params SqlParameter[] parameters)
        {
            int result = 0;
            SqlConnection conn = null;
            try
            {
                conn = ADOUtil.GetSQLConnection();
                SqlCommand cmd = new SqlCommand(sqlCmd, conn);
                // The values are bound as SqlParameters rather than joined into the SQL text.
                cmd.Parameters.AddRange(parameters);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    result = reader.GetInt32(0);
                }
            }
            finally
            {
                // Closes the connection even if the command or the read throws. conn is null only
                // when GetSQLConnection itself threw.
                if (conn != null)
                    conn.Close();
            }
            return result;
        }

        public static string QueryString(string sqlCmd)
        {
            string result = "";
            SqlConnection conn = ADOUtil.GetSQLConnection();
            SqlCommand cmd = new SqlCommand(sqlCmd, conn);
            SqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // GetValue accepts any column type, and a DBNull value becomes an empty string
                // through ToString.
                result = reader.GetValue(0).ToString();
            }
            conn.Close();
            return result;
        }

        public static DateTime QueryDateTime(string sqlCmd)
        {
            SqlConnection conn = ADOUtil.GetSQLConnection();
            SqlCommand cmd = new SqlCommand(sqlCmd, conn);
            SqlDataReader reader = cmd.ExecuteReader();
            // The current local time is returned when the query yields no row.
            DateTime result = DateTime.Now;
            while (reader.Read())
            {
                // The column must be datetimeoffset. DateTime drops the offset and keeps the clock
                // time as stored.
                result = reader.GetDateTimeOffset(0).DateTime;
            }
            conn.Close();
            return result;
        }

        public static DateTime FindTestTimeByPKID(long pkid)
        {
            DataAccessor da = new DataAccessor();
            // Only whether any partition row exists matters here; its content is not used.
            TablePartitionDO partition = da.LoadQuery<TablePartitionDO>(MergeOption.OverwriteChanges).FirstOrDefault();
            if (partition == null)
            {
                // First throws if no record has this ID, and Value throws if MeasureEndTime is
                // null.
                DateTime testTime = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID == pkid).First().MeasureEndTime.Value.DateTime;
                da.Dispose();
                return testTime;
            }

            // With partitions, the SQL text built by StaticSQLDef for this ID is run through
            // QueryDateTime.
            return QueryDateTime(StaticSQLDef.QueryUnionAllRecordTestTimeByID(pkid));
        }
    }
}
