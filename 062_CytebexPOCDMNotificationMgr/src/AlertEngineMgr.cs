using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// A system condition that the monitors raise and clear, known by its alert type.
    /// </summary>
    public abstract class SystemAlert
    {
        private string _AlertType;

        /// <summary>
        /// The class name unless set; an alert is removed by the same type it was sent with.
        /// </summary>
        public string AlertType
        {
            get { return _AlertType ?? GetType().Name; }
            set { _AlertType = value; }
        }

        public string Detail { get; set; }
        public string Action { get; set; }

        /// <summary>
        /// Whether the alert is shown to the user as a problem; a report of success is not.
        /// </summary>
        public bool IsVisible { get; set; } = true;
    }

    public class AlertEventArgs : EventArgs
    {
        public SystemAlert Alert { get; set; }
    }

    /// <summary>
    /// Keeps the system alerts in force: a sent alert stays until it is removed. Each change is
    /// written to the trace log; sending an alert already in force or removing one that is not
    /// changes nothing.
    /// </summary>
    public sealed class AlertEngineMgr<T> where T : AlertEventArgs
    {
        private static readonly AlertEngineMgr<T> _instance = new AlertEngineMgr<T>();
        private readonly Dictionary<string, SystemAlert> _alerts = new Dictionary<string, SystemAlert>();

        private AlertEngineMgr()
        {
        }

        public static AlertEngineMgr<T> Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// A copy of the alerts in force, keyed by alert type.
        /// </summary>
        public Dictionary<string, SystemAlert> Alerts
        {
            get { lock (_alerts) { return new Dictionary<string, SystemAlert>(_alerts); } }
        }

        public void SendAlert(SystemAlert alert)
        {
            lock (_alerts)
            {
                if (_alerts.ContainsKey(alert.AlertType))
                {
                    return;
                }
                _alerts.Add(alert.AlertType, alert);
            }
            TraceLog.LogInfo("AlertEngineMgr", string.Format("Alert {0} raised. {1} {2}", alert.AlertType, alert.Detail, alert.Action));
        }

        public void RemoveAlert(SystemAlert alert)
        {
            lock (_alerts)
            {
                if (!_alerts.Remove(alert.AlertType))
                {
                    return;
                }
            }
            TraceLog.LogInfo("AlertEngineMgr", string.Format("Alert {0} cleared.", alert.AlertType));
        }
    }

    public class SPAgentProxyNotEnabled : SystemAlert { }
    public class SPAgentProxyLostConnectivityAlert : SystemAlert { }
    public class SPAgentProxyConnectivitySuccessAlert : SystemAlert
    {
        public SPAgentProxyConnectivitySuccessAlert() { IsVisible = false; }
    }
    public class DragonflyConnectivityDownAlert : SystemAlert { }
    public class ServiceMgrDownAlert : SystemAlert { }
    public class CommunicatorDownAlert : SystemAlert { }
    public class ConnectivityMgrDownAlert : SystemAlert { }
    public class NewSoftwareAlert : SystemAlert { }
}
