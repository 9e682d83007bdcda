/*
 * Answers a device-model dashboard request with a container that holds a QC pass/fail summary and
 * one test result set, filtered by user, location, date range and device model. Process runs the
 * private worker inside DMExceptionMgr.Process with a fresh ExceptionStatusDO, then sets Error
 * from status.Success. The worker fills the same response object that Process returns. On failure,
 * Data is replaced by a label built from Msg_FailedException_1 and the status message, so whatever
 * the worker had stored is discarded.
 */
namespace Cytebex.POC.DM.DashboardServerUIService
{
    using Cytebex.POC.DM.Framework;
    using ExceptionStatusDO = Cytebex.POC.Framework.ExceptionStatusDO;

    public class GetDeviceModelDataHandler : BaseHandler
    {
        #region Methods

        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            ExceptionManagement.DMExceptionMgr.Process(delegate() {_GetDeviceModelData(request, response);}, status);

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

        private void _GetDeviceModelData(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            // Parameters are read by position, 0 to 5, so callers must send them in this order,
            // and fewer than six entries makes the indexing throw. Convert.ToInt64 throws
            // FormatException on non-numeric text.
            string userName = request.Parameters[0].Value;
            string Selection = request.Parameters[1].Value;
            long DeviceModel = System.Convert.ToInt64(request.Parameters[2].Value);

            string LocationId = request.Parameters[3].Value;
            // Both dates get the time "00:00", so dateTo marks the start of its day.
            System.DateTime dateFrom = Utilities.DateUtilities.ConvertToDateTime(request.Parameters[4].Value, "00:00");
            System.DateTime dateTo = Utilities.DateUtilities.ConvertToDateTime(request.Parameters[5].Value, "00:00");

            DeviceModelDataContainer container = new DeviceModelDataContainer();

            CommonLogicMgmt.CountMgr countMgr = new CommonLogicMgmt.CountMgr();

            int failedQC = countMgr.FailedQCRecordsByDeviceCount(userName, System.Convert.ToInt32(LocationId), dateFrom, dateTo, DeviceModel);
            int passedQC = countMgr.PassedQCRecordsByDeviceCount(userName, System.Convert.ToInt32(LocationId), dateFrom, dateTo, DeviceModel);

            container.qcdtolist = QCDataDS.constructQCData(failedQC, passedQC, null);
            // A null or unrecognised Selection falls through to default, which gives the same
            // patient result set as "Patients".
            switch(Selection)
            {
                case "Patients":
                    container.testresultdata = TestResultDataDS.retrieveTestResultData(userName, System.Convert.ToInt32(LocationId), dateFrom, dateTo, DeviceModel);
                    break;
                case "QC":
                    container.testresultdata = TestResultDataDS.retrieveQCData(userName, System.Convert.ToInt32(LocationId), dateFrom, dateTo, DeviceModel);
                    break;
                case "All":
                    container.testresultdata = TestResultDataDS.retrieveAllData(userName, System.Convert.ToInt32(LocationId), dateFrom, dateTo, DeviceModel);
                    break;
                default:
                    container.testresultdata = TestResultDataDS.retrieveTestResultData(userName, System.Convert.ToInt32(LocationId), dateFrom, dateTo, DeviceModel);
                    break;

            }

            response.Data = container;
        }

        #endregion
    }
}
