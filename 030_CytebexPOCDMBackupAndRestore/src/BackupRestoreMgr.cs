/*
 * Runs full backups and restores of the IVISDM SQL Server database through SMO, and archives,
 * deletes and retrieves test records by date range. Both jobs work from the folder in the
 * DBBackupPath setting: the backup file lives in that folder, and archives go to a db_archive
 * folder derived from it. SMO progress and completion events feed static state: the percentage in
 * DMBackup, the acting user in _userID, and the restore start time that IsRestoreInProgress
 * checks. Archiving first writes a full backup to an .rko file, then deletes the range in one
 * transaction, and removes the file if the delete fails. Retrieval restores such a file as a
 * temporary database, runs a stored procedure in it, then drops it.
 */
namespace Cytebex.POC.DM.BackupAndRestore
{
    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.Common.DBConnectionProfileMgr;
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.DM.AudiTrailMgmt;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;
    using Microsoft.SqlServer.Management.Common;
    using Microsoft.SqlServer.Management.Smo;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Objects;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// Facade on backup and restore.
    /// </summary>
    public class BackupRestoreMgr
    {
        #region variables
        #region constants
        /// <summary>
        /// Holds the acting user of the latest backup, restore, archive or delete call. Only
        /// UpdateBackupBy and RestoreCompleted read it, from the SMO completion events, so it must
        /// be set before SqlBackup or SqlRestore starts.
        /// </summary>
        private static string _userID = string.Empty;
        #endregion 
        #endregion
        #region methods
        #region get= BackupRestoreMgr
        #region public method

        /// <summary>
        /// Get the information of the last backup completed (user name, date and time).
        /// </summary>
        /// <returns>An object that contains the following fields: BackupBy, DBName, and LastBackupDTT.</returns>
        public static LastBackupInfoDTO GetLastBackupInfo()
        {
            // Get the sysconfig value.
            LastBackupInfoDTO theLastBackupInfoDTO = null;
            // Also creates the backup folder if it is missing, so even reading backup info can
            // create the configured directory.
            string theCurrentBackupDirFolder = TryGetBackupDirFolder();

            // The backup file name is fixed, so each BackupNow writes to the same file and this
            // method can only report the most recent backup.
            FileInfo theBackupFile = new System.IO.FileInfo(theCurrentBackupDirFolder + "\\IVISDM.bak");
            // With no backup file the method returns null rather than an empty DTO, so callers
            // must check for null.
            if (theBackupFile.Exists)
            {
                theLastBackupInfoDTO = new LastBackupInfoDTO();
                theLastBackupInfoDTO.DBName = theBackupFile.Name;
                // The time comes from the file's last write time on disk, not from the database,
                // so copying or touching the file changes what is reported.
                theLastBackupInfoDTO.LastBackupDTT = DateUtilities.ConvertToDateTimeString(theBackupFile.LastWriteTime);

                using (var da = new Common.DataProvider.DataAccessor())
                {
                    // DBBackupBy is written by UpdateBackupBy when a backup completes;
                    // OverwriteChanges makes the query return stored values over any entity
                    // already tracked by the context.
                    var theConfigValueDO = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "DBBackupBy").FirstOrDefault();
                    // If the setting row is missing, BackupBy keeps its default value.
                    if (theConfigValueDO != null)
                    {
                        // An empty or null stored user becomes an empty string; any other id is
                        // formatted for display.
                        theLastBackupInfoDTO.BackupBy = string.IsNullOrEmpty(theConfigValueDO.Value) ? "" : CommonLabelConstants.OutputUserNameDisplay(theConfigValueDO.Value);
                    }
                }

            }          

            return theLastBackupInfoDTO;
        }

        #endregion

        #region private method
        /// <summary>
        /// Get the backup and restore folder path from the sysconfig value.
        /// </summary>
        /// <returns>The backup folder path.</returns>        
        public static string TryGetBackupDirFolder()
        {
            string backupfolderFullpath = string.Empty;         

            try
            {
                // Reads the configured path from the application cache on every call, so a changed
                // setting takes effect on the next backup, restore or info request.
                backupfolderFullpath = AppCacheMgr.GetInstance().GetSysConfigItemValue("DBBackupPath").ToString();
                // in case of the double back slash
                backupfolderFullpath = backupfolderFullpath.Replace("\\\\", "\\");
                // CreateDirectory also creates any missing parent folders; a folder that already
                // exists is left as is.
                CreatePath(backupfolderFullpath);
            }
            catch (Exception ex)
            {               
                // Any failure, from the cache lookup or the directory creation, is rethrown as a
                // plain Exception carrying the original message and the original exception's
                // InnerException, so callers see only System.Exception.
                throw new Exception(ex.Message, ex.InnerException);
            }

            // No trailing separator is added; callers append a backslash and the file name
            // themselves.
            return backupfolderFullpath;
        }
        #endregion 
        #endregion get of BackupRestoreMgr

