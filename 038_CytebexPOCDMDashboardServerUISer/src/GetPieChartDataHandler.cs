/*
 * Returns the test result set behind a dashboard pie chart, chosen by the Selection parameter and
 * filtered by user, device model, location and date range. Unlike the device-model handler, it
 * looks parameters up by name and stores the result directly in Data rather than in a container.
 * Process wraps the worker in DMExceptionMgr.Process and replaces Data with a failure label when
 * the status reports failure.
 */
namespace Cytebex.POC.DM.DashboardServerUIService
{
    using System.Linq;
    using Cytebex.POC.DM.Framework;
    using ExceptionStatusDO = Cytebex.POC.Framework.ExceptionStatusDO;
    using CommonLogicMgmt;

    public class GetPieChartDataHandler : BaseHandler
    {
        #region Methods

        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            ExceptionManagement.DMExceptionMgr.Process(delegate() {_GetPieChartData(request, response);}, status);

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

        private void _GetPieChartData(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            // Names must match exactly, including case. If a named parameter is absent,
            // FirstOrDefault yields null and reading Value throws NullReferenceException, which
            // fails the request. A null DeviceModel or LocationID value converts to 0.
            string userName = request.Parameters.Where(c=>c.Name=="userID").FirstOrDefault().Value;
            long deviceModel = System.Convert.ToInt64(request.Parameters.Where(c=>c.Name=="DeviceModel").FirstOrDefault().Value);
            int LocationID = System.Convert.ToInt32(request.Parameters.Where(c=>c.Name=="LocationID").FirstOrDefault().Value);
            string dateFromStr = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault().Value;
            string dateToStr = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault().Value;

            // The default range is fetched even when both dates are supplied, and each bound falls
            // back on its own when its string is null or empty. For example, an empty StartDate
            // with a set EndDate gives dateFrom = the default StartDate and dateTo = the parsed
            // EndDate at "00:00".
            DurationDTO globalSessionDate = FilterMgr.GetDefaultGlobalDateRange();
            System.DateTime dateTo = (dateToStr != null && dateToStr != "") ? Utilities.DateUtilities.ConvertToDateTime(dateToStr, "00:00") : globalSessionDate.EndDate;
            System.DateTime dateFrom = (dateFromStr != null && dateFromStr != "") ? Utilities.DateUtilities.ConvertToDateTime(dateFromStr, "00:00") : globalSessionDate.StartDate;
            
            string Selection = request.Parameters.Where(c => c.Name == "Selection").FirstOrDefault().Value;
            // A null or unknown Selection takes the default branch, which runs the same query as
            // "Patients".
            switch (Selection)
            {
                case "Patients":
                    response.Data = TestResultDataDS.retrieveTestResultData(userName, LocationID, dateFrom, dateTo, deviceModel);
                    break;
                case "QC":
                    response.Data = TestResultDataDS.retrieveQCData(userName, LocationID, dateFrom, dateTo, deviceModel);
                    break;
                case "All":
                    response.Data = TestResultDataDS.retrieveAllData(userName, LocationID, dateFrom, dateTo, deviceModel);
                    break;
                default:
                    response.Data = TestResultDataDS.retrieveTestResultData(userName, LocationID, dateFrom, dateTo, deviceModel);
                    break;
            }


        }

        #endregion
    }
}
