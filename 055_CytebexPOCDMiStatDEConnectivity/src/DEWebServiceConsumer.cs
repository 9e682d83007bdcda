/*
 * Wraps an iSTAT/DE web-service proxy and turns its asynchronous calls and completion callbacks
 * into plain .NET events for a caller. Connect queues a thread-pool loop that calls
 * OpenDEInterface again and again, ten seconds apart, until it succeeds. A successful open builds
 * the proxy, reads the DE version and patient-upload settings with blocking calls, and attaches
 * the completion handlers; the loop then asks DE to mark pending records unsent. Each public
 * request method starts an async call only when the shared _busy flag is clear, and the matching
 * completion handler clears it, validates the result through _IsAsyncErrorFree and raises the
 * outward event. Failures inside a handler become DEError values on the Error event, which also
 * clears _busy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Net;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.iStatDEConnectivity.localhost;
using Cytebex.POC.Framework;
using System.ComponentModel;





namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// This class consumes the iSTAT/DE Web Services
    /// </summary> 
    public class DEWebServiceConsumer : IDEWebServiceConsumer
    {
        /// <summary>
        /// Milliseconds. It seeds _connectionRetryTime, the wait between failed connection
        /// attempts, so 10000 appears as 10 in the retry log messages after dividing by 1000.
        /// </summary>
        private const int WORK_TIMER_INTERVAL = 10000; // 10 seconds

        private const string _logCategory = "DEWebServiceConsumer";
        /// <summary>
        /// Works as a single-flight gate: request methods skip their call while it is true. Every
        /// completion handler, FireError and a successful open reset it to false.
        /// </summary>
        private bool _busy; // true during i/o operations with DE interface
        /// <summary>
        /// Filled by OnGetDEVersionCompleted and by the version completion handler. It is read by
        /// the DeVersion property and added to the disconnect audit message when present.
        /// </summary>
        private string _deVersion;
        private DataSet _dsInstrumentLocations; // Copy of instrument locations saved on sent
        private DataSet _dsOperators; // Copy of operators saved when sent
        private int _xCount;	// used to calculate duration of data transfer
        /// <summary>
        /// Generated proxy for the DE service. It is replaced on every pass of OpenDEInterface that
        /// reaches its constructor and stays null until the first such pass.
        /// </summary>
        private iSTATDEDataManagerInterfaceDMI _de;
        private string _iStatDEWebServiceURL;
        /// <summary>
        /// One instance is reused for the lifetime of this object, so a setting missing from a
        /// later connection keeps the value read on an earlier one.
        /// </summary>
        private DEPatientUploadSettings _dePatientUploadSettings = new DEPatientUploadSettings(); // consumes setting values from DE when a connection to DEConnect is successfully established
        /// <summary>
        /// Loop flag for _DEConnectionThreadProc. A successful open clears it to end the loop, and
        /// Disconnect and CloseDEInterface clear it to stop retries.
        /// </summary>
        private bool _isConnecting;
        /// <summary>
        /// Sleep time between connection attempts, in milliseconds.
        /// </summary>
        private int _connectionRetryTime = WORK_TIMER_INTERVAL;
        /// <summary>
        /// Start times for the operator upload, the patient upload and the unsent-record fetch. The
        /// matching On...Completed method subtracts each one from the current time to log a
        /// duration.
        /// </summary>
        private DateTime _setOperatorsStartTime;
        private DateTime _setPatientsStartTime;
        private DateTime _fetchStartTime;

        #region IDEWebServiceConumser Events
        /// <summary>
        /// WorkerThreadException Event to notify any worker thread have an exception. 
        /// </summary>
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// OperationException Event to notify any operation thread have an exception. 
        /// </summary>
        public event Action<Exception> OperationExceptionEvent;
        #endregion

        #region Public Methods

        #region Initialize, Connect, Disconnect for DECommMgr use

        /// <summary>
        /// Initialize Connectivity with iSTAT/DE web service.
        /// </summary> 
        /// <param name="iStatDEWebServiceURL">iSTAT/DE web service URL to connect.</param> 
        /// <param name="recCount">Not used.</param>
        public void Initialize(string iStatDEWebServiceURL, string recCount = null)
        {
            TraceLog.LogInfo(_logCategory, string.Format("Initialize iSTAT/DE, Web service URL= {0}", iStatDEWebServiceURL));
            // Only stores the URL. No connection is made until Connect runs OpenDEInterface on a
            // worker thread.
            _iStatDEWebServiceURL = iStatDEWebServiceURL;
        }

        /// <summary>
        /// Cleanup resources in this class
        /// </summary>
        public void UnInitialize()
        {
            // Only logs. Handlers are detached in Disconnect, through CloseDEInterface.
            TraceLog.LogInfo(_logCategory, "DEWebServiceConsumer UnInitialize called.");
        }

        /// <summary>
        /// Connect to setup internal communication with iSTAT/DE web service.
        /// </summary>
        public void Connect()
        {
            TraceLog.LogInfo(_logCategory, "DEWebServiceConsumer Connect called.");
            // Returns at once. The connection loop runs on a thread-pool thread and reports its
            // first failure through WorkerThreadExceptionEvent, not to this caller.
            ThreadPool.QueueUserWorkItem(_DEConnectionThreadProc);
        }

        /// <summary>
        /// Disconnect internal communication with iSTAT/DE web service.
        /// </summary>
        public void Disconnect()
        {
            TraceLog.LogInfo(_logCategory, "DEWebServiceConsumer Disconnect called.");

            // Clearing the flag first stops a running retry loop at its next check, after its
            // current attempt or sleep.
            _isConnecting = false;
            CloseDEInterface();
            // Listeners receive "Disconnected" directly from here, without a call to the service.
            OnUninitializeCompleted("Disconnected");
        }

        #endregion

        #region Timer Connect/Disconnect


        /// <summary>
        /// Opens the link synchronously. It builds the proxy, reads the version and configuration
        /// settings with blocking calls, then attaches the completion handlers that the async
        /// request methods rely on. Any exception is logged and rethrown, so the retry loop in
        /// _DEConnectionThreadProc can try again.
        /// </summary>
        private void OpenDEInterface()
        {
            try
            {
                TraceLog.LogInfo(_logCategory, "DEWebServiceConsumer In OpenDEInterface().");
                // Cleared so that, if this attempt fails, a version from an earlier connection is
                // not reported in the disconnect audit message.
                _deVersion = null; // required until the DE calls when disconected
                _de = new iSTATDEDataManagerInterfaceDMI(this._iStatDEWebServiceURL);
                if (_de != null)
                {
                    // Blocking call. A network failure here surfaces as an exception that reaches
                    // the retry loop, which resets the iStatDEConnected value.
                    _deVersion = _de.GetDeVersion();  // called by Connect
                    OnGetDEVersionCompleted(_deVersion);
                    string logMessage =
                        string.Format("Initial connect to i-STAT/DE {0}, SW Version {1}", _ResolveDEURL(), _deVersion);

                    TraceLog.LogInfo(AuditTrailFunctionType.ConnectionConfiguration.ToString(), logMessage);

                    // Only the five setting names below are read; any other name is ignored. The
                    // two numeric ones use int.Parse, so a value of "30" for PatientListInterval
                    // stores 30, while a non-numeric value throws FormatException and the whole
                    // open is retried.
                    var configSettings = _de.GetConfigurationSettings();
                    foreach (var setting in configSettings.SettingsDE)
                    {
                        switch (setting.SettingName)
                        {
                            case "MaxPatientListSize":
                                _dePatientUploadSettings.MaxPatientListSize = int.Parse(setting.Value);
                                break;
                            case "PatientListInterval":
                                _dePatientUploadSettings.PatientListInterval = int.Parse(setting.Value);
                                break;
                            case "PatientIdentifier":
                                _dePatientUploadSettings.PatientIdentifier = setting.Value;
                                break;
                            case "LTrimPatientIdentifier":
                                _dePatientUploadSettings.LTrimPatientIdentifier = setting.Value;
                                break;
                            case "RTrimPatientIdentifier":
                                _dePatientUploadSettings.RTrimPatientIdentifier = setting.Value;
                                break;
                            default:
                                break;
                        }
                    }

                    // Settings are published before the handlers are attached, so listeners get
                    // them even though no async call can complete yet.
                    OnGetDEPatientUploadSettingsCompleted(_dePatientUploadSettings);

                    // Handlers are attached only after both blocking calls succeed. Without them
                    // no async completion would clear _busy or raise an outward event.
                    _de.GetDeVersionCompleted += _de_GetDeVersionCompleted;
                    _de.UninitializeCompleted += _de_UninitializeCompleted;
                    _de.GetNumAllTestRecordsCompleted += _de_GetNumAllTestRecordsCompleted;
                    _de.GetNumUnsentTestRecordsCompleted += _de_GetNumUnsentTestRecordsCompleted;
                    _de.GetNumPendingTestRecordsCompleted += _de_GetNumPendingTestRecordsCompleted;
                    _de.SetPendingTestRecordsUnsentCompleted += _de_SetPendingTestRecordsUnsentCompleted;
                    _de.GetXUnsentTestRecordsCompleted += _de_GetXUnsentTestRecordsCompleted;
                    _de.SetTestRecordsAckCompleted += _de_SetTestRecordsAckCompleted;
                    _de.GetOperatorsCompleted += _de_GetOperatorsCompleted;
                    _de.SetOperatorsCompleted += _de_SetOperatorsCompleted;
                    _de.GetLocationsInstrumentsCompleted += _de_GetLocationsInstrumentsCompleted;
                    _de.SetLocationsInstrumentsCompleted += _de_SetLocationsInstrumentsCompleted;
                    _de.SetPatientsAllCompleted += _de_SetPatientsAllCompleted;
                    _de.SetTestRecordUnsentCompleted += _de_SetTestRecordUnsentCompleted;
                }
            }
            catch (Exception e)
            {
                TraceLog.LogInfo(_logCategory, "Error initializing DEWebServiceConsumer.");
                TraceLog.LogException(_logCategory, e);
                throw;
            }

        }
        /// <summary>
        /// Started by Connect; retries the connection to i-STAT/DE until it succeeds or is stopped
        /// </summary>
        /// <param name="state"></param>
        // called by a worker thread pool thread
        private void _DEConnectionThreadProc(object state)
        {
            bool logged = false;  // we only want to log the first failure (and the first failure after a Disconnect)
            _isConnecting = true;
            int count = 0;
            TraceLog.LogInfo(_logCategory, "*** Initial Attempt, Try to connect(OpenDEInterface) to DE interface.");
            // Each pass tries a full open. Success ends the loop, while failure sleeps
            // _connectionRetryTime milliseconds and tries again until Disconnect clears the flag.
            while (_isConnecting)
            {
                try
                {
                    OpenDEInterface();
                    // Cleared before the first request so that SetPendingTestRecordsUnsent is not
                    // skipped by the gate.
                    _busy = false;  
                    _isConnecting = false;
                    // First async request after a successful open. Its reply arrives in
                    // _de_SetPendingTestRecordsUnsentCompleted.
                    SetPendingTestRecordsUnsent();
                }
                catch (Exception e)
                {
                    // need to update the 'iStatDEConnected' value
                    if (e is System.Net.WebException)
                    {
                        // Only network failures set the iStatDEConnected configuration value to
                        // "0". Other exceptions, such as a setting that fails int.Parse, leave it
                        // alone.
                        SystemConfigManagement.SystemConfigMgr config = new SystemConfigManagement.SystemConfigMgr();
                        SysConfigValueDO iStatDeConnected = config.GetSysConfig("iStatDEConnected");
                        config.UpdateConfig(iStatDeConnected.ID, "0", null);
                    }
                    if (!logged)
                    {
                        string logMessage =
                            string.Format(
                                "Initial connect to i-STAT/DE {0} failed, Try to re-connect in {1} seconds",
                                _ResolveDEURL(), _connectionRetryTime / 1000);
                        TraceLog.LogInfo(AuditTrailFunctionType.ConnectionConfiguration.ToString(), logMessage);
                        // Raised once per run of the loop, so listeners are told of the first
                        // failure and not of every retry.
                        if (WorkerThreadExceptionEvent != null)
                        {
                            // this means there was a problem establishing a connection with i-STAT/DE
                            // during Op Mgr intiialization so we need to notify the user so that they can check their network settings.
                            var info = new ConnectivityErrorInfo
                            {
                                ErrorCode = "LNEX_10219",
                                Message = "DM failed to establish Web connection with iSTAT/DE.",
                                InnerException = e
                            };
                            WorkerThreadExceptionEvent(info);
                        }
                        logged = true;
                    }
                    // count is pre-incremented, so the first failure logs "Connect # 1".
                    TraceLog.LogInfo(_logCategory, string.Format("*** Connect # {1} failed, Will try to re-Connect to DE interface in {0} seconds.", _connectionRetryTime / 1000, ++count));
                    Thread.Sleep(_connectionRetryTime); // wait awhile before trying again
                }
            }
        }
        /// <summary>
        /// Detaches completion handlers from the current proxy and writes the final-disconnect
        /// audit entry. It also clears _isConnecting, so it stops a running retry loop even when
        /// called on its own.
        /// </summary>
        private void CloseDEInterface()
        {
            TraceLog.LogInfo(_logCategory, "In CloseDEInterface().");
            // success becomes true only after handlers are removed from a non-null proxy. When _de
            // is null, or a step before that assignment throws, the finally block raises Error
            // with WebServiceAccessError.
            bool success = false;
            _isConnecting = false;
            try
            {
                if (_de != null)
                {
                    this._de.GetDeVersionCompleted -= _de_GetDeVersionCompleted;
                    this._de.UninitializeCompleted -= _de_UninitializeCompleted;
                    this._de.GetNumAllTestRecordsCompleted -= _de_GetNumAllTestRecordsCompleted;
                    this._de.GetNumUnsentTestRecordsCompleted -= _de_GetNumUnsentTestRecordsCompleted;
                    this._de.GetNumPendingTestRecordsCompleted -= _de_GetNumPendingTestRecordsCompleted;
                    this._de.SetPendingTestRecordsUnsentCompleted -= _de_SetPendingTestRecordsUnsentCompleted;
                    this._de.GetXUnsentTestRecordsCompleted -= _de_GetXUnsentTestRecordsCompleted;
                    this._de.SetTestRecordsAckCompleted -= _de_SetTestRecordsAckCompleted;
                    this._de.SetLocationsInstrumentsCompleted -= _de_SetLocationsInstrumentsCompleted;
                    this._de.SetOperatorsCompleted -= _de_SetOperatorsCompleted;
                    this._de.SetPatientsAllCompleted -= _de_SetPatientsAllCompleted;
                    success = true;
                    string logMessage =
                       "Final disconnect from i-STAT/DE " + _ResolveDEURL();
                    // The version is added only when one was read, so a connection that failed
                    // before GetDeVersion logs just the URL.
                    if (!_deVersion.IsNullOrEmpty())
                    {
                        logMessage += ", SW Version " + _deVersion;
                    }

                    TraceLog.LogInfo(AuditTrailFunctionType.ConnectionConfiguration.ToString(), logMessage);
                }
            }
            finally
            {
                // if _de not instantiated ... no need to cleanup listeners
                if (!success)
                {
                    FireError(new DEError("Error closing DE service interface:", null, IStatDeErrorCode.WebServiceAccessError));
                }
            }
        }



        #endregion

        #region DE data manager event handlers

        /// <summary>
        /// Pattern shared by every completion handler: clear _busy so the next request can start,
        /// and let _IsAsyncErrorFree throw on an error, a cancellation or a rejected result. Any
        /// throw, including one from a listener of the outward event, goes to DECommError and comes
        /// out as an Error event.
        /// </summary>
        private void _de_GetDeVersionCompleted(object sender, GetDeVersionCompletedEventArgs e)
        {
            Operation waitType = Operation.GetVersion;
            _busy = false;

            try
            {
                if (_IsAsyncErrorFree(e, waitType))
                {
                    OnGetDEVersionCompleted(e.Result);
                    _deVersion = e.Result;
                    TraceLog.LogInfo(_logCategory, string.Format("GetDeVersionCompleted, Version: {0}.", _deVersion));

                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_UninitializeCompleted(object sender, UninitializeCompletedEventArgs e)
        {
            Operation waitType = Operation.GetVersion;
            _busy = false;
            try
            {
                if (_IsAsyncErrorFree(e, waitType))
                {
                    // The result string goes to the same UninitializeCompleted event that
                    // Disconnect raises with "Disconnected".
                    OnUninitializeCompleted(e.Result);
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_GetNumAllTestRecordsCompleted(object sender, GetNumAllTestRecordsCompletedEventArgs e)
        {
            Operation waitType = Operation.GetNumAllTestRecords;
            _busy = false;
            try
            {
                // The count itself is the validated result. For example, 12 passes and is
                // forwarded, while -1 throws and becomes an Error event.
                if (_IsAsyncErrorFree(e, waitType, e.Result))
                {
                    OnGetNumAllTestRecordsCompleted(e.Result);
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_GetNumUnsentTestRecordsCompleted(object sender, GetNumUnsentTestRecordsCompletedEventArgs e)
        {
            Operation waitType = Operation.GetNumUnsent;
            _busy = false;
            try
            {
                // A negative unsent count fails validation. Zero or more is forwarded.
                if (_IsAsyncErrorFree(e, waitType, e.Result))
                {
                    OnGetNumUnsentTestRecordsCompleted(e.Result);
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }
        private void _de_GetNumPendingTestRecordsCompleted(object sender, GetNumPendingTestRecordsCompletedEventArgs e)
        {
            Operation waitType = Operation.GetNumPendingRecords;
            _busy = false;
            try
            {
                // Same rule as the other counts: a negative value is rejected.
                if (_IsAsyncErrorFree(e, waitType, e.Result))
                {
                    OnGetNumPendingTestRecordsCompleted(e.Result);
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_SetPendingTestRecordsUnsentCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            Operation waitType = Operation.SetPendingTestRecordsUnsent;
            _busy = false;
            try
            {
                // No result is passed, so it defaults to 0 and only an error or a cancellation
                // fails the check.
                if (_IsAsyncErrorFree(e, waitType))
                {
                    OnSetPendingTestRecordsUnsentCompleted();
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_SetTestRecordUnsentCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Operation waitType = Operation.SetTestRecordUnsentCompleted;
            _busy = false;
            try
            {
                // Validated like the other calls that take no result, then forwarded with no data.
                if (_IsAsyncErrorFree(e, waitType))
                {
                    OnSetTestRecordUnsentCompleted();
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }
 
    private void _de_GetXUnsentTestRecordsCompleted(object sender, GetXUnsentTestRecordsCompletedEventArgs e)
        {
            Operation waitType = Operation.GetXUnsentTestResults;
            _busy = false;
            try
            {
                // Validation uses the integer Result, but listeners receive the atTestRecords
                // DataSet returned with it.
                if (_IsAsyncErrorFree(e, waitType, e.Result))
                {
                    OnGetXUnsentTestRecordsCompleted(e.atTestRecords);
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_SetTestRecordsAckCompleted(object sender, SetTestRecordsAckCompletedEventArgs e)
        {
            Operation waitType = Operation.SetTestRecordsAck;
            _busy = false;
            try
            {
                if (_IsAsyncErrorFree(e, waitType))
                {
                    // Listeners receive null instead of a DataSet.
                    OnSetTestRecordsAckCompleted(null);
                    // Blocking call made after listeners were notified. An exception from it is
                    // still reported through DECommError.
                    _de.GetNumUnsentTestRecords();
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_GetOperatorsCompleted(object sender, GetOperatorsCompletedEventArgs e)
        {
            Operation waitType = Operation.GetOperators;
            _busy = false;
            try
            {
                // Turns the presence of data into a result: -1 for a null DataSet, 1 otherwise.
                // GetOperators reaches the default case in _IsAsyncErrorFree, which accepts any
                // nonzero result, so both values pass.
                int result = e.atOperatorData == null ? -1 : 1;
                if (_IsAsyncErrorFree(e, waitType, result))
                {
                    OnGetOperatorsCompleted(e.atOperatorData);
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_SetOperatorsCompleted(object sender, SetOperatorsCompletedEventArgs e)
        {
            Operation waitType = Operation.SetOperatorsTimer;
            _busy = false;
            try
            {
                // For this operation, _IsAsyncErrorFree accepts only a Result of 0. Any other
                // value throws and becomes an Error event.
                if (_IsAsyncErrorFree(e, waitType, e.Result))
                {
                    OnSetOperatorsCompleted();
                    TraceLog.LogInfo(_logCategory, string.Format("Operator List Upload to DE Completed, Time={0}", DateTime.Now.ToString()));
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_GetLocationsInstrumentsCompleted(object sender, GetLocationsInstrumentsCompletedEventArgs e)
        {
            Operation waitType = Operation.GetInstrumentLocations;
            _busy = false;
            try
            {
                // Same presence check as the operators handler. GetInstrumentLocations also
                // reaches the default case, so both -1 and 1 pass.
                int result = e.atInstLocData == null ? -1 : 1;
                if (_IsAsyncErrorFree(e, waitType, result))
                {
                    OnGetLocationsInstrumentsCompleted(e.atInstLocData);
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_SetLocationsInstrumentsCompleted(object sender, SetLocationsInstrumentsCompletedEventArgs e)
        {
            Operation waitType = Operation.SetLocationsInstruments;
            _busy = false;
            try
            {
                // As with operators, only a Result of 0 is accepted for this upload.
                if (_IsAsyncErrorFree(e, waitType, e.Result))
                {
                    OnSetLocationsInstrumentsCompleted();
                    TraceLog.LogInfo(_logCategory, string.Format("LocationsInstruments Upload to DE Completed, Time={0}", DateTime.Now.ToString()));
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }

        private void _de_SetPatientsAllCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            Operation waitType = Operation.SetPatients;
            _busy = false;
            try
            {
                // No result is passed, so it defaults to 0 and only an error or a cancellation
                // rejects it.
                if (_IsAsyncErrorFree(e, waitType))
                {
                    OnSetPatientsAllCompleted();
                    TraceLog.LogInfo(_logCategory, string.Format("Patient List Upload to DE Completed, Time={0}", DateTime.Now.ToString()));
                }
            }
            catch (Exception ex)
            {
                DECommError(ex, false, waitType); // handle command failure
            }
        }



        /// <summary>
        /// Returns true or throws; it never returns false. A completion is good when Error is null,
        /// it was not cancelled and the result passes a per-operation rule. A result of 0 always
        /// passes that rule. The four count-style operations also accept any positive result, the
        /// three upload operations accept only 0, and every other operation accepts any result. For
        /// example, GetNumUnsent with result 7 passes, while SetOperatorsTimer with result 2
        /// throws.
        /// </summary>
        private bool _IsAsyncErrorFree(System.ComponentModel.AsyncCompletedEventArgs e, Operation waitType, int result = 0)
        {
            bool isValid = false;
            // Starts true only for a result of 0 with no error. The switch below decides the
            // nonzero cases when there is no error.
            bool goodResult = (result != 0 || e.Error != null) ? false : true;
            if (e.Error == null && !goodResult)
            {
                switch (waitType)
                {
                    // no result expected...
                    case Operation.SetPatients:
                    case Operation.SetOperatorsTimer:
                    case Operation.SetLocationsInstruments:
                        break;

                    // result expected
                    case Operation.GetNumPendingRecords:
                        goodResult = (result >= 0);
                        break;
                    case Operation.GetNumAllTestRecords:
                        goodResult = (result >= 0);
                        break;
                    case Operation.GetNumUnsent:
                        goodResult = (result >= 0);
                        break;
                    case Operation.GetXUnsentTestResults:
                        goodResult = (result >= 0);
                        break;


                    // pass through
                    case Operation.SetLocationsInstrumentsCompleted:
                    case Operation.GetXUnsentTestResultsCompleted:
                    default:
                        goodResult = true;
                        break;
                }
            }
            if (goodResult && !e.Cancelled && e.Error == null)
            {
                isValid = true;
            }
            else
            {
                // The thrown message is the logged summary line, so the exception handed on to
                // DECommError carries the operation, error text, result and cancel flag.
                var ex = _LogIsAsyncErrorFree(e, waitType, result);

                throw new Exception(ex);
            }
            return isValid;
        }


        private string _LogIsAsyncErrorFree(System.ComponentModel.AsyncCompletedEventArgs e, Operation waitType, int result = 0)
        {
            // A null Error is shown as an empty string so the format call below never dereferences
            // it.
            string eError = (e.Error == null) ? string.Empty : e.Error.ToString();
            // Writes one line with the operation, error text, result and cancel flag, framed above
            // and below by rows of 100 equals signs.
            string sb = string.Format("** AsyncCompletedEventArgs: Operation={3}, Error={0}, Result = {1} , Cancelled={2}", eError, result.ToString(), e.Cancelled.ToString(), waitType.ToString());
            TraceLog.LogInfo(_logCategory, new string('=', 100));
            TraceLog.LogInfo(_logCategory, sb);
            TraceLog.LogInfo(_logCategory, new string('=', 100));
            return sb;
        }

        private bool _HandleAsyncCompletedError(Operation waitType)
        {
            bool rebootPending = true;
            try
            {
                _de.GetDeVersion();
                TraceLog.LogInfo(AuditTrailFunctionType.ConnectionConfiguration.ToString(),
                    "i-STAT/DE operation: " + waitType.ToString() + " completed indicates error");
            }
            catch (Exception)
            {
                // swallow
                rebootPending = false;
            }
            return rebootPending;
        }

        #endregion

        #region methods for handling operation errors

        /// <summary>
        /// Call to report invocation failure
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="operation"></param>
        public void HandleOperationException(System.Exception exception, Operation operation)
        {
            // Public entry for callers to report a failed invocation. It writes an audit entry
            // naming the operation, then passes the exception unchanged to OperationExceptionEvent
            // subscribers.
            TraceLog.LogInfo(AuditTrailFunctionType.ConnectionConfiguration.ToString(),
                "i-STAT/DE operation " + operation.ToString() + " failed");
            if (OperationExceptionEvent != null)
            {
                OperationExceptionEvent(exception);
            }

        }
        #endregion

        #region iSTATDEDataManagerInterfaceDMI Interface API Access

        /// <summary>
        /// All request methods share this shape. If a call is outstanding, the request is dropped
        /// with no queuing and no error; otherwise _busy is set and the proxy's async method
        /// starts. The reply arrives in the matching _de_ handler.
        /// </summary>
        public void GetVersion()
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    _de.GetDeVersionAsync();
                });
            }
        }

        public void GetNumAllTestRecords()
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    _de.GetNumAllTestRecordsAsync();
                });
            }
        }

        public void GetNumUnsentTestRecords()
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    _de.GetNumUnsentTestRecordsAsync();
                });
            }
        }

        public void GetNumPendingTestRecords()
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    _de.GetNumPendingTestRecordsAsync();
                });
            }
        }

        public void GetXUnsentTestRecords(int numTestRecords)
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    // The start time and the requested count are recorded before sending.
                    // OnGetXUnsentTestRecordsCompleted uses the start time to log how long the
                    // fetch took.
                    _fetchStartTime = DateTime.Now;
                    _xCount = numTestRecords;
                    _busy = true;
                    _de.GetXUnsentTestRecordsAsync(numTestRecords);
                });
            }
        }

        public void SetTestRecordsAck(DataSet atTestRecordsAck)
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    // A successful ack triggers a blocking unsent-count call inside its completion
                    // handler.
                    _de.SetTestRecordsAckAsync(atTestRecordsAck);
                });
            }
        }

        public void SetTestRecordUnsent(string testRecordID)
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    // Marks a single record, by its ID, as unsent.
                    _de.SetTestRecordUnsentAsync(testRecordID);
                });
            }
        }

        public void SetPendingTestRecordsUnsent()
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    // Also sent automatically after each successful open in the connection loop.
                    _de.SetPendingTestRecordsUnsentAsync();
                });
            }
        }

        public void GetOperators()
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    _de.GetOperatorsAsync();
                });
            }

        }

        public void SetOperators(DataSet ds)
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    _setOperatorsStartTime = DateTime.Now;
                    // DataSet.Copy keeps a deep copy, so OnSetOperatorsCompleted logs the XML
                    // length of what was sent even if the caller later changes ds.
                    _dsOperators = ds.Copy();
                    _de.SetOperatorsAsync(ds);
                });
            }
        }
        public void GetLocationsInstruments()
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    // The reply is checked only for a null DataSet, then forwarded as is.
                    _de.GetLocationsInstrumentsAsync();
                });
            }
        }

        public void SetLocationsInstruments(DataSet ds)
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    _dsInstrumentLocations = ds.Copy();
                    _de.SetLocationsInstrumentsAsync(ds);
                });
            }
        }

        public void SetPatients(PatientList patientList)
        {
            if (!_busy)
            {
                Utility.Execute(() => // wrap with exception logging
                {
                    _busy = true;
                    // GetXml serializes the whole list only to log its character length before the
                    // upload starts.
                    int x = patientList.GetXml().Length;
                    TraceLog.LogInfo(_logCategory, "####Set Patients#### Length=" + x.ToString());
                    _setPatientsStartTime = DateTime.Now;
                    _de.SetPatientsAllAsync(patientList);
                });
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Called from every completion handler's catch. The code is AsyncCancelled only when
        /// cancelled is true and AsyncError otherwise, and FireError then clears _busy.
        /// </summary>
        private void DECommError(Exception ex, bool cancelled, Operation retryCallType)
        {
            TraceLog.LogInfo(AuditTrailFunctionType.ConnectionConfiguration.ToString(),
                "i-STAT/DE operation " + retryCallType.ToString() + " completed handling failed");
            IStatDeErrorCode code = IStatDeErrorCode.AsyncError;
            if (cancelled)
            {
                code = IStatDeErrorCode.AsyncCancelled;
            }

            FireError(new DEError("IStatDE Error: " + retryCallType.ToString(), ex, code));
        }

        #endregion

        #endregion

        #region events
        /// <summary>
        /// Each event below is raised by a matching On... method that checks for subscribers first,
        /// so having no subscriber is not an error.
        /// </summary>
        public event Action<string> GetDEVersionCompleted;

        public event Action<string> UninitializeCompleted;

        public event Action<DEPatientUploadSettings> GetDEPatientUploadSettings;

        public event Action<int> GetNumAllTestRecordsCompleted;

        public event Action<int> GetNumUnsentTestRecordsCompleted;

        public event Action<DataSet> GetXUnsentTestRecordsCompleted;

        public event Action<int> GetNumPendingTestRecordsCompleted;

        public event Action SetPendingTestRecordsUnsentCompleted;

        public event Action SetTestRecordUnsentCompleted;

        public event Action<DataSet> SetTestRecordsAckCompleted;

        public event Action<DataSet> GetOperatorsCompleted;

        public event Action<DataSet> GetLocationsInstrumentsCompleted;

        /// <summary>
        /// Receives every DEError from FireError: failures in completion handlers, rejected results
        /// and close failures.
        /// </summary>
        public event Action<DEError> Error;

        public event Action SetOperatorsCompleted;
        
        public event Action SetPatientsAllCompleted;

        public event Action SetLocationsInstrumentsCompleted;

        #endregion

        #region event delegates
        /// <summary>
        /// OnGetVersionCompleted performs error check and outputs the version assembly on Completed.
        /// </summary>
        /// <param name="version">DE version assembly string</param>
        private void OnGetDEVersionCompleted(string version)
        {
            // Also stores the version, so both the blocking read in OpenDEInterface and the async
            // completion update DeVersion.
            _deVersion = version;
            if (GetDEVersionCompleted != null)
            {
                GetDEVersionCompleted(version);
            }
        }
        /// <summary>
        /// OnUninitializeCompleted performs error check and outputs the connection string on Completed.
        /// </summary>
        /// <param name="connectionStatus">Network connection to DE</param>
        private void OnUninitializeCompleted(string connectionStatus)
        {
            if (UninitializeCompleted != null)
            {
                UninitializeCompleted(connectionStatus);
            }
        }

        private void OnGetDEPatientUploadSettingsCompleted(DEPatientUploadSettings settings)
        {
            if (GetDEPatientUploadSettings != null)
            {
                GetDEPatientUploadSettings(settings);
            }
        }

        /// <summary>
        /// OnGetNumAllTestRecordsCompleted performs error check and outputs the count on Completed.
        /// </summary>
        /// <param name="count">The count of test records in the i-STAT/DE database</param>
        private void OnGetNumAllTestRecordsCompleted(int count)
        {
            if (GetNumAllTestRecordsCompleted != null)
            {
                GetNumAllTestRecordsCompleted(count);
            }
        }

        /// <summary>
        /// OnGetNumUnsentTestRecordsCompleted performs error check and outputs the count on Completed.
        /// </summary>
        /// <param name="count">The count of test records in the i-STAT/DE database.</param>
        private void OnGetNumUnsentTestRecordsCompleted(int count)
        {
            if (GetNumUnsentTestRecordsCompleted != null)
            {
                GetNumUnsentTestRecordsCompleted(count);
            }
        }

        /// <summary>
        /// OnGetNumPendingTestRecordsCompleted performs error check and outputs the count on Completed.
        /// </summary>
        /// <param name="count">The count of test records in the i-STAT/DE database.</param>
        private void OnGetNumPendingTestRecordsCompleted(int count)
        {
            if (GetNumPendingTestRecordsCompleted != null)
            {
                GetNumPendingTestRecordsCompleted(count);
            }
        }
        /// <summary>
        /// OnSetPendingTestRecordsUnsentCompleted performs error check and outputs the count on Completed.
        /// </summary>
        private void OnSetPendingTestRecordsUnsentCompleted()
        {
            if (SetPendingTestRecordsUnsentCompleted != null)
            {
                SetPendingTestRecordsUnsentCompleted();
            }
        }
        /// <summary>
        /// OnSetTestRecordUnsentCompleted notifies listeners on Completed.
        /// </summary>
        private void OnSetTestRecordUnsentCompleted()
        {
            if (SetTestRecordUnsentCompleted != null)
            {
                SetTestRecordUnsentCompleted();
            }
        }

        /// <summary>
        /// OnGetXUnsentTestRecordsCompleted performs error check and outputs the TestRecords on Completed.
        /// </summary>
        /// <param name="ds">DataSet of TestRecords from i-STAT/DE database</param>
        private void OnGetXUnsentTestRecordsCompleted(DataSet ds)
        {
            DateTime endTime = DateTime.Now;
            // Duration is the end time minus the start recorded in GetXUnsentTestRecords. For
            // example, a start of 10:00:00.0 and an end of 10:00:02.5 log 00:00:02.5000000.
            TimeSpan duration = endTime - _fetchStartTime;
            int x = ds.GetXml().Length;
            TraceLog.LogInfo(_logCategory, string.Format("####GetXUnsentTestRecordsCompleted Result#### Start Time={0}, End Time={1}, Length={2}, Duration={3}", _fetchStartTime.ToString("o"), endTime.ToString("o"), x, duration));
            if (GetXUnsentTestRecordsCompleted != null)
            {
                GetXUnsentTestRecordsCompleted(ds);
            }
        }

        private void OnSetTestRecordsAckCompleted(DataSet ds)
        {

            if (SetTestRecordsAckCompleted != null)
            {
                SetTestRecordsAckCompleted(ds);
            }
        }

        private void OnGetOperatorsCompleted(DataSet ds)
        {

            if (GetOperatorsCompleted != null)
            {
                GetOperatorsCompleted(ds);
            }
        }

        private void OnSetOperatorsCompleted()
        {
            DateTime endTime = DateTime.Now;
            TimeSpan duration = endTime - _setOperatorsStartTime;
            // _dsOperators is the copy made in SetOperators, so the logged length matches what was
            // sent.
            int x = _dsOperators.GetXml().Length;
            TraceLog.LogInfo(_logCategory, string.Format("####Set Operators#### Start Time={0}, End Time={1}, Length={2}, Duration={3}", _setOperatorsStartTime.ToString("o"), endTime.ToString("o"), x, duration));
            if (SetOperatorsCompleted != null)
            {
                SetOperatorsCompleted();
            }
        }

        private void OnGetLocationsInstrumentsCompleted(DataSet ds)
        {
            if (GetLocationsInstrumentsCompleted != null)
            {
                GetLocationsInstrumentsCompleted(ds);
            }
        }

        private void OnSetLocationsInstrumentsCompleted()
        {

            if (SetLocationsInstrumentsCompleted != null)
            {
                SetLocationsInstrumentsCompleted();
            }
        }

        private void OnSetPatientsAllCompleted()
        {
            DateTime endTime = DateTime.Now;
            // No length is logged here, because SetPatients already logged the list's XML length
            // when sending.
            TimeSpan duration = endTime - _setPatientsStartTime;
            TraceLog.LogInfo(_logCategory, string.Format("####Set Patients#### Start Time={0}, End Time={1}, Duration={2}", _setPatientsStartTime.ToString("o"), endTime.ToString("o"), duration));
            if (SetPatientsAllCompleted != null)
            {
                SetPatientsAllCompleted();
            }
        }

        private void FireError(DEError error)
        {
            // The gate is cleared before notifying, so a listener may start a new request from
            // inside its Error handler.
            _busy = false;
            if (Error != null)
            {
                Error(error);
            }
        }

        private void SaveAnalyteListDistinct(string outPath)
        {


            if (!string.IsNullOrEmpty(outPath))
            {
                DataSet ds = _de.GetAnalyteItems();
                DataTable tab4 = ds.Tables[1];

                var distinct = tab4.DefaultView.ToTable(/*distinct*/true, "InterfaceLabel");
            }
        }

        private void SaveAnalyteList(string outPath)
        {

            if (!string.IsNullOrEmpty(outPath))
            {
                DataSet ds = _de.GetAnalyteItems();
                DataTable tab3 = ds.Tables[0];
                DataTable tab4 = ds.Tables[1];
            }
        }
        #endregion

        #region public properties
        public string DeVersion
        {
            get { return _deVersion; }
        }


        public int PatientListInterval
        {
            // Value from the last PatientListInterval setting parsed during a successful open.
            get { return _dePatientUploadSettings.PatientListInterval; }
        }
        #endregion

        private void _LogInfo(string text)
        {
            TraceLog.LogInfo(_logCategory, text);
        }

        private string _ResolveDEURL()
        {
            // Used in audit messages both before and after the proxy exists. It falls back to
            // "Unknown URL" when _de or its Url is null.
            var deURL = "Unknown URL";
            if (_de != null && _de.Url != null)
            {
                deURL = _de.Url;
            }
            return deURL;
        }

    }

}
