/*
 * Holds two shared static lists of names, one of database tables and one of SQL Server fixed
 * database roles, for other code to read.
 */
using System.Collections.Generic;
namespace Cytebex.POC.DM.DataTrimming
{
    public class TrimContants
    {

        /// <summary>
        /// Table names, kept in the order written here.
        /// </summary>
        public static List<string> Tables = new List<string>() { "TORRELIXTestItemFlag", "TORRELIXTestItem", "APOCDMCriticalNotification", "TORRELIXExtraItem", "TORRELIXRecordTransfer", "TORRELIXRepeatRecordSet", "TORRELIXTestAnnotation", "TORRELIXTestRecordByLabelUI", "TORRELIXTestRecordFlag", "TORRELIXTestRecordInfo", "TORRELIXTestRecord", "APOCDMAuditTrail" };
        /// <summary>
        /// Built-in SQL Server database role names.
        /// </summary>
        public static List<string> DBRoles = new List<string>() { "db_owner", "db_ddladmin", "db_datareader", "db_datawriter" };
    }
}
