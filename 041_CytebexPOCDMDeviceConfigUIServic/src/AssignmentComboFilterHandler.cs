/*
 * Routes the combo-filter commands of the profile assignment page to ProfileAssignmentDS. The
 * command name has its "Assignment" part stripped, and the remainder chooses which data-service
 * method fills the response inside DMExceptionMgr.Process.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class AssignmentComboFilterHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            string assignment = "Assignment";
            // Only the first occurrence is removed, so "AssignmentApplyComboFilter" becomes
            // "ApplyComboFilter". If the command lacks the word, IndexOf returns -1 and Remove
            // throws ArgumentOutOfRangeException; this line runs before the wrapper, so that
            // exception leaves Process.
            request.Command = request.Command.Remove(request.Command.IndexOf(assignment), assignment.Length);

            // Runs after the rewrite, so the response is created from the stripped command.
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                ProfileAssignmentDS deviceAssignmentDS = new ProfileAssignmentDS();
                // A command that matches no case leaves the response untouched and reports no
                // error.
                switch (request.Command)
                {
                    case "LoadComboFilterConfig":
                        deviceAssignmentDS.LoadComboFilterConfigHandler(request, response);
                        break;
                    case "ApplyComboFilter":
                        deviceAssignmentDS.ApplyComboFilterHandler(request, response);
                        break;
                    case "SaveComboFilter":
                        deviceAssignmentDS.SaveComboFilterHandler(request, response);
                        break;
                    case "ApplySavedComboFilter":
                        deviceAssignmentDS.ApplySavedComboFilterHandler(request, response);
                        break;
                    case "DeleteSavedComboFilter":
                        deviceAssignmentDS.DeleteSavedComboFilterHandler(request, response);
                        break;

                }

            }, status);

            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;
        }

    }
}
