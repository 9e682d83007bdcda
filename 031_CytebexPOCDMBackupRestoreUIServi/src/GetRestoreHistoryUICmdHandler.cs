/*
 * Handles GetRestoreHistory by returning DMRestore.Instance.GetRestoreHistory as Data. It reads no
 * parameters. If DMExceptionMgr.Process reports an unsuccessful status, the response is marked as
 * an error and Data holds the status message.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    internal class GetRestoreHistoryUICmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        public string CmdName => "GetRestoreHistory";

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                response.Data = DMRestore.Instance.GetRestoreHistory();
            }, "ErrUnableToRetrieveRestoreHistory", exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
            }
            return response;
        }
    }
}