        #region backup and restore
        #region public methods
        /// <summary>
        /// Will backup current database .
        /// </summary>
        /// <param name="userId">User that did the backup action, I need to store this userID in sysconfiguration table</param>
        public static void BackupNow(string userId)
        {
            // backup initially
            // save backup by information
            if (userId != "System")
            {
                 // Backups run as "System" skip the BackupStarted audit entry. Any other id is
                 // recorded before the backup starts, even if the backup then fails.
                 AuditTrailMgr audit = new AuditTrailMgr();
                 audit.SaveAuditTrail(AuditTrailFunctionType.DatabaseBackup, AuditTrailEventName.BackupStarted, false, userId, string.Empty, string.Empty, string.Empty, null);              
            }
            // _userID and DMBackup.PercentageCompleted are static and shared by all callers. A concurrent
            // operation overwrites the user that BackupCompleted or RestoreCompleted records.
            _userID = userId;
            // Reset so that anything reading the percentage does not see the previous operation's
            // final value while this one starts.
            DMBackup.PercentageCompleted = 0;
            Server theServer = DBServerConnection.Instance().GetServerConnection();

            Backup bkpDBFull = new Backup();
            // Initialize overwrites the backup sets already in the file instead of appending, so
            // IVISDM.bak holds only the latest full backup.
            bkpDBFull.Initialize = true;
            bkpDBFull.Action = BackupActionType.Database;
            bkpDBFull.Database = "IVISDM";

            string theBackupFolderPath = TryGetBackupDirFolder();

            string bkpLocationFull = string.Empty;  
            bkpLocationFull = theBackupFolderPath + "\\IVISDM.bak";

            // This is the same fixed path that GetLastBackupInfo and RestoreDB read, so a restore
            // always uses the result of the latest BackupNow.
            bkpDBFull.Devices.AddDevice(bkpLocationFull, DeviceType.File);
            bkpDBFull.NoRecovery = false;
            // Progress events update DMBackup.PercentageCompleted through CompletionStatus, and
            // Complete triggers BackupCompleted, which writes _userID into DBBackupBy.
            bkpDBFull.PercentComplete += new PercentCompleteEventHandler(CompletionStatus);
            bkpDBFull.Complete += new ServerMessageEventHandler(BackupCompleted);
            // Incremental false makes this a full backup rather than a differential one.
            bkpDBFull.Incremental = false;
            // SqlBackup is the synchronous SMO call and blocks until the server finishes; a
            // failure reaches the caller as an exception.
            bkpDBFull.SqlBackup(theServer);
        }

