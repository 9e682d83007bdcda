using System;
using System.Linq;
using Cytebex.POC.DM.DataTrimming;
using Xunit;

namespace Cytebex.Tests
{
    // A database keeps the schemas it holds (the trim's IVISDM<n>) in its backup and restore,
    // as SQL Server does, on the stand-in.
    public class TrimSchemaRestoreTests
    {
        // A trim (as 118 runs it) after the page's Backup Now makes a schema; Restore leaves the
        // schemas of the backup's time, which the page's partition statistics list.
        [Fact]
        public void ARestoreOfABackupTakenBeforeATrimLeavesNoTrimSchema()
        {
            var schemas = TrimEngine.Get_All_PartitionVolumeStats("TORRELIXTestRecord").Keys.ToList();
            Assert.False(DispatcherTests.Dispatch("BackupRestoreUI", "BackupNow", "UserId", "admin").Error);
            TrimEngine.TrimByDateRange(new DateTime(1990, 1, 1), new DateTime(1990, 1, 31));
            Assert.Equal(schemas.Count + 1, TrimEngine.Get_All_PartitionVolumeStats("TORRELIXTestRecord").Count);

            Assert.False(DispatcherTests.Dispatch("BackupRestoreUI", "RestoreDB", "UserId", "admin").Error);
            Assert.Equal(schemas, TrimEngine.Get_All_PartitionVolumeStats("TORRELIXTestRecord").Keys);
        }
    }
}
