/*
 * Moves the rows of a date range from the dbo tables into an archive schema of the target
 * database. TrimByDateRange runs the phases in a fixed order: it readies the schema, copies the
 * table structures, copies the records, deletes the copied rows and records the result in the
 * partition table, logging progress between phases. TrimDaily works out that range from the
 * retention settings and then calls TrimByDateRange. The statistics getters pass straight through
 * to TrimCommands using the same database and owner constants.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DataTrimming {
    /// <summary>
    /// Runs a trim through TrimCommands: the records of the range are copied into a new archive
    /// schema, then removed from dbo, and the archive is logged in the partition table.
    /// </summary>
    public class TrimEngine {

        /// <summary>
        /// The database that schema initialization and the volume statistics run against.
        /// </summary>
        const string _TargetDb = "IVISDM";
        const string _DbOwner = "dbo";

        public static void TrimByDateRange(DateTime startDate, DateTime endDate) {
            // The implicit conversion gives DateTime values of Local or Unspecified kind the
            // machine's local UTC offset.
            DateTimeOffset startDateTime = startDate;
            DateTimeOffset endDateTime = endDate;
            // The schema name comes from InitializeSchema, and the schema is created only when it
            // is missing, so a run into an existing schema reuses it.
            PartitionSchemaDTO schema = TrimCommands.InitializeSchema(_TargetDb);
            var targetDBSchema = schema.SchemaName;
            if (!TrimCommands.HasExistingSchema(targetDBSchema, _DbOwner)) {
                TrimCommands.CreateDBSchema(targetDBSchema, _DbOwner);
            }
            // Every table's structure must exist in the archive schema before any copy step writes
            // rows into it.
            foreach (var table in TrimContants.Tables) {
                TrimCommands.CopyTableStructure(targetDBSchema, "dbo", table);
            }
            // Progress is logged at 10, 40 and 60 percent, once after each of the first three
            // phases.
            LogPercentageCompleted(10);

            // Children are copied first while their parents are still in dbo, since their copies
            // join to the parent rows.
            TrimCommands.TrimRecords_TORRELIXTestItemFlag(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXTestItem(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_APOCDMCriticalNotification(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXExtraItem(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXRecordTransfer(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXRepeatRecordSet(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXTestAnnotation(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXTestRecordByLabelUI(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXTestRecordFlag(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXTestRecordInfo(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_TORRELIXTestRecord(startDateTime, endDateTime, targetDBSchema);
            TrimCommands.TrimRecords_APOCDMAuditTrail(startDateTime, endDateTime, targetDBSchema);
            LogPercentageCompleted(40);

            // Only rows that now stand in the archive are deleted, children before parents.
            TrimCommands.DeleteRecords_TORRELIXTestItemFlag(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXTestItem(targetDBSchema);
            TrimCommands.DeleteRecords_APOCDMCriticalNotification(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXExtraItem(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXRecordTransfer(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXRepeatRecordSet(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXTestAnnotation(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXTestRecordByLabelUI(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXTestRecordFlag(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXTestRecordInfo(targetDBSchema);
            TrimCommands.DeleteRecords_TORRELIXTestRecord(targetDBSchema);
            TrimCommands.DeleteRecords_APOCDMAuditTrail(targetDBSchema);
            LogPercentageCompleted(60);

            // Once the rows are gone from dbo, each table's archive is entered in the partition
            // table; the range itself is then stored using the original DateTime values.
            TrimCommands.LogPartitionTable_TORRELIXTestItemFlag(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXTestItem(targetDBSchema);
            TrimCommands.LogPartitionTable_APOCDMCriticalNotification(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXExtraItem(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXRecordTransfer(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXRepeatRecordSet(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXTestAnnotation(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXTestRecordByLabelUI(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXTestRecordFlag(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXTestRecordInfo(targetDBSchema);
            TrimCommands.LogPartitionTable_TORRELIXTestRecord(targetDBSchema);
            TrimCommands.LogPartitionTable_APOCDMAuditTrail(targetDBSchema);
            TrimCommands.UpdatePartitionTableRecord(targetDBSchema, startDate, endDate);
        }

        /// <summary>
        /// Trims the oldest days beyond the retention, at most trimmingSize days per run.
        /// </summary>
        public static void TrimDaily(int retentionDays, int trimmingSize) {
            // Returns without trimming when nothing is beyond the retention, when there is no
            // minimum measure end time, or when the day count comes to zero or less.
            int extraDaysToTrim;
            if (!TrimCommands.HasExtraDaysToTrim(retentionDays, out extraDaysToTrim)) {
                return;
            }
            DateTimeOffset minMeasureEndTime;
            if (!TrimCommands.GetMinMeasureEndTime(out minMeasureEndTime)) {
                return;
            }
            // With 5 extra days and trimmingSize 3, days is 3, so the range runs from the oldest
            // day through the end of the day two days later; with trimmingSize 0 nothing is
            // trimmed.
            int days = Math.Min(extraDaysToTrim, trimmingSize);
            if (days <= 0) {
                return;
            }
            DateTime startDate = minMeasureEndTime.DateTime.AtStartOfDay();
            // AddDays(days - 1) makes the range inclusive, so days = 1 trims just the oldest day.
            DateTime endDate = startDate.AddDays(days - 1).AtEndOfDay();
            TrimByDateRange(startDate, endDate);
        }

        /// <summary>
        /// Written through the shared LogMgr instance as "Trim N% completed".
        /// </summary>
        public static void LogPercentageCompleted(int percentage) {
            LogMgr.Instance.LogInfo(string.Format("Trim {0}% completed", percentage));
        }

        public static Dictionary<string, object> Get_All_PartitionKeyStatsTestRecords() {
            return TrimCommands.Get_All_PartitionKeyStatsTestRecords();
        }

        public static Dictionary<string, object> Get_All_PartitionKeyStatsAuditTrails() {
            return TrimCommands.Get_All_PartitionKeyStatsAuditTrails();
        }

        /// <summary>
        /// The dbo owner and schema are passed, so these statistics describe the live tables, not
        /// the archive.
        /// </summary>
        public static Dictionary<string, int> Get_All_PartitionVolumeStats(string tableName) {
            return TrimCommands.GetAll_PartitionStatistics(_TargetDb, _DbOwner, "dbo", tableName);
        }
    }
}
