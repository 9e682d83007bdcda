/*
 * Runs maintenance statements against the IVISDM database through one SMO Server. The server is
 * opened once, with the "ApplicationServices" connection string, when the singleton is first
 * created. Shrink switches the recovery model to simple, shrinks the log and then the data file,
 * and sets full recovery again. RebuildIndexes asks SQL Server to write one ALTER INDEX statement
 * per fragmented index, then runs each statement on its own. Both methods use the same static
 * _server.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.Agent;
using Cytebex.POC.Common.DBConnectionProfileMgr;

namespace Cytebex.POC.DM.BackupAndRestore
{
    public class DBMaintenance
    {
        private const string _database = "IVISDM";
        /// <summary>
        /// SHRINKFILE takes logical file names, so this gives "IVISDM_log" for the log file.
        /// </summary>
        private const string _databaseLog = _database + "_log";

        /// <summary>
        /// The static initializer runs the private constructor once, which sets _server. If the
        /// connection lookup throws, the first use of the type fails with a type initialization
        /// error.
        /// </summary>
        private static DBMaintenance _dbCompression = new DBMaintenance();
        private static Microsoft.SqlServer.Management.Smo.Server _server;

        public static DBMaintenance Instance
        {
            get
            {
                return _dbCompression;
            }
        }

        private DBMaintenance()
        {
            string conn =
                 ConnProfileMgr.DBConnectionStringLookUp(
                "ApplicationServices");
            SqlConnection sqlCon = new SqlConnection(conn);
            _server = new Microsoft.SqlServer.Management.Smo.Server(
                new ServerConnection(sqlCon));
        }

        /// <summary>
        /// Switches to simple recovery so the log can be truncated, shrinks the log then the data
        /// file, and puts full recovery back at the end. Full recovery is put back even if a shrink
        /// statement throws.
        /// </summary>
        public void Shrink()
        {

            string sqlDB = String.Format("ALTER DATABASE {0} SET RECOVERY SIMPLE WITH NO_WAIT", _database);
            _server.Databases[_database].ExecuteNonQuery(sqlDB);

            try
            {
                _server.Databases[_database].ExecuteNonQuery(String.Format("DBCC SHRINKFILE('{0}', 0, TRUNCATEONLY)", _databaseLog));
                _server.Databases[_database].ExecuteNonQuery(String.Format("DBCC SHRINKFILE('{0}', 0, TRUNCATEONLY)", _database));
            }
            finally
            {
                _server.Databases[_database].ExecuteNonQuery(String.Format("ALTER DATABASE {0} SET RECOVERY FULL WITH NO_WAIT", _database));
            }

        }

        public void RebuildIndexes()
        {
            // The query returns one statement per index at 5% fragmentation or more. From 5 to 30%
            // it gives "ALTER INDEX <index> ON <table> REORGANIZE;", and above 30% it gives a
            // REBUILD with ONLINE=ON. For example, 12% gives a reorganize and 45% gives a rebuild.
            // Rows come most fragmented first.
            string sqlCommand = "  SELECT  case when DPS.AVG_FRAGMENTATION_IN_PERCENT between 5 and 30 ";
            sqlCommand += "  then  'ALTER INDEX ' + SI.NAME + ' ON ' + OBJECT_NAME(DPS.OBJECT_ID) + ' REORGANIZE;'" +
                          "  when DPS.AVG_FRAGMENTATION_IN_PERCENT > 30 then ";
            sqlCommand += "  'ALTER INDEX ' + SI.NAME " +
                         " + ' ON ' + OBJECT_NAME(DPS.OBJECT_ID) + ' REBUILD with(ONLINE=ON);'   ";
            sqlCommand += " end [sql_command]  ";
            sqlCommand += "  FROM sys.dm_db_index_physical_stats (DB_ID(), NULL, NULL "
                       + ", NULL, NULL) DPS ";
            sqlCommand += " INNER JOIN sysindexes SI  ON DPS.OBJECT_ID = SI.ID ";
            sqlCommand += " AND DPS.INDEX_ID = SI.INDID "
                        + " where DPS.AVG_FRAGMENTATION_IN_PERCENT >= 5 "
                        + " ORDER BY DPS.avg_fragmentation_in_percent DESC  ";

            // The first table of the returned DataSet holds one row for each candidate index.
            var ds = _server.Databases[_database].ExecuteWithResults(sqlCommand);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                string cmd = row["sql_command"].ToString();
                // A NULL sql_command converts to an empty string, so those rows are skipped.
                if (cmd != string.Empty)
                {
                    // An error from one statement is swallowed, so the remaining indexes are still
                    // processed.
                    try
                    {
                        _server.Databases[_database].ExecuteNonQuery(cmd);
                    }
                    catch 
                    {
                    }
                }
            }
        }
    }
}
