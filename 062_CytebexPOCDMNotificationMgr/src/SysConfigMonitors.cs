/*
 * Holds four system monitors that run on each refresh pass. Three treat a service as down only
 * when neither its service process nor its app process is running, and raise or clear a matching
 * alert. The fourth turns the list of software updates into one alert per package. The
 * communicator and connectivity-manager checks also reset connectivity state while their service
 * is down. Each body runs inside DMExceptionMgr.Process under its own error key.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DBInfo;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// This monitor is responsible for determining if the service manager is running.
    /// </summary>
    public class ServiceManagerMonitor : ISystemMonitor
    {
        public void Process()
        {
            ExceptionStatusDO smInfoDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // The service manager counts as down only when both process names are absent.
                if (!App.IsRunning("DM.ServicesMgrApp") && !App.IsRunning("DM.ServicesMgrSrvc"))
                    AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new ServiceMgrDownAlert());
                else
                    AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new ServiceMgrDownAlert());
            }, "ErrUnableToGetServiceMgrInfo", smInfoDO);
        }
    }




    /// <summary>
    /// This monitor is responsible for determining if the communicator is running.
    /// </summary>
    public class CommunicatorSrvcEnabledSystemMonitor : ISystemMonitor
    {
        public void Process()
        {
            ExceptionStatusDO communicatorInfo = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // Down means neither the service process nor the app process is running.
                if (!App.IsRunning("DMCommunicatorWS") && !App.IsRunning("DMCommunicatorApp"))
                {
                    AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new CommunicatorDownAlert());
                    // While the communicator is down, every in-memory indicator is set to
                    // disconnected. The first setting of each stored connectivity is also marked
                    // not connected and saved, so the memory and database views agree.
                    NotificationService.UpdateAllConnectivityStatusIndicatorValues(false);
                    NotificationService.DisconnectAllISConnectivityConnections();
                }
                else
                {                    
                    // Recovery only clears the alert. Indicators and stored connectivity flags are
                    // not set back to connected here.
                    AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new CommunicatorDownAlert());
                }
            }, "ErrUnableToGetCommunicatorInfo", communicatorInfo);
        }
    }

    /// <summary>
    /// This monitor is responsible for determining if the connectivity manager is running.
    /// </summary>
    public class ConnectivityMgrSrvcSystemCheck : ISystemMonitor
    {
        public void Process()
        {
            // Unlike the other monitors, this one passes only the error key and no
            // ExceptionStatusDO.
            DMExceptionMgr.Process(() =>
            {
                if (!App.IsRunning("DMConnectivityManagementWS") && !App.IsRunning("DMConnectivityManagementApp"))
                {
                    // Applies the same alert and two-step connectivity reset as the communicator
                    // check.
                    AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new ConnectivityMgrDownAlert());
                    NotificationService.UpdateAllConnectivityStatusIndicatorValues(false);
                    NotificationService.DisconnectAllISConnectivityConnections();
                }
                else
                {
                    AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new ConnectivityMgrDownAlert());
                }
            }, "ErrUnableToGetConnectivityInfo");
        }
    }

	/// <summary>
    /// This monitor is responsible for determining if the connectivity manager has software updates to get installed
    /// </summary>
    public class NewSoftwareSysMonitor : ISystemMonitor
    {
        public void Process()
        {
            ExceptionStatusDO statusInfo = new ExceptionStatusDO();            
            DMExceptionMgr.Process(() =>
            {
                DiagnosticInfo diagnosticInfo = new DiagnosticInfo();
                // Each returned entry is handled on its own, in list order.
                List<SoftwareInfo> softwareInfoList = diagnosticInfo.GetSoftwareUpdates();

                foreach (SoftwareInfo softwareInfo in softwareInfoList)
                {
                    // A package named Foo gives the key "SoftwareAvailable-Foo". Two entries with
                    // the same name therefore share one alert key.
                    string alertType = string.Format("SoftwareAvailable-{0}", softwareInfo.Name);
                    if (!softwareInfo.Installed)
                    {
                        // The detail lists description, delivery time and location, and the action
                        // asks for installation by the due time.
                        AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new NewSoftwareAlert
                        {
                            AlertType = alertType,
                            Detail = string.Format("Description:{0}, Deilvered Time:{1}, Location:{2}", softwareInfo.Description, softwareInfo.DeliveredTime.ToString(), softwareInfo.Location),
                            Action = string.Format("Please install software by {0}.", softwareInfo.DueTime)
                        });
                    }
                    else
                    {
                        // If software is installed, we remove the alert
                        AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new NewSoftwareAlert { AlertType = alertType });
                    }
                }
            }, "ErrUnableToGetSoftInfo", statusInfo);
        }
    }

}
