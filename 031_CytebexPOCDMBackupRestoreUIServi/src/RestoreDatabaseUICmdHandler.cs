/*
 * Handles a UI request to restore a database from a backup file. Process reads the backup file
 * path and user id from the request parameters, matching names case-insensitively. It then uses
 * IsInsideFolder to check that the file resolves inside the backup folder before scheduling an
 * immediate restore. The work runs inside DMExceptionMgr.Process, which fills a shared status
 * object, and a failed status then turns the response into an error carrying the status message.
 */
namespace Cytebex.POC.DM.BackupRestoreUIService
{
    #region "RESUSING NAMEPSPACE"

    using System;
    using System.IO;
    using System.Linq;
    using Cytebex.POC.DM.BackupAndRestore;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Scheduling;
    using Cytebex.POC.Framework;

    #endregion

    internal class RestoreDatabaseUICmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        #region "INTERFACE IBackupRestoreUICmd"

        public string CmdName
        {
            get { return "RestoreDatabase"; }
        }

        #endregion

        #region "BaseHandler"

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                string dbBackupFile = request.Parameters.Where(n => string.Compare(n.Name, "DbBackupFile", true) == 0)
                    .FirstOrDefault().Value;

                string userId = request.Parameters.Where(n => string.Compare(n.Name, "UserId", true) == 0)
                    .FirstOrDefault().Value;

                string backupFolder = BackupAndRestore.Utility.TryGetBackupDirFolder();
                if (!IsInsideFolder(backupFolder, dbBackupFile))
                {
                    // Throwing here comes before the restore call, so a file outside the folder is
                    // never scheduled.
                    throw new ArgumentException("The backup file must be located in the backup folder.", "DbBackupFile");
                }
                DMRestore.Instance.ScheduleRestoreDBImmediate(dbBackupFile, backupFolder, userId);
                // Set only after the scheduling call returns without throwing.
                response.Data = "SUCCESS_RESTORE_WITH_SCHEDULING";

            }, "ErrUnableToPerformRestore", status, null);

            // A failure overwrites any Data set inside the lambda with the status message.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }

        private static bool IsInsideFolder(string folder, string fileName)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator makes the prefix test stop at a folder boundary, so
            // "C:\Backups2\a.bak" does not pass for folder "C:\Backups".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }

            // GetFullPath resolves "..", so "..\x.bak" under "C:\Backups\" becomes "C:\x.bak" and
            // fails the test. Path.Combine returns a rooted fileName unchanged, so an absolute
            // path is judged on where it points.
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
