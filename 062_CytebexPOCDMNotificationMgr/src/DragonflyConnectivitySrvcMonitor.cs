/*
 * Raises a Dragonfly-connectivity-down alert when neither of two process names is running, and
 * clears it otherwise. The check runs inside DMExceptionMgr.Process under its own error key.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DBInfo;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// This class monitors Dragonfly Connectivity Service Application
    /// </summary>
    public class DragonflyConnectivitySrvcMonitor : ISystemMonitor
    {
        public void Process()
        {
            ExceptionStatusDO statusInfo = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Either the service form or the app form counts as running, so the alert is sent
                // only when both are absent.
                if (!App.IsRunning("DM.DragonflyConnectivityWS") && !App.IsRunning("DM.DragonflyConnectivitySrvcApp"))
                    AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new DragonflyConnectivityDownAlert());
                else
                    AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new DragonflyConnectivityDownAlert());
            }, "ErrUnableToGetDragonflyConnectivityInfo", statusInfo);
        }
    }
}
