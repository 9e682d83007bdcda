/*
 * Refreshes the notification monitors and then returns DDMStatusMgr's AllAlerts wrapped in an
 * anonymous object as the response data. The work runs inside DMExceptionMgr.Process, and the
 * ExceptionStatusDO it fills decides the outcome: success leaves the alerts in place, while
 * failure sets Error and swaps the data for a parameterized failure message.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.SysInfoManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class DDMStatusHandler:BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = base.CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {

                var monitor = NotificationService.Instance;
                // Monitors are refreshed before AllAlerts is read, so the alerts are read only
                // after the refresh.
                monitor.RefreshMonitors();

                response.Data = new
                {
                    Alert = DDMStatusMgr.Instance.AllAlerts
                };

                return;
            }, exceptionStatus);
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // This overwrites any data set inside the lambda, so a failed call returns only
                // the message and no alerts.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }
            return response;
        }
    }
}
