/*
 * Handles the DeleteOnly command. It reads the UserID, StartDate and EndDate parameters and calls
 * BackupRestoreMgr.DeleteOnly inside DMExceptionMgr.Process. If the status is unsuccessful, the
 * response is marked as an error with the status message; on success Data is left unset.
 */
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    public class DeleteOnlyUICmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        public string CmdName => "DeleteOnly";

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                // Names must match exactly, including case, because the comparison uses ==.
                var value = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;
                var startDate = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault().Value;
                var endDate = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault().Value;
                BackupRestoreMgr.DeleteOnly(value, startDate, endDate);
            }, "ErrUnableToPerformDeleteOnly", exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
            }
            return response;
        }
    }
}
