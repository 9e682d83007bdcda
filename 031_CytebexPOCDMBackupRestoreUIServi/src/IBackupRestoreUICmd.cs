/*
 * Contract for a backup/restore UI command handler: the command name it reports.
 */
namespace Cytebex.POC.DM.BackupRestoreUIService
{
    public interface IBackupRestoreUICmd
    {
        string CmdName { get; }
    }
}
