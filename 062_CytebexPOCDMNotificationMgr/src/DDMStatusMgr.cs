using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// The data manager's own status: the system alerts the monitors have raised and not yet
    /// cleared, for the dashboard and the system information screen.
    /// </summary>
    public sealed class DDMStatusMgr
    {
        private static readonly DDMStatusMgr _instance = new DDMStatusMgr();

        private DDMStatusMgr()
        {
        }

        public static DDMStatusMgr Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The alerts in force, keyed by alert type; only those with IsVisible set are problems.
        /// </summary>
        public Dictionary<string, SystemAlert> AllAlerts
        {
            get { return AlertEngineMgr<AlertEventArgs>.Instance.Alerts; }
        }
    }
}
