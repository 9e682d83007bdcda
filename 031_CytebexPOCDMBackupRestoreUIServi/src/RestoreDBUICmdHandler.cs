/*
 * Handles RestoreDB by passing the first request parameter to BackupRestoreMgr.RestoreDB inside
 * DMExceptionMgr.Process. If the status is unsuccessful, the response is marked as an error and
 * carries the status message.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    public class RestoreDBUICmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        public string CmdName => "RestoreDB";

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                // Taken by position, so the value must be sent as the first parameter; its name is
                // never checked.
                var backupTape = request.Parameters[0].Value;
                // On success Data is not set; only an unsuccessful status fills it.
                BackupRestoreMgr.RestoreDB(backupTape);
            }, "ErrUnableToPerformRestore", exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
            }
            return response;
        }
    }
}
