/*
 * Restores SQL Server databases from .bak files in a backup folder, either directly through SMO or
 * by building a T-SQL script that runs as a one-time SQL Agent job. Each file name is split into a
 * target database and a backup type. A differential restore first restores the related full backup
 * with NORECOVERY and then applies the differential. The scripted path sets a LockOutUsers flag in
 * a configuration table before the restore, clears it afterwards and re-creates the IVISDM login,
 * user and roles. Every method shares one SMO Server and the static fields _targetDb, _backupType
 * and _dbBackupFile, which the restore entry points set before the Complete handler reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cytebex.POC.DM.Scheduling;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Agent;
using System.Data.SqlClient;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.BackupAndRestore
{
    public class DMRestore
    {
        /// <summary>
        /// Static initializers run in textual order, so this constructor runs while _databaseName,
        /// _loginName and _password are still null; the constructor must not read them.
        /// </summary>
        private static DMRestore _dmRestore = new DMRestore();

        /// <summary>
        /// Assigning a new instance does not rebuild _server, because only the private constructor
        /// assigns it.
        /// </summary>
        public static DMRestore Instance
        {
            get { return _dmRestore; }
            set { _dmRestore = value; }
        }

        private static readonly string _databaseName = "IVISDM";
        /// <summary>
        /// Read once, when the type is initialized. RestoreCompleted uses it as the login and the
        /// history user, and the IVISDM login script uses _password.
        /// </summary>
        private static readonly string _loginName = ConnProfileMgr.DBConnectionStringLookUp("UserName");
        private static readonly string _password = ConnProfileMgr.DBConnectionStringLookUp("Password");
        /// <summary>
        /// These three fields are shared by all callers. A second restore started before the first
        /// one's Complete event fires changes what RestoreCompleted grants and records.
        /// </summary>
        private static string _targetDb = string.Empty;
        private static string _backupType = string.Empty;
        private static string _dbBackupFile = string.Empty;
        /// <summary>
        /// Set by the constructor and used by every SMO call here, including the static helpers.
        /// </summary>
        private static Server _server;
        private JobServer JobServer
        {
            get { return _server.JobServer; }
        }

        /// <summary>
        /// Set when a job is scheduled. IsRestoreInProgress reports true for 90 seconds after this
        /// time.
        /// </summary>
        private static DateTime _lastScheduledRestoreDateTime = DateTime.MinValue;
        public static DateTime LastScheduledRestoreDateTime
        {
            get { return _lastScheduledRestoreDateTime; }
            set { _lastScheduledRestoreDateTime = value; }
        }

        #region AuditTrail

        /// <summary>
        /// Adds an audit entry for the most recent RESTORE job, but only when its description
        /// differs from the DBRestore entry already stored. Repeated calls for the same job run
        /// therefore add one entry.
        /// </summary>
        public void UpdateAuditTrailwithRestoreInfo()
        {
            // With SQL Express running, the method writes nothing and returns at once.
            if (Cytebex.POC.DM.Scheduling.Utility.IsSQLExpressRunning())
                return;
         
            var auditTrailMgr = new AuditTrailMgr();
            // Takes the first DBRestore entry that the loader returns; when there is none, the
            // comparison text is empty, so any job description gets saved.
            var currentData = auditTrailMgr.LoadAllAuditTrail(AuditTrailFunctionType.DBRestore.ToString(),null,DateTime.Now).FirstOrDefault();
            var currentstatus = (currentData == null) ? String.Empty : currentData.Detail;

            // No RESTORE job history means there is nothing to report.
            var joblogData = DBScheduler.Instance.GetAllJobHistories("RESTORE").FirstOrDefault();
            if(joblogData == null)
                return;
            var success = (string.Compare(joblogData.Status, "Success", true) == 0) ? true : false;

            // The step message is cut to 1800 characters so the whole description fits in 2000. A
            // 2500-character message keeps its first 1800 characters.
            var message = String.Format(" Desc: {0} ", joblogData.Step1Message.Substring(0, ((joblogData.Step1Message.Length > 1800) ? 1800 : joblogData.Step1Message.Length)));
            // On success the step message is dropped, and the description holds only status and
            // time.
            if (success)
                message = String.Empty;
            var desc = String.Format("Status: {0}. Restored at {1} {2}. {3} ", joblogData.Status, joblogData.RunDate.ToString(), joblogData.RunTime.ToString(), message);
            // Final cap of 2000 characters, applied after the status and run date and time are
            // added.
            desc = desc.Substring(0, ((desc.Length > 2000) ? 2000 : desc.Length));
            // The comparison ignores case, so descriptions that differ only in letter case count
            // as duplicates and are not saved.
            if (String.Compare(currentstatus, desc, true) != 0 )
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DBRestore, AuditTrailEventName.RestoreCompletion, success, "admin", string.Empty, string.Empty, desc);
        }

        #endregion

        #region CtorsAndProperties

        private DMRestore()
        {
            // Reads the Entity Framework connection string for the backup/restore manager and
            // rebuilds a plain SQL Server connection string from its parts, for SMO to use.
            string serverInfo = ConnProfileMgr.DBConnectionStringLookUp("IVISDM_BCKUP_RESTORE_MGREntities");
            var dbInfo = Utility.ParseConnectionString(serverInfo);
            string connectionString = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", dbInfo.DataSource, dbInfo.Catalog, dbInfo.UserID, dbInfo.Password);
            SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString);
            ServerConnection serverConnection = new ServerConnection(sqlConnection);
            _server = new Server(serverConnection);
        }

        #endregion
        #region Public
        /// <summary>
        /// Returns bare file names, sorted by path, for files under the backup folder whose names
        /// contain ".bak" in any letter case. If the folder is missing, the list is empty.
        /// </summary>
        public List<string> GetDBBackupFilesList()
        {
            var dbBackupFiles = new List<string>();
            string dbBackupDirPath = Utility.TryGetBackupDirFolder();
            if(Directory.Exists(dbBackupDirPath))
            {
                foreach (var file in Directory.EnumerateFiles(dbBackupDirPath).OrderBy(s => s).ToList())
                {
                    // While SQL Express is running, files whose path contains "DIFFERENTIAL" are
                    // left out, so only full backups are offered.
                    if (Cytebex.POC.DM.Scheduling.Utility.IsSQLExpressRunning() && file.ToUpper().Contains("DIFFERENTIAL"))
                        continue;
                    if (file.ToLower().Contains(".bak"))
                    {
                        // Removing the folder prefix and any separators leaves only the file
                        // name, which ParseDBFileName then splits.
                        var fileTokens = file.Replace(dbBackupDirPath, string.Empty).Replace("\\", string.Empty).Replace("/", string.Empty);
                        dbBackupFiles.Add(fileTokens);
                    }
                }
            }
            return dbBackupFiles;
        }

        /// <summary>
        /// Creates a SQL login with the given password when none exists, then a database user of
        /// the same name mapped to it. Existing logins and users are left unchanged, and their
        /// passwords are not reset.
        /// </summary>
        static private void AssignUser(string loginName, string password, string dbName)
        {
            Login lg = null;
            User u = null;

            if (!_server.Logins.Contains(loginName))
            {
                lg = new Login(_server, loginName);
                lg.LoginType = Microsoft.SqlServer.Management.Smo.LoginType.SqlLogin;
                lg.Create(password);
            }

            // Give user authentication for the db
            string userName = loginName;
            // The database user is named after the login; the lookup throws if dbName is not a
            // database on the server.
            if (!_server.Databases[dbName].Users.Contains(userName))
            { 
                u = new User(_server.Databases[dbName], userName);
                u.Login = loginName;
                u.Create();
            }
        }

        /// <summary>
        /// Adds the login to db_datareader, db_datawriter and db_owner when the role exists and the
        /// name is not already a member, so repeated calls add nothing.
        /// </summary>
        static private void AssignUserRolesforDatabase(string loginName, string dbName)
        {
            
            if (_server.Databases[dbName].Roles.Contains("db_datareader") &&
                 _server.Databases[dbName].Roles["db_datareader"].EnumMembers().Contains(loginName) == false)
                _server.Databases[dbName].Roles["db_datareader"].AddMember(loginName);

            if (_server.Databases[dbName].Roles.Contains("db_datawriter") &&
                 _server.Databases[dbName].Roles["db_datawriter"].EnumMembers().Contains(loginName) == false)
                _server.Databases[dbName].Roles["db_datawriter"].AddMember(loginName);

            if (_server.Databases[dbName].Roles.Contains("db_owner") &&
                _server.Databases[dbName].Roles["db_owner"].EnumMembers().Contains(loginName) == false)
                _server.Databases[dbName].Roles["db_owner"].AddMember(loginName);
        }

        /// <summary>
        /// Bracket-quotes an identifier and doubles any closing bracket, e.g. a]b becomes [a]]b];
        /// null becomes [].
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a T-SQL string literal, e.g. O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        private static string EscapeComment(string value)
        {
            return (value ?? string.Empty).Replace("*/", string.Empty);
        }

        /// <summary>
        /// The update runs only when the LockOutUsers row exists; the name match ignores case
        /// through UPPER.
        /// </summary>
        private string CreateLockOutCmd()
        {
            string cmdString = " USE IVISDM_BCKUP_RESTORE_MGR; ";
            cmdString += " IF EXISTS(SELECT 1 FROM IVISDM_BCKUP_RESTORE_MGR.DBO.SYSCONFIGURATION WHERE UPPER(NAME) = 'LOCKOUTUSERS') ";
            cmdString += " BEGIN ";
            cmdString += "    UPDATE IVISDM_BCKUP_RESTORE_MGR.DBO.SYSCONFIGURATION SET VALUE = 'TRUE'";
            cmdString += "    WHERE  UPPER(NAME) = 'LOCKOUTUSERS' ";
            cmdString += " END; ";

            return cmdString;
        }

        /// <summary>
        /// Clears the flag, then appends the IVISDM login, user and role script, so access is
        /// restored in the same job that ends the lockout.
        /// </summary>
        private string CreateUnLockOutCmd()
        {
            string cmdString = " USE IVISDM_BCKUP_RESTORE_MGR; ";
            cmdString += " IF EXISTS(SELECT 1 FROM IVISDM_BCKUP_RESTORE_MGR.DBO.SYSCONFIGURATION WHERE UPPER(NAME) = 'LOCKOUTUSERS') ";
            cmdString += " BEGIN ";
            cmdString += "    UPDATE IVISDM_BCKUP_RESTORE_MGR.DBO.SYSCONFIGURATION SET VALUE = 'FALSE' ";
            cmdString += "    WHERE  UPPER(NAME) = 'LOCKOUTUSERS' ";
            cmdString += " END; ";
            cmdString += CreateIVISDMUserandRolesCmd();
            return cmdString;
        }

        /// <summary>
        /// Builds single-user, full restore with NORECOVERY, differential restore, multi-user, then
        /// the IVISDM role script. The DESC and INIT_BY comment markers carry the database and user
        /// into the job text.
        /// </summary>
        private bool CreateRestoreDifferentialCmd(string databaseName, string diffFileBckup, string dbBackupDirPath, string userId, out string cmd)
        {
            string fullFilePath = string.Empty;
            cmd = string.Format("/*DESC_START: DIFFERENTIAL DATABASE RESTORE FOR {0}  :DESC_END */ ", EscapeComment(databaseName));
            cmd += string.Format("/*INIT_BY_START:  {0}  :INIT_BY_END */ ", EscapeComment(userId));
            cmd += " USE IVISDM_BCKUP_RESTORE_MGR; ";
            cmd += string.Format(" ALTER DATABASE {0} set single_user with rollback immediate; ", QuoteName(databaseName));
            // If no earlier full backup is found, this throws instead of returning false; callers
            // therefore see an exception, not a false result.
            if (!Utility.FindRelativeLastFullBackup(databaseName, diffFileBckup, out fullFilePath, dbBackupDirPath))
                throw new Exception("Was not able to find a previous Full Backup.");
            cmd += string.Format(" RESTORE DATABASE {0} FROM DISK = '{1}' WITH FILE = 1, NOUNLOAD, NORECOVERY,  REPLACE,  STATS = 1;  ", QuoteName(databaseName), EscapeLiteral(fullFilePath));
            cmd += string.Format(" RESTORE DATABASE {0} FROM DISK = '{1}' WITH FILE = 1, NOUNLOAD,  REPLACE,  STATS = 1;  ", QuoteName(databaseName), EscapeLiteral(diffFileBckup));
            cmd += string.Format(" ALTER DATABASE {0} set multi_user; ", QuoteName(databaseName));

            cmd += CreateIVISDMUserandRolesCmd();
            return true;
        }

        /// <summary>
        /// Every step is guarded by IF NOT EXISTS, so running the script again, as the differential
        /// path does through the unlock script, adds nothing twice. Only the password is escaped;
        /// the names are fixed.
        /// </summary>
        private string CreateIVISDMUserandRolesCmd()
        {
            string cmdString = " USE IVISDM ";
            cmdString += "IF NOT EXISTS(  select loginname from master.dbo.syslogins where name = 'IVISDM' ) ";
            cmdString += " BEGIN ";
            cmdString += string.Format(" CREATE LOGIN IVISDM WITH PASSWORD = '{0}' ", EscapeLiteral(_password));
            cmdString += " END "; 
            cmdString += " IF NOT EXISTS(SELECT name FROM sys.database_principals WHERE name = 'IVISDM') ";
            cmdString += " BEGIN CREATE USER IVISDM FOR LOGIN IVISDM END ";
            cmdString += "IF NOT exists(SELECT u.name [user], g.name [role] FROM sysusers U ";
            cmdString += "  INNER JOIN sysmembers M ON U.uid = M.memberuid ";
            cmdString += "  INNER JOIN sysusers G ON G.uid = M.groupuid AND ";
            cmdString += " G.issqlrole = 1 ";
            cmdString += " WHERE u.name = 'IVISDM' and g.name = 'db_owner') ";
            cmdString += " BEGIN ";
            cmdString += " EXEC sp_addrolemember 'db_owner', 'IVISDM' ";
            cmdString += " END ";
            cmdString += " IF NOT exists(SELECT u.name [user], g.name [role] FROM sysusers U ";
            cmdString += " INNER JOIN sysmembers M ON U.uid = M.memberuid ";
            cmdString += " INNER JOIN sysusers G ON G.uid = M.groupuid AND G.issqlrole = 1 ";
            cmdString += "  WHERE u.name = 'IVISDM' and g.name = 'db_datareader') ";
            cmdString += " BEGIN EXEC sp_addrolemember 'db_datareader', 'IVISDM' END ";
            cmdString += " IF NOT exists(SELECT u.name [user], g.name [role] ";
            cmdString += "   FROM sysusers U ";
            cmdString += " INNER JOIN sysmembers M ON U.uid = M.memberuid ";
            cmdString += " INNER JOIN sysusers G ON G.uid = M.groupuid AND G.issqlrole = 1 ";
            cmdString += "  WHERE u.name = 'IVISDM' and g.name = 'db_datawriter') ";
            cmdString += " BEGIN EXEC sp_addrolemember 'db_datawriter', 'IVISDM' END ";
            cmdString += " IF NOT exists(SELECT u.name [user], g.name [role] FROM sysusers U ";
            cmdString += "	 INNER JOIN sysmembers M ON U.uid = M.memberuid ";
            cmdString += "    INNER JOIN sysusers G ON G.uid = M.groupuid AND ";
            cmdString += "	 G.issqlrole = 1 ";
            cmdString += " WHERE u.name = 'IVISDM' and g.name = 'db_ddladmin') ";
            cmdString += " BEGIN EXEC sp_addrolemember 'db_ddladmin', 'IVISDM'  END";
            return cmdString;
        }

        /// <summary>
        /// Same layout as the differential script but with a single restore that recovers the
        /// database; always returns true.
        /// </summary>
        private bool CreateRestoreFullCmd(string databaseName, string filePath, string userId, out string cmd)
        {
            cmd = string.Format(" /* DESC_START: FULL DATABASE RESTORE FOR {0}  :DESC_END */ ", EscapeComment(databaseName));
            cmd += string.Format("/*INIT_BY_START:  {0}  :INIT_BY_END */ ", EscapeComment(userId));
            cmd += " USE IVISDM_BCKUP_RESTORE_MGR; ";
            cmd += string.Format(" ALTER DATABASE {0} set single_user with rollback immediate; ", QuoteName(databaseName));
            cmd += string.Format(" RESTORE DATABASE {0} FROM DISK = '{1}' WITH FILE = 1, NOUNLOAD,  REPLACE,  STATS = 1;  ", QuoteName(databaseName), EscapeLiteral(filePath));
            cmd += string.Format(" ALTER DATABASE {0} set multi_user; ", QuoteName(databaseName));
            return true;
        }

        /// <summary>
        /// Produces lockout, restore, then unlock plus roles. For a type that is neither Full nor
        /// Differential, the result holds only the lock and unlock parts and still returns true.
        /// </summary>
        public bool CreateDBRestoreCmd(string databaseName, string filePath, string dbBackupDirPath, string userId, out string cmd, BackupType backupType)
        {
            cmd = CreateLockOutCmd();

            if (backupType == BackupType.Full)
            {
                string restoreCmd = string.Empty;
                if (!CreateRestoreFullCmd(databaseName, filePath, userId, out restoreCmd))
                    return false;

                cmd += restoreCmd;
            }

            if (backupType == BackupType.Differential)
            {
                string restoreCmd = string.Empty;
                if (!CreateRestoreDifferentialCmd(databaseName, filePath, dbBackupDirPath, userId, out restoreCmd))
                    return false;

                cmd += restoreCmd;
            }

            cmd += CreateUnLockOutCmd();
            return true;
        }

        /// <summary>
        /// Returns true when the flag ends up TRUE, whether set here or already set. It returns
        /// false when the row is missing or holds any other value, and leaves the value unchanged.
        /// </summary>
        public bool LockOutUsers()
        {
            using (var dbRestoreMgr = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                var lockOutRecord = dbRestoreMgr.SysConfigurations.Where(s => string.Compare(s.Name, "LockOutUsers", true) == 0).FirstOrDefault();
                if (lockOutRecord != null)
                {
                    if (string.Compare(lockOutRecord.Value, "FALSE", true) == 0)
                    {
                        lockOutRecord.Value = "TRUE";
                        dbRestoreMgr.SaveChanges();
                        return true;
                    }
                    else if (string.Compare(lockOutRecord.Value, "TRUE", true) == 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of LockOutUsers: true when the flag ends up FALSE, false for a missing row or any
        /// other value.
        /// </summary>
        public bool UnLockOutUsers()
        {
            using (var dbRestoreMgr = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                var lockOutRecord = dbRestoreMgr.SysConfigurations.Where(s => string.Compare(s.Name, "LockOutUsers", true) == 0).FirstOrDefault();
                if (lockOutRecord != null)
                {
                    if (string.Compare(lockOutRecord.Value, "TRUE", true) == 0)
                    {
                        lockOutRecord.Value = "FALSE";
                        dbRestoreMgr.SaveChanges();
                        return true;
                    }
                    else if (string.Compare(lockOutRecord.Value, "FALSE", true) == 0)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Projects each history row into an anonymous object with Pkid, RestoreDate,
        /// TargetDatabase, BackupType, FileName and UserId, returned as plain objects.
        /// </summary>
        public List<object> GetRestoreHistory()
        {
             var dbRestoreMgr = new IVISDM_BCKUP_RESTORE_MGREntities();
            return (from history in dbRestoreMgr.APOCDMDBRestoreHistories
                   select new
                   {
                       Pkid = history.RestoreHistoryPKID,
                       history.RestoreDate,
                       history.TargetDatabase,
                       history.BackupType,
                       FileName = history.File,
                       history.UserId
                   }).ToList<object>();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Writes one history row stamped with the local time of the call and saves it at once.
        /// </summary>
        static internal void AddEntryToHistory(string user, string backupType, string targetDb, string dbBackupFile)
        {
            using (var dbRestoreMgr = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                var newHistory = new APOCDMDBRestoreHistory();
                newHistory.BackupType = backupType;
                newHistory.UserId = user;
                newHistory.TargetDatabase = targetDb;
                newHistory.RestoreDate = DateTime.Now;
                newHistory.File = dbBackupFile;
                dbRestoreMgr.APOCDMDBRestoreHistories.AddObject(newHistory);
                dbRestoreMgr.SaveChanges();
            }
        }

        /// <summary>
        /// Creates the login and user first, because the role step adds members by that name.
        /// </summary>
        static private void AssignSecurityCredentials(string loginName, string password, string dbName )
        {
            AssignUser(loginName, password, dbName);
            AssignUserRolesforDatabase(loginName, dbName);
        }

        #endregion

        #region Public
        /// <summary>
        /// Splits on underscores; the second token is the target database and the third the backup
        /// type, e.g. A_Sales_Full_1.bak gives Sales and Full. A name with fewer than three tokens,
        /// such as A_Sales.bak, returns false with both outputs empty.
        /// </summary>
        public bool ParseDBFileName(string fileName, 
                            out string targetDb, out string backupType )
        {
            targetDb = string.Empty;
            backupType = string.Empty;
            var tokens = ((fileName).Split('_'));
            if (tokens.Length < 3 || tokens[0] == null || tokens[1] == null)
                return false;
            backupType = tokens[2];
            targetDb = tokens[1];
            return true;
        }

        /// <summary>
        /// Checks the file exists, builds the restore script and registers it as a T-SQL job in the
        /// Restore category. It then schedules the job once for one minute ahead and starts the
        /// 90-second in-progress window.
        /// </summary>
        public void ScheduleRestoreDBImmediate(string dbBackupFile, string dbBackupDirPath, string userId = "admin")
        {
            _dbBackupFile = dbBackupFile;
            // Joined with a backslash, so dbBackupDirPath is expected without a trailing
            // separator.
            string fullFilePath = string.Format("{0}\\{1}", dbBackupDirPath, dbBackupFile);
            if (!File.Exists(fullFilePath))
                throw new Exception(string.Format("File: {0} does not exist.", fullFilePath));
            _targetDb = string.Empty;
            _backupType = string.Empty;
            if (!ParseDBFileName(dbBackupFile, out _targetDb, out _backupType))
                throw new Exception(string.Format("Invalid file: {0}", dbBackupFile));
            string cmd = string.Empty;
            if (!CreateDBRestoreCmd(_targetDb, fullFilePath, dbBackupDirPath, userId, out cmd, DMBackup.Instance.FindBackupTypeEnum(_backupType)))
                throw new Exception("Unable to create restore schedule cmd");

            string jobName = string.Empty;
            string jobScheduleName = string.Empty;
            // New timestamped names are generated while both the job name and the schedule name
            // already exist.
            do
            {
                jobScheduleName = string.Format("AUTO_SCHD_RESTORE_{0}_{1}", _targetDb , Cytebex.POC.DM.Scheduling.Utility.GenerateUniqueNameTimeStamp() );
                jobName = string.Format("RESTORE_{0}_{1}_{2}", _targetDb, _backupType.ToString().ToUpper(), Cytebex.POC.DM.Scheduling.Utility.GenerateUniqueNameTimeStamp());
            }
            while (DBScheduler.Instance.HasExistingJob(jobName) && DBScheduler.Instance.HasExistingJobSchedule(jobScheduleName));
            DBScheduler.Instance.AddJob(jobName, cmd, AgentSubSystem.TransactSql, EnumJobCategory.Restore);
            // One minute from now, on the date it falls on (at 23:59:30 that is 00:00:30 tomorrow).
            var nextDateTime = DateTime.Now.AddMinutes(1);
            var oneTimeScheduleId = DBScheduler.Instance.CreateOneTimeJobSchedule(jobScheduleName, new DateTime(nextDateTime.Year, nextDateTime.Month, nextDateTime.Day), new TimeSpan(nextDateTime.Hour, nextDateTime.Minute, nextDateTime.Second));
            DBScheduler.Instance.AssignJobToSchedule(jobName, oneTimeScheduleId);
            LastScheduledRestoreDateTime = DateTime.Now;
        }
 
        /// <summary>
        /// Restores through SMO on the calling thread. Each SqlRestore call blocks until that
        /// restore finishes or throws.
        /// </summary>
        public void RestoreDB(string dbBackupFile, string dbBackupDirPath)
        {
            _dbBackupFile = dbBackupFile;
            _targetDb = string.Empty;
            _backupType = string.Empty;
            string fullFilePath = string.Empty;
            // The path of the file chosen by the caller; fullFilePath later holds the related full
            // backup for a differential.
            string fullFilePath2 = string.Format("{0}\\{1}", dbBackupDirPath, _dbBackupFile);
            if (!File.Exists(fullFilePath2))
                throw new Exception(string.Format("File: {0} does not exist.", fullFilePath2));
            var rt = new Restore();
            _targetDb = string.Empty;
            _backupType = string.Empty;
            if (!ParseDBFileName(dbBackupFile, out _targetDb, out _backupType))
                throw new Exception(string.Format("Invalid file: {0}", dbBackupFile));
            
            // Backup-type strings that map to neither Full nor Differential skip both branches,
            // and nothing is restored.
            if (DMBackup.Instance.FindBackupTypeEnum(_backupType) == BackupType.Differential)
            {
                if (!Utility.FindRelativeLastFullBackup(_targetDb, dbBackupFile, out fullFilePath, dbBackupDirPath))
                    throw new Exception("Unable to find last full backup.");

                
                rt.Database = _targetDb;
                rt.Action = RestoreActionType.Database;
                var bDevice = new BackupDeviceItem(fullFilePath, DeviceType.File);
                rt.Devices.Add(bDevice);
                // NORECOVERY keeps the database in restoring state so the differential can be
                // applied on top of the full backup.
                rt.NoRecovery = true;
                // The database the file names is forced to single user and replaced by the
                // restore, so a restore that fails does not take it away first.
                var targetDb = _server.Databases[_databaseName];
                _server.Databases["master"].ExecuteNonQuery(string.Format("ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE", QuoteName(_targetDb)));
                rt.ReplaceDatabase = true;
                rt.PercentComplete += CompletionStatus;
                // Complete is attached only before the differential restore below; the handler
                // grants access, sets multi-user and logs history for the target and file recorded
                // in the static fields.
                rt.SqlRestore(_server);

                // The full backup device is swapped for the differential file, and recovery is
                // then enabled so the database comes online.
                rt.Devices.Remove(bDevice);
                var bDevice2 = new BackupDeviceItem(fullFilePath2, DeviceType.File);
                rt.Devices.Add(bDevice2);
                rt.NoRecovery = false;
                rt.Complete += RestoreCompleted;
                // The same Restore object is reused, so RestoreCompleted runs once, after the
                // differential is applied.
                rt.SqlRestore(_server);
            }

            if (DMBackup.Instance.FindBackupTypeEnum(_backupType) == BackupType.Full)
            {
                // The full path below sets NoRecovery to true and then to false before the
                // restore, so a full restore always recovers the database.
                rt.Database = _targetDb;
                rt.Action = RestoreActionType.Database;
                rt.Devices.AddDevice(fullFilePath2, DeviceType.File);
                rt.NoRecovery = true;
                var targetDb = _server.Databases[_databaseName];
                _server.Databases["master"].ExecuteNonQuery(string.Format("ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE", QuoteName(_targetDb)));
                rt.ReplaceDatabase = true;
                rt.NoRecovery = false;
                rt.PercentComplete += CompletionStatus;
                rt.Complete += RestoreCompleted;
                rt.SqlRestore(_server);
            }

        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Reports true within 90 seconds of scheduling a job, when IVISDM is not ONLINE, or when
        /// the status query throws. For example, a job scheduled at 10:00:00 and a check at
        /// 10:01:00 gives 60 seconds, which returns true.
        /// </summary>
        public static bool IsRestoreInProgress()
        {
            bool restoreInProgress = true;
            try
            {
                var currentDateTime = DateTime.Now;
                if ((currentDateTime - LastScheduledRestoreDateTime).TotalSeconds < 90) // Override this, in case a new restore is initiated within 90 seconds of previous one.
                    return true; 

                // DATABASEPROPERTYEX returns statuses such as ONLINE or RESTORING; any value other
                // than ONLINE, compared without case, counts as in progress.
                var result = _server.Databases["master"].ExecuteWithResults(String.Format("SELECT DATABASEPROPERTYEX ('{0}', 'Status')", _databaseName));
                var status = result.Tables[0].Rows[0][0].ToString();
                if( String.Compare(status, "ONLINE",true) == 0)
                    restoreInProgress = false;
            }
            catch(Exception)
            {
                restoreInProgress = true;
            }
            return restoreInProgress;
        }
        #endregion

        /// <summary>
        /// Receives the PercentComplete events of RestoreDB and does nothing with them.
        /// </summary>
        private static void CompletionStatus(object sender, PercentCompleteEventArgs args)
        {
        }
        /// <summary>
        /// Runs when SMO raises Complete. It grants the profile login access to the database named
        /// by _databaseName, returns _targetDb to multi-user and logs history under that login, all
        /// using the static fields set by RestoreDB.
        /// </summary>
        private static void RestoreCompleted(object sender, ServerMessageEventArgs args)
        {
            AssignSecurityCredentials(_loginName, _password, _databaseName);
            _server.Databases["master"].ExecuteNonQuery(string.Format("ALTER DATABASE {0} SET MULTI_USER", QuoteName(_targetDb)));
            AddEntryToHistory(_loginName, _backupType, _targetDb, _dbBackupFile);
        }
    }
}
