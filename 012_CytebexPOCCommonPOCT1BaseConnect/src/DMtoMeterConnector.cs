/*
 * Runs one meter session over an accepted socket. The constructor builds a per-session logger from
 * a config file, reads system settings and fills a new context with the socket, start time and a
 * process-wide session number. ExchangeData then creates a driver by type name, enters the hello
 * state and runs the driver's state machine on the same context; any escaping exception goes to
 * MeterExceptionHandler, which closes the log. Abort is the handler MeterConnectivityMgr attaches
 * to its abort event, entering the terminate state from another thread.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using Cytebex.POC.Common.Utilities.Logger;
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.Framework;
    using System;
    using System.Net.Sockets;
    using System.Threading;

    public class DMtoMeterConnector
    {
        private const string _POCT1ConnectivityLogConfigFile = "POCT1Connectivity.logConfig.xml";
        private const string _SessionStart = "i-STAT Alinity Connectivity Session Started.";
        private const string _SessionEnd = "i-STAT Alinity Connectivity Session Ended.";
        /// <summary>
        /// Shared by all sessions and advanced only through Interlocked.Increment, so concurrent
        /// constructors get distinct session IDs.
        /// </summary>
        public static int NumOfInstances = 0;
        private DMtoMeterConnectorContext _connContext = null;
        private DMLogger _poct1ConnectorLogger = null;
        private bool _isCartridgeLotQCEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="DMtoMeterConnector"/> class.
        /// </summary>
        /// <param name="socket">The socket.</param>
        public DMtoMeterConnector(Socket socket)
        {
            //Logger
            DMLoggerConfigMgr loggerCfgMgr = (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.ConfigMgr);
            DMLoggerConfigDTO loggerConfigDO = loggerCfgMgr.LoadDMLoggerConfiguration(_POCT1ConnectivityLogConfigFile);
            _poct1ConnectorLogger = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.Logger);
            _poct1ConnectorLogger.Initialize(loggerConfigDO, string.Empty, DMLoggerType.DMConsole);

            // Only a configured value of 1 enables the flag; any other value leaves it false.
            _isCartridgeLotQCEnabled = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("CartridgeLotQCEnabled") == 1 ? true : false;
            _connContext = new DMtoMeterConnectorContext();
            int iDFFullDownloadInterval = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("DFFullDownloadInterval");
            _connContext.SessionStartTime = System.DateTime.Now;
            // TimeSpan takes days, hours, minutes and seconds here, so the setting is in minutes:
            // 90 gives one hour thirty minutes.
            _connContext.FullListDownloadInterval = new TimeSpan(0, 0, iDFFullDownloadInterval, 0);
            _connContext.Socket = socket;
            // Increment returns the new value, so the first session in the process gets ID 1.
            _connContext.SessionID = Interlocked.Increment(ref NumOfInstances);
            _connContext.ConnectorLogger = _poct1ConnectorLogger;
            _connContext.LoggerConfigDO = loggerConfigDO;
            _poct1ConnectorLogger.LogContent(_SessionStart);
        }

        public void ExchangeData()
        {
            string driverType = "AccuChek2DeviceDriver";

            IDeviceModelDriver driver = (IDeviceModelDriver)CommonObjectFactory.CreateObject(driverType); ;

            // The driver gets the context before it builds its state machine.
            driver.ConnectorContext = _connContext;

            try
            {
                HelloState firstState = new HelloState(_connContext);
                firstState.Enter(null);

                IStateMachine stateMachine = driver.GetStateMachine();
                stateMachine.ConnectorContext = _connContext;

                // The estimates are copied before Execute so the states can read them from the
                // context.
                stateMachine.ConnectorContext.SizeEstimateOfEachOperatorInBytes = driver.GetConnectorParameters().EstimateSizeOfEachOprInBytes;
                stateMachine.ConnectorContext.SizeEstimateOfEachPatientInBytes = driver.GetConnectorParameters().EstimateSizeOfEachPatientInBytes;
                stateMachine.ConnectorContext.SizeEstimateOfEachReagentInBytes = driver.GetConnectorParameters().EstimateSizeOfEachReagentInBytes;
                stateMachine.ConnectorContext.SizeEstimateOfEachCommentInBytes = driver.GetConnectorParameters().EstimateSizeOfEachCommentInBytes;
                stateMachine.Execute(driver.GetDataExchangeMgr());

                _poct1ConnectorLogger.LogContent(_SessionEnd);
                // Only the success path closes the logger here; on failure the exception handler
                // closes it.
                _poct1ConnectorLogger.Close(true);
            }
            catch (Exception ex)
            {
                MeterExceptionHandler meterExceptionHandler = new MeterExceptionHandler(_poct1ConnectorLogger, _connContext);
                meterExceptionHandler.Process(ex);
            }
        }

        public void Abort(object sender, DragonflyConnectivityEventArgs e)
        {
            TerminateState terminationState = new TerminateState(_connContext);
            terminationState.Enter(null);
            _poct1ConnectorLogger.LogContent(_SessionEnd);
            _poct1ConnectorLogger.Close(true);
        }
    }
}
