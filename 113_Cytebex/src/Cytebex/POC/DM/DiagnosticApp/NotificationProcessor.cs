/*
 * Polls two SQL Server tables for rows whose keys are above the last ones seen and turns those
 * rows into display text. Each public Get...IncData call first asks HasNewData whether any key
 * exceeds the stored watermark, then runs the full query filtered on that watermark. It maps the
 * rows to ExpMsgItem or AuditTrailDTO and concatenates their ToString output. The static
 * watermarks _LastExpID and _LastAuditID move forward while rows are read, so later calls ask only
 * for higher keys. All queries share one static connection that OpenConnection reopens on demand,
 * and a SqlException is written to the console and ends as empty text.
 */
using System;
using System.Collections.Generic;   
using System.Linq;
using System.Data.SqlClient;
using Common.DiagnosticConsole;
using System.Threading;


namespace Cytebex.POC.DM.DiagnosticApp
{
    public class NotificationProcessor
    {
        private static string _returnedErrorData="";
        /// <summary>
        /// Audit watermark. GetAuditData assigns each row's key in read order, so it ends at the
        /// key of the last row the reader returned.
        /// </summary>
        private static long _LastAuditID = 0;
        private static string _returnedAuditData="";
        /// <summary>
        /// Exception watermark. ExecuteCmd raises it with Math.Max, so it never decreases; starting
        /// at 0 makes the first poll fetch every row with a positive key.
        /// </summary>
        private static long _LastExpID = 0;

        /// <summary>
        /// Shared by every query; OpenConnection replaces it whenever it is not open.
        /// </summary>
        private static SqlConnection _Conn = null;

        public NotificationProcessor()
        {
        }

