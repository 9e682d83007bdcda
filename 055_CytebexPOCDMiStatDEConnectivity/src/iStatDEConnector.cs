/*
 * Connects the program to a DE web service and schedules uploads and test-result fetches through a
 * single work queue. Initialize chooses a real or mock web-service consumer depending on playback
 * mode, subscribes to its events, and creates four operation objects, a work queue and four
 * stopped timers. Timer callbacks and queued requests from SendMessage only add Operation codes to
 * the queue, and its WorkWaiting callback starts the matching operation only while all four
 * operations are idle. Status becomes Connected only when the consumer reports the DE version, and
 * the timers start only after it reports that pending test records were set unsent. Errors raise
 * diagnostic messages and, while connected, queue one reconnect on the thread pool.
 */
using System;
using System.Threading;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// Does nothing until Initialize has run, because Connect, SendMessage, the timer starters and
    /// the queue callback all use the objects Initialize creates.
    /// </summary>
    public class iStatDEConnector : IiStatDEConnector, IProtocolConnector
    {
        /// <summary>
        /// Read only in _HandlesOperationException, where 60000 / 1000 puts "60 seconds" into the
        /// reconnect log text.
        /// </summary>
        private const int _connectionRetryTime = 60000;
        /// <summary>
        /// Patient-list interval in minutes, defaulting to 10. The DE patient upload settings
        /// replace it, and it sets the lower bound of the patient timer period and the default
        /// minimum gap in MinutesUntilFirstPatientUpload.
        /// </summary>
        private int _patientListInterval = 10;

        /// <summary>
        /// Reads through to the configuration, so it throws NullReferenceException if no
        /// configuration has been assigned by Initialize or ConfigDO.
        /// </summary>
        public int SetOperatorsInterval
        {
            get { return _deConnectorConfiguration.OperatorsIntervalInMinutes; }
            set { _setOperatorsInterval = _deConnectorConfiguration.OperatorsIntervalInMinutes; }
        }

        /// <summary>
        /// Runs when the work queue signals waiting work. Nothing is started for this signal unless
        /// all four operations are idle, so at most one operation runs at a time. Codes with no
        /// case here start nothing.
        /// </summary>
        private void _WorkQueueWorkWaitingCallback(Operation operation)
        {
            if (_testResultOperation.CurrentState == Operation.Idle
                && _operatorOperation.CurrentState == Operation.Idle
                && _locationsInstrumentsOperation.CurrentState == Operation.Idle
                && _patientOperation.CurrentState == Operation.Idle)
            {
                switch (operation)
                {
                    // These two codes are accepted but start nothing.
                    case Operation.SetPatientsCompleted:
                    case Operation.GetOperators:
                        break;
                    case Operation.GetXUnsentTestResults:
                        // Fetches every unsent test record; count 0 is the same value the query
                        // path passes with this mode.
                        _testResultOperation.Start(TestResultOperation.FetchMode.AllUnsentTestRecords, 0);
                        break;
                    case Operation.SetOperatorsTimer:
                        // False marks a timer-driven operator upload, and the manual case below
                        // passes true.
                        _operatorOperation.Start(false);
                        break;
                    case Operation.SetOperatorsManual:
                        _operatorOperation.Start(true);
                        break;
                    case Operation.SetLocationsInstruments:
                        _locationsInstrumentsOperation.Start();
                        break;
                    case Operation.SetPatients:
                        _patientOperation.Start();
                        break;
                }

            }

        }

        #region IProtocolConnector Members. See ProtocolConnector. Keep in sync.

        public event Action<Object> ReceivedMessageEvent;

        public event Action<ConnectionStatus> StatusChangedEvent;

        public event Action<string> MessageSentEvent;

        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// Always returns true when it returns at all. A configDO of any other type makes the
        /// as-cast yield null, and the first member access then throws NullReferenceException.
        /// </summary>
        public bool Initialize(ConnectorConfigDO configDO)
        {

            bool isSuccessful = false;
            _deConnectorConfiguration = configDO as iStatDEConnectorConfigDO;

            _deTranslator = new DETranslator();

            // read sys config Data Element Record
            CommonOperation.IsRecord = _deConnectorConfiguration.RecordPlayback.Mode == RecordPlaybackMode.Record;

            // The system configuration decides playback, whatever mode the passed configuration
            // held.
            RecordPlaybackMode playbackOrNormal = new DMSysConfigReader().IsPlayback() ? RecordPlaybackMode.Playback : RecordPlaybackMode.Normal;
            _deConnectorConfiguration.RecordPlayback.Mode = playbackOrNormal;
            _deTranslator.IsPlayback = playbackOrNormal == RecordPlaybackMode.Playback;


            // In playback the service URL comes from the playback settings and a mock consumer
            // replaces the real one, and an audit-trail entry records the URL being used.
            if (playbackOrNormal == RecordPlaybackMode.Playback) // will not force CommonOperation.IsRecord to be true
            {
                _deConnectorConfiguration.iStatDEWebServiceURL = new DMSysConfigReader().ReadPlaybackSettings();
                _deWebServiceConsumer = new DEWebServiceConsumerMock();

                IAuditTrailMgr auditTrailMgr = new Cytebex.POC.DM.AudiTrailMgmt.AuditTrailMgr();
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.SYS,
                                AuditTrailEventName.DEINIT,
                                false,
                                "",
                                "",
                                "iStatDEConnector",
                                "DE PLAYBACK MODE ENABLED !!!! (" + _deConnectorConfiguration.iStatDEWebServiceURL + ")",
                                null);
            }
            else
            {
                _deWebServiceConsumer = new DEWebServiceConsumer(); 
            }

            if (_deWebServiceConsumer != null)
            {
                // Handlers are attached before the consumer's Initialize, so events it raises
                // during initialization are not missed.
                _deWebServiceConsumer.Error += new Action<DEError>(_DeError);
                _deWebServiceConsumer.GetDEPatientUploadSettings += new Action<DEPatientUploadSettings>(_deWebServiceConsumer_GetDEPatientUploadSettings);
                _deWebServiceConsumer.GetDEVersionCompleted += new Action<string>(_deWebServiceConsumer_GetDEVersionCompleted);
                _deWebServiceConsumer.SetPendingTestRecordsUnsentCompleted += new Action(_deWebServiceConsumer_SetPendingTestRecordsUnsentCompleted);
                _deWebServiceConsumer.UninitializeCompleted += new Action<string>(_deWebServiceConsumer_UninitializeCompleted);

                _deWebServiceConsumer.WorkerThreadExceptionEvent += new Action<ConnectivityErrorInfo>(_deWebServiceConsumer_WorkerThreadExceptionEvent);
                _deWebServiceConsumer.OperationExceptionEvent += new Action<Exception>(_deWebServiceConsumer_OperationExceptionEvent);

                _deWebServiceConsumer.Initialize(_deConnectorConfiguration.iStatDEWebServiceURL, null);
            }


            // Each operation receives the same consumer, and its stopped event clears that
            // operation's codes from the work queue.
            _patientOperation = new PatientOperation();
            _patientOperation.Initialize(_deWebServiceConsumer, null, null);
            _patientOperation.OperationStoppedEvent += new Action<Operation>(_OnPatientOperationStoppedEvent);

            _locationsInstrumentsOperation = new LocationsInstrumentsOperation();
            _locationsInstrumentsOperation.Initialize(_deWebServiceConsumer, null);
            _locationsInstrumentsOperation.OperationStoppedEvent += new Action<Operation>(_OnLocationsInstrumentsOperationStoppedEvent);

            _operatorOperation = new OperatorOperation();
            _operatorOperation.Initialize(_deWebServiceConsumer, null, null);
            _operatorOperation.OperationStoppedEvent += new Action<Operation>(_OnOperatorOperationStoppedEvent);

            _testResultOperation = new TestResultOperation();
            _testResultOperation.OperationStoppedEvent += new Action<Operation>(_OnTestResultOperationStoppedEvent);
            // Caps how many unsent test records a single fetch asks for, taken from the
            // configuration.
            _testResultOperation.Initialize(_deWebServiceConsumer, _deConnectorConfiguration.MaximumUnsentTestRecordCountRequested);
            _testResultOperation.TestResultsReadyEvent += new Action<DETestRecordsISMessageDO>(_testResultOperation_TestResultsReadyEvent);


            // The queue and timers are created only after every operation exists. WorkWaiting is
            // subscribed last, so the callback never sees an unassigned operation field.
            _workQueue = new WorkQueue();
            _workQueue.Initialize();

            // Timers are created with due time -1, so none fires until _StartAllTimers runs.
            _CreateTimers();
            _workQueue.WorkWaiting += new Action<Operation>(_WorkQueueWorkWaitingCallback);

            isSuccessful = true;
            return isSuccessful;

        }

        /// <summary>
        /// Clears queued codes first so nothing new starts, then disconnects only if Connected and
        /// disposes the timers. GetDEPatientUploadSettings, GetDEVersionCompleted and
        /// UninitializeCompleted stay subscribed, so UninitializeCompleted can still mark the
        /// connector Disconnected.
        /// </summary>
        public void Uninitialize()
        {
            if (_workQueue != null)
                _workQueue.Clear();

            // The status is Connected only after GetDEVersionCompleted, so before that no
            // Disconnect runs here.
            if (_connectionStatus == ConnectionStatus.Connected)
                Disconnect();

            // After disposal the timer fields are null, so the Start and Stop timer methods do
            // nothing until Initialize creates new timers.
            _DestroyTimers();

            if (_deWebServiceConsumer != null)
            {
                // Removing a freshly created delegate works because delegate equality compares
                // target and method.
                _deWebServiceConsumer.SetPendingTestRecordsUnsentCompleted -= new Action(_deWebServiceConsumer_SetPendingTestRecordsUnsentCompleted);
                _deWebServiceConsumer.WorkerThreadExceptionEvent -= new Action<ConnectivityErrorInfo>(_deWebServiceConsumer_WorkerThreadExceptionEvent);
                _deWebServiceConsumer.OperationExceptionEvent -= new Action<Exception>(_deWebServiceConsumer_OperationExceptionEvent);
                _deWebServiceConsumer.Error -= new Action<DEError>(_DeError);
                _deWebServiceConsumer.UnInitialize();
            }


        }

        /// <summary>
        /// Assigning any other ConnectorConfigDO type stores null.
        /// </summary>
        public ConnectorConfigDO ConfigDO
        {
            get { return _deConnectorConfiguration; }
            set { _deConnectorConfiguration = value as iStatDEConnectorConfigDO; }
        }

        /// <summary>
        /// Returns true without waiting. The status changes later, when the consumer reports the DE
        /// version.
        /// </summary>
        public bool Connect()
        {
            _LogInfo("iStatDEConnector Connect.");
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.Connect();
            }
            return true;
        }

        /// <summary>
        /// The queue is cleared before timers and operations stop, so no queued code starts while
        /// shutting down. Timers are only stopped, not disposed, so Connect can resume them. The
        /// status is left as it is here.
        /// </summary>
        public void Disconnect()
        {
            _LogInfo("iStatDEConnector Disconnect.");

            if (_workQueue != null)
                _workQueue.Clear();

            _StopAllTimers();
            _StopAllOperations();
            
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.Disconnect();
            }

        }

        /// <summary>
        /// Pausing is a full Disconnect, and Resume below is a full Connect.
        /// </summary>
        public void Pause()
        {
            this.Disconnect();
        }

        public void Resume()
        {
            this.Connect();
        }

        public ConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
        }

        /// <summary>
        /// This connector uses no transport channel.
        /// </summary>
        public ITransportChannel TransportChannel
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the DE version string, which is "1.0" until the service reports one. Assignments
        /// have no effect.
        /// </summary>
        public string Configuration
        {
            get { return _deVersion; }
            set { return; }
        }

        /// <summary>
        /// Dispatches on the runtime type. A query returns at once, but the other checks are not
        /// exclusive, so a message that matches several types is handled by each. Unmatched types
        /// are ignored, and the result is always true.
        /// </summary>
        public bool SendMessage(Object message)
        {

            if (message is QueryISMessageDO)
            {
                return _ProcessISQueryISMessageDO(message);
            }

            if (message is DETestRecordsISMessageDO)
            {
                // A test-records message arriving here is passed to ProcessResultAck.
                _testResultOperation.ProcessResultAck(message as DETestRecordsISMessageDO);
            }

            if (message is OperationISMessage)
            {

                _ProcesssOperationRequest(message as OperationISMessage);
            }

            if (message is AppCacheMgrChangeISMessage)
            {
                _ProcessAppCacheMgrChangeISMessage();
            }

            return true;
        }

        /// <summary>
        /// Re-reads the "DERecord" system setting. The translator check limits this to after
        /// Initialize.
        /// </summary>
        private void _ProcessAppCacheMgrChangeISMessage()
        {
            if (_deTranslator != null)
            {
                CommonOperation.IsRecord = new Cytebex.POC.DM.SystemConfigManagement.SystemConfigMgr().GetSysConfigBoolValue("DERecord");
            }
        }

        /// <summary>
        /// Turns command strings into queued Operation codes and writes an audit line only when a
        /// queue exists. "SetOperators" and "SetOperatorsManual" both queue SetOperatorsManual. A
        /// null Command falls to the default case.
        /// </summary>
        private void _ProcesssOperationRequest(OperationISMessage msg)
        {
            if (msg != null)
            {
                IAuditTrailMgr auditTrailMgr = new Cytebex.POC.DM.AudiTrailMgmt.AuditTrailMgr();

                switch (msg.requestDO.Command)
                {
                    case "GetTestResults":
                        if (_workQueue != null)
                        {
                            _workQueue.Add(Operation.GetXUnsentTestResults);
                            auditTrailMgr.Log2File("Test Results download queued to i-STAT/DE", AuditTrailFunctionType.SYS);
                        }
                        break;
                    case "SetPatients":
                        if (_workQueue != null)
                        {
                            _workQueue.Add(Operation.SetPatients);
                            auditTrailMgr.Log2File("Patients upload queued to i-STAT/DE", AuditTrailFunctionType.SYS);
                        }
                        break;
                    case "SetOperators":
                        if (_workQueue != null)
                        {
                            _workQueue.Add(Operation.SetOperatorsManual);
                            auditTrailMgr.Log2File("Operators upload queued to i-STAT/DE", AuditTrailFunctionType.SYS);
                        }
                        break;
                    case "SetOperatorsManual":
                        if (_workQueue != null)
                        {
                            _workQueue.Add(Operation.SetOperatorsManual);
                            auditTrailMgr.Log2File("Operators upload queued to i-STAT/DE", AuditTrailFunctionType.SYS);
                        }
                        break;
                    case "SetLocationsInstruments":
                        if (_workQueue != null)
                        {
                            _workQueue.Add(Operation.SetLocationsInstruments);
                            auditTrailMgr.Log2File("Locations/Instruments upload queued to i-STAT/DE", AuditTrailFunctionType.SYS);
                        }
                        break;
                    default:
                        _LogInfo("Unknown DE request");
                        break;
                }

            }
        }

        /// <summary>
        /// Starts the test-result operation directly, bypassing the work queue and its idle check.
        /// "Records" reads Parameters["Count"] by unboxing to int, so a value boxed as another type
        /// throws InvalidCastException. Other DataType values do nothing.
        /// </summary>
        private bool _ProcessISQueryISMessageDO(object message)
        {
            if (message is QueryISMessageDO)
            {
                QueryISMessageDO queryISMsg = message as QueryISMessageDO;

                if (queryISMsg.DataType == "TestIDRange" || queryISMsg.DataType == "TestID")
                {
                    _testResultOperation.Start(TestResultOperation.FetchMode.AllUnsentTestRecords, 0);
                }
                else if (queryISMsg.DataType == "Records")
                {
                    int count = (int)queryISMsg.Parameters["Count"];
                    _testResultOperation.Start(TestResultOperation.FetchMode.SpecificQty, count);
                }
            }
            return true;
       }

        #endregion

        #region Members

        #region SetPatients

        /// <summary>
        /// A due time of -1 halts the timer without disposing it, so it can be restarted with
        /// Change.
        /// </summary>
        private void _StopSetPatientsTimer()
        {
            if (_setPatientsTimer != null)
                _setPatientsTimer.Change(-1, 0);
        }

        private void _StartSetPatientsTimer()
        {
            if (_setPatientsTimer != null )

            {
                // Takes the larger of the DE patient-list interval plus one and the configured
                // interval. With 10 and 5 this gives 11, and with 10 and 30 it gives 30.
                int interval = _patientListInterval + 1 >
                                                _deConnectorConfiguration.PatientsIntervalInMinutes
                                                    ? _patientListInterval +1
                                                    : _deConnectorConfiguration.PatientsIntervalInMinutes;

                // The first firing waits out the remaining minimum gap since the last upload. The
                // period adds one more minute, so 11 becomes 12 minutes, or 720000 ms.
                _setPatientsTimer.Change(
                    MinutesUntilFirstPatientUpload() * 60000,
                    (interval +1)* 60000);
            }
        }

        /// <summary>
        /// Returns whole minutes until the next patient upload is allowed, measured from the stored
        /// timestamp of the last patient download record. Returns 0 when no record exists or the
        /// gap has already passed.
        /// </summary>
        private int MinutesUntilFirstPatientUpload()
        {
            //read timestamp of last patient upload
            var dataDownloads = DataAccessor.GetInstance().LoadQuery<DataDownLoadDO>(MergeOption.OverwriteChanges);
            DataDownLoadDO patientDataDownload = dataDownloads.Where(c => c.Type == "iSTATDEPatient").FirstOrDefault();

            var sysConfigMgr = new Cytebex.POC.DM.SystemConfigManagement.SystemConfigMgr();
            SysConfigValueDO patientIntervalSysConfigDO = null;
            // Without the system setting, the minimum gap is the DE patient-list interval.
            int minMinsBetweenUpdates = _patientListInterval;


            //fetch patient upload minimum timespan
            if ((patientIntervalSysConfigDO = sysConfigMgr.GetSysConfig("iStatPatientMinimumUpdateInterval")) != null)
            {
                int iSysConfigValue = 0;
                // An unparsable value leaves 0, so after the increment below the minimum becomes 1
                // minute.
                int.TryParse(patientIntervalSysConfigDO.Value, out iSysConfigValue);

                minMinsBetweenUpdates = iSysConfigValue;
            }

            // just in case

            minMinsBetweenUpdates++;

            //calculate next upload time. Note that timestamp may actually read "future" time,if time rollbacks. 

            // initial case for overdue, setting default to patient refresh period
            TimeSpan ts = new TimeSpan(0, minMinsBetweenUpdates, 0);

            if (patientDataDownload != null)
            {
                ts = DateTime.Now - patientDataDownload.UpdateTime.Value;
            }


            // With a minimum of 10, the increment makes 11. An upload 4.5 minutes ago gives
            // (int)4.5 = 4 ≤ 11 and returns (int)6.5 = 6. One 20 minutes ago returns 0. A
            // timestamp 5 minutes in the future gives 16.
            if ((int)ts.TotalMinutes <= minMinsBetweenUpdates)
                return (int)(minMinsBetweenUpdates - ts.TotalMinutes );
            else
                return 0;
        } 

        private void _StopSetOperatorsTimer()
        {
            if (_setOperatorsTimer != null)
                _setOperatorsTimer.Change(-1, 0);
        }

        /// <summary>
        /// Fires at once, then every configured number of minutes. A period of 0 makes it fire only
        /// once.
        /// </summary>
        private void _StartSetOperatorsTimer()
        {
            if (_setOperatorsTimer != null)
                _setOperatorsTimer.Change(0, _deConnectorConfiguration.OperatorsIntervalInMinutes * 60000);
        }

        /// <summary>
        /// Runs on a thread-pool thread and only queues work. Exceptions are logged and raised as
        /// WorkerThreadExceptionEvent rather than rethrown, because an unhandled exception on that
        /// thread would end the process.
        /// </summary>
        private void _OnSetPatientsTimerCallback(Object state)
        {
            try
            {
                if (_workQueue != null)
                    _workQueue.Add(Operation.SetPatients);
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.DECategory, ex);
                ConnectivityErrorInfo ceo = new ConnectivityErrorInfo { ErrorCode = "LNEX_10216", Message = "iSTAT/DE connector set patients operation failed.", ActionMessage = Operation.SetPatients.ToString(), InnerException = ex };
                _FireWorkerThreadExceptionEvent(ceo);
            }
        }

        /// <summary>
        /// Queues SetOperatorsTimer, the code that starts the operator operation with false, under
        /// its own error code.
        /// </summary>
        private void _OnSetOperatorsCallback(Object state)
        {
            try
            {
                if (_workQueue != null)
                    _workQueue.Add(Operation.SetOperatorsTimer);
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.DECategory, ex);
                ConnectivityErrorInfo ceo = new ConnectivityErrorInfo { ErrorCode = "LNEX_10217", Message = "iSTAT/DE connector set operators opreation failed.", ActionMessage = Operation.SetOperatorsTimer.ToString(), InnerException = ex };
                _FireWorkerThreadExceptionEvent(ceo);
            }
        }

        #endregion

        #region SetLocationsInstruments

        /// <summary>
        /// Reads through to the configuration, like SetOperatorsInterval.
        /// </summary>
        public int SetLocationsInstrumentsInterval
        {
            get { return _deConnectorConfiguration.LocationsInstrumentsIntervalInMinutes; }
            set { _setLocationsInstrumentsInterval = _deConnectorConfiguration.LocationsInstrumentsIntervalInMinutes; }
        }

        private void _StopSetLocationsInstrumentsTimer()
        {
            if (_setLocationsInstrumentsTimer != null)
                _setLocationsInstrumentsTimer.Change(-1, 0);
        }

        /// <summary>
        /// Fires immediately, then every configured number of minutes.
        /// </summary>
        private void _StartSetLocationsInstrumentsTimer()
        {
            if (_setLocationsInstrumentsTimer != null)
                _setLocationsInstrumentsTimer.Change(0, _deConnectorConfiguration.LocationsInstrumentsIntervalInMinutes * 60000);
        }

        /// <summary>
        /// Same pattern as the patient callback, queuing SetLocationsInstruments.
        /// </summary>
        private void _OnSetLocationsInstrumentsCallback(Object state)
        {
            try
            {
                if (_workQueue != null)
                    _workQueue.Add(Operation.SetLocationsInstruments);
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.DECategory, ex);
                ConnectivityErrorInfo ceo = new ConnectivityErrorInfo { ErrorCode = "LNEX_10218", Message = "iSTAT/DE connector set location instruments opreation failed.", ActionMessage = Operation.SetLocationsInstruments.ToString(), InnerException = ex };
                _FireWorkerThreadExceptionEvent(ceo);
            }
        }
        #endregion

        #region GetTestResults

        /// <summary>
        /// The configured value is in seconds, not minutes.
        /// </summary>
        public int TestResultGetInterval
        {
            get { return _deConnectorConfiguration.TestResultQueryIntervalInSeconds; }
            set { _testResultGetInterval = _deConnectorConfiguration.TestResultQueryIntervalInSeconds; }
        }

        private void _StopResultsTimer()
        {
            if (_testResultsOperationTimer != null)
            {
                _testResultsOperationTimer.Change(-1, 0);
            }
        }

        /// <summary>
        /// Due time and period are both the interval, so the first fetch waits one full interval,
        /// unlike the operator and location timers. With 30 seconds, both values become 30000 ms.
        /// </summary>
        private void _StartResultsTimer()
        {
            if (_testResultsOperationTimer != null)
            {
                long time = _deConnectorConfiguration.TestResultQueryIntervalInSeconds;
                _testResultsOperationTimer.Change(time * 1000, _deConnectorConfiguration.TestResultQueryIntervalInSeconds * 1000);
            }
        }

        /// <summary>
        /// Queues a fetch of all unsent results. Failures are reported under this timer's own error
        /// code.
        /// </summary>
        private void _OnTestResultsOperationTimerCallback(Object state)
        {
            try
            {
                if (_workQueue != null)
                    _workQueue.Add(Operation.GetXUnsentTestResults);
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.DECategory, ex);
                ConnectivityErrorInfo ceo = new ConnectivityErrorInfo { ErrorCode = "LNEX_10215", Message = "iSTAT/DE connector get test results operation failed.", ActionMessage = Operation.GetXUnsentTestResults.ToString(), InnerException = ex };
                _FireWorkerThreadExceptionEvent(ceo);
            }
        }

        /// <summary>
        /// Sends the request through the consumer and logs that it went out. The helper below does
        /// the same for a fixed record count.
        /// </summary>
        private void _GetNumUnsentTestRecords()
        {
            _deWebServiceConsumer.GetNumUnsentTestRecords();
            _LogInfo("_GetNumUnsentTestRecords REQUEST SENT");
        }

        private void _GetXUnsentTestRecords(int count)
        {
            _deWebServiceConsumer.GetXUnsentTestRecords(count);
            _LogInfo("GetXUnsentTestRecords REQUEST SENT");
        }

        #endregion




        #region _deWebServiceConsumer_OperationExceptionEvent

        /// <summary>
        /// Set when a reconnect is queued and cleared only when the version arrives, so repeated
        /// errors queue one reconnect until the service answers.
        /// </summary>
        private bool _isReconnecting;

        private void _deWebServiceConsumer_WorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            _FireWorkerThreadExceptionEvent(obj);
        }

        /// <summary>
        /// Queues a reconnect only while Connected and none is pending, so errors while
        /// disconnected never trigger one.
        /// </summary>
        private void _deWebServiceConsumer_OperationExceptionEvent(Exception ex)
        {

            _LogInfo("OperationExceptionEvent processed: " + ex.ToString());
            if (!_isReconnecting && _connectionStatus == ConnectionStatus.Connected)
            {


                _isReconnecting = true;
                ThreadPool.QueueUserWorkItem(_HandlesOperationException);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It logs the retry notice and calls Connect through
        /// Utility.Execute.
        /// </summary>
        private void _HandlesOperationException(Object obj)
        {
            TraceLog.LogInfo("iStatDEConnector", string.Format("Web Service error occurred in DE connector. Will disconnect and attempt to re-connect in {0} seconds.", _connectionRetryTime / 1000));

            Utility.Execute(
            () =>
            {
                Connect();
            });
        }

        #endregion

        #region  _DeError

        /// <summary>
        /// Turns a DE error into a diagnostic message for ReceivedMessageEvent. It then applies the
        /// same reconnect rule as operation exceptions.
        /// </summary>
        private void _DeError(DEError obj)
        {
            string debugMsg="<<<< " + obj.ErrorText + "\t" + obj.ErrorCode + "\t" + obj.ExceptionDetails + ">>>>";
            _LogInfo(debugMsg);
            DiagnosticISMessageDO diagnosticISMessageDO = new DiagnosticISMessageDO
                                                              {
                                                                  Source = ObjectName.DECategory.ToString(),
                                                                  Text = debugMsg
                                                              };

            // Replaces the Text set by the initializer. The three details travel in parallel
            // lists, with each name at the same index as its value.
            diagnosticISMessageDO.Text = "DEError: ";
            diagnosticISMessageDO.ParmameterList.Add("ErrorText");
            diagnosticISMessageDO.ValueList.Add(obj.ErrorText);
            diagnosticISMessageDO.ParmameterList.Add("ErrorCode");
            diagnosticISMessageDO.ValueList.Add(System.Convert.ToString(obj.ErrorCode));
            diagnosticISMessageDO.ParmameterList.Add("ExceptionDetails");
            diagnosticISMessageDO.ValueList.Add(obj.ExceptionDetails);

            _FireReceivedMessageEvent(diagnosticISMessageDO);


            if (!_isReconnecting && _connectionStatus == ConnectionStatus.Connected)
            {


                _isReconnecting = true;
                ThreadPool.QueueUserWorkItem(_HandlesOperationException);
            }
        }

        #endregion

        #region Event Handlers for Operation

        /// <summary>
        /// On Error, passes the operation's last error through _DeError, which raises a diagnostic
        /// and may reconnect. Unlike the other stopped handlers, a success raises no
        /// MessageSentEvent.
        /// </summary>
        private void _OnTestResultOperationStoppedEvent(Operation operationCode)
        {
            // no PatternReqDO, will not replay the failed operation

            if (operationCode == Operation.Error)
                _DeError(new DEError { ErrorText = _testResultOperation.LastOperationError });



            // Removing the code lets the next fetch be queued.
            if (_workQueue != null)
                _workQueue.Remove(Operation.GetXUnsentTestResults);
        }

        /// <summary>
        /// Success is announced by the operation code's name. The code is always removed
        /// afterwards, so a failed upload is not retried until it is queued again.
        /// </summary>
        private void _OnPatientOperationStoppedEvent(Operation operationCode)
        {
            // no PatternReqDO, will not replay the failed operation

            if (operationCode == Operation.Error)
                _DeError(new DEError { ErrorText = _patientOperation.LastOperationError });
            else
                _FireMessageSentEvent(operationCode.ToString());

            if (_workQueue != null)
                _workQueue.Remove(Operation.SetPatients);
        }

        private void _OnOperatorOperationStoppedEvent(Operation operationCode)
        {
            // no PatternReqDO, will not replay the failed operation

            if (operationCode == Operation.Error)
                _DeError(new DEError { ErrorText = _operatorOperation.LastOperationError });
            else
                _FireMessageSentEvent(operationCode.ToString());

            // Both operator codes are removed, whichever one started the run.
            if (_workQueue != null)
            {
                _workQueue.Remove(Operation.SetOperatorsTimer);
                _workQueue.Remove(Operation.SetOperatorsManual);
            }
        }

        private void _OnLocationsInstrumentsOperationStoppedEvent(Operation operationCode)
        {
            // no PatternReqDO, will not replay the failed operation

            if (operationCode == Operation.Error)
                _DeError(new DEError { ErrorText = _locationsInstrumentsOperation.LastOperationError });
            else
                _FireMessageSentEvent(operationCode.ToString());
            if (_workQueue != null)
                _workQueue.Remove(Operation.SetLocationsInstruments);
        }

        #region testResultOperation_TestResultsReadyEvent

        /// <summary>
        /// Results arriving while not Connected are dropped, not forwarded.
        /// </summary>
        private void _testResultOperation_TestResultsReadyEvent(DETestRecordsISMessageDO msg)
        {

            if (_connectionStatus == ConnectionStatus.Connected )
            {
                _FireReceivedMessageEvent(msg);
            }

        }

        #endregion

        #region _deWebServiceConsumer_UninitializeCompleted

        /// <summary>
        /// The string argument is ignored; this is the only place the status becomes Disconnected.
        /// </summary>
        private void _deWebServiceConsumer_UninitializeCompleted(string connectionStatus)
        {
            _connectionStatus = ConnectionStatus.Disconnected;
            _FireStatusChangedEvent(ConnectionStatus.Disconnected);
        }

        #endregion


        #region iStatDEConnector and iStatDEVersion

        private string _deVersion = "1.0";

        /// <summary>
        /// Storing the interval affects only later timer starts and upload-time calculations; a
        /// running patient timer keeps its schedule. The settings are also passed on as a message.
        /// </summary>
        private void _deWebServiceConsumer_GetDEPatientUploadSettings(DEPatientUploadSettings obj)
        {
            _patientListInterval = obj.PatientListInterval;

            iStatDEPatientSettingsISMessageDO iStatDEPatientSettingsISMessageDO =
                new iStatDEPatientSettingsISMessageDO { Source = ObjectName.DECategory.ToString() };
            
            iStatDEPatientSettingsISMessageDO.LTrimPatientIdentifier = obj.LTrimPatientIdentifier;
            iStatDEPatientSettingsISMessageDO.MaxPatientListSize = obj.MaxPatientListSize;
            iStatDEPatientSettingsISMessageDO.PatientIdentifier = obj.PatientIdentifier;
            iStatDEPatientSettingsISMessageDO.PatientListInterval = obj.PatientListInterval;
            iStatDEPatientSettingsISMessageDO.RTrimPatientIdentifier = obj.RTrimPatientIdentifier;

            _FireReceivedMessageEvent(iStatDEPatientSettingsISMessageDO);
        }

        /// <summary>
        /// The version reply is what marks the connector Connected. Its message is raised before
        /// the status event, and the reconnect flag is cleared last.
        /// </summary>
        private void _deWebServiceConsumer_GetDEVersionCompleted(string deVersion)
        {
            _deVersion = deVersion;
            iStatDEVersionISMessageDO iStatDEVersionISMessageDO = new iStatDEVersionISMessageDO { Source = ObjectName.DECategory.ToString() };
            iStatDEVersionISMessageDO.DEVersion = deVersion;
            _FireReceivedMessageEvent(iStatDEVersionISMessageDO);

            _connectionStatus = ConnectionStatus.Connected;

            _FireStatusChangedEvent(ConnectionStatus.Connected);

            _isReconnecting = false;
        }

        /// <summary>
        /// Each timer start reprograms its timer with Change, so calling this again restarts every
        /// schedule.
        /// </summary>
        private void _deWebServiceConsumer_SetPendingTestRecordsUnsentCompleted()
        {
            _StartAllTimers();
        }
        #endregion
        #endregion

        #region WorkQueue

        /// <summary>
        /// Stops each operation that exists.
        /// </summary>
        private void _StopAllOperations()
        {
            if (_testResultOperation != null)
                _testResultOperation.Stop();

            if (_operatorOperation != null)
                _operatorOperation.Stop();

            if (_patientOperation != null)
                _patientOperation.Stop();

            if (_locationsInstrumentsOperation != null)
                _locationsInstrumentsOperation.Stop();
        }

        #endregion

        #region XML to DS

        /// <summary>
        /// DataSet.GetXml returns the data as XML without the schema.
        /// </summary>
        private string _DataSetToXML(DataSet dSet)
        {
            return dSet.GetXml();
        }

        #endregion

        #region Events Helpers

        /// <summary>
        /// Each helper checks for subscribers before invoking, and the handlers run on the calling
        /// thread, often a timer or pool thread.
        /// </summary>
        private void _FireReceivedMessageEvent(Object o)
        {
            if (ReceivedMessageEvent != null)
            {
                ReceivedMessageEvent(o);
            }
        }

        private void _FireMessageSentEvent(string msg)
        {
            if (MessageSentEvent != null)
            {
                MessageSentEvent(msg);
            }
        }

        private void _FireStatusChangedEvent(ConnectionStatus status)
        {
            if (StatusChangedEvent != null)
            {
                StatusChangedEvent(status);
            }
        }

        private void _FireWorkerThreadExceptionEvent(ConnectivityErrorInfo errorInfo)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(errorInfo);
            }
        }

        #endregion

        #region Timer

        /// <summary>
        /// Patients start with their computed delay, and locations and operators fire immediately.
        /// Results wait one interval.
        /// </summary>
        private void _StartAllTimers()
        {
            _StartSetPatientsTimer();
            _StartSetLocationsInstrumentsTimer();
            _StartSetOperatorsTimer();
            _StartResultsTimer();
        }

        private void _StopAllTimers()
        {
            _StopSetPatientsTimer();
            _StopSetLocationsInstrumentsTimer();
            _StopSetOperatorsTimer();
            _StopResultsTimer();
        }

        /// <summary>
        /// Creates only missing timers, so calling it twice leaves existing ones alone. Due time -1
        /// keeps each one stopped, and its callback gets null state.
        /// </summary>
        private void _CreateTimers()
        {
            if (_testResultsOperationTimer == null)
            {
                TimerCallback tcb1 = _OnTestResultsOperationTimerCallback;
                _testResultsOperationTimer = new Timer(tcb1, null, -1, 0);
            }
            if (_setPatientsTimer == null)
            {
                TimerCallback tcb2 = _OnSetPatientsTimerCallback;
                _setPatientsTimer = new Timer(tcb2, null, -1, 0);
            }
            if (_setOperatorsTimer == null)
            {
                TimerCallback tcb3 = _OnSetOperatorsCallback;
                _setOperatorsTimer = new Timer(tcb3, null, -1, 0);
            }

            if (_setLocationsInstrumentsTimer == null)
            {
                TimerCallback tcb4 = _OnSetLocationsInstrumentsCallback;
                _setLocationsInstrumentsTimer = new Timer(tcb4, null, -1, 0);
            }

        }

        /// <summary>
        /// Fields are nulled after disposal so _CreateTimers builds new timers next time.
        /// </summary>
        private void _DestroyTimers()
        {
            if (_testResultsOperationTimer != null)
            {
                _testResultsOperationTimer.Dispose();
                _testResultsOperationTimer = null;
            }
            if (_setPatientsTimer != null)
            {
                _setPatientsTimer.Dispose();
                _setPatientsTimer = null;
            }
            if (_setOperatorsTimer != null)
            {
                _setOperatorsTimer.Dispose();
                _setOperatorsTimer = null;
            }

            if (_setLocationsInstrumentsTimer != null)
            {
                _setLocationsInstrumentsTimer.Dispose();
                _setLocationsInstrumentsTimer = null;
            }



        }

        #endregion

        #region Trace Log

        /// <summary>
        /// Writes under the DE trace category.
        /// </summary>
        private void _LogInfo(string text)
        {
            TraceLog.LogInfo(ObjectName.DECategory, text);
        }

        #endregion

        #endregion


         #region Declarations

        private TestResultOperation _testResultOperation;
        private PatientOperation _patientOperation;
        private OperatorOperation _operatorOperation;

        private LocationsInstrumentsOperation _locationsInstrumentsOperation; 

        /// <summary>
        /// Holds Operation codes waiting to run, and stopped handlers remove them when an operation
        /// ends.
        /// </summary>
        private WorkQueue _workQueue;

        private int _setOperatorsInterval;
        private int _setLocationsInstrumentsInterval;
        private int _testResultGetInterval;

        private DETranslator _deTranslator;

        /// <summary>
        /// Either the real consumer or the playback mock, chosen in Initialize.
        /// </summary>
        private IDEWebServiceConsumer _deWebServiceConsumer;

        private iStatDEConnectorConfigDO _deConnectorConfiguration;

        // Timers
        private Timer _testResultsOperationTimer;
        private Timer _setOperatorsTimer;
        private Timer _setLocationsInstrumentsTimer;
        private Timer _setPatientsTimer;

        /// <summary>
        /// Changed only by the version-completed and uninitialize-completed handlers.
        /// </summary>
        private ConnectionStatus _connectionStatus;
        #endregion

        #region Constructors

        /// <summary>
        /// Does no setup, and Initialize must be called before use.
        /// </summary>
        public iStatDEConnector()
        {
        }

        #endregion


    }
}
