using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.VersionFeature;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// AlertData Dashboard represent common methods for AlertData Dashboard UI.
    /// </summary>
    public class GetAlertDataHandler : BaseHandler
    {
        /// <summary>
        /// Process the alert data request.
        /// </summary>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            // DMExceptionMgr.Process records the outcome in status, so failures become an error
            // response instead of an exception.
            DMExceptionMgr.Process(() =>
            {
                _GetAlertData(request, response);
            }, status, null);

            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // On failure, Data holds the error message in place of a payload.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }

            return response;
        }

        /// <summary>
        /// Copy the request information to the response, and the alert section as the dashboard's
        /// load gives it.
        /// </summary>
        /// <returns></returns>
        private void _GetAlertData(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            DashboardDataDS.ReadParameters(request, out string userId, out int locationPKID, out System.DateTime startDate, out System.DateTime endDate, out long deviceModelID);
            response.Data = AlertDataDS.retrieveAlertData(userId, locationPKID, startDate, endDate);
        }

    }
}