        public static string GetErrorIncData()
        {
            string lockObj = null;
            bool A_4 = false;

            // Monitor.Enter with the ref flag lets the finally block release the lock only if it
            // was actually taken.
            try
            {
                Monitor.Enter(lockObj = _returnedErrorData, ref A_4);

                // The (int) cast keeps only the low 32 bits, so a key above int.MaxValue reaches
                // HasNewData wrapped.
                if (!HasNewData("Exception", (int)_LastExpID, false))
                {
                    return "";
                }
                // Example: with _LastExpID at 41 the query ends in where exp.ExceptionPKID > 41,
                // and ExecuteCmd then raises _LastExpID to the largest key read.
                string sql = GetSQL() + "  where exp.ExceptionPKID > " + (_LastExpID);
                _returnedErrorData = FormatErrorData(ExecuteCmd(sql));
                return _returnedErrorData;
            }
            finally
            {
                if (A_4)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }

        public static string GetTraceLogIncData()
        {

            string lockObj = null;
            bool A_4 = false;

            try
            {
                Monitor.Enter(lockObj = _returnedAuditData, ref A_4);

                // The existence check reads torrelixDMAuditTrail, while the rows themselves come
                // from apocdmaudittrail in GetAuditSQL.
                if (!HasNewData("DMAuditTrail", (int)_LastAuditID,true))
                {
                    return "";
                }

                string sql = GetAuditSQL() + "  where  apocdmaudittrail.audittrailpkid >" + (_LastAuditID);
                // GetAuditData returns null after a SqlException; the coalesce turns that into
                // empty text for the form.
                _returnedAuditData = GetAuditData(sql) ?? "";
                return _returnedAuditData;
            }
            finally
            {
                if (A_4)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }

        /// <summary>
        /// Runs the exception query with no key filter, so it returns every row and still advances
        /// _LastExpID.
        /// </summary>
        private static string GetErrorData()
        {
            string sql = GetSQL();
            return FormatErrorData(ExecuteCmd(sql));
        }

        /// <summary>
        /// Reads audit rows into AuditTrailDTO objects, mapping NULL text columns to empty strings,
        /// then concatenates their ToString output in read order.
        /// </summary>
        private static string GetAuditData(string sql) {
            SqlDataReader drTmp = null;

            try
            {
                NotificationProcessor.OpenConnection();
                SqlCommand objCmd = new SqlCommand();
                objCmd.Connection = _Conn;
                objCmd.CommandText = sql;

                drTmp = objCmd.ExecuteReader();

                List<AuditTrailDTO> auditList = new List<AuditTrailDTO>();
                while (drTmp.Read())
                {

                    // Column 0 is the ID alias; GetSqlInt64 requires it to be a bigint column.
                    Int64 id = drTmp.GetSqlInt64(0).Value;

                    string objName = "";
                    if (drTmp["ObjectName"] != System.DBNull.Value)
                    {
                        objName = drTmp["ObjectName"].ToString();
                    }

                    string functionType = "";
                    if (drTmp["FunctionType"] != System.DBNull.Value)
                    {
                        functionType = drTmp["FunctionType"].ToString();
                    }

                    string eventName = "";
                    if (drTmp["EventName"] != System.DBNull.Value)
                    {
                        eventName = drTmp["EventName"].ToString();
                    }

                    string Detail = "";
                    if (drTmp["Detail"] != System.DBNull.Value)
                    {
                        Detail = drTmp["Detail"].ToString();
                    }

                    auditList.Add(new AuditTrailDTO()
                    {
                        ID = id,
                        ObjectName = objName,
                        FunctionType = functionType,
                        EventAction = eventName,
                        Detail = Detail

                    });

                    // The value is assigned, not taken as a maximum, so the watermark becomes the
                    // key of the last row returned.
                    _LastAuditID = id;

                }
                drTmp.Close();
                string results="";
                foreach (AuditTrailDTO audit in auditList)
                {
                    results += audit.ToString();

                }
                drTmp.Close();
                return results;
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.ToString());

            }
            finally
            {
                if (drTmp != null)
                {
                    drTmp.Close();
                }
            }
            // Reached only after a SqlException was caught; the caller maps this null to empty
            // text.
            return null;
        }

        private static string GetAuditSQL()
        {
            string strSQL = "select auditTrailPKID ID,  ObjectName ObjectName, FunctionType, EventName, Detail from apocdmaudittrail";
            
            return strSQL;
        }  

        /// <summary>
        /// Maps each row of a GetSQL-shaped query to an ExpMsgItem and advances _LastExpID. After a
        /// SqlException it returns null, which FormatErrorData turns into empty text.
        /// </summary>
        protected static List<ExpMsgItem> ExecuteCmd(string cmdString)
        {
            SqlDataReader drTmp = null;

            try
            {
                NotificationProcessor.OpenConnection();
                SqlCommand objCmd = new SqlCommand();
                objCmd.Connection = _Conn;
                objCmd.CommandText = cmdString;

                drTmp = objCmd.ExecuteReader();

                List<ExpMsgItem> expList = new List<ExpMsgItem>();
                while (drTmp.Read())
                {
                    Int64 id=drTmp.GetSqlInt64(0).Value;

                    string objName = "";
                    if (drTmp["ObjectName"] != System.DBNull.Value)
                    {
                        objName = drTmp["ObjectName"].ToString();
                    }

                    // The time shown is the CreateTime column selected by GetSQL, or the time the
                    // row was read here when that column is NULL.
                    DateTime errorTime = DateTime.Now;
                    if (drTmp["CreateTime"] != System.DBNull.Value)
                    {
                        // The cast requires CreateTime to be a datetimeoffset value; LocalDateTime
                        // converts it to this machine's time zone.
                        errorTime = ((DateTimeOffset)drTmp["CreateTime"]).LocalDateTime;
                    }
                    string functionType = "";
                    if (drTmp["FuncType"] != System.DBNull.Value)
                    {
                        functionType = drTmp["FuncType"].ToString();
                    }

                    

                    // Column 4 is the Detail alias of exp.Annotation. Like the other columns, a
                    // NULL here is mapped to an empty string.
                    string errorDescription = drTmp.IsDBNull(4) ? "" : drTmp.GetSqlString(4).Value;

                    expList.Add(new ExpMsgItem()
                    {
                        ID = id,
                        AssemblyAndClassName=objName,
                        FuncName=functionType,
                        DateTimeString=errorTime.ToString(),
                        ErrorDetail=errorDescription

                    });

                    _LastExpID = Math.Max(_LastExpID, id);

                }
                drTmp.Close();
                return expList;

            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.ToString());

            }
            finally
            {
                if (drTmp != null)
                {
                    drTmp.Close();
                }
            }
            return null;
                

              
        }

