/*
 * Runs one data exchange session over an already accepted socket. The constructor loads a logger
 * configuration, starts a session logger, copies system configuration values into one context
 * object and takes a session ID from a static counter. ExchangeData then builds and enters
 * protocol states in a fixed order on that same context: Hello, then DeviceStatus and
 * Observations, then DeviceEvents, DFEs, OperatorList, PatientList and ReagentList only when
 * context flags allow, and finally Terminate. Abort is an event handler that enters a Terminate
 * state built with the one-argument constructor and closes the logger.
 */
using System;
using System.Threading;
using System.Net.Sockets;

using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;


namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// The connector that runs one data communication session with a connected device.
    /// </summary>
    public class DMtoDFConnector
    {
        /// <summary>
        /// Logger configuration file loaded again by every connector in its constructor.
        /// </summary>
        private const string _DFConnectivityLogConfigFile = "DFConnectivity.logConfig.xml";

        /// <summary>
        /// Start and end lines written to the session logger around each session.
        /// </summary>
        private const string _SessionStart = "i-STAT Alinity Connectivity Session Started.";
        private const string _SessionEnd = "i-STAT Alinity Connectivity Session Ended.";

        // count number of instances
        public static int NumOfInstances;

        /// <summary>
        /// The one context handed to each state; ExchangeData reads its support flags after earlier
        /// states have run to decide which later states to enter.
        /// </summary>
        private DMtoDFConnectorContext _connContext;

        /// <summary>
        /// Internal Logger object
        /// </summary>
        private DMLogger _dfConnectorLogger = null;

        /// <summary>
        /// Read once per connection; ReagentList runs only when this is true and the context also
        /// reports cartridge lot support.
        /// </summary>
        private bool _isCartridgeLotQCEnabled;
        
        public DMtoDFConnector(Socket socket)
        {
            var dmConfigLoader = (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.DMLOGGER_CONFIG_MGR);
            DMLoggerConfigDTO configDO = dmConfigLoader.LoadDMLoggerConfiguration(_DFConnectivityLogConfigFile);

            _dfConnectorLogger = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.DMLOGGER);
            _dfConnectorLogger.Initialize(configDO, string.Empty, DMLoggerType.DF_CONNECTIVITY_LOGGER);

            // check if QC is enabled
            var value = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("CartridgeLotQCEnabled");
            // Only a stored value of exactly 1 enables QC; 0 or any other number leaves it off.
            _isCartridgeLotQCEnabled = value == 1 ? true : false;

            _connContext = new DMtoDFConnectorContext();
            int downloadInterval = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("DFFullDownloadInterval");
            _connContext.SessionStartTime = System.DateTime.Now;
            // The configured value is taken as minutes, since TimeSpan(days, hours, minutes,
            // seconds) gets it in the third slot: 1440 gives one day.
            _connContext.FullListDownloadInterval = new TimeSpan(0, 0, downloadInterval, 0);
            _connContext.Socket = socket;
            // Interlocked increment keeps IDs distinct when connections are accepted concurrently:
            // the first connector gets 1, the next 2.
            _connContext.SessionID = Interlocked.Increment(ref NumOfInstances);
            _connContext.ConnectorLogger = _dfConnectorLogger;
            _connContext.LoggerConfigDO = configDO; // for client app to spawn instances of DF_Logger
            // Per-item size estimates for operators and patients, stored on the context for the
            // list states.
            _connContext.SizeEstimateOfEachOperatorInBytes = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("DFSizeEstimateOfEachOperatorInBytes");
            _connContext.SizeEstimateOfEachPatientInBytes = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("DFSizeEstimateOfEachPatientInBytes");

            _dfConnectorLogger.LogContent(_SessionStart);
        }

        /// <summary>
        /// The method to start a concurrent data communication session in DF protocol.
        /// </summary>
        public void ExchangeData()
        {
            try
            {
                // Start a concurrent data communication session in DF protocol...

                //// 1st Hello message
                HelloState helloState = new HelloState(_connContext);
                helloState.Enter();

                // If Hello is not validated the session stops here and skips every later state,
                // Terminate included.
                if (!helloState.HelloStateValidated)
                    return;
                
                // 2nd DeviceStatus message
                DeviceStatusState devState = new DeviceStatusState(_connContext);
                devState.Enter();

                // 3rd Observations message, always supported
                ObservationsState obState = new ObservationsState(_connContext);
                obState.Enter();

                // 4th DeviceEvents message
                if (_connContext.IsDeviceEventSupported)
                {
                    DeviceEventsState deState = new DeviceEventsState(_connContext);
                    deState.Enter();
                }

                // 5th DFEs message
                if (_connContext.IsDFESupported)
                {
                    DFEsState dfeState = new DFEsState(_connContext);
                    dfeState.Enter();
                }

                // 6th OperatorList message
                if (_connContext.IsFullOperatorListSupported || _connContext.IsIncrementalOperatorListSupported)
                {
                    // Runs when either the full or the incremental operator list is supported.
                    OperatorListState operatorListState = new OperatorListState(_connContext);
                    operatorListState.Enter();

                }
                // 7th patientList
                if (_connContext.IsFullPatientListSupported || _connContext.IsIncrementalPatientListSupported)
                {
                    PatientListState patientListState = new PatientListState(_connContext);
                    patientListState.Enter();
                }

                // 8th reagent List
                if(_connContext.IsCartridgeLotListSupported && _isCartridgeLotQCEnabled)
                {
                    // Needs both the device's cartridge lot support and the QC setting read in the
                    // constructor.
                    ReagentListState reagentListState = new ReagentListState(_connContext);
                    reagentListState.Enter();
                }
                    

                // Terminate the Session
                TerminateState terminateState = new TerminateState(_connContext, false);
                // Terminate is entered with false here, while Abort uses the one-argument form.
                terminateState.Enter();
                _dfConnectorLogger.LogContent(_SessionEnd);

                // close the logger
                _dfConnectorLogger.Close(true);
            }
            catch (Exception e)
            {
                // Any exception from a state goes to DFExceptionHandler with the session logger
                // and context; the logger close above is skipped in that case.
                DFExceptionHandler exHandler = new DFExceptionHandler(_dfConnectorLogger, this._connContext);
                exHandler.Process(e);
            }
        }

        public void Abort(object sender, DragonflyConnectivityEventArgs e)
        {
            // Abort runs its own Terminate state and logger close, independent of where
            // ExchangeData currently is.
            TerminateState terminateState = new TerminateState(_connContext); 
            terminateState.Enter();
            _dfConnectorLogger.LogContent(_SessionEnd);

            // close the logger
            _dfConnectorLogger.Close(true);
        }
    }

    
}
