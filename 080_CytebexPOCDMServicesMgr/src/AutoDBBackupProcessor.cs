using Cytebex.POC.DM.BackupAndRestore;

namespace Cytebex.POC.DM.ServicesMgr
{
    /// <summary>
    /// Takes the automatic database backup that AutoDBBackupCommand runs: BackupRestoreMgr.BackupNow
    /// as the system user (which writes no audit entry for the start).
    /// </summary>
    public class AutoDBBackupProcessor
    {
        private static readonly AutoDBBackupProcessor _Instance = new AutoDBBackupProcessor();

        public static AutoDBBackupProcessor Instance()
        {
            return _Instance;
        }

        public void ExecuteBackup()
        {
            BackupRestoreMgr.BackupNow("System");
        }
    }
}
