/*
 * Handles the load category detail command. It reads the ID parameter, parses it as a long and
 * stores the result of ProfileCategoryDS.LoadCategoryDetail for that ID as the response Data. When
 * DMExceptionMgr.Process reports failure, the response is flagged and carries a failure label
 * instead.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class LoadCategoryDetailHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO retStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadCategoryDetail(request, response);
            }, retStatus);
            if (!retStatus.Success)
            {
                response.Error=true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { retStatus.Message });
            }
            return response;
        }

        private void _LoadCategoryDetail(RequestDO request, ResponseDO response)
        {
            CommandParameterDO idParameter = request.Parameters.Where(c => c.Name == Constants.request_ID).FirstOrDefault();
            string strID = idParameter != null ? idParameter.Value : string.Empty;
            long ID = 0;
            // A missing ID parameter gives an empty string, which, like any non-numeric text,
            // fails to parse and leaves ID at 0; "15" gives 15.
            long.TryParse(strID, out ID);
            ProfileCategoryDS catDS = new ProfileCategoryDS();
            response.Data = catDS.LoadCategoryDetail(ID);
        }
    }
}
