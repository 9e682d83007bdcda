/*
 * Handles the BackupDBImmedately command in two guarded phases that share the dbBackupDir local.
 * The first phase resolves the backup folder and makes sure its path exists. The second reads
 * DbBackupType, DbSelect and userId, then either backs up at once or schedules an immediate backup
 * job. Each phase runs inside DMExceptionMgr.Process with its own error key, and the first
 * unsuccessful status ends the request with that phase's message.
 */
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    internal class BackupDBImmedatelyUICmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        public string CmdName => "BackupDBImmedately";

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatus = new ExceptionStatusDO();
            // Set inside the first lambda and read by the second, so the phases must run in this
            // order.
            var dbBackupDir = string.Empty;
            // EXCEPTION-MANAGEMENT - A common format for writing the for exception management.
            DMExceptionMgr.Process(() =>
            {
                dbBackupDir = BackupAndRestore.Utility.TryGetBackupDirFolder();
                DMBackup.Instance.CreatePath(dbBackupDir);

            }, "ErrUnableToFindBackupPath", exceptionStatus);

            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
                // Returning here skips the backup. The response then holds only what
                // CreateResponseDO filled in, because the request fields are copied only in the
                // second phase.
                return response;
            }
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                // These lookups ignore case, so a parameter named dbbackuptype or DBSELECT also
                // matches.
                var dbBackupType = request.Parameters.FirstOrDefault(n => string.Compare(n.Name, "DbBackupType", true) == 0).Value;
                var dbSelection = request.Parameters.FirstOrDefault(n => string.Compare(n.Name, "DbSelect", true) == 0).Value;

                var userId = request.Parameters.FirstOrDefault(n => string.Compare(n.Name, "userId", true) == 0).Value;

                // SQL Server Express has no SQL Server Agent, so in that case the backup runs
                // directly instead of as a scheduled job. Only the scheduling path passes userId
                // along.
                if (Scheduling.Utility.IsSQLExpressRunning())
                {
                    DMBackup.Instance.BackupImmediately(DMBackup.Instance.FindBackupTypeEnum(dbBackupType), dbSelection, dbBackupDir);
                    response.Data = "SUCCESS_BACKUP_WITHOUT_SCHEDULING";
                }
                else
                {
                    var backupEnum = DMBackup.Instance.FindBackupTypeEnum(dbBackupType);
                    DMBackup.Instance.ScheduleBackupDBImmediate(DMBackup.Instance.FindBackupTypeEnum(dbBackupType), dbSelection, dbBackupDir, userId);
                    response.Data = "SUCCESS_BACKUP_WITH_SCHEDULING";
                }
            }, "ErrUnableToPerformBackup", exceptionStatus);

            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
            }
            return response;
        }
    }
}