        /// <summary>
        /// Derives the table torrelix&lt;base&gt; and its key column &lt;base&gt;PKID. With
        /// hasDMPrefix, only the column name loses the first two characters. Example:
        /// "DMAuditTrail" queries torrelixDMAuditTrail on AuditTrailPKID, and "Exception" queries
        /// torrelixException on ExceptionPKID.
        /// </summary>
        public static bool HasNewData(string tableBaseName, int currentID,bool hasDMPrefix)
        {
            string ID = "";
            if (hasDMPrefix)
            {
                ID = tableBaseName.Substring(2) + "PKID";
            }
            else
            {
                ID = tableBaseName + "PKID";
            }
               
            // Example: ("Exception", 41, false) builds select ExceptionPKID ID from
            // torrelixException where ExceptionPKID>41, and any returned row makes the result
            // true.
            string cmdTxt = "select " + ID + " ID from torrelix" + tableBaseName + " where " + ID + ">" + currentID;
            SqlDataReader drTmp = null;
            try
            {
                NotificationProcessor.OpenConnection();
                SqlCommand objCmd = new SqlCommand();
                objCmd.Connection = _Conn;
                objCmd.CommandText = cmdTxt;

                drTmp = objCmd.ExecuteReader();
                Boolean isThereNewData = false;
                while (drTmp.Read())
                {
                    isThereNewData = true;

                }
                drTmp.Close();
                return isThereNewData;

            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.ToString());
                // On failure the caller sees no new data and skips its main query.
                return false;
            }
            finally
            {
                if (drTmp != null)
                {
                    drTmp.Close();
                }
            }
        }

        /// <summary>
        /// Reuses the shared connection only while it is open; otherwise a new one replaces it. An
        /// open failure is written to the console and rethrown to the caller's SqlException catch,
        /// and the next call tries again with a fresh connection.
        /// </summary>
        public static void OpenConnection()
        {
            if (_Conn != null && _Conn.State == System.Data.ConnectionState.Open)
            {
                return;
            }

            String conString = NotificationProcessor.GetConnectionString();
            _Conn = new SqlConnection(conString);
            try
            {
                _Conn.Open();
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }

        }

        /// <summary>
        /// A null list from a failed query yields empty text; each item is followed by an end msg
        /// marker line.
        /// </summary>
        protected static string FormatErrorData(List<ExpMsgItem> data)
        {
            string text = "";
            if (data == null)
                return text;
            foreach (ExpMsgItem item in data)
            {
                text=text + item.ToString() + "end msg\n";
            }
            return text;            
        }
        /// <summary>
        /// Delegates to ConnectionMgr, so every query uses its ApplicationServices profile.
        /// </summary>
        private static String GetConnectionString()
        {
            return ConnectionMgr.GetConnectionString();
        }

        /// <summary>
        /// The left join keeps exceptions that have no audit row; their ObjectName, CreateTime and
        /// FuncType are then NULL and become empty text or the read time in ExecuteCmd. ExecuteCmd
        /// reads ID and Detail by position 0 and 4, so this column order must stay.
        /// </summary>
        private static String GetSQL()
        {
            string strSQL=" select exp.ExceptionPKID ID,"+
                                "audit.ObjectName ObjectName,"+
                                "audit.CreateTime CreateTime, "+
                                "audit.FunctionType FuncType, "+
                                "exp.Annotation Detail  from TORRELIXException exp "+
                                "left join APOCDMAuditTrail audit " +
                                " on exp.ExceptionPKID = audit.ExceptionPKID";

            return strSQL;
        }

        public void CloseConnection()
        {
            if (_Conn != null)
            {
            }
        }

    }
}
