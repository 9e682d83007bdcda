/*
 * Handles LoadArchivedFiles. It reads the UserID parameter and returns
 * BackupRestoreMgr.LoadArchivedFiles for that value as Data. If the status is unsuccessful, the
 * response is marked as an error and carries the status message instead.
 */
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    public class LoadArchivedFilesUICmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        public string CmdName => "LoadArchivedFiles";

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                // Matched with ==, so only a parameter named exactly UserID, with that casing, is
                // found.
                var value = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;
                response.Data = BackupRestoreMgr.LoadArchivedFiles(value);
            }, "ErrUnableToPerformLoadArchivedFiles", exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
            }
            return response;
        }
    }
}
