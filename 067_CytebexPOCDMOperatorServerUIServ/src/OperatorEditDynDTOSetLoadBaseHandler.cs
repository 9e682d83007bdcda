/*
 * Loads the dynamic field set used by the operator edit view from OperatorEditDynDTOSetDS and
 * returns it as the response data. The load runs inside DMExceptionMgr; on failure, Data holds a
 * parameterized failure label with the exception status message instead of the field set.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.OperatorManagement;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorEditDynDTOSetLoadBaseHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            OperatorEditDynDTOSetDS ds = new OperatorEditDynDTOSetDS();
            // Stays null unless the load completes, which is why Data is only set from it on
            // success.
            OperatorEditDynDataDTO dynDataDO = null;
            DMExceptionMgr.Process(
                () =>
                {
                    dynDataDO = ds.loadDynDTOSet();
                },
                esDO);
            if (esDO.Success)
            {
                response.Data = dynDataDO;
                response.Error = false;
            }
            else
            {
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
                response.Error = true;
            }
            return response;
        }
    }
}
