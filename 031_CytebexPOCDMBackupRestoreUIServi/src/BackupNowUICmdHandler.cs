/*
 * Handles BackupNow. It takes the backup folder from the first request parameter and runs
 * BackupRestoreMgr.BackupNow. It then returns BackupRestoreMgr.GetLastBackupInfo as Data, or the
 * status message if DMExceptionMgr.Process reports a failure.
 */
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    public class BackupNowUICmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        public string CmdName => "BackupNow";

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                // Read by position, not by name, so the folder must be the first parameter in the
                // request.
                var backupDir = request.Parameters[0].Value;
                BackupRestoreMgr.BackupNow(backupDir);
                // Runs only after BackupNow has returned, so it reads the backup info after that
                // call.
                response.Data = BackupRestoreMgr.GetLastBackupInfo();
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
