/*
 * Returns the work locations available for the home selection in the request, as a list of strings
 * from OperatorMgr. On failure, Data holds a parameterized failure label with the exception status
 * message instead of the list.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class ReloadWorkLocationsHandler:BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            OperatorMgr mgr = new OperatorMgr();
            List<string> WorkLocation = new List<string>();
            DMExceptionMgr.Process(
                () =>
                {
                    // The manager reads the home selection from the whole request, so this handler
                    // extracts no parameters itself.
                    WorkLocation=mgr.getWorkLocationsOnHomeSelection(request);
                },
                esDO);
            if (esDO.Success)
            {
                response.Data = WorkLocation;
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
            }
            return response;
        }
    }
}
