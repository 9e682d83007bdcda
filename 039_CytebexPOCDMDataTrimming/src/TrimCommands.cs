/*
 * Moves rows out of the dbo tables of the IVISDM SQL Server database into numbered archive
 * schemas, and records each move in dbo.APOCDMTablePartition. Catalog helpers for tables, schemas,
 * views, constraints, indexes, roles, file paths and sizes build SqlCommands and run them through
 * the shared SQLEngine singleton. Each archived table has a family of static methods: count or
 * copy the rows in a measure-time or create-time window, delete from dbo the rows whose key is
 * already in the target copy, log the copied key and create-time span as a partition row, and add
 * keys. The deletes find their rows through the target table, so a copy must run before its
 * delete. Two instance entry points instead move everything tied to one test record or one audit
 * row, over one connection they open, copying and deleting each table in a single SQL batch.
 */
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace Cytebex.POC.DM.DataTrimming {
    /// <summary>
    /// All of the data trimming procs are implemented here.
    /// </summary>
    public class TrimCommands {

        /// <summary>
        /// Largest number of ids put in one IN list by BatchJob_TORRELIXTestItemFlag, which is the
        /// only reader of this value. For example, 2500 matching flag ids become three copy
        /// statements of 1000, 1000 and 500 ids.
        /// </summary>
        const int _NumOfRowsPerBatch = 1000;


        #region common methods

        /// <summary>
        /// Copies the table structure.
        /// </summary>
        /// <param name="targetSchema">The target schema.</param>
        /// <param name="sourceSchema">The source schema. This is always dbo, since we are going to get 
        /// the table struture from the "dbo" schema. But to generalize it, we accepted the schema in <b>sourceSchema</b> variable </param>
        /// <param name="tableName">The table name.</param>
        public static void CopyTableStructure(string targetSchema, string sourceSchema, string tableName) {
            // An existing target table is left as it is, even if its columns no longer match dbo.
            // Calling this again for the same schema therefore neither fails nor empties rows
            // copied earlier.
            if (HasExistingTable(targetSchema, tableName)) {
                return;
            }
            // SELECT ... INTO with a predicate that is always false creates the target table with
            // the source's column names, order and types but no rows. SQL Server copies no primary
            // keys, unique constraints or indexes this way, so the AddContraints_*,
            // CopyPKConstraints and CopyIndexes methods have to add them afterwards.
            string sql = @"select * into {0}.{2} from {1}.{2} where 1 = 0 ";
            // SQL Server does not carry the IDENTITY property into a SELECT INTO target when the
            // query contains a UNION, so the new table gets plain key columns. The copy methods
            // insert the dbo key values unchanged, and an identity column would reject those
            // explicit values unless IDENTITY_INSERT were switched on.
            sql += " union all select * from {1}.{2} where 1= 0";
            // Placeholder {0} is the target schema, {1} the source schema and {2} the table. The
            // names go in as raw, unbracketed text, so they must be valid identifiers as written.
            sql = string.Format(sql, targetSchema, sourceSchema, tableName);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);
        }

        /// <summary>
        /// Joins column names with commas and puts the alias in front of each name when one is
        /// given. Columns A, B, C with alias f give f.A,f.B,f.C; with no alias the result is A,B,C;
        /// an empty list gives an empty string.
        /// </summary>
        public static string CovertToStringColumns(List<string> columns, string alias = "") {
            string strColumns = string.Empty;
            for (int i = 0; i < columns.Count; i++) {
                // Only the empty string counts as no alias. A null alias fails this test, and
                // string.Format renders it as nothing, which produces names such as .A.
                if (alias != "") {
                    strColumns += string.Format("{0}.{1}", alias, columns[i]);
                } else {
                    strColumns += columns[i];
                }
                // The comma is added after every column except the last, so the list never ends
                // with a separator.
                if (i < columns.Count - 1) {
                    strColumns += ",";
                }
            }
            return strColumns;
        }

        /// <summary>
        /// Reads the column names of one table from the IVISDM catalog, in the dbo schema unless
        /// told otherwise. An unknown table gives an empty list, and every copy and trim method
        /// here returns before building any SQL when that happens.
        /// </summary>
        public static List<string> GetColumnsFromTable(string tableName, string schemaName = "dbo") {
            List<string> columns = new List<string>();
            // There is no ORDER BY. The insert statements that use this list name no target
            // columns, so each value lands in the target column at the same position; a target
            // made by CopyTableStructure has the same column order as dbo.
            string sql = "select column_name from IVISDM.INFORMATION_SCHEMA.COLUMNS where table_name = @tableName and table_schema = @schemaName";
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            // Null arguments become empty strings, so the query matches no rows rather than being
            // sent a NULL parameter.
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName ?? string.Empty;
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = schemaName ?? string.Empty;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);

            foreach (DataRow dr in dt.Rows) {
                var colName = Convert.ToString(dr["COLUMN_NAME"]);
                columns.Add(colName);
            }
            return columns;
        }

        /// <summary>
        /// Gets the next IVISDM schema index cmd.
        /// </summary>
        /// <returns></returns>
        public static int GetNextIVISDMSchemaIndexCmd(string schemaName) {
            // Returns one more than the largest number found after the prefix in the existing
            // schema names. replace strips the prefix from each schema name, and only rows whose
            // remainder is numeric take part. With prefix IVISDM and schemas IVISDM1 and IVISDM4,
            // the remainders are 1 and 4, the maximum is 4, and the method returns 5.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "select max(cast(replace(schema_name, @schemaName,'') as int)) as currentIndex from  INFORMATION_SCHEMA.SCHEMATA where patindex(@schemaName + '%', @schemaName)  = 1 and  isnumeric(replace(schema_name, @schemaName,'')) = 1";
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = schemaName ?? string.Empty;
            int currentIndex = 0;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                // MAX over no qualifying schemas returns one row holding NULL. currentIndex then
                // stays 0, and the first schema index handed out is 1.
                if (row["currentIndex"] != DBNull.Value) {
                    currentIndex = Convert.ToInt32(row["currentIndex"].ToString());
                }
            }
            return currentIndex + 1;
        }

        #endregion

        public void TrimByAuditId(int auditPkid, string targetDbSchema) {
            // The connection comes from SQLEngine rather than a connection string lookup. It is
            // disposed when the using block ends, whether the trim succeeds or throws.
            using (var connection = SQLEngine.Instance.CreateNewConnection()) {
                // Because this constant is true, trans is always null here. The trim command then
                // runs its copy and delete as a batch outside any explicit transaction, and the
                // Commit and Rollback branches below are never taken.
                const bool isOneTransactionPerTable = true;
                var trans = isOneTransactionPerTable ? null : connection.BeginTransaction(IsolationLevel.ReadUncommitted);
                connection.Open();

                try {
                    // Moves the single APOCDMAuditTrail row with this key into the target schema
                    // and removes it from dbo; an id that does not exist moves nothing and raises
                    // no error.
                    TrimRecord_APOCDMAuditTrail(auditPkid, targetDbSchema, connection, trans);
                    if (!isOneTransactionPerTable) {
                        trans.Commit();
                    }

                } catch (Exception exp) {
                    // The failure is logged before it is rethrown, so the caller still sees the
                    // exception after it has been written to the log.
                    LogMgr.Instance.LogError(exp);
                    if (!isOneTransactionPerTable) {
                        trans.Rollback();
                    }
                    throw exp;
                }
            }

        }

        /// <summary>
        /// Trims the by test record identifier.
        /// </summary>
        /// <param name="testRecordId">The test record pkid.</param>
        /// <param name="targetDbSchema">The target database schema.</param>
        public void TrimByTestRecordId(int testRecordId, string targetDbSchema) {

            // Opens its own SqlConnection from the ApplicationServices connection profile. All
            // eleven table trims share it, and it is disposed at the end of the using block.
            using (var connection = new SqlConnection(ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices"))) {
                connection.Open();
                // With this flag true no transaction is started. Each table's batch commits on its
                // own, so a failure part way through leaves the tables already processed moved and
                // the rest untouched.
                var isOneTransactionPerTable = true;

                var trans = isOneTransactionPerTable ? null : connection.BeginTransaction(IsolationLevel.ReadUncommitted);
                try {
                    // Order matters. Item flags are found through TORRELIXTestItem, so they move
                    // before their test items. Every child table moves before TORRELIXTestRecord, so
                    // the parent row leaves dbo last.
                    TrimRecord_TORRELIXTestItemFlag(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXTestItem(testRecordId, targetDbSchema, connection, trans);
                    // The tables from here to TORRELIXTestRecordInfo are each found directly by
                    // the record key (TORRELIXRepeatRecordSet through originalrecordpkid), so
                    // their order among themselves does not change which rows move.
                    TrimRecord_APOCDMCriticalNotification(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXExtraItem(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXRecordTransfer(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXRepeatRecordSet(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXTestAnnotation(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXTestRecordByLabelUI(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXTestRecordFlag(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXTestRecordInfo(testRecordId, targetDbSchema, connection, trans);
                    TrimRecord_TORRELIXTestRecord(testRecordId, targetDbSchema, connection, trans);

                    // This branch only applies when a shared transaction was started; in the
                    // current setting every batch has already committed.
                    if (!isOneTransactionPerTable) {
                        trans.Commit();
                    }

                } catch (Exception exp) {
                    // The error is logged and rethrown. Tables trimmed before the failure stay
                    // trimmed, because no transaction spans them in the current setting.
                    LogMgr.Instance.LogError(exp);
                    if (!isOneTransactionPerTable) {
                        trans.Rollback();
                    }

                    throw exp;

                }
            }

        }

        /// <summary>
        /// Gets the min measure end time  
        /// </summary>
        /// <returns></returns>
        public static DateTime GetMinMeasureEndTimeTestRecord() {
            // Reads the earliest MeasureEndTime in dbo.TORRELIXTestRecord, cast to datetime, which
            // has coarser precision than datetime2.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = string.Format("select cast(min(MeasureEndtime) as datetime) minMeasureEndtime  from [IVISDM].[dbo].[TORRELIXTestRecord]");
            var data = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            // An aggregate query always returns one row, so this path relies on the table holding
            // at least one MeasureEndTime. DateTime.MinValue is returned only when no row comes
            // back at all.
            var min = data.Rows.Count > 0 ? Convert.ToDateTime(data.Rows[0]["minMeasureEndtime"]) : DateTime.MinValue;
            return min;
        }

        /// <summary>
        /// Gets the max measure end time from testrecord
        /// </summary>
        /// <returns></returns>
        public static DateTime GetMaxMeasureEndTimeTestRecord() {
            SqlCommand cmd = new SqlCommand();
            // Same as the minimum query above but takes MAX, so both methods read the same column
            // with the same datetime cast.
            cmd.CommandText = string.Format("select cast(max(MeasureEndtime) as datetime) maxMeasureEndtime  from [IVISDM].[dbo].[TORRELIXTestRecord]");
            var data = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            var max = data.Rows.Count > 0 ? Convert.ToDateTime(data.Rows[0]["maxMeasureEndtime"]) : DateTime.MinValue;
            return max;
        }


        /// <summary>
        /// Builds a per-schema summary of the audit trail: one entry for each archived schema
        /// listed in the partition table, plus one entry for the rows still in dbo.
        /// </summary>
        public static Dictionary<string, object> Get_All_PartitionKeyStatsAuditTrails() {
            Dictionary<string, object> partitionStats = new Dictionary<string, object>();
            // The partition rows for APOCDMAuditTrail store their span in the CreateTime columns,
            // which are exposed here under the TestTimeStart and TestTimeEnd names so both
            // variants share one row layout.
            string sql = @"SELECT  [SchemaName] , cast(createTimeStart as datetime2) [TestTimeStart], cast(createTimeEnd as datetime2) [TestTimeEnd],[PKIDStart] ,[PKIDEnd], 'Partitioned' as status FROM [IVISDM].[dbo].[APOCDMTablePartition] where tableName ='APOCDMAuditTrail'";
            sql += " union ";
            // The dbo summary row uses the fixed fallback date and 0 keys when APOCDMAuditTrail is
            // empty, because MIN and MAX over no rows return NULL.
            sql += " SELECT 'dbo' schemaName, convert(datetime2, isnull(MIN(createTime), '1800-01-01'), 100)  TestTimeStart, convert(datetime2, isnull(MAX(createTime), '1800-01-01'), 100) TestTimeEnd,  ";
            sql += "isnull(MIN(AuditTrailPKID), 0) PKIDStart, isnull(Max(AuditTrailPKID),0)  PKIDEnd, 'Production' as status from APOCDMAuditTrail";
            DataTable dt = SQLEngine.Instance.ExecuteSQL(sql);
            foreach (DataRow row in dt.Rows) {
                var schemaName = Convert.ToString(row["SchemaName"]);
                // A NULL time becomes DateTime.MinValue. Any other value is read back from its
                // string form and passed through the AtStartOfDay extension; the end time goes
                // through AtEndOfDay below.
                DateTime testTimeStart = DBNull.Value.Equals(row["testTimeStart"]) ? DateTime.MinValue : Convert.ToDateTime(row["testTimeStart"].ToString()).AtStartOfDay();
                DateTime testTimeEnd = DBNull.Value.Equals(row["testTimeEnd"]) ? DateTime.MinValue : Convert.ToDateTime(row["testTimeEnd"].ToString()).AtEndOfDay();

                // The key bounds are read with Convert.ToInt32, so a stored key above
                // Int32.MaxValue throws OverflowException here.
                var pidKdStart = Convert.ToInt32(row["PKIDStart"]);
                var pidKdEnd = Convert.ToInt32(row["PKIDEnd"]);
                var status = Convert.ToString(row["status"]);
                // The values are anonymous-type objects stored as object, so callers can reach
                // their properties only through dynamic or reflection.
                var dto = new {
                    Name = schemaName,
                    TestTimeStart = testTimeStart,
                    TestTimeEnd = testTimeEnd,
                    PKIDStart = pidKdStart,
                    PKIDEnd = pidKdEnd,
                    Range = testTimeStart + " - " + testTimeEnd,
                    Status = status

                };
                // If two rows share a schema name, the first one read is kept and the later ones
                // are dropped.
                if (!partitionStats.ContainsKey(schemaName)) {
                    partitionStats.Add(schemaName, dto);
                }
            }

            return partitionStats;
        }

        /// <summary>
        /// Test-record counterpart of the audit-trail summary: partition rows for
        /// TORRELIXTestRecord plus one summary row for production data, keyed by schema name.
        /// </summary>
        public static Dictionary<string, object> Get_All_PartitionKeyStatsTestRecords() {
            Dictionary<string, object> partitionStats = new Dictionary<string, object>();
            string sql = @" Select a.* from (";
            // Same layout as the audit-trail variant, but keyed on test times and the
            // TORRELIXTestRecord entries.
            sql += @"SELECT  [SchemaName] , cast(TestTimeStart as datetime2) [TestTimeStart], cast(TestTimeEnd as datetime2) [TestTimeEnd],[PKIDStart] ,[PKIDEnd], 'Partitioned' as status FROM [IVISDM].[dbo].[APOCDMTablePartition] where tableName ='TORRELIXTestRecord'";
            sql += " union ";
            // The production row takes MIN and MAX of measureendtime and testrecordpkid from
            // apoctestrecord, with the fixed fallback date and 0 when that table is empty.
            sql += " SELECT 'dbo' schemaName, convert(datetime2, isnull(MIN(measureendtime), '1800-01-01'))  TestTimeStart, convert(datetime2, isnull(MAX(measureendtime), '1800-01-01')) TestTimeEnd,  ";
            sql += "isnull(MIN(testrecordpkid), 0) PKIDStart, isnull(Max(testrecordpkid),0)  PKIDEnd, 'Production' as status from apoctestrecord";
            sql += " ) a";
            // Sorting by start time, newest first, decides which row wins when a schema name
            // repeats, since only the first row per name is added below.
            sql += " order by a.TestTimeStart desc ";
            DataTable dt = SQLEngine.Instance.ExecuteSQL(sql);
            foreach (DataRow row in dt.Rows) {
                var schemaName = Convert.ToString(row["SchemaName"]);
                // Each row is handled the same way as in the audit-trail variant: NULL becomes
                // DateTime.MinValue, otherwise the value is parsed from its string form and
                // normalised by AtStartOfDay or AtEndOfDay.
                DateTime testTimeStart = DBNull.Value.Equals(row["testTimeStart"]) ? DateTime.MinValue : Convert.ToDateTime(row["testTimeStart"].ToString()).AtStartOfDay();
                DateTime testTimeEnd = DBNull.Value.Equals(row["testTimeEnd"]) ? DateTime.MinValue : Convert.ToDateTime(row["testTimeEnd"].ToString()).AtEndOfDay();

                var pidKdStart = Convert.ToInt32(row["PKIDStart"]);
                var pidKdEnd = Convert.ToInt32(row["PKIDEnd"]);
                var status = Convert.ToString(row["status"]);
                var dto = new {
                    Name = schemaName,
                    TestTimeStart = testTimeStart,
                    TestTimeEnd = testTimeEnd,
                    PKIDStart = pidKdStart,
                    PKIDEnd = pidKdEnd,
                    Range = testTimeStart + " - " + testTimeEnd,
                    Status = status

                };
                // A duplicate schema name keeps the entry with the later TestTimeStart, because of
                // the descending sort above.
                if (!partitionStats.ContainsKey(schemaName)) {
                    partitionStats.Add(schemaName, dto);
                }
            }
            return partitionStats;
        }
        public static bool GetMinMeasureEndTime(out DateTimeOffset minMeasureEndTime) {
            // Casting to datetime2 before reading keeps the full fractional seconds of the stored
            // value.
            var cmdText = string.Format("SELECT cast(min(measureEndTime) as datetime2) minMeasureEndTime FROM [IVISDM].[dbo].[TORRELIXTestRecord]");
            // The offset is the machine's current local offset, not the offset that applied on the
            // value's own date. A value from a different daylight-saving period is labelled with
            // today's offset, and its clock time is not shifted.
            var localTimeOffset = DateTimeOffset.Now.Offset;
            minMeasureEndTime = DateTimeOffset.MinValue;
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                // MIN over an empty table returns a single NULL row. That case returns false and
                // leaves the out value at DateTimeOffset.MinValue.
                if (DBNull.Value.Equals(row["minMeasureEndTime"])) {
                    return false;
                }
                // The stored clock time is kept unchanged and labelled with the local offset. For
                // example, a stored value of 10:00 becomes 10:00 at the current local offset.
                minMeasureEndTime = new DateTimeOffset(Convert.ToDateTime(row["minMeasureEndTime"]), localTimeOffset);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of GetMinMeasureEndTime for the latest MeasureEndTime; it returns true only when
        /// the table holds at least one value.
        /// </summary>
        public static bool GetMaxMeasureEndTime(out DateTimeOffset maxMeasureEndTime) {
            var cmdText = string.Format("SELECT cast(max(measureEndTime) as datetime2) maxMeasureEndTime FROM [IVISDM].[dbo].[TORRELIXTestRecord]");
            var localTimeOffset = DateTimeOffset.Now.Offset;
            maxMeasureEndTime = DateTimeOffset.MinValue;
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                // NULL here means TORRELIXTestRecord is empty; the out value stays at
                // DateTimeOffset.MinValue.
                if (DBNull.Value.Equals(row["maxMeasureEndTime"])) {
                    return false;
                }
                // The value is parsed from its default string form, which has no fractional
                // seconds. The maximum therefore comes back truncated to whole seconds, while
                // GetMinMeasureEndTime keeps its fractions.
                maxMeasureEndTime = new DateTimeOffset(Convert.ToDateTime(row["maxMeasureEndTime"].ToString()), localTimeOffset);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts the rows of one table in dbo and in every schema that GetAll_Schemas returns,
        /// keyed by schema name. A schema without that table counts 0, because
        /// GetRecourdCountByTable checks that the table exists first.
        /// </summary>
        public static Dictionary<string, int> GetAll_PartitionStatistics(string catalogName, string catalogOwner, string schemaName, string tableName) {
            Dictionary<string, int> partitionStats = new Dictionary<string, int>();
            var allSchemaNames = GetAll_Schemas(catalogName, catalogOwner);
            foreach (var s in allSchemaNames) {
                var target = s;
                // The db_owner schema name is counted against the dbo table; the entry keeps
                // db_owner as its key.
                if (string.Compare(target, "db_owner", true) == 0) {
                    target = "dbo";
                }
                // Keyed by the original schema name, so the db_owner entry keeps its own key; dbo,
                // listed first, is also among the schemas dbo owns and is counted once.
                if (!partitionStats.ContainsKey(s)) {
                    partitionStats.Add(s, GetRecourdCountByTable(target, tableName));
                }

            }

            return partitionStats;
        }


        /// <summary>
        /// Lists the schemas to inspect: dbo first, then the schemas in the given catalog owned by
        /// the given owner, sorted by name in descending order.
        /// </summary>
        public static List<string> GetAll_Schemas(string catalogName, string catalogOwner) {
            List<string> allNames = new List<string>();
            // dbo is added before the query runs, so the list can hold dbo twice when the query
            // also returns it; GetAll_PartitionStatistics drops the repeat through its key check.
            allNames.Add("dbo");
            SqlCommand cmd = new SqlCommand();
            // The descending order compares text, not numbers. For example, IVISDM9 sorts ahead of
            // IVISDM10 because the character 9 is greater than 1.
            cmd.CommandText = "select schema_name from  INFORMATION_SCHEMA.SCHEMATA WHERE CATALOG_NAME = @catalogName AND SCHEMA_OWNER = @catalogOwner  order by schema_name desc";
            cmd.Parameters.Add("@catalogName", SqlDbType.NVarChar).Value = catalogName ?? string.Empty;
            cmd.Parameters.Add("@catalogOwner", SqlDbType.NVarChar).Value = catalogOwner ?? string.Empty;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["schema_name"] != DBNull.Value) {
                    var name = Convert.ToString(row["schema_name"]);
                    // NULL and empty names are skipped, so every returned name is non-empty.
                    if (name != string.Empty) {
                        allNames.Add(name);
                    }

                }
            }
            return allNames;
        }

        /// <summary>
        /// Returns the row count of schema.table, or 0 when the table does not exist. The existence
        /// check keeps a missing table from raising a SQL error.
        /// </summary>
        public static int GetRecourdCountByTable(string schemaName, string tableName) {
            int recordCount = 0;
            if (!HasExistingTable(schemaName, tableName)) {
                return recordCount;
            }

            // Schema and table names are bracketed but inserted as text. The names must already be
            // valid, as they are when they come from GetAll_Schemas.
            string cmdText = string.Format("select count(*) recCount from [{0}].[{1}]", schemaName, tableName);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                if (row["recCount"] != DBNull.Value) {
                    recordCount = Convert.ToInt32(row["recCount"]);
                }
            }
            return recordCount;
        }



        /// <summary>
        /// Determines whether [has existing table] [the specified table name].
        /// </summary>
        /// <param name="targetSchemaName">Name of the target schema.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        public static bool HasExistingTable(string targetSchemaName, string tableName) {
            SqlCommand cmd = new SqlCommand();
            // Only user tables (type U) match. schema_id returns NULL for an unknown schema, so an
            // unknown schema gives no rows and the method returns false.
            cmd.CommandText = "SELECT  'true' [hasExistingTable] FROM sys.objects o where type in (N'U') and  schema_id(@schemaName) = o.schema_id and o.name = @tableName";
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = targetSchemaName ?? string.Empty;
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName ?? string.Empty;
            bool hasExistingTable = false;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["hasExistingTable"] != DBNull.Value) {
                    // The query returns the literal text true, and bool.Parse turns it into true;
                    // with no row the flag stays false.
                    hasExistingTable = bool.Parse((string)row["hasExistingTable"]);
                }
            }
            return hasExistingTable;
        }

        /// <summary>
        /// Determines whether [has existing schema] [the specified new schema name].
        /// </summary>
        /// <param name="newSchemaName">New name of the schema.</param>
        /// <param name="authorizedOwner">The authorized owner.</param>
        /// <returns></returns>
        public static bool HasExistingSchema(string newSchemaName, string authorizedOwner) {
            SqlCommand cmd = new SqlCommand();
            // Both the name and the owner must match, so a schema with this name under a different
            // owner reports false.
            cmd.CommandText = "select 'true' [hasExistingSchema] from INFORMATION_SCHEMA.SCHEMATA where schema_name = @schemaName and schema_owner = @schemaOwner";
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = newSchemaName ?? string.Empty;
            cmd.Parameters.Add("@schemaOwner", SqlDbType.NVarChar).Value = authorizedOwner ?? string.Empty;
            bool hasExistingSchema = false;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["hasExistingSchema"] != DBNull.Value) {
                    hasExistingSchema = bool.Parse((string)row["hasExistingSchema"]);
                }
            }
            return hasExistingSchema;
        }

        /// <summary>
        /// Determines whether [is falls with a partition table range] [the specified dt].
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        public static bool IsFallsWithinAPartitionTblRange(DateTime dt) {
            SqlCommand cmd = new SqlCommand();
            // BETWEEN includes both ends. A date equal to TestTimeStart or to TestTimeEnd of any
            // partition row counts as inside, whatever table that row describes.
            cmd.CommandText = string.Format("select 'true' [isFallsWithinAPartitionTblRange] from dbo.APOCDMTablePartition where @dt between  TestTimeStart and TestTimeEnd");
           
            // DateTime2 keeps the full precision of the DateTime value in the comparison.
            cmd.Parameters.Add("@dt", SqlDbType.DateTime2).Value = dt;
            bool isFallsWithinAPartitionTblRange = false;
            DataTable dtt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dtt.Rows) {
                if (row["isFallsWithinAPartitionTblRange"] != DBNull.Value) {
                    isFallsWithinAPartitionTblRange = bool.Parse((string)row["isFallsWithinAPartitionTblRange"]);
                }
            }
            return isFallsWithinAPartitionTblRange;
        }

        /// <summary>
        /// Determines whether [has existing view] [the specified view name].
        /// </summary>
        /// <param name="viewName">Name of the view.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <returns></returns>
        public static bool HasExistingView(string viewName, string schemaName) {
            bool hasExistingView = false;
            SqlCommand cmd = new SqlCommand();
            // Matches on view name and schema through INFORMATION_SCHEMA.VIEWS, so the same name
            // in another schema does not count.
            string sql = "select 'true' [hasExistingView] ";

            sql += " from INFORMATION_SCHEMA.VIEWS ";
            sql += " where ";
            sql += "  table_name = @viewName ";
            sql += " and table_schema = @schemaName ";
            cmd.CommandText = sql;
            cmd.Parameters.Add("@viewName", SqlDbType.NVarChar).Value = viewName ?? string.Empty;
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = schemaName ?? string.Empty;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);

            foreach (DataRow row in dt.Rows) {
                if (row["hasExistingView"] != DBNull.Value) {
                    hasExistingView = bool.Parse((string)row["hasExistingView"]);
                }
            }
            return hasExistingView;
        }

        /// <summary>
        /// Determines whether [has existing constraint] [the specified constraint name].
        /// </summary>
        /// <param name="constraintName">Name of the constraint.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        public static bool HasExistingConstraint(string constraintName, string schemaName, string tableName) {
            SqlCommand cmd = new SqlCommand();
            // Constraints appear in sys.objects with their table as parent_object_id. The match
            // needs the parent table name, the object's schema and the constraint name to agree.
            string sql = "select 'true' [hasExistingConstraint] ";
            sql += " from sys.objects";
            sql += " WHERE OBJECT_NAME(parent_object_id) = @tableName ";
            // SCHEMA_NAME(schema_id) is the constraint's own schema, which is always the schema of
            // its table.
            sql += " and SCHEMA_NAME(schema_id) = @schemaName ";
            sql += " AND OBJECT_NAME(object_id)= @constraintName ";
            cmd.CommandText = sql;
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName ?? string.Empty;
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = schemaName ?? string.Empty;
            cmd.Parameters.Add("@constraintName", SqlDbType.NVarChar).Value = constraintName ?? string.Empty;
            bool hasExistingConstraint = false;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["hasExistingConstraint"] != DBNull.Value) {
                    hasExistingConstraint = bool.Parse((string)row["hasExistingConstraint"]);
                }
            }
            return hasExistingConstraint;
        }

        /// <summary>
        /// Determines whether [has existing partition TBL record] [the specified start dt].
        /// </summary>
        /// <param name="startDt">The start dt.</param>
        /// <param name="endDt">The end dt.</param>
        /// <returns></returns>
        public static bool HasExistingPartitionTblRecord(DateTime startDt, DateTime endDt) {
            SqlCommand cmd = new SqlCommand();
            // Both bounds must be equal to a stored pair. A row whose range merely overlaps, or
            // differs by any fraction of a second, does not count.
            cmd.CommandText = (string.Format("select 'true' [hasExistingTablePartitionRecord] from dbo.APOCDMTablePartition where testTimeStart =  @startDt and testTimeEnd = @endDt"));
            cmd.Parameters.Add("@startDt", SqlDbType.DateTime2).Value = startDt;
            cmd.Parameters.Add("@endDt", SqlDbType.DateTime2).Value = endDt;
            bool hasExistingTablePartitionRecordValue = false;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["hasExistingTablePartitionRecord"] != DBNull.Value) {
                    hasExistingTablePartitionRecordValue = bool.Parse((string)row["hasExistingTablePartitionRecord"]);
                }
            }
            return hasExistingTablePartitionRecordValue;
        }

        /// <summary>
        /// Gets the last active table partition.
        /// </summary>
        /// <param name="partitionTblRecord">The table partition record.</param>
        /// <returns></returns>
        public static bool GetLastActiveTablePartition(out PartitionTblRecDTO partitionTblRecord) {
            // The out value is null whenever the method returns false.
            partitionTblRecord = null;
            List<PartitionTblRecDTO> resultList = GetPartitionTblRecords().Where(t => t.TestTimeStart != null && t.TestTimeEnd != null).ToList();
            if (resultList.Count == 0) {
                return false;
            }
            // The row with the largest TablePartitionPKID is taken as the latest partition.
            partitionTblRecord = resultList.OrderByDescending(p => p.Id).FirstOrDefault();
            return true;
        }

        /// <summary>
        /// Determines whether [has extra days to trim].
        /// </summary>
        /// <param name="retentionDays">The retention days.</param>
        /// <param name="extraDaysToTrim">The extra days to trim.</param>
        /// <returns></returns>
        public static bool HasExtraDaysToTrim(int retentionDays, out int extraDaysToTrim) {
            // extraDaysToTrim stays 0 when either measure-end lookup fails, so callers can read it
            // after a false result.
            extraDaysToTrim = 0;
            DateTimeOffset minMeasureEndTime;
            DateTimeOffset maxMeasureEndTime;

            if (!GetMinMeasureEndTime(out minMeasureEndTime)) {
                return false;
            }
            if (!GetMaxMeasureEndTime(out maxMeasureEndTime)) {
                return false;
            }
            // TimeSpan.Days counts whole days only. For example, a span of 99 days and 23 hours
            // with 90 retention days gives 9 extra days; a span shorter than the retention gives a
            // negative value and a false result.
            extraDaysToTrim = (maxMeasureEndTime - minMeasureEndTime).Days - retentionDays;
            return extraDaysToTrim > 0;
        }

        /// <summary>
        /// Initializes the schema.
        /// </summary>
        /// <param name="targetDb">The target database.</param>
        public static PartitionSchemaDTO InitializeSchema(string targetDb) {
            // Only works out a name and fills a DTO. The schema itself is created separately by
            // CreateDBSchema.
            var currentIndex = GetNextIVISDMSchemaIndexCmd(targetDb);
            // The index is appended straight to the prefix. Prefix IVISDM with next index 3 gives
            // the schema name IVISDM3.
            var newSchemaName = string.Format("{0}{1}",targetDb,currentIndex);
            var partitionSchemaDTO = new PartitionSchemaDTO();
            partitionSchemaDTO.SchemaName = newSchemaName;
            partitionSchemaDTO.TestTimeStart = null;
            partitionSchemaDTO.TestTimeEnd = null;
            partitionSchemaDTO.CurrentCapacityDays = 0;
            partitionSchemaDTO.IsNew = true;
            return partitionSchemaDTO;
        }


        /// <summary>
        /// Gets the last target schema, if it finds any, otherwise returns null.
        /// </summary>
        /// <param name="targetDb">The target database.</param>
        public static PartitionSchemaDTO GetLastActiveSchema(string targetDb) {
            // Builds the DTO from the latest partition row. It returns null when the partition
            // table has no test-record rows.
            PartitionTblRecDTO latestActiveTablePartitionRecord = null;
            if (GetLastActiveTablePartition(out latestActiveTablePartitionRecord)) {
                return new PartitionSchemaDTO {
                    SchemaName = latestActiveTablePartitionRecord.SchemaName,
                    TestTimeStart = latestActiveTablePartitionRecord.TestTimeStart,
                    TestTimeEnd = latestActiveTablePartitionRecord.TestTimeEnd,
                    CurrentCapacityDays = (latestActiveTablePartitionRecord.TestTimeEnd.Date - latestActiveTablePartitionRecord.TestTimeStart.Date).Days,
                    IsNew = false
                };
            }
            return null;
        }

        public static bool HasExistingTestRecordsToTrim() {
            // True when dbo.TORRELIXTestRecord has at least one row; a missing table counts as
            // zero and gives false.
            return GetRecourdCountByTable("dbo", "TORRELIXTestRecord") > 0;
        }
        /// <summary>
        /// Creates the database schema.
        /// </summary>
        /// <param name="newSchemaName">New name of the schema.</param>
        /// <param name="authorizedOwner">The authorized owner.</param>
        public static void CreateDBSchema(string newSchemaName, string authorizedOwner) {

            // Schema and owner names are placed into the DDL as raw text, so both must be valid
            // identifiers as written.
            var cmdText = string.Format("CREATE SCHEMA {0}  AUTHORIZATION {1}", newSchemaName, authorizedOwner);
            SQLEngine.Instance.ExecuteSQL(cmdText, true);
        }
        /// <summary>
        /// Inserts the partition record.
        /// </summary>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="testTimeStart">The test time start.</param>
        /// <param name="testTimeEnd">The test time end.</param>
        /// <param name="createTimeStart">The create time start.</param>
        /// <param name="createTimeEnd">The create time end.</param>
        /// <param name="pkidStart">The pkid start.</param>
        /// <param name="pkidEnd">The pkid end.</param>
        /// <param name="creator">The creator.</param>
        /// <param name="type">The type.</param>
        public static void Insert_PartitionRecord(string schemaName, string tableName, DateTime? testTimeStart, DateTime? testTimeEnd, DateTime createTimeStart, DateTime createTimeEnd, int pkidStart, int pkidEnd, string creator, string type) {
            // Adds one partition row. The SQL text depends on whether test times are given, and
            // the parameters are bound by name, so the order they are added in does not matter.
            string sql = string.Empty;
            SqlCommand cmd = new SqlCommand();

            // If either test time is null, both TestTime columns are left out of the insert and
            // take whatever the table supplies by default. Only test-record partitions are logged
            // with test times here.
            if (testTimeStart == null || testTimeEnd == null) {
                sql = "INSERT INTO [IVISDM].[dbo].[APOCDMTablePartition](SchemaName, TableName, CreateTimeStart, CreateTimeEnd, PkidStart, PkidEnd, Creator, Type, CreateTime,SequenceNum) ";
                sql += "values(@schemaName, @tableName, @createTimeStart, @createTimeEnd, @pkidStart, @pkidEnd, @creator, @type, @createTime, @sequenceNum)";
            } else {
                sql = "INSERT INTO [IVISDM].[dbo].[APOCDMTablePartition](SchemaName, TableName, TestTimeStart, TestTimeEnd, CreateTimeStart, CreateTimeEnd, PkidStart, PkidEnd, Creator, Type, CreateTime,SequenceNum) ";
                sql += "values(@schemaName, @tableName, @testTimeStart, @testTimeEnd, @createTimeStart, @createTimeEnd, @pkidStart, @pkidEnd, @creator, @type, @createTime,@sequenceNum)";
                // Precision 7 is the full datetime2 precision, so no fraction of the DateTime
                // value is lost.
                cmd.Parameters.Add("@testTimeStart", SqlDbType.DateTime2, 7).Value = testTimeStart;
                cmd.Parameters.Add("@testTimeEnd", SqlDbType.DateTime2, 7).Value = testTimeEnd;
            }


            cmd.Parameters.Add("@schemaName", SqlDbType.VarChar, 100).Value = schemaName;
            cmd.Parameters.Add("@tableName", SqlDbType.VarChar, 100).Value = tableName;
            cmd.Parameters.Add("@createTimeStart", SqlDbType.DateTime2, 7).Value = createTimeStart;
            cmd.Parameters.Add("@createTimeEnd", SqlDbType.DateTime2, 7).Value = createTimeEnd;
            // Int key bounds are sent as BigInt, which widens them without loss.
            cmd.Parameters.Add("@pkidStart", SqlDbType.BigInt).Value = pkidStart;
            cmd.Parameters.Add("@pkidEnd", SqlDbType.BigInt).Value = pkidEnd;
            cmd.Parameters.Add("@creator", SqlDbType.NVarChar, 40).Value = creator;
            cmd.Parameters.Add("@type", SqlDbType.VarChar, 40).Value = type;
            // CreateTime is the moment of logging, with the local offset, not a time taken from
            // the copied rows.
            cmd.Parameters.Add("@createTime", SqlDbType.DateTimeOffset).Value = DateTimeOffset.Now;
            // Each partition row gets a fresh GUID in SequenceNum.
            cmd.Parameters.Add("@sequenceNum", SqlDbType.UniqueIdentifier).Value = Guid.NewGuid();

            cmd.CommandText = sql;
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);

        }

        public static int GetTotalCount_TORRELIXTestItemFlag(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            // tableName names the flag table only; the item and record tables are always taken
            // from sourceDBSchema under fixed names.
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} f ";
            sql += " inner join {1}.apoctestitem i on (f.testitempkid = i.testitempkid)";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = i.testrecordpkid) ";
            // BETWEEN includes both ends, so a record ending exactly at startDateTime or at
            // endDateTime is counted.
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            // count(*) returns int, so the boxed result unboxes directly.
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Collects every flag key whose test item belongs to a record that ended inside the
        /// window. BatchJob_TORRELIXTestItemFlag splits this list into copy batches.
        /// </summary>
        public static List<int> GetPkidIds_TORRELIXTestItemFlag(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {

            var idList = new List<int>();
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);

            string sql = @" select f.TestItemFlagPKID from {0} f ";
            sql += " inner join {1}.apoctestitem i on (f.testitempkid = i.testitempkid)";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = i.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            var cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var ids = SQLEngine.Instance.ExecuteSQLCmd(cmd);

            for (int i = 0; i < ids.Rows.Count; i++) {
                // Keys are read as Int32 for the IN lists built by FormatIds.
                int idVal = Convert.ToInt32(ids.Rows[i]["TestItemFlagPKID"]);
                idList.Add(idVal);
            }
            return idList;
        }

        /// <summary>
        /// Joins the ids with commas, for example 3, 7 and 9 become 3,7,9. An empty list gives an
        /// empty string, which makes IN () invalid SQL, so callers must pass at least one id;
        /// BatchJob_TORRELIXTestItemFlag never hands over an empty batch.
        /// </summary>
        public static string FormatIds(List<int> _ids) {
            string ids = string.Empty;
            for (int i = 0; i < _ids.Count; i++) {
                ids += _ids[i].ToString();
                if (i < _ids.Count - 1) {
                    ids += ",";
                }
            }

            return ids;
        }


        /// <summary>
        /// Copies one batch of flag rows, chosen by key, into the target. The joins to items and
        /// records stay in place, so a flag whose item or record is gone from dbo is not copied.
        /// </summary>
        public static void CopyRecords_TORRELIXTestItemFlag(List<int> _ids, string tableName, string sourceDBSchema, string targetDBSchema) {
            var target = string.Format("{0}.{1}", targetDBSchema, tableName);
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            var columns = GetColumnsFromTable(tableName);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = @" insert into {0} ";
            sql += " select {1} from {2} f ";
            sql += " inner join {3}.apoctestitem i on (f.testitempkid = i.testitempkid)";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = i.testrecordpkid) ";
            // The keys are written into the SQL text as numbers, at most _NumOfRowsPerBatch of
            // them per statement.
            sql += " where f.testItemFlagPkid in ({4})";
            sql = string.Format(sql, target, tableColumns, source, sourceDBSchema, FormatIds(_ids));
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            // The returned row count is not used or logged here.
            SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);



        }
        /// <summary>
        /// Reads all matching flag ids first, then copies them in batches of _NumOfRowsPerBatch
        /// ids, each batch being one insert statement.
        /// </summary>
        public static void BatchJob_TORRELIXTestItemFlag(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var updateBatches = new List<Action>();
            var ids = GetPkidIds_TORRELIXTestItemFlag(tableName, sourceDBSchema, startDateTime, endDateTime);
            int i = 0;
            //   Batch up the rows
            var batch = new List<int>();
            foreach (var id in ids) {
                batch.Add(id);
                i++;
                // A batch is closed each time the running count reaches a multiple of the batch
                // size. With 2500 ids, batches close at 1000 and 2000, and the last 500 are picked
                // up after the loop.
                if (i % _NumOfRowsPerBatch == 0) {
                    // The lambda captures this local, which is never reassigned. Capturing batch
                    // itself would make every queued copy see the list batch points to when the
                    // copy finally runs.
                    var fullBatch = batch;
                    updateBatches.Add(() => CopyRecords_TORRELIXTestItemFlag(fullBatch, tableName, sourceDBSchema, targetDBSchema));
                    batch = new List<int>();
                }
            };
            // The remainder is queued only if it is non-empty, so FormatIds never gets an empty
            // list.
            if (batch.Count > 0) {
                var lastBatch = batch;
                updateBatches.Add(() => CopyRecords_TORRELIXTestItemFlag(lastBatch, tableName, sourceDBSchema, targetDBSchema));
            }
            // The copies run only after every id has been read and split, and they run in key-list
            // order.
            foreach (var action in updateBatches) {
                action();
            }
        }
        /// <summary>
        /// Copies all flag rows whose test record ended inside the window in one insert, with no
        /// batching. It logs the count only when at least one row was copied.
        /// </summary>
        public static void CopyRecords_TORRELIXTestItemFlag(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var target = string.Format("{0}.{1}", targetDBSchema, tableName);
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            var columns = GetColumnsFromTable(tableName);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");

            string sql = @" insert into {0} ";
            sql += " select {1} from {2} f ";
            sql += " inner join {3}.apoctestitem i on (f.testitempkid = i.testitempkid)";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = i.testrecordpkid) ";
            // The window is applied to the parent test record's measureendtime; flags carry no
            // time of their own for this filter.
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, sourceDBSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;

            var rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0}  records.", rows));
        }
        /// <summary>
        /// Deletes from dbo every flag whose key is present anywhere in the target table. The copy
        /// must run first, and rows copied into the same schema by earlier runs match again but are
        /// already gone from dbo.
        /// </summary>
        public static void DeleteRecords_TORRELIXTestItemFlag(string targetDBSchema) {
            var table = "TORRELIXTestItemFlag";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE  a FROM {0} a INNER JOIN  {1} b on (a.TestItemFlagPkid = b.TestItemFlagPkid)";
            // The dbo table is formatted into {0}, so alias a, the one that loses rows, is dbo;
            // the target table only supplies keys.
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        public static void LogPartitionTable_TORRELIXTestItemFlag(string targetDBSchema) {
            var table = "TORRELIXTestItemFlag";
            // MIN and MAX over the target always return one row, even when it is empty; that empty
            // case gives NULLs in every column.
            string cmdText = string.Format("select min(TestItemFlagPkid) minPkid, max(TestItemFlagPkid) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                // NULL keys become 0 and NULL times become DateTime.MinValue, so an empty target
                // still logs a partition row with those values.
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"]);
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"]);
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"].ToString());
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"].ToString());
                var creator = "admin";
                var type = string.Empty;
                // The row is logged without test times, so Insert_PartitionRecord uses the variant
                // that leaves the TestTime columns out.
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        public static void CopyPKConstraints(string tableName, string targetDBSchema, string sourceDBSchema = "dbo") {
            // Lists each primary key constraint of the source table with its column, one row for
            // every key column.
            string sql = "  SELECT  A.CONSTRAINT_NAME constraintName, B.COLUMN_NAME  columnName";
            sql += " FROM ";
            sql += " INFORMATION_SCHEMA.TABLE_CONSTRAINTS A,  ";
            sql += "  INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE B ";
            sql += "  WHERE ";
            sql += "       CONSTRAINT_TYPE = 'PRIMARY KEY' ";
            sql += "     AND A.CONSTRAINT_NAME = B.CONSTRAINT_NAME ";
            sql += "     AND  a.TABLE_SCHEMA = @sourceDBSchema ";
            sql += "     AND  a.TABLE_NAME = @tableName ";

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@sourceDBSchema", SqlDbType.NVarChar).Value = sourceDBSchema;
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                var constraintName = Convert.ToString(row["constraintName"]);
                var columnName = Convert.ToString(row["columnName"]);
                // A constraint that already exists on the target is skipped, so rerunning this
                // does not try to add it twice.
                if (HasExistingConstraint(constraintName, targetDBSchema, tableName)) {
                    continue;
                }
                // Each row adds a clustered primary key on one column, under the same constraint
                // name as in the source.
                var newScript = string.Format("ALTER TABLE [{0}].[{1}] ADD  CONSTRAINT {2}  PRIMARY KEY CLUSTERED ([{3}] ASC)", targetDBSchema, tableName, constraintName, columnName);
                SQLEngine.Instance.ExecuteSQL(newScript);
            }
        }

        public static void AddContraints_TORRELIXTestItemFlag(string targetDBSchema) {
            // Each constraint is checked by name before it is added, so calling this again after a
            // partial run adds only what is missing.
            if (!HasExistingConstraint("PK_TORRELIXTestItemFlag", targetDBSchema, "TORRELIXTestItemFlag")) {
                string script_ItemFlag_PKConstraint = string.Format("ALTER TABLE {0}.[TORRELIXTestItemFlag] ADD  CONSTRAINT  PK_TORRELIXTestItemFlag  PRIMARY KEY CLUSTERED ([TestItemFlagPKID] ASC)", targetDBSchema);
                SQLEngine.Instance.ExecuteSQL(script_ItemFlag_PKConstraint);
            }

            if (!HasExistingConstraint("U_TORRELIXTestItemFlag_Flag_TestItem", targetDBSchema, "TORRELIXTestItemFlag")) {

                // The unique constraint covers the pair FlagPKID and TestItemPKID. If the copied
                // rows contain the same pair twice, the ALTER fails.
                string script_ItemFlag_UniqueInstanceConstraint = string.Format(" ALTER TABLE {0}.[TORRELIXTestItemFlag] ADD  CONSTRAINT [U_TORRELIXTestItemFlag_Flag_TestItem] UNIQUE NONCLUSTERED ([FlagPKID] ASC,[TestItemPKID] ASC)  ",targetDBSchema);
                script_ItemFlag_UniqueInstanceConstraint += "  WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]";

                SQLEngine.Instance.ExecuteSQL(script_ItemFlag_UniqueInstanceConstraint);

            }
        }
        /// <summary>
        /// Moves every item flag of one test record from dbo into the target schema in one batch:
        /// collect the keys, insert those rows into the target, then delete the same rows from dbo.
        /// </summary>
        public void TrimRecord_TORRELIXTestItemFlag(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {

            var table = "TORRELIXTestItemFlag";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");

            // The table variable fixes the key set once, so the insert and the delete act on
            // exactly the same rows even if dbo changes between the two statements.
            string sql = " declare @a table(TestItemFlagPKID int not null primary key); ";
            sql += " insert into @a ";
            // Item flags have no test record key of their own, so they are found through
            // TORRELIXTestItem. That means they must be trimmed before the items are deleted.
            sql += " select f.TestItemFlagPKID from {0} f  with(NOLOCK) ";
            sql += " inner join {1}.apoctestitem i on (f.testitempkid = i.testitempkid)";
            sql += " where i.testrecordpkid = {2}; ";
            // The insert runs before the delete, so a flag leaves dbo only after its copy has been
            // written in the same batch.
            sql += " insert into {3} ";
            sql += " select {4} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.TestItemFlagPKID= f.TestItemFlagPKID) ";
            sql += " delete f from {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.TestItemFlagPKID = f.TestItemFlagPKID) ";

            // {0} is dbo.TORRELIXTestItemFlag, {1} the dbo schema for the item join, {2} the
            // record id as a number, {3} the target table and {4} the aliased column list.
            sql = string.Format(sql, source, tableSchema, testRecordPkid, target, tableColumns);

            // The command is created on the shared connection, which the caller has already
            // opened.
            SqlCommand cmd = sqlConnection.CreateCommand();

            // A command on a connection with a pending local transaction must be given that
            // transaction explicitly, or SqlClient refuses to run it.
            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Moves the test items of one record the same way: keys into a table variable, copy into
        /// the target, then delete from dbo.
        /// </summary>
        public void TrimRecord_TORRELIXTestItem(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {
            var table = "TORRELIXTestItem";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = " declare @a table(testitempkid int not null primary key); ";
            sql += " insert into @a ";
            sql += " select f.testitempkid from {0} f  with(NOLOCK) ";
            // Items are matched on their own testrecordpkid column, so nothing else has to be
            // joined.
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.testitempkid = f.testitempkid) ";
            // The delete reads dbo without the NOLOCK hint, unlike the two reads before it.
            sql += " delete f from {0} f   ";
            sql += " inner join @a a on (a.testitempkid = f.testitempkid) ";

            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();

            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Moves the critical notifications of one record with the same key-set, copy and delete
        /// batch as the other per-record trims.
        /// </summary>
        public void TrimRecord_APOCDMCriticalNotification(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {

            var table = "APOCDMCriticalNotification";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "f");
            // Keys are collected as criticalNotificationPKID, the column the copy and the delete
            // join on.
            string sql = " declare @a table(criticalNotificationPKID int not null primary key); ";
            sql += " insert into @a ";
            sql += " select f.criticalNotificationPKID from {0} f  with(NOLOCK) ";
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.criticalNotificationPKID = f.criticalNotificationPKID) ";
            sql += " delete f  from {0} f  ";
            sql += " inner join @a a on (a.criticalNotificationPKID  = f.criticalNotificationPKID ) ";


            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);
            SqlCommand cmd = sqlConnection.CreateCommand();

            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves the extra items of one record. Here trans has no default value and is assigned
        /// even when it is null, which leaves the command with no transaction.
        /// </summary>
        public void TrimRecord_TORRELIXExtraItem(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans) {
            var table = "TORRELIXExtraItem";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "f");
            // The batch follows the same order as the others: collect ExtraItemPKID keys, insert
            // the matching rows into the target, delete them from dbo.
            string sql = " declare @a table(ExtraItemPKID int not null primary key); ";
            sql += " insert into @a ";
            sql += " select f.ExtraItemPKID from {0} f  with(NOLOCK) ";
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.ExtraItemPKID= f.ExtraItemPKID) ";
            sql += " delete f from {0} f   ";
            sql += " inner join @a a on (a.ExtraItemPKID = f.ExtraItemPKID) ";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves the record-transfer rows of one record in a single key-set, copy and delete batch.
        /// </summary>
        public void TrimRecord_TORRELIXRecordTransfer(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {
            var table = "TORRELIXRecordTransfer";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = " declare @a table(RecordTransferPKID int not null primary key); ";
            sql += " insert into @a ";
            // Rows are picked by their testrecordpkid column, then moved through the
            // RecordTransferPKID keys held in @a.
            sql += " select f.RecordTransferPKID from {0} f  with(NOLOCK) ";
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.RecordTransferPKID = f.RecordTransferPKID) ";
            sql += " delete f from {0} f   ";
            sql += " inner join @a a on (a.RecordTransferPKID = f.RecordTransferPKID) ";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();
            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves the repeat record sets of one record; this table links to the record through
        /// originalrecordpkid rather than testrecordpkid.
        /// </summary>
        public void TrimRecord_TORRELIXRepeatRecordSet(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {
            var table = "TORRELIXRepeatRecordSet";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = " declare @a table(RepeatRecordSetPKID int not null primary key); ";
            sql += " insert into @a ";
            sql += " select f.RepeatRecordSetPKID from {0} f with(NOLOCK) ";
            // Only sets whose original record is this one are moved; sets that point at this
            // record in any other column stay in dbo.
            sql += " where f.originalrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.RepeatRecordSetPKID = f.RepeatRecordSetPKID) ";
            sql += " delete f from {0} f   ";
            sql += " inner join @a a on (a.RepeatRecordSetPKID = f.RepeatRecordSetPKID) ";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);
            SqlCommand cmd = sqlConnection.CreateCommand();
            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Moves the annotations of one record through the usual key-set, copy and delete batch.
        /// </summary>
        public void TrimRecord_TORRELIXTestAnnotation(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {
            var table = "TORRELIXTestAnnotation";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = " declare @a table(TestAnnotationPKID int not null primary key); ";
            sql += " insert into @a ";
            // Keys are TestAnnotationPKID values of rows whose testrecordpkid matches.
            sql += " select f.TestAnnotationPKID from {0} f  with(NOLOCK) ";
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.TestAnnotationPKID= f.TestAnnotationPKID) ";
            sql += " delete f from {0} f  ";
            sql += " inner join @a a on (a.TestAnnotationPKID= f.TestAnnotationPKID) ";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();
            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves the label UI rows of one record through the usual key-set, copy and delete batch.
        /// </summary>
        public void TrimRecord_TORRELIXTestRecordByLabelUI(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {

            var table = "TORRELIXTestRecordByLabelUI";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = " declare @a table(TestRecordByLabelUIPKID int not null primary key); ";
            sql += " insert into @a ";
            // Keys are TestRecordByLabelUIPKID values; the copy and the delete both join on them
            // through @a.
            sql += " select f.TestRecordByLabelUIPKID from {0} f  with(NOLOCK) ";
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.TestRecordByLabelUIPKID = f.TestRecordByLabelUIPKID) ";
            sql += " delete f from {0} f ";
            sql += " inner join @a a on (a.TestRecordByLabelUIPKID = f.TestRecordByLabelUIPKID) ";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();
            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Moves the record-level flags of one record. These are found directly by testrecordpkid,
        /// unlike item flags, which go through items.
        /// </summary>
        public void TrimRecord_TORRELIXTestRecordFlag(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {

            var table = "TORRELIXTestRecordFlag";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = " declare @a table(TestRecordFlagPKID int not null primary key); ";
            sql += " insert into @a ";
            // The key set is TestRecordFlagPKID values for this record.
            sql += " select f.TestRecordFlagPKID from {0} f  with(NOLOCK) ";
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.TestRecordFlagPKID = f.TestRecordFlagPKID) ";
            sql += " delete f from {0} f ";
            sql += " inner join @a a on (a.TestRecordFlagPKID = f.TestRecordFlagPKID)";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();

            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves the record info rows of one record through the usual key-set, copy and delete
        /// batch.
        /// </summary>
        public void TrimRecord_TORRELIXTestRecordInfo(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {
            var table = "TORRELIXTestRecordInfo";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            string sql = " declare @a table(TestRecordInfoPKID int not null primary key); ";
            sql += " insert into @a ";
            // Keys are TestRecordInfoPKID values for this record; the copy and the delete both use
            // them.
            sql += " select f.TestRecordInfoPKID from {0} f  with(NOLOCK) ";
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) ";
            sql += " inner join @a a on (a.TestRecordInfoPKID = f.TestRecordInfoPKID) ";
            sql += " delete f from {0} f   ";
            sql += " inner join @a a on (a.TestRecordInfoPKID = f.TestRecordInfoPKID) ";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();

            if (trans != null) {
                cmd.Transaction = trans;
            }
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves the test record row itself. TrimByTestRecordId calls it last, after all its child
        /// tables.
        /// </summary>
        public void TrimRecord_TORRELIXTestRecord(int testRecordPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {
            var table = "TORRELIXTestRecord";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "f");
            // A scalar variable is enough here because one record key selects at most one row.
            string sql = " declare @k int; ";
            sql += " select @k = f.TestRecordPKID from {0} f  with(NOLOCK) ";
            // If no row matches, @k stays NULL. The insert and delete below then compare against
            // NULL, match nothing, and the batch completes without error.
            sql += " where f.testrecordpkid = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f  with(NOLOCK) where f.TestRecordPKID = @k; ";
            // The delete uses the same @k as the insert, so the row leaves dbo only when it was
            // found and copied in this batch.
            sql += " delete from {0} where TestRecordPKID  = @k;";
            sql = string.Format(sql, source, testRecordPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();
            if (trans != null) {
                cmd.Transaction = trans;
            }

            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves one audit trail row by key into the target schema; TrimByAuditId is the caller.
        /// </summary>
        public void TrimRecord_APOCDMAuditTrail(int auditTrailPkid, string targetDBSchema, SqlConnection sqlConnection, SqlTransaction trans = null) {
            var table = "APOCDMAuditTrail";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "f");
            // Same single-row pattern as TrimRecord_TORRELIXTestRecord, keyed on the audit id.
            string sql = " declare @l int; ";
            // When the id does not exist, @l stays NULL and both the insert and the delete affect
            // no rows.
            sql += " select @l = f.AuditTrailPKID from {0} f   with(NOLOCK)";
            sql += " where f.AuditTrailPKID = {1}; ";
            sql += " insert into {2} ";
            sql += " select {3} from  {0} f with(NOLOCK) where f.AuditTrailPKID = @l; ";
            sql += " delete from {0} where AuditTrailPKID  = @l;";
            sql = string.Format(sql, source, auditTrailPkid, target, tableColumns);

            SqlCommand cmd = sqlConnection.CreateCommand();
            if (trans != null) {
                cmd.Transaction = trans;
            }
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }



        /// <summary>
        /// Only copies; removing the copied rows from dbo is done separately by
        /// DeleteRecords_TORRELIXTestItemFlag.
        /// </summary>
        public static void TrimRecords_TORRELIXTestItemFlag(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            var tableName = "TORRELIXTestItemFlag";
            var sourceDBSchema = "dbo";
            CopyRecords_TORRELIXTestItemFlag(tableName, sourceDBSchema, startDateTime, endDateTime, targetDBSchema);
        }

        /// <summary>
        /// Counts the items whose record ended inside the window; BETWEEN includes both ends.
        /// </summary>
        public static int GetTotalCount_TORRELIXTestItem(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} i ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = i.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every item whose parent record's measureendtime falls in the
        /// window, using the i alias for the column list.
        /// </summary>
        public static void CopyRecords_TORRELIXTestItem(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var target = string.Format("{0}.{1}", targetDBSchema, tableName);
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            var columns = GetColumnsFromTable(tableName);
            if (columns.Count == 0) {
                return;
            }
            // The alias must match the i alias in the FROM clause below, or the column list would
            // not bind.
            var tableColumns = CovertToStringColumns(columns, "i");

            string sql = @" insert into {0} ";
            sql += " select {1} from {2} i ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = i.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, sourceDBSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;

            // The count is logged only when rows were copied; zero rows returns quietly.
            var rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0}  records.", rows));

        }
        /// <summary>
        /// Deletes from dbo every item whose TestItemPkid is present in the target table, so it
        /// must run after the copy.
        /// </summary>
        public static void DeleteRecords_TORRELIXTestItem(string targetDBSchema) {
            var table = "TORRELIXTestItem";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE  a FROM {0} a INNER JOIN  {1} b on (a.TestItemPkid = b.TestItemPkid)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the key and create-time span of everything now in the target item table as one
        /// partition row without test times.
        /// </summary>
        public static void LogPartitionTable_TORRELIXTestItem(string targetDBSchema) {
            var table = "TORRELIXTestItem";
            string cmdText = string.Format("select min(TestItemPkid) minPkid, max(TestItemPkid) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                // Keys are read back from their string form; NULL from an empty table becomes 0.
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"].ToString());
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"].ToString());
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"]);
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"]);
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds the clustered primary key on TestItemPKID unless a constraint of that name already
        /// exists.
        /// </summary>
        public static void AddContraints_TORRELIXTestItem(string targetDBSchema) {
            if (!HasExistingConstraint("PK_TORRELIXTestItem", targetDBSchema, "TORRELIXTestItem")) {
                string script_PKConstraint = string.Format("ALTER TABLE [{0}].[TORRELIXTestItem] ADD  CONSTRAINT [PK_TORRELIXTestItem] PRIMARY KEY CLUSTERED ([TestItemPKID] ASC) ", targetDBSchema);
                SQLEngine.Instance.ExecuteSQL(script_PKConstraint);
            }
        }

        /// <summary>
        /// Wrapper that only copies items for the window into the target; nothing is deleted from
        /// dbo here.
        /// </summary>
        public static void TrimRecords_TORRELIXTestItem(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            var tableName = "TORRELIXTestItem";
            var sourceDBSchema = "dbo";

            CopyRecords_TORRELIXTestItem(tableName, sourceDBSchema, startDateTime, endDateTime, targetDBSchema);
        }

        /// <summary>
        /// Copies the QC records of every test record that ended in the window, using SELECT INTO,
        /// so this creates the target table and fails if it already exists.
        /// </summary>
        public static void CopyRecords_APOCQCRecord(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            string table = "APOCQCRecord";
            string schema = "dbo";

            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", schema, table);
            // SELECT INTO takes its columns from q.*, so the new table's layout follows the dbo
            // table at the moment of the copy and carries no keys.
            string sql = "select q.* into {0} from {1} q ";
            sql += " inner join {2}.apoctestrecord r on (r.testrecordpkid = q.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, source, schema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            SQLEngine.Instance.ExecuteSQLCmd(cmd);
        }

        /// <summary>
        /// Deletes from dbo every QC record whose QCRecordPkid is present in the target table. The
        /// start and end arguments do not narrow the delete; the target table alone decides.
        /// </summary>
        public static void DeleteRecords_APOCQCRecord(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            string table = "APOCQCRecord";
            string schema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", schema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.QCRecordPkid = b.QCRecordPkid)";
            sql = string.Format(sql, source, target);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            SQLEngine.Instance.ExecuteSQLCmd(cmd);

        }

        public static void LogPartitionTable_APOCQCRecord(string targetDBSchema) {
            string table = "APOCQCRecord";
            // Unlike the other LogPartitionTable methods, createTime is not cast to datetime2
            // here, and the value is converted as it comes back.
            string cmdText = string.Format("select min(QCRecordPkid) minPkid, max(QCRecordPkid) maxPkid, min(createTime) minCreateTime, max(createTime) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"].ToString());
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"].ToString());
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"]);
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"]);
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds a clustered primary key on QCRecordPKID and a unique constraint on SequenceNum. The
        /// only check beforehand is that the table exists.
        /// </summary>
        public static void AddContraints_APOCQCRecord(string targetDBSchema) {

            if (HasExistingTable(targetDBSchema, "APOCQCRecord")) {
                string sql = string.Format("ALTER TABLE [{0}].[APOCQCRecord] ADD  CONSTRAINT [PK_APOCQCRecord] PRIMARY KEY CLUSTERED ([QCRecordPKID] ASC) ", targetDBSchema);
                sql += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(sql);
            }

            if (HasExistingTable(targetDBSchema, "APOCQCRecord")) {
                string sql = string.Format("ALTER TABLE [{0}].[APOCQCRecord] ADD  CONSTRAINT [UQ_APOCQCRecord] UNIQUE NONCLUSTERED ([SequenceNum] ASC) ", targetDBSchema);
                sql += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(sql);
            }

        }

        /// <summary>
        /// Runs the whole QC move in order: copy creates and fills the target, delete removes the
        /// same keys from dbo, the partition row is logged, and then constraints are added. Delete
        /// must follow copy because it finds its rows through the target.
        /// </summary>
        public static void TrimRecords_APOCQCRecord(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_APOCQCRecord(startDateTime, endDateTime, targetDBSchema);
            DeleteRecords_APOCQCRecord(startDateTime, endDateTime, targetDBSchema);
            LogPartitionTable_APOCQCRecord(targetDBSchema);
            AddContraints_APOCQCRecord(targetDBSchema);
        }
        /// <summary>
        /// Copies in one insert every critical notification whose test record ended inside the
        /// window.
        /// </summary>
        public static void CopyRecords_APOCDMCriticalNotification(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "APOCDMCriticalNotification";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);

            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "c");

            string sql = @" insert into {0} ";
            sql += " select {1} from {2} c ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = c.testrecordpkid) ";
            // ORDER BY inserts the rows in CriticalNotificationPKID order.
            sql += " where r.measureendtime between @startDateTime And @endDateTime order by c.CriticalNotificationPKID";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0} records.", rows));
        }
        /// <summary>
        /// Removes from dbo the notifications already present in the target, matched on
        /// CriticalNotificationPkid; run it after the copy.
        /// </summary>
        public static void DeleteRecords_APOCDMCriticalNotification(string targetDBSchema) {

            var table = "APOCDMCriticalNotification";
            var sourceDBSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", sourceDBSchema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.CriticalNotificationPkid = b.CriticalNotificationPkid)";
            sql = string.Format(sql, source, target);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        public static void LogPartitionTable_APOCDMCriticalNotification(string targetDBSchema) {
            var table = "APOCDMCriticalNotification";
            string cmdText = string.Format("select min(CriticalNotificationPKID) minPkid, max(CriticalNotificationPKID) maxPkid, cast(min(createTime) as datetime2)  minCreateTime, cast(max(createTime) as datetime2) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                // Direct casts need the database to return an int for the keys and a DateTime for
                // the times; any other type throws InvalidCastException.
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : (int)row["minPkid"];
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : (int)row["maxPkid"];
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)row["minCreateTime"];
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)row["maxCreateTime"];
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds the clustered primary key PK_CriticalNotificationID unless a constraint with that
        /// name exists on the target table.
        /// </summary>
        public static void AddContraints_APOCDMCriticalNotification(string targetDBSchema) {

            if (!HasExistingConstraint("PK_CriticalNotificationID", targetDBSchema, "APOCDMCriticalNotification")) {
                string script_PK_AppCritNofitificationID = string.Format("ALTER TABLE [{0}].[APOCDMCriticalNotification] ADD  CONSTRAINT PK_CriticalNotificationID PRIMARY KEY CLUSTERED ([CriticalNotificationPKID] ASC) ", targetDBSchema);
                SQLEngine.Instance.ExecuteSQL(script_PK_AppCritNofitificationID);
            }
        }

        /// <summary>
        /// Counts the notifications whose record ended in the window, with both ends included.
        /// </summary>
        public static int GetTotalCount_APOCDMCriticalNotification(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} e ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = e.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Wrapper that only copies notifications for the window; the delete and logging steps are
        /// separate calls.
        /// </summary>
        public static void TrimRecords_APOCDMCriticalNotification(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_APOCDMCriticalNotification(startDateTime, endDateTime, targetDBSchema);
        }

        /// <summary>
        /// Counts the extra items whose record ended in the window; targetDBSchema plays no part in
        /// the query.
        /// </summary>
        public static int GetTotalCount_TORRELIXExtraItem(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} e ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = e.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every extra item whose record ended in the window, then logs the
        /// count when it is not zero.
        /// </summary>
        public static void CopyRecords_TORRELIXExtraItem(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXExtraItem";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            // A separate count query runs against dbo before the copy starts.
            var totalCount = GetTotalCount_TORRELIXExtraItem(table, tableSchema, startDateTime, endDateTime, targetDBSchema);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "e");
            string sql = @" insert into {0} ";
            sql += " select  {1} from {2} e ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = e.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0} records.", rows));
        }
        /// <summary>
        /// Deletes from dbo the extra items already present in the target, matched on
        /// ExtraItemPkid; run it after the copy.
        /// </summary>
        public static void DeleteRecords_TORRELIXExtraItem(string targetDBSchema) {
            var table = "TORRELIXExtraItem";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.ExtraItemPkid = b.ExtraItemPkid)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;

            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the ExtraItemPKID span and create-time span of the target table as one partition
        /// row.
        /// </summary>
        public static void LogPartitionTable_TORRELIXExtraItem(string targetDBSchema) {
            var table = "TORRELIXExtraItem";
            string cmdText = string.Format("select min(ExtraItemPKID) minPkid, max(ExtraItemPKID) maxPkid, cast(min(createTime) as datetime2)  minCreateTime, cast(max(createTime) as datetime2)  maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);

            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"]);
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"]);
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"]);
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"]);
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds PK_TORRELIXExtraItem on ExtraItemPKID unless that constraint already exists.
        /// </summary>
        public static void AddContraints_TORRELIXExtraItem(string targetDBSchema) {

            if (!HasExistingConstraint("PK_TORRELIXExtraItem", targetDBSchema, "TORRELIXExtraItem")) {
                string script_PK_TORRELIXExtraItem = string.Format("ALTER TABLE [{0}].[TORRELIXExtraItem] ADD  CONSTRAINT [PK_TORRELIXExtraItem] PRIMARY KEY CLUSTERED ([ExtraItemPKID] ASC) ", targetDBSchema);
                SQLEngine.Instance.ExecuteSQL(script_PK_TORRELIXExtraItem);
            }
        }
        /// <summary>
        /// Wrapper that copies extra items for the window; the rows stay in dbo until
        /// DeleteRecords_TORRELIXExtraItem runs.
        /// </summary>
        public static void TrimRecords_TORRELIXExtraItem(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_TORRELIXExtraItem(startDateTime, endDateTime, targetDBSchema);
        }


        /// <summary>
        /// Copies in one insert every record transfer whose record ended in the window.
        /// </summary>
        public static void CopyRecords_TORRELIXRecordTransfer(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXRecordTransfer";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            // The t alias here must match the t alias in the FROM clause below.
            var tableColumns = CovertToStringColumns(columns, "t");
            string sql = @" insert into {0} ";
            sql += " select {1} from {2} t ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }

            LogMgr.Instance.LogInfo(string.Format("   Processed {0} records.", rows));
        }
        /// <summary>
        /// Removes from dbo the record transfers already present in the target, matched on
        /// RecordTransferPkid.
        /// </summary>
        public static void DeleteRecords_TORRELIXRecordTransfer(string targetDBSchema) {
            var table = "TORRELIXRecordTransfer";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE  a FROM {0} a INNER JOIN  {1} b on (a.RecordTransferPkid = b.RecordTransferPkid)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        public static void LogPartitionTable_TORRELIXRecordTransfer(string targetDBSchema) {
            var table = "TORRELIXRecordTransfer";
            string cmdText = string.Format("select min(RecordTransferPKID) minPkid, max(RecordTransferPKID) maxPkid, cast(min(createTime) as datetime2)  minCreateTime, cast(max(createTime)  as datetime2)  maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                // Direct casts need an int key and a DateTime value from the database; the
                // datetime2 cast in the query yields DateTime.
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : (int)row["minPkid"];
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : (int)row["maxPkid"];
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)row["minCreateTime"];
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)row["maxCreateTime"];
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds PK_TORRELIXRecordTransfer with explicit index options unless it already exists.
        /// </summary>
        public static void AddContraints_TORRELIXRecordTransfer(string targetDBSchema) {
            if (!HasExistingConstraint("PK_TORRELIXRecordTransfer", targetDBSchema, "TORRELIXRecordTransfer")) {
                string script_TORRELIXRecordTransfer = string.Format("ALTER TABLE [{0}].[TORRELIXRecordTransfer] ADD  CONSTRAINT [PK_TORRELIXRecordTransfer] PRIMARY KEY CLUSTERED ([RecordTransferPKID] ASC) ", targetDBSchema);
                script_TORRELIXRecordTransfer += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(script_TORRELIXRecordTransfer);
            }
        }
        /// <summary>
        /// Wrapper that only copies record transfers for the window into the target.
        /// </summary>
        public static void TrimRecords_TORRELIXRecordTransfer(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_TORRELIXRecordTransfer(startDateTime, endDateTime, targetDBSchema);
        }



        /// <summary>
        /// Counts repeat record sets through originalrecordpkid, the same link the per-record trim
        /// uses.
        /// </summary>
        public static int GetTotalCount_TORRELIXRepeatRecordSet(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} t ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = t.originalrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every repeat record set whose original record ended inside the
        /// window.
        /// </summary>
        public static void CopyRecords_TORRELIXRepeatRecordSet(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXRepeatRecordSet";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var totalCount = GetTotalCount_TORRELIXRepeatRecordSet(table, tableSchema, startDateTime, endDateTime);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "t");
            string sql = @" insert into {0} ";
            sql += " select {1} from {2} t ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = t.originalrecordpkid) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            // Unlike the sibling copy methods, no count is logged after this insert.
            var rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
        }
        /// <summary>
        /// Removes from dbo the repeat record sets already present in the target, matched on
        /// RepeatRecordSetPKID.
        /// </summary>
        public static void DeleteRecords_TORRELIXRepeatRecordSet(string targetDBSchema) {
            var table = "TORRELIXRepeatRecordSet";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.RepeatRecordSetPKID = b.RepeatRecordSetPKID)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the RepeatRecordSetPKID span and create-time span of the target as one partition
        /// row.
        /// </summary>
        public static void LogPartitionTable_TORRELIXRepeatRecordSet(string targetDBSchema) {
            var table = "TORRELIXRepeatRecordSet";
            string cmdText = string.Format("select min(RepeatRecordSetPKID) minPkid, max(RepeatRecordSetPKID) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);

            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"]);
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"]);
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"].ToString());
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"].ToString());
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds PK_RepeatRecordSetID on RepeatRecordSetPKID unless it already exists.
        /// </summary>
        public static void AddContraints_TORRELIXRepeatRecordSet(string targetDBSchema) {
            if (!HasExistingConstraint("PK_RepeatRecordSetID", targetDBSchema, "TORRELIXRepeatRecordSet")) {
                string script_RepeatRecordSetID = string.Format("ALTER TABLE [{0}].[TORRELIXRepeatRecordSet] ADD CONSTRAINT PK_RepeatRecordSetID  PRIMARY KEY CLUSTERED ([RepeatRecordSetPKID] ASC) ", targetDBSchema);
                SQLEngine.Instance.ExecuteSQL(script_RepeatRecordSetID);
            }
        }

        /// <summary>
        /// Wrapper that only copies repeat record sets for the window.
        /// </summary>
        public static void TrimRecords_TORRELIXRepeatRecordSet(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_TORRELIXRepeatRecordSet(startDateTime, endDateTime, targetDBSchema);
        }

        /// <summary>
        /// Counts annotations whose record ended in the window, with both ends included.
        /// </summary>
        public static int GetTotalCount_TORRELIXTestAnnotation(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} t ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every annotation whose record ended in the window, and logs the
        /// count when it is not zero.
        /// </summary>
        public static void CopyRecords_TORRELIXTestAnnotation(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXTestAnnotation";
            var tableSchema = "dbo";
            var totalCount = GetTotalCount_TORRELIXTestAnnotation(table, tableSchema, startDateTime, endDateTime);
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "t");
            string sql = @" insert into {0} ";
            sql += " select  {1} from {2} t ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;

            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0}  records.", rows));
        }

        /// <summary>
        /// Removes from dbo the annotations already present in the target, matched on
        /// TestAnnotationPKID.
        /// </summary>
        public static void DeleteRecords_TORRELIXTestAnnotation(string targetDBSchema) {
            var table = "TORRELIXTestAnnotation";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE  a FROM {0} a INNER JOIN  {1} b on (a.TestAnnotationPKID = b.TestAnnotationPKID)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;

            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the TestAnnotationPKID span and create-time span of the target as one partition
        /// row.
        /// </summary>
        public static void LogPartitionTable_TORRELIXTestAnnotation(string targetDBSchema) {
            var table = "TORRELIXTestAnnotation";
            string cmdText = string.Format("select min(TestAnnotationPKID) minPkid, max(TestAnnotationPKID) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"]);
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"]);
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"].ToString());
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"].ToString());
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds PK_TORRELIXTestAnnotation with explicit index options unless it already exists.
        /// </summary>
        public static void AddContraints_TORRELIXTestAnnotation(string targetDBSchema) {

            if (!HasExistingConstraint("PK_TORRELIXTestAnnotation", targetDBSchema, "TORRELIXTestAnnotation")) {
                var script_PK_TestItFlagID = string.Format("ALTER TABLE [{0}].[TORRELIXTestAnnotation] ADD  CONSTRAINT [PK_TORRELIXTestAnnotation] PRIMARY KEY CLUSTERED ([TestAnnotationPKID] ASC)", targetDBSchema);
                script_PK_TestItFlagID += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(script_PK_TestItFlagID);
            }
        }
        /// <summary>
        /// Wrapper that only copies annotations for the window.
        /// </summary>
        public static void TrimRecords_TORRELIXTestAnnotation(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_TORRELIXTestAnnotation(startDateTime, endDateTime, targetDBSchema);
        }

        /// <summary>
        /// Counts label UI rows whose record ended in the window.
        /// </summary>
        public static int GetTotalCount_TORRELIXTestRecordByLabelUI(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @"select count(*) from {0} t ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every label UI row whose record ended in the window.
        /// </summary>
        public static void CopyRecords_TORRELIXTestRecordByLabelUI(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXTestRecordByLabelUI";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var totalCount = GetTotalCount_TORRELIXTestRecordByLabelUI(table, tableSchema, startDateTime, endDateTime);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "t");
            string sql = @" insert into {0} ";
            sql += "select {1} from {2} t ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0}  records.", rows));

        }
        /// <summary>
        /// Removes from dbo the label UI rows already present in the target, matched on
        /// TestRecordByLabelUIPKID.
        /// </summary>
        public static void DeleteRecords_TORRELIXTestRecordByLabelUI(string targetDBSchema) {
            var table = "TORRELIXTestRecordByLabelUI";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.TestRecordByLabelUIPKID = b.TestRecordByLabelUIPKID)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the TestRecordByLabelUIPKID span and create-time span of the target as one
        /// partition row; every value is read back from its string form.
        /// </summary>
        public static void LogPartitionTable_TORRELIXTestRecordByLabelUI(string targetDBSchema) {
            var table = "TORRELIXTestRecordByLabelUI";
            string cmdText = string.Format("select min(TestRecordByLabelUIPKID) minPkid, max(TestRecordByLabelUIPKID) maxPkid, cast(min(createTime)  as datetime2) minCreateTime, cast(max(createTime) as datetime2)  maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"].ToString());
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"].ToString());
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"].ToString());
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"].ToString());
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// The primary key constraint is named TestRecordByLabelUIPKID, the same as its column, and
        /// the existence check looks for that name.
        /// </summary>
        public static void AddContraints_TORRELIXTestRecordByLabelUI(string targetDBSchema) {

            if (!HasExistingConstraint("TestRecordByLabelUIPKID", targetDBSchema, "TORRELIXTestRecordByLabelUI")) {
                string script_PK_TestRecordByLabelUIPKID = string.Format("ALTER TABLE [{0}].[TORRELIXTestRecordByLabelUI] ADD CONSTRAINT TestRecordByLabelUIPKID PRIMARY KEY CLUSTERED (	[TestRecordByLabelUIPKID] ASC) ", targetDBSchema);
                script_PK_TestRecordByLabelUIPKID += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(script_PK_TestRecordByLabelUIPKID);
            }
        }

        /// <summary>
        /// Wrapper that only copies label UI rows for the window.
        /// </summary>
        public static void TrimRecords_TORRELIXTestRecordByLabelUI(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_TORRELIXTestRecordByLabelUI(startDateTime, endDateTime, targetDBSchema);
        }
        /// <summary>
        /// Counts record flags whose record ended in the window.
        /// </summary>
        public static int GetTotalCount_TORRELIXTestRecordFlag(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} t ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every record flag whose record ended in the window.
        /// </summary>
        public static void CopyRecords_TORRELIXTestRecordFlag(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXTestRecordFlag";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var totalCount = GetTotalCount_TORRELIXTestRecordFlag(table, tableSchema, startDateTime, endDateTime);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "t");
            string sql = @" insert into {0} ";
            sql += " select  {1} from {2} t ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0}  records.", rows));

        }
        /// <summary>
        /// Removes from dbo the record flags already present in the target, matched on
        /// TestRecordFlagPKID.
        /// </summary>
        public static void DeleteRecords_TORRELIXTestRecordFlag(string targetDBSchema) {
            var table = "TORRELIXTestRecordFlag";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.TestRecordFlagPKID = b.TestRecordFlagPKID)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the TestRecordFlagPKID span and create-time span of the target as one partition
        /// row.
        /// </summary>
        public static void LogPartitionTable_TORRELIXTestRecordFlag(string targetDBSchema) {
            string table = "TORRELIXTestRecordFlag";
            string cmdText = string.Format("select min(TestRecordFlagPKID) minPkid, max(TestRecordFlagPKID) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"]);
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"]);
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"]);
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"]);
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds PK_TORRELIXTestRecordFlag with explicit index options unless it already exists.
        /// </summary>
        public static void AddContraints_TORRELIXTestRecordFlag(string targetDBSchema) {

            if (!HasExistingConstraint("PK_TORRELIXTestRecordFlag", targetDBSchema, "TORRELIXTestRecordFlag")) {
                string script_PK_AAPOCTestRecordFlag = string.Format("ALTER TABLE [{0}].[TORRELIXTestRecordFlag] ADD  CONSTRAINT [PK_TORRELIXTestRecordFlag] PRIMARY KEY CLUSTERED ([TestRecordFlagPKID] ASC) ", targetDBSchema);
                script_PK_AAPOCTestRecordFlag += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(script_PK_AAPOCTestRecordFlag);
            }
        }

        /// <summary>
        /// Wrapper that only copies record flags for the window.
        /// </summary>
        public static void TrimRecords_TORRELIXTestRecordFlag(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_TORRELIXTestRecordFlag(startDateTime, endDateTime, targetDBSchema);

        }


        /// <summary>
        /// Counts record info rows whose record ended in the window.
        /// </summary>
        public static int GetTotalCount_TORRELIXTestRecordInfo(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} t ";
            sql += " inner join {1}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every record info row whose record ended in the window.
        /// </summary>
        public static void CopyRecords_TORRELIXTestRecordInfo(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXTestRecordInfo";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var totalCount = GetTotalCount_TORRELIXTestRecordInfo(table, tableSchema, startDateTime, endDateTime);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }
            var tableColumns = CovertToStringColumns(columns, "t");

            string sql = @" insert into {0} ";
            sql += " select  {1} from {2} t ";
            sql += " inner join {3}.apoctestrecord r on (r.testrecordpkid = t.testrecordpkid ) ";
            sql += " where r.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source, tableSchema);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0}  records.", rows));

        }
        /// <summary>
        /// Removes from dbo the record info rows already present in the target, matched on
        /// TestRecordInfoPKID.
        /// </summary>
        public static void DeleteRecords_TORRELIXTestRecordInfo(string targetDBSchema) {
            var table = "TORRELIXTestRecordInfo";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE  a FROM {0} a INNER JOIN  {1} b on (a.TestRecordInfoPKID = b.TestRecordInfoPKID)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the TestRecordInfoPKID span and create-time span of the target as one partition
        /// row.
        /// </summary>
        public static void LogPartitionTable_TORRELIXTestRecordInfo(string targetDBSchema) {
            var table = "TORRELIXTestRecordInfo";
            string cmdText = string.Format("select min(TestRecordInfoPKID) minPkid, max(TestRecordInfoPKID) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2)  maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"]);
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"]);
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"]);
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"]);
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds PK_TORRELIXTestRecordInfo with explicit index options unless it already exists.
        /// </summary>
        public static void AddContraints_TORRELIXTestRecordInfo(string targetDBSchema) {

            if (!HasExistingConstraint("PK_TORRELIXTestRecordInfo", targetDBSchema, "TORRELIXTestRecordInfo")) {
                string script_PK_TORRELIXTestRecordInfo = string.Format("ALTER TABLE [{0}].[TORRELIXTestRecordInfo] ADD  CONSTRAINT [PK_TORRELIXTestRecordInfo] PRIMARY KEY CLUSTERED ([TestRecordInfoPKID] ASC)", targetDBSchema);
                script_PK_TORRELIXTestRecordInfo += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(script_PK_TORRELIXTestRecordInfo);
            }
        }
        /// <summary>
        /// Wrapper that only copies record info rows for the window.
        /// </summary>
        public static void TrimRecords_TORRELIXTestRecordInfo(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            CopyRecords_TORRELIXTestRecordInfo(startDateTime, endDateTime, targetDBSchema);
        }




        /// <summary>
        /// Counts test records whose own measureendtime falls in the window; no join is needed
        /// because the time is on this table.
        /// </summary>
        public static int GetTotalCount_TORRELIXTestRecord(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} t ";
            sql += " where t.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, source);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies in one insert every test record whose measureendtime is in the window, both ends
        /// included.
        /// </summary>
        public static void CopyRecords_TORRELIXTestRecord(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "TORRELIXTestRecord";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var totalCount = GetTotalCount_TORRELIXTestRecord(table, tableSchema, startDateTime, endDateTime);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "t");
            string sql = @" insert into {0} ";
            sql += " select {1} from {2} t ";
            sql += " where t.measureendtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0} records.", rows));
        }

        /// <summary>
        /// Removes from dbo the test records already present in the target, matched on
        /// TestRecordPKID. Running it before the child deletes leaves child rows in dbo whose
        /// record is gone.
        /// </summary>
        public static void DeleteRecords_TORRELIXTestRecord(string targetDBSchema) {
            var table = "TORRELIXTestRecord";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.TestRecordPKID = b.TestRecordPKID)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the TestRecordPKID span and create-time span of the target as one partition row;
        /// the test-time columns stay empty here.
        /// </summary>
        public static void LogPartitionTable_TORRELIXTestRecord(string targetDBSchema) {

            var table = "TORRELIXTestRecord";
            string cmdText = string.Format("select min(TestRecordPKID) minPkid, max(TestRecordPKID) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2) maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);

            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"].ToString());
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"].ToString());
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"].ToString());
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"].ToString());
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds PK_TORRELIXTestRecord with explicit index options unless it already exists.
        /// </summary>
        public static void AddContraints_TORRELIXTestRecord(string targetDBSchema) {

            if (!HasExistingConstraint("PK_TORRELIXTestRecord", targetDBSchema, "TORRELIXTestRecord")) {
                string script_PK_TORRELIXTestRecord = string.Format("ALTER TABLE [{0}].[TORRELIXTestRecord] ADD  CONSTRAINT [PK_TORRELIXTestRecord] PRIMARY KEY CLUSTERED ([TestRecordPKID] ASC)", targetDBSchema);
                script_PK_TORRELIXTestRecord += " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ";
                SQLEngine.Instance.ExecuteSQL(script_PK_TORRELIXTestRecord);
            }
        }

        /// <summary>
        /// Wrapper that only copies test records for the window.
        /// </summary>
        public static void TrimRecords_TORRELIXTestRecord(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_TORRELIXTestRecord(startDateTime, endDateTime, targetDBSchema);
        }
        /// <summary>
        /// Counts audit rows created up to endDateTime; there is no lower bound, so startDateTime
        /// does not change the result.
        /// </summary>
        public static int GetTotalCount_APOCDMAuditTrail(string tableName, string sourceDBSchema, DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            var source = string.Format("{0}.{1}", sourceDBSchema, tableName);
            string sql = @" select count(*) from {0} t ";
            sql += " where t.createtime <= @endDateTime";
            sql = string.Format(sql, source, sourceDBSchema);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            return (int)SQLEngine.Instance.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Copies audit rows by their own createtime rather than by a test record's measure time;
        /// BETWEEN includes both ends.
        /// </summary>
        public static void CopyRecords_APOCDMAuditTrail(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {
            var table = "APOCDMAuditTrail";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            var columns = GetColumnsFromTable(table);
            if (columns.Count == 0) {
                return;
            }

            var tableColumns = CovertToStringColumns(columns, "t");
            string sql = @" insert into {0} ";
            sql += " select  {1} from {2} t ";
            sql += " where t.createtime between @startDateTime And @endDateTime";
            sql = string.Format(sql, target, tableColumns, source);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@startDateTime", SqlDbType.DateTimeOffset).Value = startDateTime;
            cmd.Parameters.Add("@endDateTime", SqlDbType.DateTimeOffset).Value = endDateTime;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            if (rows == 0) {
                return;
            }
            LogMgr.Instance.LogInfo(string.Format("   Processed {0} records.", rows));
        }
        /// <summary>
        /// Removes from dbo the audit rows already present in the target, matched on
        /// AuditTrailPKID.
        /// </summary>
        public static void DeleteRecords_APOCDMAuditTrail(string targetDBSchema) {
            var table = "APOCDMAuditTrail";
            var tableSchema = "dbo";
            var target = string.Format("{0}.{1}", targetDBSchema, table);
            var source = string.Format("{0}.{1}", tableSchema, table);
            string sql = "DELETE a FROM {0} a INNER JOIN  {1} b on (a.AuditTrailPKID = b.AuditTrailPKID)";
            sql = string.Format(sql, source, target);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            var rows = 0;
            rows = SQLEngine.Instance.ExecuteSQLCmdAndGetResultCount(cmd);
            LogMgr.Instance.LogInfo(string.Format("Deleted {0} records", rows));
        }

        /// <summary>
        /// Logs the AuditTrailPKID span and create-time span of the target as one partition row.
        /// </summary>
        public static void LogPartitionTable_APOCDMAuditTrail(string targetDBSchema) {
            string table = "APOCDMAuditTrail";
            string cmdText = string.Format("select min(AuditTrailPKID) minPkid, max(AuditTrailPKID) maxPkid, cast(min(createTime) as datetime2) minCreateTime, cast(max(createTime) as datetime2)  maxCreateTime from [{0}].[{1}]", targetDBSchema, table);
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                var stat_minPkid = row["minPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["minPkid"]);
                var stat_maxPkid = row["maxPkid"] == DBNull.Value ? 0 : Convert.ToInt32(row["maxPkid"]);
                DateTime stat_minCreateTime = row["minCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["minCreateTime"]);
                DateTime stat_maxCreateTime = row["maxCreateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["maxCreateTime"]);
                var creator = "admin";
                var type = string.Empty;
                Insert_PartitionRecord(targetDBSchema, table, null, null, stat_minCreateTime, stat_maxCreateTime, stat_minPkid, stat_maxPkid, creator, type);
            }
        }

        /// <summary>
        /// Adds pk_AuditTrailPKID on AuditTrailPKID unless a constraint of that name exists.
        /// </summary>
        public static void AddContraints_APOCDMAuditTrail(string targetDBSchema) {

            if (!HasExistingConstraint("pk_AuditTrailPKID", targetDBSchema, "APOCDMAuditTrail")) {
                string script_PK_AppCritNofitificationID = string.Format("ALTER TABLE [{0}].[APOCDMAuditTrail] ADD CONSTRAINT pk_AuditTrailPKID PRIMARY KEY CLUSTERED ([AuditTrailPKID] ASC)", targetDBSchema);
                SQLEngine.Instance.ExecuteSQL(script_PK_AppCritNofitificationID);
            }

        }

        /// <summary>
        /// Wrapper that only copies audit rows for the window.
        /// </summary>
        public static void TrimRecords_APOCDMAuditTrail(DateTimeOffset startDateTime, DateTimeOffset endDateTime, string targetDBSchema) {

            CopyRecords_APOCDMAuditTrail(startDateTime, endDateTime, targetDBSchema);
        }


        /// <summary>
        /// Gets the last test time range partitioned.
        /// </summary>
        /// <param name="lastTestTimeStart">The last test time start.</param>
        /// <param name="lastTestTimeEnd">The last test time end.</param>
        /// <returns></returns>
        public static bool GetLastTestTimeRangePartitioned(out DateTime lastTestTimeStart, out DateTime lastTestTimeEnd) {

            // Takes the newest partition row, by tablePartitionPkid, that has both test times set,
            // whatever table it describes.
            string cmdText = string.Format("SELECT top 1 testTimeStart, testTimeEnd FROM [IVISDM].[dbo].[APOCDMTablePartition] where testTimeStart is not null and  testTimeEnd is not null order by tablePartitionPkid desc ");
            lastTestTimeEnd = DateTime.MinValue;
            lastTestTimeStart = DateTime.MinValue;
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);

            // With no such row the method returns false and both out values stay at
            // DateTime.MinValue.
            if (dt.Rows.Count == 0) {
                return false;
            }

            foreach (DataRow row in dt.Rows) {
                // The values are parsed back from their string form, which drops fractional
                // seconds and leaves DateTimeKind Unspecified.
                lastTestTimeStart = Convert.ToDateTime(row["testTimeStart"].ToString());
                lastTestTimeEnd = Convert.ToDateTime(row["testTimeEnd"].ToString());
            }

            return true;
        }

        /// <summary>
        /// Gets the measure end time ranges.
        /// </summary>
        /// <param name="minMeasureEndTime">The minimum measure end time.</param>
        /// <param name="maxMeasureEndTime">The maximum measure end time.</param>
        public static void GetMeasureEndTimeRanges(out DateTime minMeasureEndTime, out DateTime maxMeasureEndTime) {

            // Reads both ends of the measure-time span in one query.
            var cmdText = string.Format("SELECT CAST(MIN(MeasureEndTime)  AS DATETIME2) minMeasureEndTime, CAST(MAX(MeasureEndTime) AS DATETIME2) maxMeasureEndTime FROM  [IVISDM].[DBO].[TORRELIXTestRecord]");
            minMeasureEndTime = DateTime.MinValue;
            maxMeasureEndTime = DateTime.MinValue;
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                // MIN and MAX over an empty table return NULL, and Convert.ToDateTime throws on
                // DBNull, so this needs at least one record in the table.
                minMeasureEndTime = Convert.ToDateTime(row["minMeasureEndTime"]);
                maxMeasureEndTime = Convert.ToDateTime(row["maxMeasureEndTime"]);
            }
        }

        /// <summary>
        /// Gets the count table partition.
        /// </summary>
        /// <returns></returns>
        public static int GetCountTablePartition() {
            // Counts every partition row, for all tables, not just test-record partitions.
            var cmdText = string.Format("SELECT COUNT(*)  count FROM [IVISDM].[DBO].[APOCDMTablePartition]");
            DataTable dt = SQLEngine.Instance.ExecuteSQL(cmdText);
            foreach (DataRow row in dt.Rows) {
                return Convert.ToInt32(row["count"]);
            }
            return 0;
        }



        /// <summary>
        /// Determines whether [is valid date range for trimming] [the specified start date time].
        /// </summary>
        /// <param name="startDateTime">The start date time.</param>
        /// <param name="endDateTime">The end date time.</param>
        /// <returns></returns>
        public static bool IsValidDateRangeForTrimming(DateTimeOffset startDateTime, DateTimeOffset endDateTime) {
            // A reversed window is rejected before any database call is made.
            if (startDateTime > endDateTime) {
                return false;
            }
            var count = GetCountTablePartition();

            if (count > 0) {
                DateTime lastTestTimeStart;
                DateTime lastTestTimeEnd;
                // If no partition row has both test times, the out values stay at
                // DateTime.MinValue and none of the checks below can reject the window.
                GetLastTestTimeRangePartitioned(out lastTestTimeStart, out lastTestTimeEnd);
                // The DateTime values turn into DateTimeOffset with the local offset, and the
                // comparison is by instant. Since the stored start is never after the stored end,
                // these four checks together require the window to start and end strictly after
                // the last partitioned end. If that end is at 30:00 on some day, a start exactly
                // at that instant is rejected and a start one tick later passes.
                if (startDateTime <= lastTestTimeStart) {
                    return false;
                }
                if (startDateTime <= lastTestTimeEnd) {
                    return false;
                }
                if (endDateTime <= lastTestTimeEnd) {
                    return false;
                }
                if (endDateTime <= lastTestTimeStart) {
                    return false;
                }

            } else {
                DateTime minMeasureEndTime;
                DateTime maxMeasureEndTime;
                GetMeasureEndTimeRanges(out minMeasureEndTime, out maxMeasureEndTime);
                if (startDateTime >= minMeasureEndTime && startDateTime < maxMeasureEndTime  && endDateTime <= maxMeasureEndTime) {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the partition rows whose TableName reads APOCTESTRECORD in any letter case, into
        /// DTOs.
        /// </summary>
        public static List<PartitionTblRecDTO> GetPartitionTblRecords() {
            List<PartitionTblRecDTO> tblRecList = new List<PartitionTblRecDTO>();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "SELECT   TablePartitionPKID, SchemaName,TestTimeStart,TestTimeEnd, CreateTimeStart, CreateTimeEnd FROM dbo.APOCDMTablePartition where upper(TableName) = 'APOCTESTRECORD'";
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                var tbId = Convert.ToInt32(row["TablePartitionPKID"]);
                var schemaName = Convert.ToString(row["SchemaName"]);
                // Convert.ToDateTime throws on DBNull, so every row picked here must have all four
                // times set.
                var tblTestTimeStart = Convert.ToDateTime(row["TestTimeStart"]);
                var tblTestTimeEnd = Convert.ToDateTime(row["TestTimeEnd"]);
                var createTimeStart = Convert.ToDateTime(row["CreateTimeStart"]);
                var createTimeEnd = Convert.ToDateTime(row["CreateTimeEnd"]);
                tblRecList.Add(new PartitionTblRecDTO { Id = tbId, SchemaName = schemaName, TestTimeStart = tblTestTimeStart, TestTimeEnd = tblTestTimeEnd, CreateTimeStart = createTimeStart, CreateTimeEnd = createTimeEnd });
            }
            return tblRecList;
        }




        /// <summary>
        /// Gets the DB file location.
        /// </summary>
        /// <param name="dbName">Name of the database.</param>
        /// <returns></returns>
        public static string GetDBFileLocation(string dbName = "IVISDM") {
            // Returns the path of the first data file (ROWS) of the database, or an empty string
            // when none is found.
            var cmdText = "   SELECT physical_name FROM sys.master_files ";
            cmdText += " WHERE DB_NAME(database_id) = @dbName ";
            cmdText += " and type_desc = 'ROWS' ";


            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = cmdText;
            cmd.Parameters.Add("@dbName", SqlDbType.NVarChar).Value = dbName;

            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["physical_name"] != DBNull.Value) {
                    var name = Convert.ToString(row["physical_name"]);
                    return name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the DB log location.
        /// </summary>
        /// <param name="dbName">Name of the database.</param>
        /// <returns></returns>

        public static string GetDBLogLocation(string dbName = "IVISDM") {
            // Returns the path of the first log file of the database, or an empty string when none
            // is found.
            var cmdText = "   SELECT physical_name FROM sys.master_files ";
            cmdText += " WHERE DB_NAME(database_id) = @dbName ";
            cmdText += " and type_desc = 'LOG' ";


            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = cmdText;
            cmd.Parameters.Add("@dbName", SqlDbType.NVarChar).Value = dbName;

            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["physical_name"] != DBNull.Value) {
                    var name = Convert.ToString(row["physical_name"]);
                    return name;
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Gets the size of the database size mb.
        /// </summary>
        /// <param name="dbName">Name of the database.</param>
        /// <returns></returns>

        public static double GetDBSizeMb(string dbName = "IVISDM") {
            // sys.master_files reports size in 8 KB pages, so size*8/1024 gives megabytes, using
            // integer division. For example, 128000 pages give 1000 MB. Only the first data file
            // returned is used.
            var cmdText = "  SELECT (size*8)/1024 SizeMB FROM sys.master_files ";
            cmdText += " WHERE DB_NAME(database_id) = @dbName ";
            cmdText += " and type_desc = 'ROWS' ";

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = cmdText;
            cmd.Parameters.Add("@dbName", SqlDbType.NVarChar).Value = dbName;

            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["SizeMB"] != DBNull.Value) {
                    var size = Convert.ToDouble(row["SizeMB"]);
                    return size;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the size of the log size mb.
        /// </summary>
        /// <param name="dbName">Name of the database.</param>
        /// <returns></returns>

        public static double GetLogSizeMb(string dbName = "IVISDM") {
            // Same page-to-megabyte conversion, applied to the first log file.
            var cmdText = "  SELECT (size*8)/1024 SizeMB FROM sys.master_files ";
            cmdText += " WHERE DB_NAME(database_id) = @dbName ";
            cmdText += " and type_desc = 'LOG' ";

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = cmdText;
            cmd.Parameters.Add("@dbName", SqlDbType.NVarChar).Value = dbName;

            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["SizeMB"] != DBNull.Value) {
                    var size = Convert.ToDouble(row["SizeMB"]);
                    return size;
                }
            }
            return 0;
        }
        public static bool HasValidRoles(string user) {
            // Every role in TrimContants.DBRoles must be held by the user. The first missing role
            // returns false, and an empty role list returns true.
            foreach (var role in TrimContants.DBRoles) {
                if (!HasExistingRole(role, user)) {
                    return false;
                }
            }

            return true;
        }

        public static bool HasEnoughDiskSpace() {
            // Compares free space on the drives that hold the log file and the data file against
            // those files' sizes.
            DiagnosticInfo diagInfo = new DiagnosticInfo();
            List<DiskInfo> diskInfoList = diagInfo.GetDiskSpaceInfo();
            // Megabytes divide by 1024 to give gigabytes, so a 3072 MB log file counts as 3 GB and
            // needs at least 6 GB free.
            double dbDataFileSizeGb = GetDBSizeMb() / 1024;
            double dbLogFileSizeGb = GetLogSizeMb() / 1024;

            // Only the root of the log path is used, matched against disk names without regard to
            // letter case.
            var logFileInfo = new FileInfo(GetDBLogLocation());
            //check log file has enough free space
            if (!diskInfoList.Exists(d => { return string.Compare(d.Name, logFileInfo.Directory.Root.Name, true) == 0; })) {
                // A log drive that is missing from the disk list fails the check.
                return false;
            }


            // The Exists check above guarantees a match, so diskInfo is not null here.
            var diskInfo = diskInfoList.Where(d => { return string.Compare(d.Name, logFileInfo.Directory.Root.Name, true) == 0; }).FirstOrDefault();
            if (diskInfo.FreeSpaceGB < dbLogFileSizeGb * 2) { //It's a rule in SQL Server to always have 2 x file size for moving files around
                return false;
            }

            //check db file has enough free space
            var dbFileInfo = new FileInfo(GetDBFileLocation());
            // The data file's drive is looked up the same way; if it is not listed, the check
            // fails.
            if (!diskInfoList.Exists(d => { return string.Compare(d.Name, dbFileInfo.Directory.Root.Name, true) == 0; })) {
                return false;
            }


            diskInfo = diskInfoList.Where(d => { return string.Compare(d.Name, dbFileInfo.Directory.Root.Name, true) == 0; }).FirstOrDefault();
            if (diskInfo.FreeSpaceGB < dbDataFileSizeGb * 2) { //Check again. A rule in SQL Server to always have 2 x file size for moving files around
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether [has existing role] [the specified role name].
        /// </summary>
        /// <param name="roleName">Name of the role.</param>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public static bool HasExistingRole(string roleName, string user) {
            // Membership is read from sys.database_role_members by the names of the member and the
            // role in the current database.
            string cmdText = "select 'true' [hasExistingRole]  ";
            cmdText += " from sys.database_role_members drm ";
            cmdText += " join sys.database_principals rp on (drm.role_principal_id = rp.principal_id) ";
            cmdText += " join sys.database_principals mp on (drm.member_principal_id = mp.principal_id) ";
            cmdText += " where mp.name = @user  and rp.name = @roleName";

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = cmdText;
            cmd.Parameters.Add("@user", SqlDbType.NVarChar).Value = user;
            cmd.Parameters.Add("@roleName", SqlDbType.NVarChar).Value = roleName;

            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            bool hasExistingRole = false;
            foreach (DataRow row in dt.Rows) {
                if (row["hasExistingRole"] != DBNull.Value) {
                    hasExistingRole = bool.Parse((string)row["hasExistingRole"]);
                }
            }
            return hasExistingRole;
        }
        public static bool HasExistingIndex(string indexName, string schemaName, string tableName, string indexType = "NONCLUSTERED") {
            // Primary-key indexes are excluded, and the type must match exactly. The default
            // NONCLUSTERED type means a clustered index of the same name is not found.
            string cmdText = " SELECT  'true' [hasExistingIndex] FROM  sys.indexes ind ";
            cmdText += " INNER JOIN  sys.index_columns ic ON ";
            cmdText += " ind.object_id = ic.object_id and ind.index_id = ic.index_id ";
            cmdText += " INNER JOIN  sys.columns col ON ic.object_id = col.object_id and ic.column_id = col.column_id   ";
            cmdText += " INNER JOIN  sys.tables t ON ind.object_id = t.object_id  INNER JOIN  sys.schemas s ON s.schema_id = t.schema_id   ";
            cmdText += " where ind.type_desc = @indexType and";
            cmdText += "  t.name = @tableName and";
            cmdText += "  s.name = @schemaName and ";
            cmdText += "  ind.name = @indexName and ";
            cmdText += "  ind.is_primary_key =0";
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = cmdText;
            cmd.Parameters.Add("@indexType", SqlDbType.NVarChar).Value = indexType;
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName;
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = schemaName;
            cmd.Parameters.Add("@indexName", SqlDbType.NVarChar).Value = indexName;
            bool hasExistingIndex = false;
            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                if (row["hasExistingIndex"] != DBNull.Value) {
                    hasExistingIndex = bool.Parse((string)row["hasExistingIndex"]);
                }
            }
            return hasExistingIndex;
        }
        /// <summary>
        /// Copies the non-primary-key indexes of each listed dbo table onto the table of the same
        /// name in the given schema, one table at a time.
        /// </summary>
        public static void AddIndexes(string schemaName, List<string> tbls) {
            foreach (var table in tbls) {
                TrimUtility.Execute(() => TrimCommands.CopyIndexes("dbo", schemaName, table));
            }
        }

        /// <summary>
        /// Disables all indexes.
        /// </summary>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tbls">The TBLS.</param>
        public static void DisableAllIndexes(string schemaName, List<string> tbls) {
            // Disables every non-primary-key index of each listed table. Primary-key indexes are
            // not in the list GetIndexNamesForTable returns, so they stay enabled.
            foreach (string tableName in tbls) {
                var allIndexes = GetIndexNamesForTable(schemaName, tableName);
                foreach (var index in allIndexes) {
                    DisableIndex(index.Name, schemaName, tableName);
                }
            }
        }
        /// <summary>
        /// Enables all indexes.
        /// </summary>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tbls">The TBLS.</param>
        public static void EnableAllIndexes(string schemaName, List<string> tbls) {
            // Re-enables indexes by rebuilding them. ALTER INDEX ... REBUILD is the way a disabled
            // index is brought back into use.
            foreach (string tableName in tbls) {
                var allIndexes = GetIndexNamesForTable(schemaName, tableName);
                foreach (var index in allIndexes) {
                    EnableIndex(index.Name, schemaName, tableName);
                }
            }
        }

        /// <summary>
        /// Disables all indexes.
        /// </summary>
        public static void DisableAllIndexes(string schemaName, string tableName) {
            // Single-table form of DisableAllIndexes; it uses the same index list, so primary keys
            // are left alone.
            var allIndexes = GetIndexNamesForTable(schemaName, tableName);
            foreach (var index in allIndexes) {
                DisableIndex(index.Name, schemaName, tableName);
            }
        }
        /// <summary>
        /// Enables all indexes.
        /// </summary>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tableName">Name of the table.</param>
        public static void EnableAllIndexes(string schemaName, string tableName) {
            // Single-table form of EnableAllIndexes; each non-primary-key index is rebuilt in
            // turn.
            var allIndexes = GetIndexNamesForTable(schemaName, tableName);
            foreach (var index in allIndexes) {
                EnableIndex(index.Name, schemaName, tableName);
            }
        }


        /// <summary>
        /// Disables the index.
        /// </summary>
        /// <param name="indexName">Name of the index.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tableName">Name of the table.</param>
        public static void DisableIndex(string indexName, string schemaName, string tableName) {
            // Index, schema and table names go into the DDL unbracketed.
            var sql = "ALTER INDEX {0} ON {1}.{2} DISABLE";
            sql = string.Format(sql, indexName, schemaName, tableName);
            SQLEngine.Instance.ExecuteSQL(sql);
        }

        /// <summary>
        /// Enables the index.
        /// </summary>
        /// <param name="indexName">Name of the index.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tableName">Name of the table.</param>
        public static void EnableIndex(string indexName, string schemaName, string tableName) {
            // Rebuild also re-enables a disabled index, which is why EnableAllIndexes uses it.
            var sql = "ALTER INDEX {0} ON {1}.{2} REBUILD";
            sql = string.Format(sql, indexName, schemaName, tableName);
            SQLEngine.Instance.ExecuteSQL(sql);
        }
        public static void CopyIndexes(string sourceSchemaName, string targetSchemaName, string targetTableName) {

            // Index definitions are read from the table of the same name in the source schema.
            List<IndexDTO> allSourceIndexes = GetIndexNamesForTable(sourceSchemaName, targetTableName);
            foreach (var index in allSourceIndexes) {
                List<IndexColumnDTO> columns = GetColumnInfoForIndex(index.Name, sourceSchemaName, targetTableName);
                var numColumns = columns.Count;
                // An index with no rows of column data is skipped.
                if (numColumns == 0) {
                    continue;
                }
                var colCntr = 0;
                // The existence check always asks for a NONCLUSTERED index, whatever the source
                // index's type is.
                if (!HasExistingIndex(index.Name, targetSchemaName, targetTableName, "NONCLUSTERED")) {
                    var script_NEW_Index = " CREATE {0} INDEX [{1}] on  [{2}].[{3}] (";
                    // The index type comes from type_desc, for example NONCLUSTERED, so the
                    // statement reads CREATE NONCLUSTERED INDEX [name] on [schema].[table] (.
                    script_NEW_Index = string.Format(script_NEW_Index, index.Type, index.Name, targetSchemaName, targetTableName);
                    foreach (var col in columns) {
                        colCntr++;
                        var isDescending = (" ASC ");
                        if (col.IsDescending) {
                            isDescending = (" DESC ");
                        }
                        // Each column is added with its sort direction. Two columns a ascending
                        // and b descending give ( [a] ASC , [b] DESC ), with the comma added only
                        // between columns.
                        script_NEW_Index += string.Format(" [{0}]  {1}", col.ColName, isDescending);
                        if (colCntr < numColumns) {
                            script_NEW_Index += (",");
                        }
                    }
                    script_NEW_Index += (")");
                    SQLEngine.Instance.ExecuteSQL(script_NEW_Index);

                }
            }
        }


        /// <summary>
        /// Gets the column info for index.
        /// </summary>
        /// <param name="indexName">Name of the index.</param>
        public static List<IndexColumnDTO> GetColumnInfoForIndex(string indexName, string schemaName, string tableName) {
            // Returns the columns of one named non-primary-key index, in key order, each with its
            // descending flag.
            List<IndexColumnDTO> cols = new List<IndexColumnDTO>();
            var sql = " SELECT ";
            sql += " IsDescending = ic.is_descending_key, ";
            sql += " ColumnName = col.name ";
            sql += "  FROM ";
            sql += "  sys.indexes ind ";
            sql += " INNER JOIN ";
            sql += " sys.index_columns ic ON  ind.object_id = ic.object_id and ind.index_id = ic.index_id ";
            sql += " INNER JOIN ";
            sql += "      sys.columns col ON ic.object_id = col.object_id and ic.column_id = col.column_id ";
            sql += " INNER JOIN ";
            sql += "      sys.tables t ON ind.object_id = t.object_id ";
            sql += " INNER JOIN ";
            sql += " 	 sys.schemas s ON s.schema_id = t.schema_id ";
            sql += " WHERE ";
            sql += "      ind.is_primary_key = 0 ";
            sql += "      AND s.name = @schemaName ";
            sql += "      and t.name = @tableName ";
            sql += "      and ind.name = @indexName ";
            sql += "     ORDER BY ";
            // Ordering by index_column_id keeps the column order of the source index, which
            // CopyIndexes relies on.
            sql += "     ic.index_column_id ";

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = schemaName;
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName;
            cmd.Parameters.Add("@indexName", SqlDbType.NVarChar).Value = indexName;


            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                var isDescending = Convert.ToBoolean(row["IsDescending"]);
                var columnName = Convert.ToString(row["ColumnName"]);
                cols.Add(new IndexColumnDTO(isDescending, columnName));
            }
            return cols;
        }

        /// <summary>
        /// Gets the index names for table.
        /// </summary>
        public static List<IndexDTO> GetIndexNamesForTable(string schemaName, string tableName) {
            // Lists the name and type of each non-primary-key index on one table.
            List<IndexDTO> indexList = new List<IndexDTO>();

            // DISTINCT is needed because the join to index columns gives one row per column;
            // without it a two-column index would be listed twice.
            var sql = "SELECT  distinct  IndexName =  ind.name, ";
            sql += "  IndexType = ind.type_desc ";
            sql += " FROM ";
            sql += " sys.indexes ind ";
            sql += " INNER JOIN ";
            sql += " sys.index_columns ic ON  ind.object_id = ic.object_id and ind.index_id = ic.index_id ";
            sql += " INNER JOIN ";
            sql += " sys.columns col ON ic.object_id = col.object_id and ic.column_id = col.column_id ";
            sql += " INNER JOIN ";
            sql += " sys.tables t ON ind.object_id = t.object_id ";
            sql += " INNER JOIN ";
            sql += " sys.schemas s ON s.schema_id = t.schema_id ";
            sql += " WHERE ";
            sql += " ind.is_primary_key = 0 ";
            sql += " AND s.name = @schemaName ";
            sql += " and t.name = @tableName ";

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@schemaName", SqlDbType.NVarChar).Value = schemaName;
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName;

            DataTable dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows) {
                var indexName = Convert.ToString(row["IndexName"].ToString());
                var indexType = Convert.ToString(row["IndexType"].ToString());
                indexList.Add(new IndexDTO(indexName, indexType));
            }

            return indexList;
        }

   

        /// <summary>
        /// Rebuilds the indexes.
        /// </summary>
        public static void RebuildIndexes() {

            // Produces one maintenance statement per fragmented index. From 5 to 30 percent
            // fragmentation, both ends included, the index is reorganized; above 30 percent it is
            // rebuilt offline. For example, 12 percent gives REORGANIZE and 45 percent gives
            // REBUILD.
            var sql = "  SELECT  case when DPS.AVG_FRAGMENTATION_IN_PERCENT between 5 and 30 ";
            sql += "  then  'ALTER INDEX ' + SI.NAME + ' ON ' + s.name + '.'+ OBJECT_NAME(DPS.OBJECT_ID) + ' REORGANIZE;'  when DPS.AVG_FRAGMENTATION_IN_PERCENT > 30 then ";
            sql += "  'ALTER INDEX ' + SI.NAME  + ' ON  ' + s.name +'.'+OBJECT_NAME(DPS.OBJECT_ID) + ' REBUILD with(ONLINE=OFF);'   ";
            sql += " end [sql_command]  ";
            sql += "  FROM sys.dm_db_index_physical_stats (DB_ID(), NULL, NULL , NULL, NULL) DPS ";
            sql += " INNER JOIN sysindexes SI  ON DPS.OBJECT_ID = SI.ID ";
            sql += " INNER JOIN  sys.tables t ON SI.ID  = t.object_id  ";
            sql += " INNER JOIN  sys.schemas s ON s.schema_id = t.schema_id  ";
            // The WHERE clause keeps only fragmentation of 5 percent or more, so every row gets a
            // statement, and the most fragmented indexes are handled first.
            sql += " AND DPS.INDEX_ID = SI.INDID  where DPS.AVG_FRAGMENTATION_IN_PERCENT >= 5  ORDER BY DPS.avg_fragmentation_in_percent DESC  ";
            DataTable dt = SQLEngine.Instance.ExecuteSQL(sql);
            foreach (DataRow row in dt.Rows) {
                // A failing statement is ignored, and the loop goes on to the next index.
                try {
                    var sqlcommand = Convert.ToString(row["sql_command"].ToString());
                    // A NULL command reads as an empty string and is skipped.
                    if (sqlcommand == string.Empty) {
                        continue;
                    }
                    SQLEngine.Instance.ExecuteSQL(sqlcommand, true);
                } catch { }

            }
        }
        /// <summary>
        /// Updates the partition table record.
        /// </summary>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="testTimeStart">The test time start.</param>
        /// <param name="testTimeEnd">The test time end.</param>
        public static void UpdatePartitionTableRecord(string schemaName, DateTime testTimeStart, DateTime testTimeEnd) {

            // Sets the test-time span on the schema's TORRELIXTestRecord partition row, then
            // writes the same values into the create-time columns of its APOCDMAuditTrail row.
            var sql = string.Empty;
            SqlCommand cmd = new SqlCommand();
            sql = "UPDATE [IVISDM].[dbo].[APOCDMTablePartition] ";
            sql += " SET ";
            sql += " TestTimeStart =  @testTimeStart,";
            sql += " TestTimeEnd  =  @testTimeEnd ";
            // Only rows of this schema for TORRELIXTestRecord change; other tables' partition rows
            // keep their values.
            sql += " WHERE SchemaName = @schemaName and TableName = 'TORRELIXTestRecord' ";
            cmd.Parameters.Add("@testTimeStart", SqlDbType.DateTime2).Value = testTimeStart;
            cmd.Parameters.Add("@testTimeEnd", SqlDbType.DateTime2).Value = testTimeEnd;
            cmd.Parameters.Add("@schemaName", SqlDbType.VarChar, 100).Value = schemaName;
            cmd.CommandText = sql;
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);

            //=============  Same for Audit Trail
            sql = "UPDATE [IVISDM].[dbo].[APOCDMTablePartition] ";
            sql += " SET ";
            sql += " CreateTimeStart =  @testTimeStart,";
            sql += " CreateTimeEnd  =  @testTimeEnd ";
            sql += " WHERE SchemaName = @schemaName and TableName = 'APOCDMAuditTrail' ";
            // The same command and parameters are reused, so the audit row gets exactly the same
            // start and end values as the test-record row.
            cmd.CommandText = sql;
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);
        }

        /// <summary>
        /// Shrinks datafile and transactionfile for database ivisdm.
        /// </summary>
        public static void DBShrink() {
            var dbName = "IVISDM";
            var logFileName = "IVISDM_log";
            // Recovery is switched to SIMPLE first, so the inactive part of the log can be
            // truncated before the shrink.
            var sql = string.Format("ALTER DATABASE {0} SET RECOVERY SIMPLE WITH NO_WAIT", dbName);
            SQLEngine.Instance.ExecuteSQL(sql, false);
            // TRUNCATEONLY releases free space at the end of the file without moving data pages;
            // the logical log file name is fixed here.
            sql = string.Format("DBCC SHRINKFILE('{0}', 0, TRUNCATEONLY)", logFileName);
            SQLEngine.Instance.ExecuteSQL(sql, false);
            // The data file is shrunk the same way, using the database name as its logical file
            // name.
            sql = string.Format("DBCC SHRINKFILE('{0}', 0, TRUNCATEONLY)", dbName);
            SQLEngine.Instance.ExecuteSQL(sql, false);
            // Recovery is set back to FULL at the end. If an earlier step throws, this line is
            // never reached and the database stays in SIMPLE.
            sql = string.Format("ALTER DATABASE {0} SET RECOVERY FULL WITH NO_WAIT", dbName);
            SQLEngine.Instance.ExecuteSQL(sql, false);

        }

    }
}
