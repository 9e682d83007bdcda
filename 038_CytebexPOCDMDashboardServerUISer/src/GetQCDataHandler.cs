/*
 * Returns QC data for a user, location, date range and device model as the response Data. Process
 * wraps the worker in DMExceptionMgr.Process. On failure it sets Error and replaces Data with a
 * parameterized failure label; on success the worker's result stands.
 */
namespace Cytebex.POC.DM.DashboardServerUIService
{
    using Cytebex.POC.DM.Framework;
    using ExceptionStatusDO = Cytebex.POC.Framework.ExceptionStatusDO;

    public class GetQCDataHandler : BaseHandler
    {
        #region Methods

        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            ExceptionManagement.DMExceptionMgr.Process(delegate() {_GetQCData(request, response);}, status);

            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = TemplateService.LabelMgr.GetParameterizedLabel(TemplateService.MsgConstants.Msg_FailedException_1,  status.Message);
            }
            
            return response;
        }

        private void _GetQCData(RequestDO request, ResponseDO response)
        {
            // The echo fields are copied before any query, so they stay on the response even when
            // a later step throws.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            DashboardDataDS.ReadParameters(request, out string userId, out int locationPKID, out System.DateTime startDate, out System.DateTime endDate, out long deviceModelID);
            // Receives every value that ReadParameters parsed, deviceModelID included.
            response.Data = QCDataDS.retrieveQCData(userId, locationPKID, startDate, endDate, deviceModelID);
        }

        #endregion
    }
}
