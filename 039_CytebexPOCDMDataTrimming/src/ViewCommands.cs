/*
 * Copies view definitions from the base database into numbered "IVISDM<n>" schemas, rewriting the
 * view and table names so each copy reads that schema's own tables. It also builds UNION ALL views
 * that join a schema's view with the main, previous or every other schema's view of the same name.
 * Created views can be recorded as rows in the APOCDMPartitionView table. Every create first
 * checks HasExistingView and then loads the source text with GetViewDefinition. A view is logged
 * only when GetTablePartitionPkid finds a row in APOCDMTablePartition for the schema and table.
 * All database work goes through the shared SQLEngine.Instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Cytebex.POC.DM.DataTrimming
{
    /// <summary>
    /// Static helpers only; the class holds no state of its own, so the database is the only thing
    /// shared between calls.
    /// </summary>
    public class ViewCommands
    {
        #region get view

        /// <summary>
        /// Reads the stored CREATE text of a view from sys.sql_modules; object_id resolves the name
        /// in whichever database the engine's connection points at, and the type 'V' filter ignores
        /// tables or procedures of the same name. Returns the first non-null definition, or an
        /// empty string when no such view exists, which the Create_V_* methods treat as "nothing to
        /// copy".
        /// </summary>
        public static string GetViewDefinition(string viewName)
        {
            var sql = @"select definition
                          from sys.objects   o 
                          join sys.sql_modules m
                            on m.object_id = o.object_id
                        where o.object_id = object_id( @viewName)
                           and o.type      = 'V'";
            var cmd = new SqlCommand();
            cmd.CommandText = sql;
            // The name is passed as a parameter rather than formatted into the text, so it is only
            // ever compared as a value.
            cmd.Parameters.Add("@viewName", SqlDbType.NVarChar).Value = viewName;
            var dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows)
            {
                if (row["definition"] != DBNull.Value)
                {
                    return Convert.ToString(row["definition"]);
                }
            }
            return string.Empty;
        }

        #endregion get view

        #region check view

        /// <summary>
        /// INFORMATION_SCHEMA.TABLES lists views only for the current database, so targetDB must
        /// equal that database's name for any row to match. The query returns the literal 'true'
        /// once per match, and no rows means the view is absent.
        /// </summary>
        public static bool HasExistingView(string targetSchema, string targetDB, string viewName)
        {
            var sql = @"SELECT 'true' [hasExistingView] 
                        FROM INFORMATION_SCHEMA.TABLES 
                        WHERE table_schema = @targetSchema and table_catalog= @targetDB and table_type = 'VIEW'
                        and table_name = @view_name ";

            var cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@targetSchema", SqlDbType.NVarChar).Value = targetSchema;
            cmd.Parameters.Add("@targetDB", SqlDbType.NVarChar).Value = targetDB;
            cmd.Parameters.Add("@view_name", SqlDbType.NVarChar).Value = viewName;

            // Stays false when the query returns zero rows.
            bool hasExistingView = false;
            var dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows)
            {
                if (row["hasExistingView"] != DBNull.Value)
                {
                    // The column always holds the literal 'true' from the SELECT, so bool.Parse
                    // sees only that value.
                    hasExistingView = bool.Parse((string)row["hasExistingView"]);
                }
            }

            return hasExistingView;
        }

        #endregion check view

        #region drop view

        /// <summary>
        /// Object names cannot be sent as parameters, so schema and view are formatted into the
        /// statement as given, without brackets; callers pass plain names split from logged
        /// entries.
        /// </summary>
        public static void DropView(string targetSchema, string viewName)
        {
            var sql = string.Format("DROP VIEW {0}.{1}", targetSchema, viewName);
            SQLEngine.Instance.ExecuteSQL(sql, true);
        }

        #endregion drop view

        #region view partition log

        /// <summary>
        /// Returns the key of one APOCDMTablePartition row for the schema and table. TOP 1 with no
        /// ORDER BY means any matching row when several exist. Null means the table is not
        /// registered for that schema, and every logging method then skips its insert.
        /// </summary>
        public static int? GetTablePartitionPkid(string schemaName, string tableName)
        {
            var sql = @"SELECT top 1 tablePartitionPkid FROM [dbo].[APOCDMTablePartition] 
                        WHERE schemaName = @targetSchema and tableName= @tableName";

            var cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@targetSchema", SqlDbType.NVarChar).Value = schemaName;
            cmd.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = tableName;
            var dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);
            foreach (DataRow row in dt.Rows)
            {
                if (row["tablePartitionPkid"] != DBNull.Value)
                {
                    return Convert.ToInt32(row["tablePartitionPkid"]);
                }
            }
            return null;
        }

        #endregion view partition log

        #region get/delete logged view

        /// <summary>
        /// delete current schema entry first
        /// </summary>
        /// <param name="viewName"></param>
        public static void DeleteEntryFromPartitionView(string viewName)
        {
            // The three-part name reaches the IVISDM database's log table whatever database the
            // connection is on. Every row whose Name equals the argument exactly is removed, so
            // the caller must pass the name in the form it was stored.
            string sql = "delete from [IVISDM].[dbo].[APOCDMPartitionView] where Name = @viewName ";
            var cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@viewName", SqlDbType.NVarChar).Value = viewName;
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);
        }

        /// <summary>
        /// Collects the Name of each logged view ending in "_0", which is the suffix
        /// Create_UnionView_WithMain gives the views it creates. Delete_Existing_UnionView_WithMain
        /// uses this list.
        /// </summary>
        public static List<string> GetAll_UnionView_WithMain()
        {
            var viewsContainCurrentSchema = new List<string>();

            // The "_" is bracketed so LIKE matches it literally, so only names ending in "_0" match.
            var sql = "select name from [IVISDM].[dbo].[APOCDMPartitionView] where Name like '%[_]0' ";
            SQLEngine.Instance.ExecuteSQL(sql, true);

            var dt = SQLEngine.Instance.ExecuteSQL(sql);

            foreach (DataRow row in dt.Rows)
            {
                // A null Name becomes an empty string through DBNull's ToString.
                var viewName = row["name"].ToString();
                viewsContainCurrentSchema.Add(viewName);
            }
            return viewsContainCurrentSchema;
        }

        #endregion get/delete logged view

        #region log partition view

        /// <summary>
        /// Records an existing view in the log without creating it. The bare "IVISDM" schema is
        /// skipped: only a schema with something after the prefix, such as "IVISDM3", is logged,
        /// and only when tableName has a partition row for it.
        /// </summary>
        public static void LogPartitionView(string targetSchema, string funcType, string tableName, string viewName, string viewType)
        {
            // Replace strips every "IVISDM" in the string, not just a prefix; for example
            // "IVISDM3" leaves "3" and "IVISDM" leaves "", which ends the method.
            var schemaNum = targetSchema.Replace("IVISDM", "").Trim();
            if (schemaNum == string.Empty)
            {
                return;
            }

            // The bracketed "[schema].[view]" form is the same shape GetPartitionViewId searches
            // for, so later union rows can point back at this entry.
            var fullViewName = string.Format("[{0}].[{1}]", targetSchema, viewName);

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, fullViewName, funcType, viewType, null);
        }

        /// <summary>
        /// Same as LogPartitionView with the view fixed to DM_V_PatientTestRecord, the partition
        /// looked up on apoctestrecord, and type "S".
        /// </summary>
        public static void LogPartitionView_PatientTestRecord(string targetSchema, string funcType)
        {
            var tableName = "apoctestrecord";
            var schemaNum = targetSchema.Replace("IVISDM", "").Trim();
            if (schemaNum == string.Empty)
            {
                return;
            }
            var fullViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_PatientTestRecord");

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, fullViewName, funcType, "S", null);
        }

        /// <summary>
        /// Makes a schema-local copy of DM_V_PatientTestRecord: skip if it already exists, fetch
        /// the source text, drop "[dbo]." qualifiers, point the CREATE at
        /// "[targetSchema].[DM_V_PatientTestRecord]", qualify apoctestrecord with the schema, then
        /// run the text. This method does not log; funcType is not read here.
        /// </summary>
        public static void Create_V_PatientTestRecord(string targetSchema, string funcType)
        {
            var tableName = "apoctestrecord";
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_PatientTestRecord"))
            {
                return;
            }

            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_PatientTestRecord");

            var viewDefinition = GetViewDefinition("DM_V_PatientTestRecord");

            if (viewDefinition == string.Empty)
            {
                return;
            }
            // This must come before the name swap: "[dbo].[DM_V_PatientTestRecord]" first becomes
            // "[DM_V_PatientTestRecord]", so the next step yields
            // "[IVISDM3].[DM_V_PatientTestRecord]" rather than keeping a dbo prefix in front.
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            // The bracketed form is tried first so its brackets are replaced along with the name.
            // The bare form is used only when no bracketed occurrence exists. Replace rewrites
            // every occurrence in the text, not only the one in CREATE VIEW.
            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_PatientTestRecord"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_PatientTestRecord"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_PatientTestRecord"), createViewName);

            // string.Replace is ordinal and case-sensitive, so only occurrences spelled exactly
            // "apoctestrecord" are qualified; for example "from apoctestrecord t" becomes "from
            // IVISDM3.apoctestrecord t".
            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));

            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);
        }

        /// <summary>
        /// Logs DM_V_QCCRecord with type "S". It uses the apoctestrecord partition and has the same
        /// bare-"IVISDM" guard as LogPartitionView.
        /// </summary>
        public static void LogPartitionView_QCCRecord(string targetSchema, string funcType)
        {
            string fullViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_QCCRecord");
            string tableName = "apoctestrecord";

            var schemaNum = targetSchema.Replace("IVISDM", "").Trim();
            if (schemaNum == string.Empty)
            {
                return;
            }

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }

            Insert_PartitionViewRecord(tablePartitionPkid.Value, fullViewName, funcType, "S", null);
        }

        /// <summary>
        /// Logs DM_V_QCRecord with type "S". There is no bare-schema guard here, so only the
        /// apoctestrecord partition lookup decides whether a row is written.
        /// </summary>
        public static void LogPartitionView_QCRecord(string targetSchema, string funcType)
        {
            var tableName = "apoctestrecord";
            var viewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_QCRecord");
            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, viewName, funcType, "S", null);
        }

        /// <summary>
        /// Logs DM_V_DataLogRecord with type "S" when apoctestrecord has a partition row for the
        /// schema.
        /// </summary>
        public static void LogPartitionView_DataLogRecord(string targetSchema, string funcType)
        {
            var fullViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_DataLogRecord");
            var tableName = "apoctestrecord";

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, fullViewName, funcType, "S", null);
        }

        /// <summary>
        /// Logs DM_V_AuditTrail with type "S", gated on the apoctestrecord partition rather than on
        /// the audit-trail table this view is built from.
        /// </summary>
        public static void LogPartitionView_AuditTrail(string targetSchema, string funcType)
        {
            var fullViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_AuditTrail");
            var tableName = "apoctestrecord";

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, fullViewName, funcType, "S", null);
        }

        #endregion log partition view

        #region create view (record)

        /// <summary>
        /// Copies DM_V_QCCRecord into the schema by the same rewrite steps as
        /// Create_V_PatientTestRecord, qualifying apoctestrecord. It does not log.
        /// </summary>
        public static void Create_V_QCCRecord(string targetSchema, string funcType)
        {
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_QCCRecord"))
            {
                return;
            }

            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_QCCRecord");

            var viewDefinition = GetViewDefinition("DM_V_QCCRecord");

            if (viewDefinition == string.Empty)
            {
                return;
            }
            string tableName = "apoctestrecord";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_QCCRecord"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_QCCRecord"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_QCCRecord"), createViewName);

            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));

            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);
        }

        /// <summary>
        /// Copies DM_V_QCRecord into the schema with apoctestrecord qualified. It does not log.
        /// </summary>
        public static void Create_V_QCRecord(string targetSchema, string funcType)
        {
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_QCRecord"))
            {
                return;
            }
            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_QCRecord");
            var viewDefinition = GetViewDefinition("DM_V_QCRecord");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            string tableName = "apoctestrecord";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_QCRecord"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_QCRecord"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_QCRecord"), createViewName);

            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));

            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);
        }

        /// <summary>
        /// Copies DM_V_DataLogRecord into the schema and then logs it with type "S" under the
        /// apoctestrecord partition. The log step runs only after the create statement has been
        /// issued.
        /// </summary>
        public static void Create_V_DataLogRecord(string targetSchema, string funcType)
        {
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_DataLogRecord"))
            {
                return;
            }

            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_DataLogRecord");
            var viewDefinition = GetViewDefinition("DM_V_DataLogRecord");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            string tableName = "apoctestrecord";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_DataLogRecord"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_DataLogRecord"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_DataLogRecord"), createViewName);

            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);
            // The view is created even when this lookup returns null; only the log row depends on
            // a registered partition.
            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);
            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, createViewName, funcType, "S", null);
        }

        /// <summary>
        /// Copies DM_V_AuditTrail, qualifying apocdmaudittrail instead of apoctestrecord. No log
        /// row is written here.
        /// </summary>
        public static void Create_V_AuditTrail(string targetSchema, string funcType)
        {
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_AuditTrail"))
            {
                return;
            }

            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_AuditTrail");
            var viewDefinition = GetViewDefinition("DM_V_AuditTrail");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            var tableName = "apocdmaudittrail";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_AuditTrail"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_AuditTrail"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_AuditTrail"), createViewName);

            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));

            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);
        }

        #endregion create view (record)

        #region create view (test profile)

        /// <summary>
        /// Copies DM_V_TestItem, qualifying apoctestitem. It does not log.
        /// </summary>
        public static void Create_V_TestItem(string targetSchema, string funcType)
        {
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_TestItem"))
            {
                return;
            }

            string createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_TestItem");

            string viewDefinition = GetViewDefinition("DM_V_TestItem");

            if (viewDefinition == string.Empty)
            {
                return;
            }
            string tableName = "apoctestitem";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_TestItem"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_TestItem"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_TestItem"), createViewName);

            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);
        }

        /// <summary>
        /// Copies DM_V_TestAnnotation, qualifying TORRELIXTestAnnotation. It does not log.
        /// </summary>
        public static void Create_V_TestAnnotation(string targetSchema, string funcType)
        {
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_TestAnnotation"))
            {
                return;
            }
            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_TestAnnotation");
            var viewDefinition = GetViewDefinition("DM_V_TestAnnotation");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            var tableName = "TORRELIXTestAnnotation";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_TestAnnotation"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_TestAnnotation"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_TestAnnotation"), createViewName);
            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);
        }

        #endregion create view (test profile)

        #region create view (related to VC 1.0)

        /// <summary>
        /// Copies DM_V_CriticalNotification and logs it with type "S". The partition is looked up
        /// on APOCDMCriticalNotification, so that table must itself be registered for the schema.
        /// </summary>
        public static void Create_V_CriticalNotification(string targetSchema, string funcType)
        {
            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_CriticalNotification");
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_CriticalNotification"))
            {
                return;
            }
            var viewDefinition = GetViewDefinition("DM_V_CriticalNotification");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            var tableName = "APOCDMCriticalNotification";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_CriticalNotification"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_CriticalNotification"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_CriticalNotification"), createViewName);
            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);
            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, createViewName, funcType, "S", null);
        }

        /// <summary>
        /// Copies DM_V_RepeatRecordSet and logs it with type "S", gated on a partition row for
        /// TORRELIXRepeatRecordSet.
        /// </summary>
        public static void Create_V_RepeatRecordSet(string targetSchema, string funcType)
        {
            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_RepeatRecordSet");
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_RepeatRecordSet"))
            {
                return;
            }
            var viewDefinition = GetViewDefinition("DM_V_RepeatRecordSet");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            var tableName = "TORRELIXRepeatRecordSet";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_RepeatRecordSet"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_RepeatRecordSet"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_RepeatRecordSet"), createViewName);
            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);
            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, createViewName, funcType, "S", null);
        }

        /// <summary>
        /// Copies DM_V_TestRecordFlag, which reads two tables, so both names are qualified. The log
        /// is gated on the TORRELIXTestRecordFlag partition, not apoctestrecord.
        /// </summary>
        public static void Create_V_TestRecordFlag(string targetSchema, string funcType)
        {
            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_TestRecordFlag");
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_TestRecordFlag"))
            {
                return;
            }
            var viewDefinition = GetViewDefinition("DM_V_TestRecordFlag");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            var tableName = "TORRELIXTestRecordFlag";
            var tableName2 = "apoctestrecord";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_TestRecordFlag"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_TestRecordFlag"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_TestRecordFlag"), createViewName);
            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            // tableName2 is replaced after tableName; because "TORRELIXTestRecordFlag" differs in case
            // from "apoctestrecord", the first replacement's output is not hit again.
            viewDefinition = viewDefinition.Replace(tableName2, string.Format("{0}.{1}", targetSchema, tableName2));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, createViewName, funcType, "S", null);
        }

        /// <summary>
        /// Copies DM_V_ExtraItem and logs it with type "S" when TORRELIXExtraItem has a partition
        /// row for the schema.
        /// </summary>
        public static void Create_V_ExtraItem(string targetSchema, string funcType)
        {
            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_ExtraItem");
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_ExtraItem"))
            {
                return;
            }
            var viewDefinition = GetViewDefinition("DM_V_ExtraItem");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            var tableName = "TORRELIXExtraItem";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_ExtraItem"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_ExtraItem"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_ExtraItem"), createViewName);
            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);
            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, createViewName, funcType, "S", null);
        }

        /// <summary>
        /// Copies DM_V_RecordTransfer and logs it with type "S" when TORRELIXRecordTransfer has a
        /// partition row.
        /// </summary>
        public static void Create_V_RecordTransfer(string targetSchema, string funcType)
        {
            if (HasExistingView(targetSchema, "IVISDM", "DM_V_RecordTransfer"))
            {
                return;
            }
            var createViewName = string.Format("[{0}].[{1}]", targetSchema, "DM_V_RecordTransfer");
            var viewDefinition = GetViewDefinition("DM_V_RecordTransfer");
            if (viewDefinition == string.Empty)
            {
                return;
            }
            var tableName = "TORRELIXRecordTransfer";
            viewDefinition = viewDefinition.Replace("[dbo].", "");

            viewDefinition = viewDefinition.Contains(string.Format("[{0}]", "DM_V_RecordTransfer"))
                                    ? viewDefinition.Replace(string.Format("[{0}]", "DM_V_RecordTransfer"), createViewName)
                                : viewDefinition.Replace(string.Format("{0}", "DM_V_RecordTransfer"), createViewName);
            viewDefinition = viewDefinition.Replace(tableName, string.Format("{0}.{1}", targetSchema, tableName));
            SQLEngine.Instance.ExecuteSQL(viewDefinition, true);

            var tablePartitionPkid = GetTablePartitionPkid(targetSchema, tableName);
            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            Insert_PartitionViewRecord(tablePartitionPkid.Value, createViewName, funcType, "S", null);
        }

        #endregion create view (related to VC 1.0)

        #region general helpers

        /// <summary>
        /// Returns the number of the schema just before currentSchema, or 0 when there is none. For
        /// example, "IVISDM5" gives 5, then 4, then checks "IVISDM4"; it returns 4 if
        /// TrimCommands.HasExistingSchema finds it and 0 otherwise. Callers treat any value of 0 or
        /// below as "no previous schema".
        /// </summary>
        public static int GetPreviousSchemaNum(string currentSchema)
        {
            var schemaNum = currentSchema.Replace("IVISDM", "").Trim();
            if (schemaNum == string.Empty)
            {
                return 0;
            }

            int parsedInt = -1;
            // TryParse overwrites the initial -1: it writes the number on success and 0 on
            // failure, so a non-numeric remainder makes the candidate "IVISDM-1".
            int.TryParse(schemaNum, out parsedInt);
            var previousSchemaNum = parsedInt - 1;
            var thePreviousSchema = string.Format("{0}{1}", "IVISDM", previousSchemaNum);
            if (TrimCommands.HasExistingSchema(thePreviousSchema, "IVISDM"))
            {
                return previousSchemaNum;
            }
            return 0;
        }

        /// <summary>
        /// Drops every logged "_0" union view that still exists and removes its log row. A logged
        /// name whose view is already gone keeps its row.
        /// </summary>
        public static void Delete_Existing_UnionView_WithMain()
        {
            var viewsContainCurrentSchema = GetAll_UnionView_WithMain();
            foreach (var viewName in viewsContainCurrentSchema)
            {
                // Splits at the first "." into schema and view, so every logged name must contain
                // a dot. A stored "IVISDM3.DM_V_QCRecord3_0" gives schema "IVISDM3" and view
                // "DM_V_QCRecord3_0".
                var schema = viewName.Substring(0, viewName.IndexOf("."));
                var pureName = viewName.Substring(viewName.IndexOf(".") + 1, viewName.Length - (viewName.IndexOf(".") + 1));
                if (HasExistingView(schema, "IVISDM", pureName))
                {
                    // The drop comes before the log delete, and the full dotted name is used for
                    // the delete because that is the exact stored Name.
                    DropView(schema, pureName);
                    DeleteEntryFromPartitionView(viewName);
                }
            }
        }

        /// <summary>
        /// Creates a view joining mainSchema's and currentSchema's copies of viewName, then logs it
        /// with type "J". For example, "IVISDM3", "dbo" and "DM_V_QCRecord" produce
        /// "IVISDM3.DM_V_QCRecord3_0" as select * from [dbo].[DM_V_QCRecord] union all select *
        /// from [IVISDM3].[DM_V_QCRecord]. Both sides use select *, so their columns must line up
        /// for the CREATE to succeed.
        /// </summary>
        public static void Create_UnionView_WithMain(string currentSchema, string mainSchema, string viewName, string funcType)
        {
            var schemaNum = currentSchema.Replace("IVISDM", "").Trim();
            if (schemaNum == string.Empty)
            {
                return;
            }

            int parsedInt = -1;
            int.TryParse(schemaNum, out parsedInt);
            if (parsedInt == -1)
            {
                return;
            }
            // set view schema
            var unionViewName = string.Format("{0}.{1}{2}_{3}", currentSchema, viewName, parsedInt, "0");

            var sql = "create view {0}  as";
            sql += " select * from [{1}].[{2}] ";
            sql += " union all ";
            sql += " select * from [{3}].[{4}] ";
            sql = string.Format(sql, unionViewName, mainSchema, viewName, currentSchema, viewName);

            SQLEngine.Instance.ExecuteSQL(sql, true);

            var tablePartitionPkid = GetTablePartitionPkid(currentSchema, "apoctestrecord");

            if (!tablePartitionPkid.HasValue)
            {
                return;
            }
            // Links the union row to the logged "[IVISDM3].[DM_V_QCRecord]" entry. The link is
            // null when that view was never logged.
            var rangeStartViewPkid = GetPartitionViewId(currentSchema, viewName);
            Insert_PartitionViewRecord(tablePartitionPkid.Value, unionViewName, funcType, "J", rangeStartViewPkid);
        }

        /// <summary>
        /// Writes the log row for the previous-to-current union view without creating it. For
        /// "IVISDM5" with "IVISDM4" present, the row is named "IVISDM5.DM_V_X4_5" and links to the
        /// logged "[IVISDM4].[DM_V_X]" entry. It is skipped when there is no previous schema or no
        /// apoctestrecord partition.
        /// </summary>
        public static void LogUnionView(string currentSchema, string funcType, string viewName, string viewType)
        {
            var schemaNum = currentSchema.Replace("IVISDM", "").Trim();
            var prerviousSchemaName = "dbo";
            if (schemaNum == string.Empty)
            {
                return;
            }
            int parsedInt = -1;
            int.TryParse(schemaNum, out parsedInt);
            if (parsedInt == -1)
            {
                return;
            }
            var previousSchemaNum = GetPreviousSchemaNum(currentSchema);
            if (previousSchemaNum <= 0)
            {
                return;
            }
            var tablePartitionPkid = GetTablePartitionPkid(currentSchema, "apoctestrecord");
            if (!tablePartitionPkid.HasValue)
            {
                return;
            }

            prerviousSchemaName = string.Format("{0}{1}", "IVISDM", previousSchemaNum);
            // Builds the same name that Create_UnionView gives the view, so the log row and the
            // view match.
            var viewNameFull = string.Format("{0}.{1}{2}_{3}", currentSchema, viewName, previousSchemaNum, parsedInt);

            var rangeStartViewPkid = GetPartitionViewId(prerviousSchemaName, viewName);
            Insert_PartitionViewRecord(tablePartitionPkid.Value, viewNameFull, funcType, viewType, rangeStartViewPkid);
        }

        /// <summary>
        /// Creates "currentSchema.viewName&lt;prev&gt;_&lt;cur&gt;" as the previous schema's view
        /// union all the current schema's. For example, "IVISDM5" with "IVISDM4" present gives
        /// "IVISDM5.DM_V_X4_5". It does nothing when there is no previous schema or when the union
        /// view already exists, and it does not log; LogUnionView writes the matching row.
        /// </summary>
        public static void Create_UnionView(string currentSchema, string viewName, string funcType)
        {
            var schemaNum = currentSchema.Replace("IVISDM", "").Trim();
            var prerviousSchemaName = "dbo";
            if (schemaNum == string.Empty)
            {
                return;
            }
            int parsedInt = -1;
            int.TryParse(schemaNum, out parsedInt);
            if (parsedInt == -1)
            {
                return;
            }
            var previousSchemaNum = GetPreviousSchemaNum(currentSchema);
            if (previousSchemaNum <= 0)
            {
                return;
            }
            prerviousSchemaName = string.Format("{0}{1}", "IVISDM", previousSchemaNum);
            var viewNameFull = string.Format("{0}.{1}{2}_{3}", currentSchema, viewName, previousSchemaNum, parsedInt);
            var viewNamePure = string.Format("{0}{1}_{2}", viewName, previousSchemaNum, parsedInt);

            // check if has existing union view for previous and current schema
            if (HasExistingView(currentSchema, "IVISDM", viewNamePure))
            {
                return;
            }
            var sql = "create view {0}  as";
            sql += " select * from [{1}].[{2}] ";
            sql += " union all ";
            sql += " select * from [{3}].[{4}] ";
            sql = string.Format(sql, viewNameFull, prerviousSchemaName, viewName, currentSchema, viewName);

            SQLEngine.Instance.ExecuteSQL(sql, true);
        }

        /// <summary>
        /// Finds the log key of a single-schema view by its bracketed name "[schema].[view]", the
        /// form LogPartitionView and the Create_V_* methods store. Returns the first row found, or
        /// null when none matches.
        /// </summary>
        public static int? GetPartitionViewId(string schema, string viewName)
        {
            var viewIdentSql = "select top 1 PartitionViewsPKID from [IVISDM].[dbo].[APOCDMPartitionView] where Name = @name ";
            var cmd = new SqlCommand();
            cmd.CommandText = viewIdentSql;
            cmd.Parameters.Add("@name", SqlDbType.NVarChar).Value = string.Format("[{0}].[{1}]", schema, viewName);
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);

            var dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);

            foreach (DataRow row in dt.Rows)
            {
                return Convert.ToInt32(row["PartitionViewsPKID"].ToString());
            }
            return null;
        }

        /// <summary>
        /// Rebuilds viewNameAll in currentSchema as the dbo view union all every other schema's
        /// copy of viewName. The old view is dropped first so the new CREATE does not collide with
        /// it.
        /// </summary>
        public static void Create_UnionView_All(string currentSchema, string targetDb, string viewName, string viewNameAll)
        {
            if (HasExistingView(currentSchema, targetDb, viewNameAll))
            {
                DropView(currentSchema, viewNameAll);
            }

            var viewsContainCurrentSchema = GetAllPartitionViews(viewName);
            var viewCreateSql = string.Format(" CREATE VIEW [{0}].[{1}] AS ", currentSchema, viewNameAll);
            var ct = 0;
            // 1) exclude current schema, i.e. schema has been dropped,
            // 2) exclude union view (viewName_0, Name_schemaNum_0)
            var viewsNotContainCurrentSchema = viewsContainCurrentSchema.Where(t => (
                    (String.Compare(t.Key, currentSchema, true) != 0)
                        && (string.Compare(t.Value, viewName, true) == 0)
                    ));
            // The drop above has already run, so when no other schema holds the view, no view
            // named viewNameAll is left afterwards.
            if (viewsNotContainCurrentSchema.Count() == 0)
            {
                return;
            }

            // The dbo SELECT always comes first and ends in "union all", so at least one schema
            // SELECT must follow, which the empty check above ensures.
            viewCreateSql += string.Format(" SELECT * FROM [dbo].[{0}] union all ", viewName);
            foreach (var kv in viewsNotContainCurrentSchema)
            {
                ct = ct + 1;
                viewCreateSql += string.Format(" SELECT * FROM [{0}].[{1}] ", kv.Key, kv.Value);
                // UNION ALL is added between entries but not after the last one. Count() re-runs
                // the filter over the unchanged dictionary, so it stays the same for the whole
                // loop.
                if (ct < viewsNotContainCurrentSchema.Count())
                {
                    viewCreateSql += " UNION ALL ";
                }
            }
            SQLEngine.Instance.ExecuteSQL(viewCreateSql, true);
        }

        /// <summary>
        /// Maps each schema to a view whose name starts with viewName and has no "_" left after
        /// viewName is removed. Because the map is keyed by schema, a later row for the same schema
        /// overwrites an earlier one.
        /// </summary>
        public static Dictionary<string, string> GetAllPartitionViews(string viewName)
        {
            var viewsContainCurrentSchema = new Dictionary<string, string>();

            var sql = "SELECT table_schema, table_name FROM INFORMATION_SCHEMA.TABLES ";
            // In LIKE, any "_" inside viewName matches any single character, so the database may
            // return more names than an exact prefix would.
            sql += " WHERE TABLE_TYPE = 'VIEW'  and table_name like @viewName + '%' ";
            var cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@viewName", SqlDbType.NVarChar).Value = viewName;
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);
            var dt = SQLEngine.Instance.ExecuteSQLCmd(cmd);

            foreach (DataRow row in dt.Rows)
            {
                var table_schema = row["table_schema"].ToString();
                var table_name = row["table_name"].ToString();

                // Drops union views. For example, "DM_V_QCRecord4_5" minus "DM_V_QCRecord" leaves
                // "4_5", which contains "_", while the plain "DM_V_QCRecord" leaves "" and is
                // kept. Replace is case-sensitive here.
                if (!table_name.Replace(viewName, string.Empty).Contains(Convert.ToChar("_")))
                {
                    viewsContainCurrentSchema[table_schema] = table_name;
                }
            }
            return viewsContainCurrentSchema;
        }

        /// <summary>
        /// Appends one row to the IVISDM log table for a view. The Create_V_* and
        /// LogPartitionView_* methods pass type "S" with a null range start;
        /// Create_UnionView_WithMain passes "J" with the key of the single-schema entry.
        /// </summary>
        public static void Insert_PartitionViewRecord(int tablePartitionPkid, string viewName, string funcType, string viewType, int? rangeStartViewPkid)
        {
            string sql = string.Empty;
            var cmd = new SqlCommand();
            sql = "INSERT INTO [IVISDM].[dbo].[APOCDMPartitionView](tablePartitionPkid, FunctionName, Name, Type, RangeStartViewPkid, CreateTime, SequenceNum) ";
            sql += "values(@tablePartitionPkid, @functionName, @viewName, @type, @rangeStartViewPkid, @createTime, @sequenceNum)";

            cmd.Parameters.Add("@tablePartitionPkid", SqlDbType.BigInt).Value = tablePartitionPkid;
            cmd.Parameters.Add("@functionName", SqlDbType.VarChar, 50).Value = funcType.ToString();
            cmd.Parameters.Add("@viewName", SqlDbType.VarChar, 100).Value = viewName.ToString();
            cmd.Parameters.Add("@type", SqlDbType.VarChar, 40).Value = viewType;
            // AddWithValue is used so a null range start can be sent as DBNull; a non-null value
            // goes as an int.
            cmd.Parameters.AddWithValue("@rangeStartViewPkid", rangeStartViewPkid ?? (object)DBNull.Value);
            // Records local time with its offset, taken when the command is built.
            cmd.Parameters.Add("@createTime", SqlDbType.DateTimeOffset).Value = DateTimeOffset.Now;
            // A new GUID per insert, so two log rows for the same view still differ in
            // SequenceNum.
            cmd.Parameters.Add("@sequenceNum", SqlDbType.UniqueIdentifier).Value = Guid.NewGuid();

            cmd.CommandText = sql;
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);
        }

        #endregion general helpers
    }
}
