/*
 * Three xUnit tests drive the DM server code directly. The first accepts a loopback TCP connection
 * and hands the accepted socket to an ASTMServerChannel. It then enters a TerminateState for that
 * channel and checks that the channel's state machine thread has stopped. The second dispatches
 * the Backup/Restore UI's BackupNow, then asks for its progress and its backup file list. The
 * third saves an unmanaged device whose last download is old and runs the monitor command twice,
 * once before and once after the device downloads. The constructor sets ConfigurationPath to a
 * Configuration folder next to the build output before every test.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Cytebex.POC.Common.ASTMDeviceBaseConnector;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ServicesMgr;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // An ASTM session (105) ends with none of its threads left to log through its closed
    // logger; the Backup/Restore screen's progress and backup file names; 080's unmanaged-device monitor.
    public class ASTMSessionBackupAndMonitorTests
    {
        public ASTMSessionBackupAndMonitorTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        [Fact]
        public void AnASTMSessionsStateMachineThreadHasEndedWhenItsTerminateStateReturns()
        {
            // Port 0 lets the OS pick a free port. The listener is stopped once its one socket is
            // accepted, and the TcpClient acts as the device end.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var device = new TcpClient();
            device.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            Socket socket = listener.AcceptSocket();
            listener.Stop();

            var logger = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.DMLogger);
            logger.Initialize(((DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.DMLoggerConfigMgr)).LoadDMLoggerConfiguration("ASTMDeviceConnectivity.logConfig.xml"), string.Empty, DMLoggerType.Device);
            var channel = new ASTMServerChannel(logger);
            Assert.True(channel.Initialize(socket));
            // The state machine and its thread are private, so reflection reaches them, and these
            // field and property names must match the ones in ASTMServerChannel.
            object stateMachine = typeof(ASTMServerChannel).GetField("_stateMachine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(channel);
            var thread = (Thread)stateMachine.GetType().GetProperty("StateMachineThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(stateMachine);

            new TerminateState(new ConnectorStateContext { Socket = socket, ServerChannel = channel, ConnectorLogger = logger }).Enter();

            // This runs as soon as Enter returns, with no wait, so the thread must already have
            // ended inside Enter. The logger is closed only after this check.
            Assert.False(thread.IsAlive);
            logger.Close(true);
            device.Close();
        }

        // The page's Backup Now, then its progress and the backup files it lists to restore from.
        [Fact]
        public void BackupNowShowsItsProgressAndItsFileByName()
        {
            // PercentageCompleted is static, so it is reset here to keep a value left by an
            // earlier backup from passing the check for 100.
            DMBackup.PercentageCompleted = 0;
            ResponseDO backup = DispatcherTests.Dispatch("BackupRestoreUI", "BackupNow", "UserId", "admin");
            Assert.False(backup.Error, backup.Data as string);

            Assert.Equal(100, (int)DispatcherTests.Dispatch("BackupRestoreUI", "GetPercentageCompleteStatus").Data);
            Assert.Contains("IVISDM.bak", (List<string>)DispatcherTests.Dispatch("BackupRestoreUI", "GetAllDBBackupFiles").Data);
        }

        [Fact]
        public void AnUnmanagedDeviceThatHasNotDownloadedForADayHasTheNoDownloadingAlertUntilItDownloads()
        {
            // A random device name, serial and model name keep runs from clashing. A last download
            // two days back is older than a day, and the Unassigned location must already exist
            // for Single to succeed.
            var device = new DeviceDO { Name = "dev-" + Guid.NewGuid().ToString("N").Substring(0, 12), SerialID = Guid.NewGuid().ToString("N").Substring(0, 12), InProduction = "Y",
                DeviceModel = new DeviceModelDO { Name = "um-" + Guid.NewGuid().ToString("N").Substring(0, 8), Description = "unmanaged", Type = "Meter", Managed = false, Active = true, CreateTime = DateTimeOffset.Now },
                LastDownloadTime = DateTimeOffset.Now.AddDays(-2), LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            // A new DataAccessor with OverwriteChanges on every call makes each count come from
            // the store, not from objects cached earlier.
            Func<List<DeviceAlertDO>> alerts = () => new DataAccessor().LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges)
                .Where(a => a.Device.ID == device.ID && a.DMAlert.Name == "DEVICE_NO_DOWNLOADING").ToList();

            new MonitorUnManagedDevicesLastDownloadTimeCommand().Execute();
            Assert.Single(alerts());

            device.LastDownloadTime = DateTimeOffset.Now;
            device.SetState(DOState.Modified, true);
            DataAccessor.GetInstance().SaveChanges(device);
            new MonitorUnManagedDevicesLastDownloadTimeCommand().Execute();
            Assert.Empty(alerts());
            // After the download the alert is gone, and exactly one history row is left for the
            // device.
            Assert.Single(new DataAccessor().LoadQuery<DeviceAlertHistoryDO>(MergeOption.OverwriteChanges).Where(h => h.Device.ID == device.ID).ToList());
        }
    }
}
