/*
 * Backs up IVISDM through the BackupRestoreUI dispatcher and BackupRestoreMgr, then checks what a
 * restore brings back. The first test renames a stored location after a backup and expects
 * RestoreDB to undo the rename and add one restore-history entry. The second copies the backup
 * into the archive folder, restores it as a separate database, and reads the location back from
 * there. The third backs up a throwaway database and plants a text file under an IVISDM backup
 * name, then checks DMRestore against both. Each test saves its own uniquely named location row
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Microsoft.SqlServer.Management.Smo;
using Xunit;

namespace Cytebex.Tests
{
    // 030's backup of IVISDM to the backup folder, its restore, and the archive restore that brings
    // such a file back as a database of its own, on the SQL Server stand-in (BACKUP/RESTORE through
    // pg_dump and pg_restore) through stubs/SMO.
    public class BackupRestoreTests
    {
        // The page's Backup Now, a row changed after it, and Restore, which brings IVISDM back
        // from that backup with the row as it was.
        [Fact]
        public void RestoreBringsBackTheRowAsTheBackupHeldIt()
        {
            // The "bk-" prefix plus 12 hex characters gives each run its own row, so later lookups
            // and the archive query cannot match another run's location.
            var location = new LocationDO { Name = "bk-" + Guid.NewGuid().ToString("N").Substring(0, 12), LocationType = new LocationTypeDO { Name = "bk-type" } };
            DataAccessor.GetInstance().SaveChanges(location);
            string name = location.Name;

            ResponseDO backup = DispatcherTests.Dispatch("BackupRestoreUI", "BackupNow", "UserId", "admin");
            Assert.False(backup.Error, backup.Data as string);
            location.Name = name + "-changed";
            // The object is marked modified before it is saved, so that SaveChanges writes the
            // rename.
            location.SetState(DOState.Modified, true);
            DataAccessor.GetInstance().SaveChanges(location);
            // OverwriteChanges reloads the row from the database instead of keeping the values
            // cached on the tracked entity, so this checks the stored name.
            Assert.Equal(name + "-changed", DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(l => l.ID == location.ID).Name);

            int restores = ((List<object>)DispatcherTests.Dispatch("BackupRestoreUI", "GetRestoreHistory").Data).Count;
            ResponseDO restore = DispatcherTests.Dispatch("BackupRestoreUI", "RestoreDB", "UserId", "admin");
            Assert.False(restore.Error, restore.Data as string);
            Assert.Equal(restores + 1, ((List<object>)DispatcherTests.Dispatch("BackupRestoreUI", "GetRestoreHistory").Data).Count);
            Assert.Equal(name, DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(l => l.ID == location.ID).Name);
        }

        [Fact]
        public void BackupHoldsTheRowsOfItsTimeAndRestoresAsAnArchiveDatabase()
        {
            var location = new LocationDO { Name = "bk-" + Guid.NewGuid().ToString("N").Substring(0, 12), LocationType = new LocationTypeDO { Name = "bk-type" } };
            DataAccessor.GetInstance().SaveChanges(location);

            BackupRestoreMgr.BackupNow("admin");

            // the completion event records who backed up
            var last = BackupRestoreMgr.GetLastBackupInfo();
            Assert.NotNull(last);
            Assert.False(string.IsNullOrEmpty(last.BackupBy));

            // The archive folder sits beside the backup folder: a backup folder C:\x\backup gives
            // C:\x\db_archive.
            string archiveFolder = Path.Combine(Path.GetDirectoryName(BackupRestoreMgr.TryGetBackupDirFolder()), "db_archive");
            Directory.CreateDirectory(archiveFolder);
            string archiveFile = "IHQArcDB" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-1.rko";
            // Copies the IVISDM.bak that BackupNow wrote, overwriting any file already at that
            // name.
            File.Copy(BackupRestoreMgr.TryGetBackupDirFolder() + "\\IVISDM.bak", Path.Combine(archiveFolder, archiveFile), true);

            // The returned name is the restored database, which the query and cleanup below use.
            string archiveDB = BackupRestoreMgr.RestoreArchiveDB("admin", "", "", archiveFile);
            var server = DBServerConnection.Instance().GetServerConnection();
            try
            {
                var names = server.Databases[archiveDB].ExecuteWithResults("SELECT Name FROM dbo.APOCLocation").Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0] as string);
                Assert.Contains(location.Name, names);
            }
            finally
            {
                // Runs even when the assertion fails, so the archive database and its files do not
                // outlive the test.
                server.KillDatabase(archiveDB);
                File.Delete(Path.Combine(archiveFolder, archiveFile));
                // The restore's .bak name is derived from the archive name: IHQArcDBab12cd34-1.rko
                // becomes IHQArcDBab12cd34_1.bak.
                File.Delete(Path.Combine(archiveFolder, archiveFile.Replace('-', '_').Replace("rko", "bak")));
            }
            Assert.False(server.Databases.Contains(archiveDB));
        }

        // 030's DMRestore restores the database a backup file names (BACKUP_<database>_FULL_...):
        // one of another database, or one that fails, leaves IVISDM and its rows standing.
        [Fact]
        public void DMRestoreOfAnotherDatabaseOrABadFileLeavesIVISDMStanding()
        {
            var location = new LocationDO { Name = "bk-" + Guid.NewGuid().ToString("N").Substring(0, 12), LocationType = new LocationTypeDO { Name = "bk-type" } };
            DataAccessor.GetInstance().SaveChanges(location);
            string other = "BkOther" + Guid.NewGuid().ToString("N").Substring(0, 8), folder = BackupRestoreMgr.TryGetBackupDirFolder();
            // DMRestore restores the database named between BACKUP_ and _FULL. So file targets the
            // throwaway database, while bad names IVISDM but holds no backup.
            string file = "BACKUP_" + other + "_FULL_TEST.bak", bad = "BACKUP_IVISDM_FULL_" + other + ".bak";
            var server = DBServerConnection.Instance().GetServerConnection();
            server.Databases["master"].ExecuteNonQuery("CREATE DATABASE " + other);
            var backup = new Backup { Database = other, Initialize = true };
            backup.Devices.AddDevice(folder + "\\" + file, DeviceType.File);
            backup.SqlBackup(server);
            File.WriteAllText(folder + "\\" + bad, "not a backup");
            try
            {
                // Restoring the other database's backup must leave that database present and
                // IVISDM untouched.
                DMRestore.Instance.RestoreDB(file, folder);
                Assert.True(server.Databases.Contains(other));
                // The text file must make the restore throw, and the location row must still be
                // readable afterwards.
                Assert.ThrowsAny<Exception>(() => DMRestore.Instance.RestoreDB(bad, folder));
                Assert.Equal(location.Name, DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(l => l.ID == location.ID).Name);
            }
            finally
            {
                server.KillDatabase(other);
                File.Delete(folder + "\\" + file);
                File.Delete(folder + "\\" + bad);
            }
        }
    }
}
