/*
 * Returns the detail of one lot. The ID parameter is read from the request, parsed to a long and
 * passed to ControlDS.LoadLotDetail, whose result becomes Data. This runs inside
 * DMExceptionMgr.Process, so failures become an error flag and a failure label.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Linq;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadLotDetailsHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            Cytebex.POC.Framework.ExceptionStatusDO exceptionStatus = new Cytebex.POC.Framework.ExceptionStatusDO();
            DMExceptionMgr.Process(() => _LoadLotDetail(request, response), exceptionStatus, null);

            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }

            return response;
        }

        private void _LoadLotDetail(RequestDO request, ResponseDO response)
        {
            // When several parameters share the ID name, only the first is used.
            CommandParameterDO param = request.Parameters.Where(c => c.Name == Constants.request_ID).FirstOrDefault();
            string strId = (param != null) ? param.Value : string.Empty;
            long id = 0;
            // The TryParse result is ignored, so a missing, empty or non-numeric ID such as "abc"
            // leaves id at 0, and LoadLotDetail is still called with 0.
            long.TryParse(strId, out id);
            ControlDS dsController = new ControlDS();
            response.Data = dsController.LoadLotDetail(id);
        }
    }
}
