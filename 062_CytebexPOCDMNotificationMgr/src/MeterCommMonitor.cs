using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// Holds the last known status of each MeterCOM server, keyed by its name, for the dashboard
    /// and the system information screens.
    /// </summary>
    public sealed class MeterCommMonitor
    {
        private static readonly MeterCommMonitor _instance = new MeterCommMonitor();
        private readonly Dictionary<string, MeterCommStatusIndicator> _meterCommStatuses = new Dictionary<string, MeterCommStatusIndicator>();

        private MeterCommMonitor()
        {
        }

        public static MeterCommMonitor Instance
        {
            get { return _instance; }
        }

        public Dictionary<string, MeterCommStatusIndicator> MeterCommStatuses
        {
            get { return _meterCommStatuses; }
        }

        /// <summary>
        /// True when a known MeterCOM server is disconnected or has an application that is not
        /// running.
        /// </summary>
        public bool HasDetectedProblemMeterComm()
        {
            return _meterCommStatuses.Values.Any(s => !s.IsConnected || !s.HasAllApplicationRunning());
        }
    }
}
