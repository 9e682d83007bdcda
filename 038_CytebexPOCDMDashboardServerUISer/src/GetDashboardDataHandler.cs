/*
 * Answers the command that fetches the whole dashboard page. Process runs the work inside the
 * exception manager, which records either success or the failure message in a status object, and
 * then sets the response's error flag from that status. On failure the response data is replaced
 * with a parameterized failure label that carries the message.
 */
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
    /// DashboardData represent common methods for the main Dashboard UI.
    /// </summary>

    public class GetDashboardDataHandler : BaseHandler
    {
        /// <summary>
        /// Retrieve the dashboard data.
        /// </summary>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                _GetDashboardData(request, response);
            }, status, null);

            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // Any data the work had already set before it failed is overwritten here.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }

            return response;
        }

        /// <summary>
        /// Retrieve the dashboard data.
        /// </summary>
        /// <returns></returns>
        private void _GetDashboardData(RequestDO request, ResponseDO response)
        {
            // Echoing the request's guid, type and command lets the caller match this response to
            // its request.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            response.Data = DashboardDataDS.retrieveDashboardData(request);
        }

    }
}
