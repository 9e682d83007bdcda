/*
 * Checks the MeterCOM problem flag against a status placed in the monitor singleton's shared
 * dictionary. The status is checked while healthy, then with one application stopped, then
 * disconnected with its applications running again. The entry is removed afterwards so that other
 * users of the singleton do not see it.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.NotificationMgr;
using Xunit;

namespace Cytebex.Tests
{
    // The dashboard's MeterCOM light: red once a known MeterCOM server is disconnected or one of
    // its applications is not running.
    public class MeterCommMonitorTests
    {
        [Fact]
        public void ADisconnectedServerOrAStoppedApplicationIsAProblem()
        {
            MeterCommMonitor monitor = MeterCommMonitor.Instance;
            // One application reports "running" in lower case and the first check still expects no
            // problem, so the status comparison must ignore case.
            MeterCommStatusIndicator server = new MeterCommStatusIndicator
            {
                ID = 7,
                IsConnected = true,
                ApplicationStatuses = new Dictionary<string, string> { { "CommSvc", "Running" }, { "CacheUpdateSvc", "running" } }
            };
            monitor.MeterCommStatuses["MC7"] = server;
            try
            {
                Assert.False(monitor.HasDetectedProblemMeterComm());
                // Only the application status changes here, so the flag must turn on from the
                // stopped application alone.
                server.ApplicationStatuses["CacheUpdateSvc"] = "Stopped";
                Assert.True(monitor.HasDetectedProblemMeterComm());
                server.ApplicationStatuses["CacheUpdateSvc"] = "Running";
                // The application is set back to running first, so this check isolates the
                // disconnection.
                server.IsConnected = false;
                Assert.True(monitor.HasDetectedProblemMeterComm());
            }
            finally
            {
                monitor.MeterCommStatuses.Remove("MC7");
            }
        }
    }
}
