/*
 * Locates database backup files and reads backup settings. The two finder methods list a folder's
 * top-level files, sort them with CompareFileByDate, and keep the last path in that order whose
 * full path contains the database name and "FULL", ignoring case. The relative variant also
 * requires the file to be written before a given differential backup. TryGetBackupDirFolder
 * supplies the folder path from system configuration, and ParseConnectionString splits a
 * connection string into four fields.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace Cytebex.POC.DM.BackupAndRestore
{
    /// <summary>
    /// Backup Type Enumerator
    /// </summary>
    public enum BackupType
    {
        /// <summary>
        /// Full Backup
        /// </summary>
        Full,
        /// <summary>
        /// Differential Backup
        /// </summary>
        Differential,
        /// <summary>
        ///  Other
        /// </summary>
        Undefined
    }

    /// <summary>
    /// Backup & Restore Utilities
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Find absolute last full backup for specified
        /// database
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="dbBackupPath"></param>
        /// <param name="last_full_dbbckup"></param>
        /// <returns></returns>
        public static bool FindAbsoluteLastFullBackup(string databaseName,
                                                      string dbBackupPath,
                                                      out string last_full_dbbckup)
        {
            // Directory.GetFiles lists only files directly in the folder, not in subfolders, and
            // throws if the folder does not exist.
            string[] allDatabases = Directory.GetFiles(dbBackupPath);
            last_full_dbbckup = string.Empty;
            // Order comes from CompareFileByDate; because the loop overwrites the result on each
            // match, the matching path that sorts last wins.
            IComparer<object> myComparer = new CompareFileByDate();
            Array.Sort<object>(allDatabases, myComparer);
          
            foreach (string databaseInfo in allDatabases)
            {

                var fileInfo = new FileInfo(databaseInfo);
                // The test runs on the whole path, not only the file name, and
                // BackupType.Full.ToString() yields "Full". Example: with name "sales",
                // "Sales_Full_01.bak" matches and "Sales_Diff_02.bak" does not.
                if (databaseInfo.ToUpper().Contains(databaseName.ToUpper()) && databaseInfo.ToUpper().Contains(BackupType.Full.ToString().ToUpper()))
                {
                    last_full_dbbckup = databaseInfo;
                }

            }
            // With no match the out value stays empty and the method returns false.
            if (string.IsNullOrEmpty(last_full_dbbckup))
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Parse database connection string
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static ConnectionDTO ParseConnectionString(string connectionString)
        {
            // Each field stays empty when its key is not found.
            string dataSource = string.Empty;
            string catalog = string.Empty;
            string userID = string.Empty;
            string password = string.Empty;

            Int32 startIndex = 0;
            Int32 endIndex = 0;
            Int32 incrementor = 0;


            // Keys are found case-insensitively by upper-casing the input, while values are cut
            // from the original string and keep their case.
            if (connectionString.ToUpper().IndexOf("DATA SOURCE=") >= 0)
            {
                startIndex = connectionString.ToUpper().IndexOf("DATA SOURCE=");
                incrementor = "DATA SOURCE=".Length;
                // A value runs from just after "=" to the next ";" or the end of the string.
                // Example: "Data Source=srv01;Initial Catalog=Sales" gives startIndex 0,
                // incrementor 12 and endIndex 17, so dataSource is "srv01".
                endIndex = connectionString.IndexOf(";", startIndex + incrementor);
                if (endIndex < 0) endIndex = connectionString.Length;
                dataSource = connectionString.Substring(startIndex + incrementor, endIndex - (startIndex + incrementor));
            }

            if (connectionString.ToUpper().IndexOf("INITIAL CATALOG=") > 0)
            {
                startIndex = connectionString.ToUpper().IndexOf("INITIAL CATALOG=");
                incrementor = "INITIAL CATALOG=".Length;
                endIndex = connectionString.IndexOf(";", startIndex + incrementor);
                // In that example no ";" follows the catalog, so endIndex becomes the string
                // length and catalog is "Sales".
                if (endIndex < 0) endIndex = connectionString.Length;
                catalog = connectionString.Substring(startIndex + incrementor, endIndex - (startIndex + incrementor));
            }

            if (connectionString.ToUpper().IndexOf("USER ID=") > 0)
            {
                startIndex = connectionString.ToUpper().IndexOf("USER ID=");
                incrementor = "USER ID=".Length;
                endIndex = connectionString.IndexOf(";", startIndex + incrementor);
                if (endIndex < 0) endIndex = connectionString.Length;
                userID = connectionString.Substring(startIndex + incrementor, endIndex - (startIndex + incrementor));
            }

            if (connectionString.ToUpper().IndexOf("PASSWORD=") > 0)
            {
                startIndex = connectionString.ToUpper().IndexOf("PASSWORD=");
                incrementor = "PASSWORD=".Length;
                endIndex = connectionString.IndexOf(";", startIndex + incrementor);
                if (endIndex < 0) endIndex = connectionString.Length;
                password = connectionString.Substring(startIndex + incrementor, endIndex - (startIndex + incrementor));
            }
            ConnectionDTO connectionInfo = new ConnectionDTO
            {
                DataSource = dataSource,
                Catalog = catalog,
                UserID = userID,
                Password = password
            };
            return connectionInfo;
        }

        /// <summary>
        /// Find the nearest full backup based on differential backup specified.
        /// Search file sorted by datetime stamp
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="diff_file_bckup"></param>
        /// <param name="last_full_dbbckup"></param>
        /// <param name="dbBackupPath"></param>
        /// <returns></returns>
        public static bool FindRelativeLastFullBackup(string databaseName,
                                                      string diff_file_bckup,
                                                      out string last_full_dbbckup,
                                                      string dbBackupPath)
        {
            // Uses the same listing and sort as FindAbsoluteLastFullBackup.
            string[] allDatabases = Directory.GetFiles(dbBackupPath);
            last_full_dbbckup = string.Empty;
            IComparer<object> myComparer = new CompareFileByDate();
            Array.Sort<object>(allDatabases, myComparer);
            foreach (string databaseInfo in allDatabases)
            {
              
                FileInfo fileInfo = new FileInfo(databaseInfo);
                FileInfo diffFileInfo = new FileInfo(diff_file_bckup);

                // A full backup qualifies only if its LastWriteTime is strictly earlier than the
                // differential file's. Example: full backups written at 01:00 and 03:00 with a
                // differential at 02:00 leave only the 01:00 file.
                if (databaseInfo.ToUpper().Contains(databaseName.ToUpper()) &&
                    databaseInfo.ToUpper().Contains("FULL") &&
                    fileInfo.IsOlderThan(diffFileInfo))
                {
                    last_full_dbbckup = databaseInfo;
                }

            }
            // When no full backup is older than the differential, the out value stays empty and
            // false is returned.
            if (string.IsNullOrEmpty(last_full_dbbckup))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Try to get backup directory from app cache manager
        /// </summary>
        /// <returns></returns>
        public static string TryGetBackupDirFolder()
        {
            string errorMsg = "Please specify Backup folder in System Configuration.";
            string folderPath = string.Empty;
            try
            {
                // Reads the DBBackupPath configuration item and converts its value to a string.
                folderPath = AppCacheMgr.GetInstance().GetSysConfigItemValue("DBBackupPath").ToString();
                // Each pair of backslashes collapses to one, so a stored D:\\Backups becomes
                // D:\Backups.
                folderPath = folderPath.Replace(@"\\", @"\");
            }
            catch (Exception ex)
            {
                // Any lookup failure is rethrown as a new Exception with the original message and
                // the original's inner exception, not the original exception itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
            if (string.IsNullOrEmpty(folderPath))
            {
                // An empty configured path stops the caller with a message asking for the backup
                // folder to be set.
                throw new Exception(errorMsg);
            }
            return folderPath;
        }
    }
}
