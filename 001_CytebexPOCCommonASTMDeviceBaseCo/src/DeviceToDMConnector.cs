/*
 * Runs one device session over an accepted socket. The constructor sets up a device logger, a
 * server channel and the shared ConnectorStateContext, with a session number that counts across
 * the process. ExchangeData drives the receive, process, optional send and terminate states in
 * order, while Abort may be called from another thread. A lock and three flags make termination
 * run at most once and the logger close at most once: the exchange closes it while running, and
 * Abort closes it otherwise.
 */
using Cytebex.POC.Common.Utilities.Logger;
using System;
using System.Threading;
using Cytebex.POC.Framework;
using System.Net.Sockets;
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class DeviceToDMConnector
    {
        private const string _ASTMDeviceConnectivityLogConfigFile = "ASTMDeviceConnectivity.logConfig.xml";

        private const string _SessionStart = "ASTM Device Connectivity Session Started.";
        private const string _SessionEnd = "ASTM Device Connectivity Session Ended.";

        /// <summary>
        /// Incremented atomically in the constructor, so connectors built at the same time still
        /// get distinct session numbers.
        /// </summary>
        public static int NumOfInstances;

        private ConnectorStateContext _connContext;
        private DMLogger _astmDeviceConnectorLogger;
        private ASTMServerChannel _serverChannel;
        private readonly object _lifecycleLock = new object();
        private bool _exchangeRunning;
        private bool _terminated;
        private bool _loggerClosed;

        /// <summary>
        /// The lock is held while TerminateState runs, so a second caller waits for it to finish,
        /// then returns without terminating again.
        /// </summary>
        private void RunTerminationOnce()
        {
            lock (_lifecycleLock)
            {
                if (_terminated)
                    return;
                _terminated = true;
                var terminatingState = new TerminateState(_connContext);
                terminatingState.Enter();
            }
        }

        public DeviceToDMConnector(Socket socket)
        {
            var loggerManager =
                (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.DMLoggerConfigMgr);
            var astmDeviceConnectivityLogConfig = loggerManager.LoadDMLoggerConfiguration(_ASTMDeviceConnectivityLogConfigFile);

            _astmDeviceConnectorLogger = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.DMLogger);
            _astmDeviceConnectorLogger.Initialize(astmDeviceConnectivityLogConfig, string.Empty, DMLoggerType.Device);                       

            _serverChannel = new ASTMServerChannel(_astmDeviceConnectorLogger);
            _serverChannel.Initialize(socket);

            _connContext = new ConnectorStateContext();
            _connContext.Socket = socket;
            _connContext.ServerChannel = _serverChannel;
            _connContext.SessionStartTime = DateTime.Now;
            // Interlocked returns the value after the increment, so the first connector gets 1
            // when the counter starts at zero.
            _connContext.SessionID = Interlocked.Increment(ref NumOfInstances);
            _connContext.ConnectorLogger = _astmDeviceConnectorLogger;

            _astmDeviceConnectorLogger.LogContent(_SessionStart);              
        }
        /// <summary>
        /// ExchangeData Function
        /// Runs the receive, process, optional send and terminate states in order
        /// </summary>
        public void ExchangeData()
        {
            // Marks the exchange as running so that a concurrent Abort leaves closing the logger
            // to this method.
            lock (_lifecycleLock)
            {
                _exchangeRunning = true;
            }
            _connContext.ConnectorLogger.LogContent("Enters ASTM High-Level state machine."); 

            // Each state shares only _connContext and is entered after the previous Enter returns.
            ReceiveState receivingState = new ReceiveState(_connContext); 
            receivingState.Enter();


            ProcessState processingState = new ProcessState(_connContext);
            processingState.Enter();

            // The flag is read only after processing, so whatever sets it in the context during
            // receive or process decides whether SendState runs.
            if (_connContext.IsSendingSupported) {
                SendState sendingState = new SendState(_connContext);
                sendingState.Enter();
            }

            // Does nothing if Abort has already terminated the session.
            RunTerminationOnce();

            //logging
            _connContext.ConnectorLogger.LogContent("Exits ASTM High-Level state machine."); 
            // Clearing the flag and closing the logger under one lock means Abort either sees the
            // exchange still running and leaves the logger alone, or finds it already closed.
            lock (_lifecycleLock)
            {
                _exchangeRunning = false;
                if (!_loggerClosed)
                {
                    _loggerClosed = true;
                    _astmDeviceConnectorLogger.LogContent(_SessionEnd);
                    _astmDeviceConnectorLogger.Close(true);
                }
            }
        }
        /// <summary>
        /// Function Abort
        /// It is the interface for out-side thread to call, event subscried 
        /// </summary>
        public void Abort(object sender, ASTMConnectivityEventArgs e)
        {
            
            // Runs termination once from another thread; the logger is closed here only when no
            // exchange is running, otherwise the exchange closes it.
            RunTerminationOnce();

            //logging after termination state end
            lock (_lifecycleLock)
            {
                // While an exchange is running it closes the logger itself, and a logger that is
                // already closed is left as it is.
                if (_exchangeRunning || _loggerClosed)
                    return;
                _loggerClosed = true;
                _astmDeviceConnectorLogger.LogContent(_SessionEnd);
                _astmDeviceConnectorLogger.Close(true);
            }
        }
       }
}
