/*
 * Builds the initial control-lot page: inside DMExceptionMgr.Process, a ControlDS fills one
 * ControlPageDTO in three calls. The container becomes Data only when all three succeed; otherwise
 * Data holds a failure label instead.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadAllControlHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            ControlPageDTO dataContainer = new ControlPageDTO();
            DMExceptionMgr.Process(() =>
            {
                ControlDS dsController = new ControlDS();
                string sortFilter = string.Empty;
                dsController.PreparePageLoadWithFiltersColumns(request, dataContainer, out sortFilter);
                // The three calls share dataContainer in a fixed order: filters and columns first,
                // then grid rows, then the first record, which is the only step that is also given
                // the response.
                dsController.LoadGridData(request, dataContainer);
                dsController.PreparePageLoadWithFirstRecord(response, dataContainer);
            }, exceptionStatus, null);

            if (exceptionStatus.Success)
            {
                // The container is assigned only here, so a partly filled container never reaches
                // the caller after a failure.
                response.Data = dataContainer;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return response;
        }
    }
}