        /// <summary>
        /// Restore to the latest backup.
        /// </summary>
        /// <param name="userId">The user id who initiate this event.</param>
        public static void RestoreDB(string userId)
        {
            // Restore to latest backup            
            string theBackupFolderPath = TryGetBackupDirFolder();
            // Stored for RestoreCompleted, which writes it to the audit trail and the restore
            // history.
            _userID = userId;
            Server connection = DBServerConnection.Instance().GetServerConnection();
            Restore bkpDBFull = new Restore();
            bkpDBFull.Database = "IVISDM";
            bkpDBFull.Action = RestoreActionType.Database;
            // Restores from the single file written by BackupNow. If that file is absent,
            // SqlRestore fails and the catch below returns the database to multi-user mode.
            bkpDBFull.Devices.AddDevice(theBackupFolderPath + @"\IVISDM.bak", DeviceType.File);
            // NoRecovery false brings the database online after the restore, instead of leaving it
            // in the restoring state for further log restores.
            bkpDBFull.NoRecovery = false;
            // ReplaceDatabase lets the restore overwrite the existing IVISDM database.
            bkpDBFull.ReplaceDatabase = true;
            bkpDBFull.PercentComplete += new PercentCompleteEventHandler(CompletionStatus);
            // On success, RestoreCompleted puts the database back into multi-user mode, and the
            // catch below does the same on failure. One of the two paths must run after
            // SINGLE_USER is set.
            bkpDBFull.Complete += new ServerMessageEventHandler(RestoreCompleted);
            Database theDB = connection.Databases["IVISDM"];
            // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back open transactions and disconnects
            // other sessions, giving the restore the exclusive access it needs. The statement runs
            // in master so that this connection is not itself using IVISDM.
            connection.Databases["master"].ExecuteNonQuery(string.Format("ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE", "IVISDM"));
            
            // Set before the restore starts, so IsRestoreInProgress reports true for the next 90
            // seconds whatever the server reports.
            _lastScheduledRestoreDateTime = DateTime.Now;
            
            try
            {
                bkpDBFull.SqlRestore(connection);
            }
            catch
            {
                // Without this, the database would stay in single-user mode after a failed
                // restore.
                connection.Databases["master"].ExecuteNonQuery(string.Format("ALTER DATABASE {0} SET MULTI_USER", "IVISDM"));
                // throw; rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Whether the restore process is still in progress.
        /// </summary>
        /// <returns></returns>
        public static bool IsRestoreInProgress()
        {
            // Starts as true, so any path that does not confirm ONLINE, including an exception,
            // reports the restore as still running.
            bool isInProgress = true;

            try
            {
                DateTime nowDateTime = DateTime.Now;
                // Example: a restore started at 10:00:00 gives true at 10:01:00 (60 s) without
                // touching the server, while at 10:02:00 (120 s) the database status is queried.
                // Before any restore the field is DateTime.MinValue, so the status is always
                // queried.
                if ((nowDateTime - _lastScheduledRestoreDateTime).TotalSeconds < 90)
                {
                    return true;
                }

                Server connection = DBServerConnection.Instance().GetServerConnection();
                // DATABASEPROPERTYEX Status returns values such as ONLINE, RESTORING or
                // RECOVERING; only ONLINE, compared case-insensitively below, ends the in-progress
                // state.
                DataSet statusDS = connection.Databases["master"].ExecuteWithResults(string.Format("SELECT DATABASEPROPERTYEX ('{0}', 'Status')", "IVISDM"));
                string status = statusDS.Tables[0].Rows[0][0].ToString();

                if (string.Compare(status, "ONLINE", true) == 0)
                {
                    isInProgress = false;
                }
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                // Errors of any kind, including a failed connection, count as still in progress,
                // so a caller waiting on this method keeps waiting rather than failing.
                isInProgress = true;
            }

            return isInProgress;
        }

        #region Retrieve Audit Trail and Test Records From Archived File
        /// <summary>
        /// Load a list of archive files and return the file names of the archive files.
        /// </summary>
        /// <param name="userId">The user id who initiate this event.</param>
        /// <returns>The list of archive files.</returns>
        public static List<string> LoadArchivedFiles(string userId)
        {
            // This is the same derived folder that ArchiveAndDelete writes to and RestoreArchiveDB
            // reads from.
            string theArchiveFileFolderPath = _GetArchivedFileFolderPath();

            List<string> archivedFiles = new List<string>();
            // A missing archive folder yields an empty list rather than an exception.
            if (Directory.Exists(theArchiveFileFolderPath))
            {
                DirectoryInfo theArchiveFileFolderDirectory = new DirectoryInfo(theArchiveFileFolderPath);
                // Only .rko files are listed, so the .bak copies that RestoreArchiveDB creates in
                // this folder do not appear.
                FileInfo[] theFiles = theArchiveFileFolderDirectory.GetFiles("*.rko");

                foreach (FileInfo info in theFiles)
                {
                    // Bare file names, without the folder, are returned; RestoreArchiveDB joins
                    // them back onto the archive folder.
                    archivedFiles.Add(info.Name);
                }
            }

            return archivedFiles;
        }

        /// <summary>
        /// Retrieve from an archived file and import data into this database. This includes the following steps:
        /// 1. Restore the archive database from the archived file;
        /// 2. Import the archived records of the selected date period into this database;
        /// 3. Remove the restored archive database.
        /// </summary>
        /// <param name="userId">The user id who initiate this event, to be displayed in the audit trail.</param>
        /// <param name="startDate">The start date of the selected date period (inclusive), to be displayed in the audit trail.</param>
        /// <param name="endDate">The end date of the selected date period (inclusive), to be displayed in the audit trail.</param>
        /// <param name="archiveFileName">The archive file name to retrieve from.</param>
        public static void Retrieve(string userId, string startDate, string endDate, string archiveFileName)
        {
            // Restores the selected file into a temporary database whose name RestoreArchiveDB
            // derives from the file name and returns.
            string archiveDBName = RestoreArchiveDB(userId, startDate, endDate, archiveFileName);

            // If this throws, the temporary database is not dropped here. RestoreArchiveDB drops
            // any database of the same name before restoring, so a retry with the same file starts
            // fresh.
            RetrieveArchiveRecords(userId, startDate, endDate, archiveDBName);
                        
            Server connection = DBServerConnection.Instance().GetServerConnection();
            if (connection.Databases.Contains(archiveDBName))
            {
                // KillDatabase closes the connections to the temporary database and drops it,
                // including its data and log files.
                connection.KillDatabase(archiveDBName);
            }
        }
        #endregion

        #region Archive and Delete
        /// <summary>
        /// Archive the current database and then delete.
        /// </summary>
        /// <param name="userId">User that did the archive action.</param>
        /// <param name="startDate">start date</param>
        /// <param name="endDate">end date</param>
        public static void ArchiveAndDelete(string userId, string startDate, string endDate)
        {
            string theArchiveFileFolderPath = _GetArchivedFileFolderPath();

            AuditTrailMgr audit = new AuditTrailMgr();
            // The audit entry is saved first, so it exists even if the backup or the delete later
            // fails.
            audit.SaveAuditTrail(AuditTrailFunctionType.ArchiveDBDataManagement, AuditTrailEventName.ArchiveAndDeleteDBPressed, false, userId, string.Empty, string.Empty, 
                LabelMgr.GetParameterizedLabel("Msg_ArchiveAndDeleteAuditTrail_3", new string[] { startDate, endDate, theArchiveFileFolderPath }), null);

            _userID = userId;
            // Progress of the archive backup is reported through the same
            // DMBackup.PercentageCompleted as a normal backup.
            DMBackup.PercentageCompleted = 0;

            Server connection = DBServerConnection.Instance().GetServerConnection();

            Backup bkpDBFull = new Backup();
            bkpDBFull.Initialize = true;
            bkpDBFull.Action = BackupActionType.Database;
            // The archive is a full backup of the whole IVISDM database, not only the selected
            // range; the range is applied on retrieval by the stored procedure.
            bkpDBFull.Database = "IVISDM";

            // Create archive file folder if it doesn't exist.
            if (!Directory.Exists(theArchiveFileFolderPath))
            {
                Directory.CreateDirectory(theArchiveFileFolderPath);
            }

            string bkpLocationFull = string.Empty;
            // The file name pattern is IHQArcDB<start>-<end>.rko, with both dates as yyyyMMdd. For
            // example, a range from month 3 day 5 to month 4 day 1 of year Y gives
            // IHQArcDBY0305-Y0401.rko, and Initialize overwrites an earlier file for the same
            // range.
            bkpLocationFull = theArchiveFileFolderPath + "\\IHQArcDB"
                            + _ConvertUIDateString2YYYYMMDD(startDate) + "-"
                            + _ConvertUIDateString2YYYYMMDD(endDate) + ".rko";
            bkpDBFull.Devices.AddDevice(bkpLocationFull, DeviceType.File);
            bkpDBFull.NoRecovery = false;
            // No Complete handler is attached, so an archive does not update DBBackupBy and
            // GetLastBackupInfo is unaffected.
            bkpDBFull.PercentComplete += new PercentCompleteEventHandler(CompletionStatus);
            bkpDBFull.Incremental = false;
            bkpDBFull.SqlBackup(connection);

            // The delete starts only after SqlBackup has returned, so data is removed only once a
            // backup of it exists. Passing the file path lets _DeleteData remove the archive if
            // the delete fails.
            _DeleteData(startDate, endDate, bkpLocationFull);
        }
        #endregion

        #region Delete Only
        /// <summary>
        /// Delete only
        /// </summary>
        /// <param name="userId">User that did the delete action.</param>
        /// <param name="startDate">start date</param>
        /// <param name="endDate">end date</param>
        public static void DeleteOnly(string userId, string startDate, string endDate)
        {            
            AuditTrailMgr audit = new AuditTrailMgr();
            // The audit entry is written before the delete runs.
            audit.SaveAuditTrail(AuditTrailFunctionType.ArchiveDBDataManagement, AuditTrailEventName.DeleteDBPressed, false, userId, string.Empty, string.Empty, 
                LabelMgr.GetParameterizedLabel("Msg_DeleteOnlyAuditTrail_2", new string[] { startDate, endDate }), null);

            _userID = userId;
            // The empty archive path tells _DeleteData there is no file to remove if the delete
            // fails.
            _DeleteData(startDate, endDate, string.Empty);
        }
        #endregion
        #region private method

        /// <summary>
        /// Return the archived file folder path.
        /// </summary>
        /// <returns>The archived file folder path.</returns>
        private static string _GetArchivedFileFolderPath()
        {
            // Unlike TryGetBackupDirFolder, this does not create the backup folder and does not
            // wrap exceptions.
            string backupfolderFullpath = AppCacheMgr.GetInstance().GetSysConfigItemValue("DBBackupPath").ToString();

            // in case of the double back slash
            backupfolderFullpath = backupfolderFullpath.Replace(@"\\", @"\");
            // GetDirectoryName drops the last path segment: D:\Data\Backup gives
            // D:\Data\db_archive, while D:\Data\Backup\ with a trailing backslash gives
            // D:\Data\Backup\db_archive.
            string archiveFileFolderPath = Path.Combine(Path.GetDirectoryName(backupfolderFullpath), "db_archive");

            return archiveFileFolderPath;
        }

        /// <summary>
        /// Combine a file name with a folder path, requiring the result to lie inside that folder.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <param name="fileName">The file name within the folder.</param>
        /// <returns>The combined path.</returns>
        private static string _CombineWithinFolder(string folderPath, string fileName)
        {
            string combined = Path.Combine(folderPath, fileName);
            // The trailing separator is added so that a sibling such as db_archive2 does not pass
            // the prefix test for db_archive.
            string fullFolder = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves .. segments, so a name like ..\x.rko lands outside the folder
            // and is rejected. A rooted name replaces the folder in Path.Combine and is rejected
            // unless it points inside the folder.
            string fullPath = Path.GetFullPath(combined);
            if (!fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The file must be located in the archive folder.", "fileName");
            }
            // After the check, the combined path is returned, not the normalized full path.
            return combined;
        }

        /// <summary>
        /// Restore the Archive DB.
        /// </summary>
        /// <param name="userId">The user id who initiate this event.</param>
        /// <param name="startDate">The start date of the selected date period (inclusive).</param>
        /// <param name="endDate">The end date of the selected date period (inclusive).</param>
        /// <param name="archiveFileName">The archive file name to retrieve from.</param>
        /// <returns></returns>
        public static string RestoreArchiveDB(string userId, string startDate, string endDate, string archiveFileName)
        {
            string archiveFileFolderPath = _GetArchivedFileFolderPath();

            // Example: IHQArcDBA-B.rko becomes IHQArcDBA_B.bak, since every hyphen and every
            // occurrence of rko in the name is replaced. Both paths must stay inside the archive
            // folder.
            string archiveFile = _CombineWithinFolder(archiveFileFolderPath, archiveFileName);
            string restoreArchiveFile = _CombineWithinFolder(archiveFileFolderPath, archiveFileName.Replace('-', '_').Replace("rko", "bak"));
            // The archive is copied under the new name, overwriting any earlier copy, and the
            // restore reads the copy rather than the .rko file.
            File.Copy(archiveFile, restoreArchiveFile, true);

            // The database name is the copy's name without its extension, for example IHQArcDBA_B.
            // Retrieve uses this return value to find and drop the database afterwards.
            string archiveDBName = Path.GetFileNameWithoutExtension(restoreArchiveFile);
            
            Server connection = DBServerConnection.Instance().GetServerConnection();
            // A leftover database of the same name, for example from an interrupted retrieval, is
            // dropped first so the restore does not collide with it.
            if (connection.Databases.Contains(archiveDBName))
            {
                connection.KillDatabase(archiveDBName);
            }

            Database currentDB = connection.Databases["IVISDM"];
            // The restored files go into the same folder as IVISDM's primary data file, named
            // <db>.mdf and <db>_log.ldf.
            string mdf_folder = currentDB.PrimaryFilePath;

            // Restore the archive file.
            string DBNAME = "[" + archiveDBName.Replace("]", "]]") + "]";
            // The statement is built as text, so identifiers are bracket-quoted with ] doubled,
            // and paths are Unicode literals with ' doubled.
            string BAK_FILE = "N'" + restoreArchiveFile.Replace("'", "''") + "'";
            string MDF_FILE = "N'" + (mdf_folder + "\\" + archiveDBName + ".mdf").Replace("'", "''") + "'";
            string LDF_FILE = "N'" + (mdf_folder + "\\" + archiveDBName + "_log.ldf").Replace("'", "''") + "'";

            // The MOVE clauses name the logical files IVISDM and IVISDM_log, which must match the
            // logical names inside the backup; that holds because archives are backups of IVISDM.
            // FILE = 1 selects the first backup set, the only one because Initialize overwrote the
            // file.
            string sql = string.Format(
                @"RESTORE DATABASE {0} FROM  DISK = {1} WITH  FILE = 1, " +
                    "MOVE N'IVISDM'     TO {2}, " +
                    "MOVE N'IVISDM_log' TO {3}",
                        DBNAME,
                        BAK_FILE,
                        MDF_FILE,
                        LDF_FILE);
            
            // Runs synchronously in master, so a failure surfaces as an exception before the
            // completion entry below is logged.
            connection.Databases["master"].ExecuteNonQuery(sql);

            AuditTrailMgr audit = new AuditTrailMgr();
            // Only a file log entry is written here; the audit-trail entry for the retrieval is
            // saved by RetrieveArchiveRecords.
            audit.Log2File(archiveDBName + " :Restore Archive Database File Completed", AuditTrailFunctionType.ArchiveDBDataManagement);

            return archiveDBName;
        }

        /// <summary>
        /// Retrieve archive records from an archived file.
        /// </summary>
        /// <param name="userId">The user id who initiate this event.</param>
        /// <param name="startDate">The start date of the selected date period (inclusive).</param>
        /// <param name="endDate">The end date of the selected date period (inclusive).</param>
        /// <param name="restoredArchiveDBName">The archived database that was already restored from the user-specified archived file in the Archived (RKO) File field. The archived database should have the same name as the archived file except the .rko file extension.</param>
        public static void RetrieveArchiveRecords(string userId, string startDate, string endDate, string restoredArchiveDBName)
        {
            // The range runs from 00:00 on the start day to 23:59 on the end day, in the current
            // offset.
            DateTimeOffset startdateobj = DateUtilities.ConvertToDateTimeOffsetWithCurrentOffset(startDate, "00:00");
            DateTimeOffset enddateobj = DateUtilities.ConvertToDateTimeOffsetWithCurrentOffset(endDate, "23:59");

            string connString = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
            string archiveCatalog = "Catalog=" + restoredArchiveDBName;
            // Points the application connection string at the restored database by replacing the
            // catalog text. The string must contain exactly Catalog=IVISDM; otherwise it is left
            // unchanged.
            string connString4Archive = connString.Replace("Catalog=IVISDM", archiveCatalog);

            AuditTrailMgr audit = new AuditTrailMgr();

            using (SqlConnection conn = new SqlConnection(connString4Archive))
            {
                conn.Open();

                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        using (SqlCommand command = new SqlCommand())
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.Connection = conn;
                            // 90 seconds, much shorter than the 1800 used for each delete
                            // statement.
                            command.CommandTimeout = 90;
                            // The procedure runs inside the archive database and receives only the
                            // two dates; what it copies into IVISDM is defined by the procedure.
                            command.CommandText = "spRetrieveArchiveRecords";

                            command.Parameters.AddWithValue("@StartDate", startdateobj);
                            command.Parameters.AddWithValue("@EndDate", enddateobj);

                            command.Transaction = trans;

                            command.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                    catch (SqlException theException)
                    {
                        // Only SqlException is handled here. The transaction is rolled back, the
                        // message prefixed with the database name goes to the file log and to an
                        // audit entry whose boolean argument is true, and the original exception
                        // is rethrown.
                        trans.Rollback();
                        conn.Close();

                        string theMessage = restoredArchiveDBName + ": " + theException.Message;
                        audit.Log2File(theMessage, AuditTrailFunctionType.ArchiveDBDataManagement);
                        audit.SaveAuditTrail(AuditTrailFunctionType.ArchiveDBDataManagement, AuditTrailEventName.RetrieveArchivedDBCompleted, true, userId, string.Empty, string.Empty, theMessage, null);

                        throw;
                    }
                }

                conn.Close();
            }

            // The success entry is saved only after the commit, with the range and the database
            // name in its message.
            audit.SaveAuditTrail(AuditTrailFunctionType.ArchiveDBDataManagement, AuditTrailEventName.RetrieveArchivedDBCompleted, false,
                userId, string.Empty, string.Empty,
                LabelMgr.GetParameterizedLabel("Msg_RetrieveAuditTrail_3", new string[] { startDate, endDate, restoredArchiveDBName }), null);
        }

        /// <summary>
        /// Delete the archived records
        /// </summary>
        /// <param name="startDate">Start Date.</param>
        /// <param name="endDate">End Date.</param>
        /// <param name="theArchiveFile">The name of the archive file to backup.</param>
        private static void _DeleteData(string startDate, string endDate, string theArchiveFile)
        {
            // Uses the same inclusive 00:00 to 23:59 bounds as retrieval.
            var startdateobj = DateUtilities.ConvertToDateTimeOffsetWithCurrentOffset(startDate, "00:00");
            var enddateobj = DateUtilities.ConvertToDateTimeOffsetWithCurrentOffset(endDate, "23:59");

            List<long> recordPKIDs;
            List<long?> QCFileDefPKIDs;
            using (var da = new Common.DataProvider.DataAccessor())
            {
                // Collects the IDs of all test records whose MeasureEndTime falls in the range;
                // every per-record delete below is keyed on this list.
                recordPKIDs = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.MeasureEndTime <= enddateobj && c.MeasureEndTime >= startdateobj).Select(o => o.ID).ToList();
                // QC definitions still referenced by records outside the range must survive, so
                // their IDs are collected here.
                List<long?> InUseQCFileDefPKIDs = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                                    .Where(c => ((c.MeasureEndTime > enddateobj || c.MeasureEndTime < startdateobj) && c.QCFileDefPKID != null))
                                    .Select(o => o.QCFileDefPKID).Distinct().ToList();
                // Example: QC definition 7, used by records both inside and outside the range, is
                // removed from the list. Definition 9, used only inside, stays in the list and is
                // deleted along with its analyte definitions.
                QCFileDefPKIDs = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                                    .Where(c => (c.MeasureEndTime <= enddateobj && c.MeasureEndTime >= startdateobj && c.QCFileDefPKID != null))
                                    .Select(o => o.QCFileDefPKID).Distinct().ToList();
                QCFileDefPKIDs.RemoveAll(c => InUseQCFileDefPKIDs.Any(y => (y == c)));
            }

            // The deletes use a plain SqlConnection, separate from the DataAccessor above, so the
            // ID lists are read before and outside the delete transaction.
            string connString = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
            using (SqlConnection conn = new SqlConnection(connString))
            {
                conn.Open();

                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // With no records in the range, only the email audit-trail delete at xx5
                        // runs.
                        if (recordPKIDs.Count() > 0)
                        {
                            // Dependent rows are removed before TORRELIXTestRecord (xx1) and the QC
                            // definitions (xx2), so child tables must stay ahead of their parents
                            // in this sequence. Adding a new child table means placing its delete
                            // before the parent delete.
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("x1", "[IVISDM].[dbo].[TORRELIXTestRecordByLabelUI]", recordPKIDs), conn))
                            {
                                // Each statement loops, deleting 100 rows per inner BEGIN
                                // TRAN/COMMIT until @@rowcount is 0. Inside the outer
                                // SqlTransaction, SQL Server commits only when trans.Commit runs,
                                // and a rollback undoes every batch. The 1800-second timeout
                                // applies to each statement.
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            // Test item flags are matched through TORRELIXTestItem, so this must run
                            // before TORRELIXTestItem is cleared at x4 or the subquery finds nothing
                            // and the flags are left behind.
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeleteTestItemFlags("x2", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("x3", "[IVISDM].[dbo].[TORRELIXInternalSim4DF]", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("x4", "[IVISDM].[dbo].[TORRELIXTestItem]", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("x5", "[IVISDM].[dbo].[TORRELIXExtraItem]", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("x6", "[IVISDM].[dbo].[TORRELIXTestRecordFlag]", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("x7", "[IVISDM].[dbo].[TORRELIXTestAnnotation]", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("x8", "[IVISDM].[dbo].[APOCDMCriticalNotification]", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            // Analyte definitions at x9 are deleted before their QC file
                            // definitions at xx2.
                            if (QCFileDefPKIDs.Count() > 0)
                            {
                                using (SqlCommand command = new SqlCommand(_ConstructQueryDeleteQCAnalyteDef("x9", QCFileDefPKIDs), conn))
                                {
                                    command.CommandTimeout = 1800;
                                    command.Transaction = trans;
                                    command.ExecuteNonQuery();
                                }
                            }
                            // The test records themselves go after all the x1 to x8 tables that
                            // reference them by TestRecordPKID.
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeletePerRecordIDLong("xx1", "[IVISDM].[dbo].[TORRELIXTestRecord]", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            if (QCFileDefPKIDs.Count() > 0)
                            {
                                using (SqlCommand command = new SqlCommand(_ConstructQueryDeleteQCFileDef("xx2", QCFileDefPKIDs), conn))
                                {
                                    command.CommandTimeout = 1800;
                                    command.Transaction = trans;
                                    command.ExecuteNonQuery();
                                }
                            }
                            // Attachments are found through APOCDMEMailHistory, so xx3 must run
                            // before xx4 deletes the history rows.
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeleteDMEmailAttachment("xx3", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeleteDMEmailHistory("xx4", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                            // Removes audit entries for the deleted tests, matched on ObjectID.
                            using (SqlCommand command = new SqlCommand(_ConstructQueryDeleteAuditTrailTests("xx6", recordPKIDs), conn))
                            {
                                command.CommandTimeout = 1800;
                                command.Transaction = trans;
                                command.ExecuteNonQuery();
                            }
                        }
                        // Runs even when no record is in range. Email audit entries are chosen by
                        // CreateTime, from the start day through the day after the end day, not by
                        // record ID.
                        using (SqlCommand command = new SqlCommand(_ConstructQueryDeleteAuditTrailEmail("xx5", startDate, endDate), conn))
                        {
                            command.CommandTimeout = 1800;
                            command.Transaction = trans;
                            command.ExecuteNonQuery();
                        }

                        // A single commit covers all deletes, so a failure before this point
                        // leaves the database unchanged.
                        trans.Commit();
                    }
                    catch (SqlException)
                    {
                        // Only SqlException is caught here; on it the whole delete is rolled back.
                        trans.Rollback();

                        // delete rko file
                        if (!string.IsNullOrWhiteSpace(theArchiveFile) && File.Exists(theArchiveFile))
                        {
                            // The archive written by ArchiveAndDelete is deleted, so a failed run
                            // leaves neither a deletion nor an archive file.
                            File.Delete(theArchiveFile);
                        }

                        conn.Close();

                        throw;
                    }
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Builds a T-SQL batch in the shared loop pattern, with the ID list written inline as
        /// comma-separated numbers. The final comma is cut with Remove(LastIndexOf(',')), so an
        /// empty list has no comma to cut, and callers check Count first.
        /// </summary>
        private static string _ConstructQueryDeleteTestItemFlags(string parameterString, List<long> recordPKIDs)
        {
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) [IVISDM].[dbo].[TORRELIXTestItemFlag] WHERE TestItemPKID in (select TestItemPKID from TORRELIXTestItem where TestRecordPKID in (";
            foreach (long pkid in recordPKIDs)
            {
                sqlstr += pkid + ",";
            }
            // Two closing parentheses close the subquery and the IN list. The loop variable then
            // takes @@rowcount, so the loop ends after a batch deletes nothing.
            sqlstr = sqlstr.Remove(sqlstr.LastIndexOf(',')) + "));  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }

        /// <summary>
        /// Same pattern, keyed on QCFileDefPKID. Reading .Value would throw on null, but the list
        /// was built only from rows with a non-null QCFileDefPKID.
        /// </summary>
        private static string _ConstructQueryDeleteQCAnalyteDef(string parameterString, List<long?> QCFileDefPKIDs)
        {
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) [IVISDM].[dbo].[APOCQCAnalyteDef] WHERE QCFileDefPKID in (";
            foreach (long? pkid in QCFileDefPKIDs)
            {
                sqlstr = sqlstr + pkid.Value + ",";
            }
            sqlstr = sqlstr.Remove(sqlstr.LastIndexOf(',')) + ");  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }

        /// <summary>
        /// Deletes the QC file definitions themselves; it is called after x9 and after the test
        /// records at xx1 that reference them.
        /// </summary>
        private static string _ConstructQueryDeleteQCFileDef(string parameterString, List<long?> QCFileDefPKIDs)
        {
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) [IVISDM].[dbo].[APOCQCFileDef] WHERE QCFileDefPKID in (";
            foreach (long? pkid in QCFileDefPKIDs)
            {
                sqlstr += pkid.Value + ",";
            }
            sqlstr = sqlstr.Remove(sqlstr.LastIndexOf(',')) + ");  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }

        /// <summary>
        /// Generic per-table delete for any table with a TestRecordPKID column; tablename is
        /// inserted as given, and callers pass fully qualified names.
        /// </summary>
        private static string _ConstructQueryDeletePerRecordIDLong(string parameterString, string tablename, List<long> recordPKIDs)
        {
            // Example: parameter x1, table T and IDs 5 and 8 give DECLARE @x1 INT; SET @x1 = 1;
            // WHILE @x1 > 0 BEGIN BEGIN TRAN DELETE TOP (100) T WHERE TestRecordPKID in (5,8); SET
            // @x1 = @@rowcount; COMMIT TRAN END.
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) " + tablename + " WHERE TestRecordPKID in (";
            foreach (long recordPKID in recordPKIDs)
            {
                sqlstr += recordPKID + ",";
            }
            sqlstr = sqlstr.Remove(sqlstr.LastIndexOf(',')) + ");  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }

        /// <summary>
        /// Here IDs are written as quoted text, and only email history rows of type PatientTest or
        /// QC are matched. The base text already contains a comma, so with an empty list Remove
        /// would cut inside the type list instead.
        /// </summary>
        private static string _ConstructQueryDeleteDMEmailAttachment(string parameterString, List<long> recordPKIDs)
        {
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) [IVISDM].[dbo].[APOCDMEmailAttachment] WHERE EMailHistoryPKID in (select EMailHistoryPKID from APOCDMEMailHistory where (NotificationTye in ('PatientTest', 'QC') and ObjectID in (";
            foreach (long pkid in recordPKIDs)
            {
                sqlstr += "'" + pkid + "',";
            }
            sqlstr = sqlstr.Remove(sqlstr.LastIndexOf(',')) + ")));  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }

        /// <summary>
        /// Uses the same filter as the attachment query but deletes the history rows themselves.
        /// </summary>
        private static string _ConstructQueryDeleteDMEmailHistory(string parameterString, List<long> recordPKIDs)
        {
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) [IVISDM].[dbo].[APOCDMEMailHistory] WHERE (NotificationTye in ('PatientTest', 'QC') and ObjectID in (";
            foreach (long pkid in recordPKIDs)
            {
                sqlstr += "'" + pkid + "',";
            }
            sqlstr = sqlstr.Remove(sqlstr.LastIndexOf(',')) + "));  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }


        /// <summary>
        /// Dates are written as yyyy-MM-dd literals. The end bound is the day after endDate, so
        /// every CreateTime on the end day matches, as does one exactly at the following midnight.
        /// </summary>
        private static string _ConstructQueryDeleteAuditTrailEmail(string parameterString, string startDate, string endDate)
        {
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) [IVISDM].[dbo].[APOCDMAuditTrail] WHERE ((FunctionType = 'Email' or EventName = 'EmailQueued' or EventName = 'EmailSendFailed' or EventName = 'EmailSent') and CreateTime >= '"
                         + _ConvertUIDateString2YYYYMMDDDash(startDate, false) + "' and CreateTime <= '"
                         + _ConvertUIDateString2YYYYMMDDDash(endDate, true) + "');"
                         + "  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }

        /// <summary>
        /// Matches audit entries of function type PatientTest or QC whose ObjectID is one of the
        /// deleted record IDs, written as quoted text.
        /// </summary>
        private static string _ConstructQueryDeleteAuditTrailTests(string parameterString, List<long> recordPKIDs)
        {
            var sqlstr = "DECLARE @" + parameterString + " INT; SET @" + parameterString + " = 1; WHILE @" + parameterString + " > 0 BEGIN BEGIN TRAN   DELETE TOP (100) [IVISDM].[dbo].[APOCDMAuditTrail] WHERE FunctionType in ('PatientTest', 'QC') and ObjectID  in (";
            foreach (long pkid in recordPKIDs)
            {
                sqlstr += "'" + pkid + "',";
            }
            sqlstr = sqlstr.Remove(sqlstr.LastIndexOf(',')) + ");  SET @" + parameterString + " = @@rowcount; COMMIT TRAN END";
            return sqlstr;
        }

        /// <summary>
        /// Example: month 3, day 5 of year Y gives Y-03-05 with PlusADay false and Y-03-06 with
        /// PlusADay true; AddDays rolls over month and year ends.
        /// </summary>
        private static string _ConvertUIDateString2YYYYMMDDDash(string UIDateString, bool PlusADay)
        {
            DateTime theDateTime = DateUtilities.ConvertToDateTime(UIDateString, "00:00");
            if (PlusADay)
            {
                theDateTime = theDateTime.AddDays(1);
            }
            string tempMonth = theDateTime.Month.ToString();
            string tempDay = theDateTime.Day.ToString();
            return theDateTime.Year.ToString() + "-" + (tempMonth.Length < 2 ? "0" + tempMonth : tempMonth) + "-" + (tempDay.Length < 2 ? "0" + tempDay : tempDay);
        }

        /// <summary>
        /// Same conversion without separators or the extra day, used only in archive file names:
        /// month 3, day 5 of year Y gives Y0305.
        /// </summary>
        private static string _ConvertUIDateString2YYYYMMDD(string UIDateString)
        {
            DateTime theDateTime = DateUtilities.ConvertToDateTime(UIDateString, "00:00");
            string tempMonth = theDateTime.Month.ToString();
            string tempDay = theDateTime.Day.ToString();
            return theDateTime.Year.ToString() + (tempMonth.Length < 2 ? "0" + tempMonth : tempMonth) + (tempDay.Length < 2 ? "0" + tempDay : tempDay);  // for File name 
        }
        #endregion

        #region event handler
        /// <summary>
        /// Used only by TryGetBackupDirFolder; it creates filePath as a directory if none exists.
        /// </summary>
        private static void CreatePath(string filePath)
        {
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
        }

        /// <summary>
        /// SMO raises this during backup and restore. The percentage is written to the shared
        /// DMBackup.PercentageCompleted, where other code can read it.
        /// </summary>
        private static void CompletionStatus(object sender, PercentCompleteEventArgs args)
        {
            DMBackup.PercentageCompleted = args.Percent;
        }

        /// <summary>
        /// Attached only in BackupNow, so archives and restores never update DBBackupBy.
        /// </summary>
        private static void BackupCompleted(object sender, ServerMessageEventArgs args)
        {
            UpdateBackupBy();
        }

        /// <summary>
        /// Update the LastBackupBy field.
        /// </summary>
        private static void UpdateBackupBy()
        {
            // Writes the user stored by BackupNow into DBBackupBy, which GetLastBackupInfo
            // displays. If that setting row does not exist, nothing is saved.
            using (var da = new Common.DataProvider.DataAccessor())
            {
                // =================================================================  
                // update sysconfigvalue
                // =================================================================  
                var theConfigValueDO = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "DBBackupBy").FirstOrDefault();

                if (theConfigValueDO != null)
                {
                    theConfigValueDO.Value = _userID;
                    theConfigValueDO.SetState(DOState.UPDATED);
                    da.SaveChanges(theConfigValueDO);
                }
            }
        }

        /// <summary>
        /// Start time of the most recent RestoreDB call, read by IsRestoreInProgress; it stays
        /// MinValue until the first restore.
        /// </summary>
        private static DateTime _lastScheduledRestoreDateTime = DateTime.MinValue;
        private static void RestoreCompleted(object sender, ServerMessageEventArgs args)
        {
            // Change database back to standard mode
            Server connection = DBServerConnection.Instance().GetServerConnection();
            // Undoes the SINGLE_USER setting from RestoreDB now that the restore has completed.
            connection.Databases["master"].ExecuteNonQuery(string.Format("ALTER DATABASE {0} SET MULTI_USER", "IVISDM"));

            // since we are done, just wait for some time after restore to have the server online
            Thread.Sleep(30000);

            // log message
            AuditTrailMgr theAuditTrailMgr = new AuditTrailMgr();
            // The audit entry and the history record are written only after the 30-second wait,
            // using the user RestoreDB stored in _userID. The history entry records a FULL restore
            // of IVISDM from IVISDM.bak.
            theAuditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DatabaseRestore, AuditTrailEventName.RestoredConfirmed, false, _userID, string.Empty, string.Empty, string.Empty, null);
            DMRestore.AddEntryToHistory(_userID, "FULL", "IVISDM", "IVISDM.bak");

        }
        #endregion

        #endregion
        #endregion
        #endregion
    }
}
