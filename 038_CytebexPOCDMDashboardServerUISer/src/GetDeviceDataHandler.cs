/*
 * Answers the device data command with the failed and passed QC counts of one device over a date
 * range. Process wraps the work in the exception manager and turns a failure into an error
 * response with a failure label. The work reads five positional parameters and builds the same
 * two-item QC list that QCDataDS produces.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// DeviceData Dashboard represent common methods for DeviceData Dashboard UI.
    /// </summary>
    public class GetDeviceDataHandler : BaseHandler
    {
        /// <summary>
        /// Retrieve the device data.
        /// </summary>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                _GetDeviceData(request, response);
            }, status, null);

            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }

            return response;
        }

        /// <summary>
        /// Retrieve the qcdata from downloaded transactions.
        /// </summary>
        /// <returns></returns>
        private void _GetDeviceData(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            CountMgr _countMgr = new CountMgr();

            // Parameters are read by position: serial number, device model ID, location ID, start
            // date and end date. Fewer than five parameters, or a non-numeric ID, throws, and the
            // exception manager reports that as a failure.
            string DEASSerialNumber = request.Parameters[0].Value;
            Int64 DeviceModelPKID = Convert.ToInt64(request.Parameters[1].Value);
            int LocationPKID = Convert.ToInt32(request.Parameters[2].Value);
            DateTime StartDate = DateUtilities.ConvertToDateTime(request.Parameters[3].Value, "00:00");
            DateTime EndDate = DateUtilities.ConvertToDateTime(request.Parameters[4].Value, "00:00");


            // Total failed Control
            int failedCount = _countMgr.FailedQCRecordsByDeviceCount(DEASSerialNumber, LocationPKID, StartDate, EndDate, DeviceModelPKID);
            // Passed is derived as all QC records minus the failed ones, e.g. 40 in total with 6
            // failed gives 34 passed.
            int passedCount = _countMgr.AllQCByDeviceCount(DEASSerialNumber, LocationPKID, StartDate, EndDate, DeviceModelPKID) - failedCount;

            // No acknowledged count is passed, so the list holds only the failed and passed items.
            response.Data = QCDataDS.constructQCData(failedCount, passedCount);

        }

    }
}
