/*
 * Receives commands and events from a publish/subscribe communicator endpoint, dispatches them by
 * name, and manages a list of information-system connectivity links built from configuration, plus
 * an optional device connectivity manager. Initialize must run first. It subscribes to the
 * communicator, builds the message builder, resets link status, creates and connects the enabled
 * links, and hands the shared link list to the message router. Messages arriving from links pass
 * through _Connectivity_MessageNotification to the communicator, the device manager or the message
 * builder. Outgoing OperationCommand messages go from the builder to the router. Connectivity add,
 * delete, change, start and stop events run on thread-pool threads under one lock, and most other
 * work runs on the calling thread inside DMExceptionMgr.Process, with failures read back from an
 * ExceptionStatusDO.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Threading;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Framework;
using System.ServiceModel;
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.TransportChannels;
using Cytebex.POC.Common.Utilities.DataFeeds;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Common.Utilities.OS;
using System.Diagnostics;
using Cytebex.POC.DM.CommonLogicMgmt;
using DeviceCommands = Cytebex.POC.Framework.DMLMessage.DeviceCommands;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    #region Connectivity Manager

    /// <summary>
    /// With InstanceContextMode.Single, WCF uses one instance for every call. Commands, events,
    /// queued handlers and link callbacks therefore all share the same fields, including
    /// _isConnectivityList.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ConnectivityMgr : IClientReceive, IDMConnectivityMgr
    {
        /// <summary>
        /// Generic one-argument callback accepted by QueueToThreadPool. Both the string-based
        /// connectivity handlers and _OnDMSysConfigChangeEvent fit it.
        /// </summary>
        public delegate void Event<T>(T obj);
        #region Private members

        /// <summary>
        /// The same value is the SourceModuleName and the key passed to Subscribe and UnSubscribe,
        /// so the two calls always name the same subscription.
        /// </summary>
        private const string _SUBSCRIBER_NAME = "ConnectivityManager";
        /// <summary>
        /// Licensed() is checked here at startup and again for each link in _ConnectISConnectivity,
        /// where it decides whether the iSTATDE link connects.
        /// </summary>
        private LicenseMgr _licenseMgr = LicenseMgr.GetInstance("ServiceCaller");
        /// <summary>
        /// Set once in Initialize. It is false only when VersionNumber is exactly "1"; "2", null or
        /// any other string gives true and creates the device manager.
        /// </summary>
        private bool _supportDeviceManager;

        /// <summary>
        /// Stays null unless _supportDeviceManager is true. Every use in this class checks for null
        /// first, so device commands and events do nothing when it is absent.
        /// </summary>
        public DeviceConnectivityMgr _deviceConnectivityMgr;

        /// <summary>
        /// Replaced with a new EndPoint each time _Subscribe runs, at startup and on every
        /// reconnect. It is also used to publish diagnostic events from links.
        /// </summary>
        private EndPoint _communicatorClient;

        /// <summary>
        /// Holds the name of the step in progress. The create, add and remove paths pass it to
        /// ConnectivityException, so a fatal error reports which step failed.
        /// </summary>
        private string _currentAction;

        #endregion

        #region IDMConnectivityMgr implementation
     
        public event Action<string> DMExceptionOccurred;

        /// <summary>
        /// Holds one entry per created link. It is null before Initialize and after UnInitialize.
        /// The router receives this same list at construction and again after each add or remove.
        /// </summary>
        private List<IISConnectivity> _isConnectivityList;
        /// <summary>
        /// Serializes the handlers queued by QueueToThreadPool, which all read or change
        /// _isConnectivityList.
        /// </summary>
        private readonly object _queuedEventLock = new object();

        /// <summary>
        /// Turns outgoing commands into link messages and handles incoming link messages that are
        /// neither diagnostics nor order lists.
        /// </summary>
        private MessageBuilder _messageBuilder;
        private MessageRouter _messageRouter;

        /// <summary>
        /// Initialize the instance.
        /// </summary>
        public void Initialize()
        {
            TraceLog.LogInfo("ConnectivityMgr", "ConnectivityMgr Initialize() called.");

            ExceptionStatusDO status = new ExceptionStatusDO();
            // Work runs inside DMExceptionMgr.Process and failures come back through status, so
            // Initialize itself does not throw; the check after the lambda decides what is
            // reported.
            DMExceptionMgr.Process(() =>
            {
                // When unlicensed, the trial-start handler is attached so the iSTATDE link can
                // start later without a restart; that handler detaches itself after one use.
                if (!_licenseMgr.Licensed())
                {
                    LicenseMgr.TrialLicStartedEvent += LicenseMgr_TrialLicStartedEvent;
                    TraceLog.LogError("ConnectivityMgr", "No software license detected or license has expired.");
                }
                else
                {
                    TraceLog.LogError("ConnectivityMgr", "License is activated.");
                }

                // The expiry handler is attached whether or not a license is present. It
                // disconnects the iSTATDE link once and then detaches itself.
                LicenseMgr.ExpiredLicEvent += LicenseMgr_ExpiredLicEvent;

                // If the Language item comes back null, ToString throws and the whole Initialize
                // reports failure before any link is created.
                object setting = AppCacheMgr.GetInstance().GetSysConfigItemValue("Language");
                string newLanguage = setting.ToString();
                GlobalMgr.InitializeCulture(newLanguage);

                // The explicit string cast throws InvalidCastException for a non-string value, but
                // a null value casts to null, compares unequal to "1" and enables the device
                // manager.
                _supportDeviceManager = (string)AppCacheMgr.GetInstance().GetSysConfigItemValue("VersionNumber") == "1" ? false : true;

                // Order matters here. The builder and _communicatorClient must exist before links
                // connect, because link notifications go to _Connectivity_MessageNotification,
                // which uses both. The list must also be built before the router is constructed
                // around it.
                _Subscribe();
                _messageBuilder = new MessageBuilder();
                // Every configured link, enabled or not, is marked Disconnected by config name
                // before any connection attempt.
                _SetDefaultConnectionStatus();
                _CreateISConnectivity();
                // The router is given the list instance itself, and later add and remove calls
                // push the changed list to it through UpdateISConnectivityList.
                _messageRouter = new MessageRouter(_isConnectivityList);
                _messageRouter.Initialize();
                _ConnectISConnectivity();
                if (_supportDeviceManager)
                {
                    _deviceConnectivityMgr = new DeviceConnectivityMgr();
                    // The worker exception handler is attached before Initialize, so errors raised
                    // while the device manager starts are also reported.
                    _deviceConnectivityMgr.WorkerThreadExceptionEvent += _DeviceConnectivityMgrWorkerThreadExceptionEvent;
                    _deviceConnectivityMgr.Initialize();
                }
                    
            }, status);

            // Steps finished before a failure are not undone. For example, links created before a
            // failing one stay in _isConnectivityList unconnected, and UnInitialize still walks
            // that list.
            if (!status.Success)
            {
                CustomException ex = new CustomException("Initialize exception: " + status.Message, "ErrUnableToInitializeConnectivity", null);
                DMExceptionMgr.DispatchError(ex, null, false);

                _DisplayExceptionMessage(status.Message);
            }
        }

        void LicenseMgr_TrialLicStartedEvent(object sender, EventArgs e)
        {
            // _StartISConnectivity compares names with ==, so the link's name in
            // DM.ConnectivityManager.config.xml is "ISTATDE" in this exact casing.
            _StartISConnectivity("ISTATDE");
            // Detaching inside the handler makes it one-shot, so a second trial-start event does
            // not connect the link again.
            LicenseMgr.TrialLicStartedEvent -= LicenseMgr_TrialLicStartedEvent;
            TraceLog.LogError("ConnectivityMgr", "License is activated.");
        }

        void LicenseMgr_ExpiredLicEvent(object sender, EventArgs e)
        {
            // The handler detaches first, so the stop runs at most once per subscription. The link
            // only disconnects and stays in the list, so a later start event can connect it again.
            LicenseMgr.ExpiredLicEvent -= LicenseMgr_ExpiredLicEvent;
            // _StopISConnectivity compares names with ==, so only a connector or config named
            // exactly "ISTATDE" is stopped. _ConnectISConnectivity, by contrast, ignores case.
            _StopISConnectivity("ISTATDE");
            TraceLog.LogError("ConnectivityMgr", GlobalMgr.Localize("License_Expired"));
        }

        /// <summary>
        /// Process commands for the ConnectivityManager
        /// </summary>
        /// <param name="commandDO">Command message received</param>
        public void OnCommand(CommandMessageDO commandDO)
        {
            TraceLog.LogInfo("ConnectivityMgr", "Command Received: " + commandDO.Name);

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Names not listed fall to default and are ignored without a log entry. A payload
                // that fails to deserialize throws inside Process and is logged below.
                switch (commandDO.Name)
                {
                    case "PerformDeviceUploadCommand":
                        {
                            // The upload type in the command decides whether patients, operators
                            // or cartridge lots are sent to the device.
                            PerformDeviceUploadCommand cmd = CommonXmlSerializer.SerializeFromString<PerformDeviceUploadCommand>(commandDO.UserData);
                            _PerformDeviceUpload(cmd);
                        }
                        break;
                    case "TimeSyncCommand":
                        {
                            TimeSyncCommand cmd = CommonXmlSerializer.SerializeFromString<TimeSyncCommand>(commandDO.UserData);
                            _PerformTimeSyncCommand(cmd);
                        }
                        break;
                    case "DeviceLockCommand":
                        {
                            DeviceLockCommand cmd = CommonXmlSerializer.SerializeFromString<DeviceLockCommand>(commandDO.UserData);
                            _PerformDeviceLockCommand(cmd);
                        }
                        break;
                    case "UpdateCommand":
                        {
                            UpdateCommand cmd = CommonXmlSerializer.SerializeFromString<UpdateCommand>(commandDO.UserData);
                            _ProcessUpdateCommand(cmd);
                        }
                        break;
                    case "OperationCommand":
                        {
                            // The builder works from the whole commandDO. A null result means the
                            // command yields no link message, and nothing is routed.
                            OperationCommand cmd = CommonXmlSerializer.SerializeFromString<OperationCommand>(commandDO.UserData);
                            BaseISMessageDO isMessage = _messageBuilder.ProcessOutgoingMessage(commandDO);
                            if (isMessage != null)
                            {
                                _messageRouter.RouteMessage(isMessage);
                            }
                        }
                        break;
                    // The single-device variant below calls the same incremental patient update as
                    // this one.
                    case "PatientUploadCommand":
                        {
                            if (_deviceConnectivityMgr != null)
                                _deviceConnectivityMgr.UpdatePatientsManually();
                        }
                        break;
                    case "PatientUploadSingleDeviceCommand":
                        {
                            if (_deviceConnectivityMgr != null)
                                _deviceConnectivityMgr.UpdatePatientsManually();
                        }
                        break;
                    case "OperatorUpdateCommand":
                        {
                            if (_deviceConnectivityMgr != null)
                                _deviceConnectivityMgr.UpdateOperatorsManually();
                        }
                        break;
                    case "OperatorUpdateAllCommand":
                        {
                            if (_deviceConnectivityMgr != null)
                                _deviceConnectivityMgr.UpdateOperatorsFullManually();
                        }
                        break;
                    // The "All" variants call the full-update methods, while the other patient and
                    // operator commands call the incremental ones.
                    case "PatientUploadAllCommand":
                        {
                            if (_deviceConnectivityMgr != null)
                                _deviceConnectivityMgr.UpdatePatientsFullManually();
                        }
                        break;
                    case "SPDeviceRegistrationCommand":
                        {
                            // Only DevicePKID from the command is passed on.
                            SPDeviceRegistrationCommand cmd = CommonXmlSerializer.SerializeFromString<SPDeviceRegistrationCommand>(commandDO.UserData);
                            _ProcessSPDeviceRegistrationCommand(cmd.DevicePKID);
                        }
                        break;
                    default: break;
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnCommand execution exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Listens to the Communication channel for responses
        /// </summary>
        /// <param name="commandResponseDO"></param>
        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
        }

        /// <summary>
        /// Process subscriber connection status changes
        /// </summary>
        /// <param name="newStatus"></param>
        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // A reconnect runs _Subscribe again, which builds a fresh EndPoint and subscribes
                // under the same name. Other status values are ignored.
                if (newStatus == ConnectionStatus.Connected)
                {
                    _Subscribe();
                }

            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnConnectionChanged exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }
        /// <summary>
        /// Runs the handler on a pool thread so that OnEvent returns at once. Exceptions escaping
        /// _event would end the process, so every queued handler wraps its work in
        /// DMExceptionMgr.Process. The queued handlers run one at a time, as they all change or
        /// walk the link list, but no ordering is kept between them: a Delete queued after an Add
        /// may run first.
        /// </summary>
        public void QueueToThreadPool<T>(Event<T> _event, T obj)
        {
            // The WaitCallback state argument o is ignored; _event and obj are captured by the
            // closure. The lock is taken on the pool thread, so the caller never waits for it.
            WaitCallback callback = delegate(object o) {
                lock (_queuedEventLock)
                    _event(obj);
            };

            ThreadPool.QueueUserWorkItem(callback);
        }
        /// <summary>
        /// Process events for the ConnectivityManager.
        /// </summary>
        /// <param name="eventDO">Event message received.</param>
        public void OnEvent(EventMessageDO eventDO)
        {
            TraceLog.LogInfo("ConnectivityMgr", "Event Received: " + eventDO.Name);

            ExceptionStatusDO status = new ExceptionStatusDO();
            
            DMExceptionMgr.Process(() =>
            {
                // The connectivity and system-config events are queued to the thread pool.
                // Playback, device, cache and error events run here on the calling thread.
                switch (eventDO.Name)
                {
                    case "ADTRecordPlaybackEvent":
                        {
                            // A new RecordPlaybackComm is created per event, so no playback state
                            // is kept between events here.
                            ADTRecordPlaybackEvent ev = CommonXmlSerializer.SerializeFromString<ADTRecordPlaybackEvent>(eventDO.UserData);
                            RecordPlaybackComm processor = new RecordPlaybackComm();
                            processor.ProcessADTRecordPlaybackEvent(ev);
                        }
                        break;
                    case "DERecordPlaybackEvent":
                        {
                            DERecordPlaybackEvent ev = CommonXmlSerializer.SerializeFromString<DERecordPlaybackEvent>(eventDO.UserData);
                            RecordPlaybackComm processor = new RecordPlaybackComm();
                            processor.ProcessDERecordPlaybackEvent(ev);
                        }
                        break;
                       
                    case "DMSysConfigChangeEvent":
                        {
                            // The event is deserialized on this thread, so malformed XML fails
                            // here and is reported through OnEvent's status. The string-based
                            // connectivity events below are parsed later, inside their queued
                            // handlers.
                            DMSysConfigChangeEvent event1 = CommonXmlSerializer.SerializeFromString<DMSysConfigChangeEvent>(eventDO.UserData);
                            QueueToThreadPool<DMSysConfigChangeEvent>(_OnDMSysConfigChangeEvent, event1);
                        }
                        break;
                    case "AddConnectivityEvent":
                        {
                            QueueToThreadPool<string>(_OnAddConnectivityEvent, eventDO.UserData);
                        }
                        break;
                    case "DeleteConnectivityEvent":
                        {
                            QueueToThreadPool<string>(_OnDeleteConnectivityEvent, eventDO.UserData);
                        }
                        break;
                    case "ChangeConnectivityEvent":
                        {
                            QueueToThreadPool<string>(_OnChangeConnectivityEvent, eventDO.UserData);
                        }
                        break;
                    case "StartConnectivityEvent":
                        {
                            QueueToThreadPool<string>(_OnStartConnectivityEvent, eventDO.UserData);
                        }
                        break;
                    case "StopConnectivityEvent":
                        {
                            QueueToThreadPool<string>(_OnStopConnectivityEvent, eventDO.UserData);
                        }
                        break;
                    // Both error event names are handled alike. The explicit cast throws
                    // InvalidCastException when the message object is not an ErrorMessageDO, and
                    // that failure is reported through status.
                    case "OnServiceCommError":
                    case "OnServiceClientCommError":
                        {
                            ErrorMessageDO errorDO = (ErrorMessageDO)eventDO;
                        }
                        break;
                    case "AddDeviceEvent":
                        {
                            // This parse runs before the handler's own parse, so a malformed
                            // payload is reported here by OnEvent rather than by
                            // _OnAddDeviceEvent.
                            AddDeviceEvent evt = CommonXmlSerializer.SerializeFromString<AddDeviceEvent>(eventDO.UserData);
                            _OnAddDeviceEvent(eventDO.UserData);
                        }
                        break;
                    case "DeleteDeviceEvent":
                        {
                            _OnDeleteDeviceEvent(eventDO.UserData);
                        }
                        break;
                    case "ChangeDeviceEvent":
                        {
                            _OnChangeDeviceEvent(eventDO.UserData);
                        }
                        break;
                    case "RefreshAppCacheMgrEvent":
                        {
                            // _OnRefreshAppCacheEvent contains its own failures through its own
                            // status. The router is therefore told about the cache change even
                            // when the refresh failed.
                            _OnRefreshAppCacheEvent(eventDO.UserData);
                            _messageRouter.RouteMessage(new AppCacheMgrChangeISMessage());
                        }
                        break;
                    default: break;
                }
            },status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnEvent: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Stop using the ConnectivityMgr.
        /// </summary>
        public void UnInitialize()
        {
            TraceLog.LogInfo("ConnectivityMgr", "ConnectivityMgr UnInitialize() called.");

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // The communicator subscription is removed first, before the device manager and
                // links are torn down.
                _UnSubscribe();
                if (_deviceConnectivityMgr != null)
                {
                    _deviceConnectivityMgr.WorkerThreadExceptionEvent -= _DeviceConnectivityMgrWorkerThreadExceptionEvent;
                    _deviceConnectivityMgr.Uninitialize();
                }

                if (_isConnectivityList != null)
                {
                    foreach (IISConnectivity connectivity in _isConnectivityList)
                    {
                        // Handlers are detached before Disconnect, so notifications or worker
                        // errors raised while a link shuts down no longer reach this class.
                        connectivity.WorkerThreadExceptionEvent -= _ISConnectivityWorkerThreadExceptionEvent;
                        connectivity.MessageNotification -= _Connectivity_MessageNotification;
                        connectivity.Disconnect();
                        connectivity.Uninitialize();
                    }
                    _isConnectivityList.Clear();
                    // Once the list is null, _StartISConnectivity and _StopISConnectivity do
                    // nothing, and _AddISConnectivity starts a new list.
                    _isConnectivityList = null;
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "UnInitialize exception: " + status.Message);
            }
        }

        #endregion
       
        #region Connectivity

        //Connect ISConnectivity
        private void _ConnectISConnectivity()
        {
            // Called once from Initialize, after the router is built. Links that were skipped here
            // because they were disabled were never created, so nothing connects them.
            _currentAction = "ConnectISConnectivity";
            //Being called from ConnectivityMgr. Must have been successfully created list
            if (_isConnectivityList != null)
            {
                foreach (IISConnectivity connectivity in _isConnectivityList)
                {
                    // The comparison ignores case, so "iSTATDE", "ISTATDE" and "istatde" are all
                    // held back while unlicensed. Licensed() is asked again for each link.
                    if (!_licenseMgr.Licensed() && string.Compare(connectivity.ConfigDO.Name, "iSTATDE", true) == 0)
                    {
                        //do nothing (don't connect)
                        TraceLog.LogError("ConnectivityMgr", GlobalMgr.Localize("License_Expired"));
                    }
                    else
                    {
                        connectivity.Connect();
                    }
                }
            }
        }

        //Event handler for Connectivity notification
        private void _Connectivity_MessageNotification(BaseISMessageDO msg)
        {
            // Messages are dispatched by type. Diagnostics go to the communicator, order lists go
            // to every device, and everything else goes to the message builder.
            TraceLog.LogInfo("ConnectivityMgr", "Process MessageNotification from ISConnectivity.");

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // These are is checks taken in order. A message of a type that derives from
                // DiagnosticISMessageDO is therefore published as a diagnostic even if it also
                // matches a later type.
                if (msg is DiagnosticISMessageDO)
                {
                    ISDiagnosticMessageEvent evt = new ISDiagnosticMessageEvent()
                    {
                        DiagnosticIsMessage = msg as DiagnosticISMessageDO
                    };
                    _communicatorClient.PublishCommunicatorEvent(evt);
                }
                else if (msg is OrderInfoListISMessageDO)
                {
                    // When there is no device manager, order lists are dropped without being
                    // logged.
                    if (_deviceConnectivityMgr != null)
                        _deviceConnectivityMgr.SendMessageAllDevices(msg);
                }
                else
                {
                    _messageBuilder.ProcessIncomingMessage(msg);
                }

            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "Connectivity_MessageNotification exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        //Create ISConnectivity
        private void _CreateISConnectivity()
        {
            _currentAction = "CreateISConnectivity";
            // The list is replaced on each call, so this is meant only for startup. Later
            // additions go through _AddISConnectivity.
            _isConnectivityList = new List<IISConnectivity>();
            List<ConnectivityConfigDO> configList = ConnectivityConfigMgr.ConnectivityConfigList;
            foreach (ConnectivityConfigDO config in configList)
            {
                try
                {
                    // Disabled configs are not created at all here. _AddISConnectivity instead
                    // creates disabled links and only skips their Connect.
                    if (!config.Enabled)
                        continue;
                    //Create ISConnectivity by type name
                    IISConnectivity isConnectivity = (IISConnectivity) CommonObjectFactory.CreateObject(config.TypeName);
                    // The link joins the list before Initialize runs, so a link whose Initialize
                    // throws still remains in the list.
                    _isConnectivityList.Add(isConnectivity);
                    //Initialize
                    isConnectivity.MessageNotification += _Connectivity_MessageNotification;
                    isConnectivity.WorkerThreadExceptionEvent += _ISConnectivityWorkerThreadExceptionEvent;
                    isConnectivity.Initialize(config);
                    TraceLog.LogInfo("ConnectivityMgr", "DM.ConnectivityManager created " + config.Name);
                }
                catch (DM.Framework.DMException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    TraceLog.LogError("ConnectivityMgr", "Exception creating:" + config.Name + "Exception: " + e.Message);
                    ConnectivityException ex = new ConnectivityException(_currentAction,
                                                     "ErrUnableToInitializeISConnectivity",
                                                     "DM failed to initialize " + config.Name + " Connectivity",
                                                     e, "Connectivity",
                                                     ExceptionSeverityLevel.Fatal);
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Handler for when Worker Thread triggers a DM exceptioned event
        /// </summary>
        /// <param name="obj"></param>
        void _DeviceConnectivityMgrWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            TraceLog.LogInfo("ConnectivityMgr", string.Format("Handles WorkerThreadExceptionEvent from the DeviceConnectivityMgr. Message={0}", obj.Message));

            ExceptionStatusDO status = new ExceptionStatusDO();
            // An error with this code is still logged and turned into a reported exception; only
            // the call to _DisplayExceptionMessage is skipped.
            bool isDontDisplayMessageError = obj.ErrorCode == "LNEX_10204";
            
            DMExceptionMgr.Process(() =>
            {
                // Throwing inside Process converts the worker's error information into a
                // ConnectivityException, so it is reported like any other failure. With no device
                // manager nothing is thrown.
                if (_deviceConnectivityMgr != null)
                {
                    // Example: Message "Timeout" and Message1 "port 5" give "Timeout port 5". A
                    // null Message1 concatenates as empty and leaves "Timeout " with a trailing
                    // space.
                    string msg = obj.Message + " " + obj.Message1;
                    ConnectivityException ex = new ConnectivityException(obj.ActionMessage,
                                         "ErrDeviceConnectivityMgrWorker", msg,
                                         obj.InnerException, "Connectivity", ExceptionSeverityLevel.Fatal);
                    throw ex;
                }

            }, status);

            if (!isDontDisplayMessageError)
            {
                _DisplayExceptionMessage(status.Message);
            }
        }

        private void _DisplayExceptionMessage(string message)
        {
        }

        /// <summary>
        /// Event handler for message from WorkerThread of ISConnectivity
        /// </summary>
        /// <param name="obj">DM exception information</param>
        private void _ISConnectivityWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            TraceLog.LogInfo("ConnectivityMgr", string.Format("Handles WorkerThreadExceptionEvent from the ISConnectivity. Message={0}", obj.Message));

            ExceptionStatusDO status = new ExceptionStatusDO();
            // Error information carrying any of these six codes is still reported as an exception,
            // but is not passed to _DisplayExceptionMessage.
            bool isDontDisplayMessageError = obj.ErrorCode == "EX_17087"
                || obj.ErrorCode == "EX_17088"
                || obj.ErrorCode == "LNEX_10219"
                || obj.ErrorCode == "EX_17065"
                || obj.ErrorCode == "EX_17082"
                || obj.ErrorCode == "EX_17083";
            
            DMExceptionMgr.Process(() =>
            {
                string msg = obj.Message + " " + obj.Message1;
                // Unlike the device handler, this keeps the link's own ErrorCode and throws
                // without any precondition.
                ConnectivityException ex = new ConnectivityException(obj.ActionMessage,
                                     obj.ErrorCode, msg,
                                     obj.InnerException, "Connectivity", ExceptionSeverityLevel.Fatal);
                        throw ex;

            }, status);

            if (!isDontDisplayMessageError)
            {
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process AddDeviceEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnAddDeviceEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                if (_deviceConnectivityMgr != null)
                {
                    AddDeviceEvent deviceEvent = CommonXmlSerializer.SerializeFromString<AddDeviceEvent>(eventData);
                    // OverwriteChanges refreshes any cached DeviceDO with database values. First
                    // throws InvalidOperationException when no device has that ID, and that is
                    // reported as a failure to add.
                    DeviceDO device = DataAccessor.GetInstance().LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.ID == deviceEvent.DevicePKID).First();

                    _deviceConnectivityMgr.Add(device);
                }
            }, status);
            
            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "Exception adding device: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process DeleteDeviceEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnDeleteDeviceEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                if (_deviceConnectivityMgr != null)
                {
                    DeleteDeviceEvent deviceEvent = CommonXmlSerializer.SerializeFromString<DeleteDeviceEvent>(eventData);
                    // Devices are removed by serial number taken straight from the event, with no
                    // database lookup.
                    _deviceConnectivityMgr.Delete(deviceEvent.SerialNumber);
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "Exception deleting device: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process ChangeDeviceEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnChangeDeviceEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                if (_deviceConnectivityMgr != null)
                {
                    ChangeDeviceEvent deviceEvent = CommonXmlSerializer.SerializeFromString<ChangeDeviceEvent>(eventData);

                    // The device is reloaded from the database, but only its location change is
                    // passed to the device manager.
                    DeviceDO device = DataAccessor.GetInstance().LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.ID == deviceEvent.DevicePKID).First();
                    _deviceConnectivityMgr.ChangeLocation(device);
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "Exception changing device: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }
        private void _OnRefreshAppCacheEvent(string evtData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // The cache refresh is a static call. Any failure is logged here and does not
                // propagate to OnEvent.
                AppCacheMgr.Refresh();
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnRefreshAppCacheEvent exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }
        /// <summary>
        /// Manually performing remote data upload
        /// </summary>
        /// <param name="cmd"></param>
        private void _PerformDeviceUpload(PerformDeviceUploadCommand cmd)
        {
            if (_deviceConnectivityMgr != null)
            {
                // These three checks are independent and each compares against a different value,
                // so at most one upload runs. Any other CommandType sends nothing.
                if (cmd.CommandType == UploadCommandType.Patient)
                {
                    _deviceConnectivityMgr.UploadPatientsToDevice(cmd.DeviceID);
                }

                if (cmd.CommandType == UploadCommandType.Operator)
                {
                    _deviceConnectivityMgr.UploadOperatorsToDevice(cmd.DeviceID);
                }

                if (cmd.CommandType == UploadCommandType.Controls)
                {
                    _deviceConnectivityMgr.UploadCartridgeLotsToDevice(cmd.DeviceID);
                }
            }
        }
        private void _PerformTimeSyncCommand(TimeSyncCommand cmd)
        {
            if (_deviceConnectivityMgr != null)
            {
                // new DateTime() is only a placeholder; GetSystemTime fills it through the ref
                // argument before it is sent.
                DateTime currTime = new DateTime();
                SystemTimeService.GetSystemTime(ref currTime);
                
                if (cmd.DeviceDestination == DeviceDestinations.Single)
                {
                    _deviceConnectivityMgr.SendDirectiveToDevice(cmd.DeviceID, DeviceCommands.UpdateDateTime, currTime);
                }
                else if (cmd.DeviceDestination == DeviceDestinations.All)
                {
                    // For All, the ID passed is 0 instead of cmd.DeviceID. Destination values
                    // other than Single and All send nothing.
                    _deviceConnectivityMgr.SendDirectiveToDevice(0, DeviceCommands.UpdateDateTime, currTime);
                }
            }
        }
        private void _PerformDeviceLockCommand(DeviceLockCommand cmd)
        {
            if (_deviceConnectivityMgr != null)
            {
                // Locking and unlocking send no payload, so null is passed as the argument.
                DeviceCommands command = cmd.LockDevice ? DeviceCommands.LockDevice : DeviceCommands.UnLockDevice;
                _deviceConnectivityMgr.SendDirectiveToDevice(cmd.DeviceID, command, null);
            }
        }
        /// <summary>
        /// Process DMSysConfigChangeEvent
        /// </summary>
        /// <param name="sysChangeEvent"></param>
        private void _OnDMSysConfigChangeEvent(DMSysConfigChangeEvent sysChangeEvent)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Action names are matched case-sensitively, so "add" or "START" fall to default
                // and are ignored. This runs on a pool thread under _queuedEventLock.
                switch (sysChangeEvent.Action)
                {
                    case "Add":
                        {
                            _AddISConnectivity(sysChangeEvent.ConfigName);
                        }
                        break;
                    case "Delete":
                        {
                            _RemoveISConnectivity(sysChangeEvent.ConfigName);
                        }
                        break;
                    case "Start":
                        {
                            _StartISConnectivity(sysChangeEvent.ConfigName);
                        }
                        break;
                    case "Stop":
                        {
                            _StopISConnectivity(sysChangeEvent.ConfigName);
                        }
                        break;
                    default: break;
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnDMSysConfigChangeEvent exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process AddConnectivityEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnAddConnectivityEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // A null event, or a PKID with no stored connectivity, ends the handler silently.
                // The PKID is cast to int before the lookup.
                AddConnectivityEvent connectivityEvent = CommonXmlSerializer.SerializeFromString<AddConnectivityEvent>(eventData);
                if (connectivityEvent != null)
                {
                    ConnectivityDO connectivity = InformationSysMgr.Instance.GetConnectivity((int)connectivityEvent.ConnectivityPKID);
                    if (connectivity != null)
                    {
                        // The stored connectivity name must equal the connector name, or else the
                        // config name, that _AddISConnectivity compares against.
                        _AddISConnectivity(connectivity.Name);
                    }
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnAddConnectivityEvent exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process DeleteConnectivityEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnDeleteConnectivityEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Unlike the other connectivity events, deletion uses the name carried in the
                // event instead of looking up a PKID.
                DeleteConnectivityEvent connectivityEvent = CommonXmlSerializer.SerializeFromString<DeleteConnectivityEvent>(eventData);
                if (connectivityEvent != null)
                {
                    _RemoveISConnectivity(connectivityEvent.ConnectivityName);
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnDeleteConnectivityEvent exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process ChangeConnectivityEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnChangeConnectivityEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                ChangeConnectivityEvent connectivityEvent = CommonXmlSerializer.SerializeFromString<ChangeConnectivityEvent>(eventData);
                if (connectivityEvent != null)
                {
                    ConnectivityDO connectivity = InformationSysMgr.Instance.GetConnectivity((int)connectivityEvent.ConnectivityPKID);
                    if (connectivity != null)
                    {
                        // A change is applied by tearing the link down and rebuilding it from the
                        // reloaded config. If the remove finds no match the add still runs, and if
                        // the add then fails the link stays removed.
                        _RemoveISConnectivity(connectivity.Name);
                        _AddISConnectivity(connectivity.Name);
                    }
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnChangeConnectivityEvent exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process StartConnectivityEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnStartConnectivityEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                StartConnectivityEvent connectivityEvent = CommonXmlSerializer.SerializeFromString<StartConnectivityEvent>(eventData);
                if (connectivityEvent != null)
                {
                    ConnectivityDO connectivity = InformationSysMgr.Instance.GetConnectivity((int)connectivityEvent.ConnectivityPKID);
                    if (connectivity != null)
                    {
                        _StartISConnectivity(connectivity.Name);
                    }
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnStartConnectivityEvent exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Process StopConnectivityEvent
        /// </summary>
        /// <param name="eventData"></param>
        private void _OnStopConnectivityEvent(string eventData)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                StopConnectivityEvent connectivityEvent = CommonXmlSerializer.SerializeFromString<StopConnectivityEvent>(eventData);
                if (connectivityEvent != null)
                {
                    ConnectivityDO connectivity = InformationSysMgr.Instance.GetConnectivity((int)connectivityEvent.ConnectivityPKID);
                    if (connectivity != null)
                    {
                        _StopISConnectivity(connectivity.Name);
                    }
                }
            }, status);

            if (!status.Success)
            {
                TraceLog.LogError("ConnectivityMgr", "OnStopConnectivityEvent exception: " + status.Message);
                _DisplayExceptionMessage(status.Message);
            }
        }

        /// <summary>
        /// Add/Create ISConnectivity
        /// </summary>
        /// <param name="configName">Name of ISConnectivity config</param>
        private void _AddISConnectivity(string configName)
        {
            _currentAction = "AddISConnectivity";
            // Reads ReloadConnectivityConfigList, not the ConnectivityConfigList used at startup.
            List<ConnectivityConfigDO> configList = ConnectivityConfigMgr.ReloadConnectivityConfigList;
            foreach (ConnectivityConfigDO config in configList)
            {
                // The connector name wins when present. Example: ConnectorDO.Name "LabA" and
                // config.Name "Cfg1" match on "LabA"; with a null ConnectorDO.Name they match on
                // "Cfg1".
                string connectorName = (config.ConnectorDO.Name != null) ? config.ConnectorDO.Name : config.Name;
                try
                {
                    // Only the first matching config is created, because of the break. The list is
                    // not checked for an existing entry, so adding a name twice produces two
                    // links.
                    if (connectorName == configName)
                    {
                        if (_isConnectivityList == null)
                        {
                            _isConnectivityList = new List<IISConnectivity>();
                        }
                        //Create ISConnectivity by type name
                        IISConnectivity isConnectivity = (IISConnectivity)CommonObjectFactory.CreateObject(config.TypeName);
                        _isConnectivityList.Add(isConnectivity);
                        //Initialize
                        isConnectivity.MessageNotification += _Connectivity_MessageNotification;
                        isConnectivity.WorkerThreadExceptionEvent += _ISConnectivityWorkerThreadExceptionEvent;
                        isConnectivity.Initialize(config);
                        // The router gets the updated list before Connect, so it already holds the
                        // new link when that link connects.
                        _messageRouter.UpdateISConnectivityList(_isConnectivityList);
                        
                        // only connect if enabled
                        if(config.Enabled)
                        {
                            isConnectivity.Connect();
                        }
                        TraceLog.LogInfo("ConnectivityMgr", "DM.ConnectivityManager added ISConnectivity:" + connectorName);
                        break;
                    }
                }
                catch (DM.Framework.DMException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    TraceLog.LogError("ConnectivityMgr", "Exception adding:" + connectorName + ". Exception: " + e.Message);
                    ConnectivityException ex = new ConnectivityException(_currentAction,
                                                     "ErrUnableToInitializeISConnectivity",
                                                     "DM failed to add " + connectorName + " Connectivity",
                                                     e, "Connectivity",
                                                     ExceptionSeverityLevel.Fatal);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Remove/Destroy ISConnectivity
        /// </summary>
        /// <param name="configName">Name of ISConnectivity config</param>
        private void _RemoveISConnectivity(string configName)
        {
            _currentAction = "RemoveISConnectivity";
            // There is no null check here. After UnInitialize the foreach throws
            // NullReferenceException, which the calling handler reports through its status.
            foreach (IISConnectivity connectivity in _isConnectivityList)
            {
                string connectorName = (connectivity.ConfigDO.ConnectorDO.Name != null) ? connectivity.ConfigDO.ConnectorDO.Name : connectivity.ConfigDO.Name;
                try
                {
                    // Names are matched with the same connector-name-first rule as
                    // _AddISConnectivity, compared case-sensitively.
                    if (connectorName == configName)
                    {
                        //Destroy
                        connectivity.Disconnect();
                        connectivity.Uninitialize();
                        // Removing from the list inside the foreach is only allowed because break
                        // follows at once; continuing to enumerate would throw
                        // InvalidOperationException.
                        _isConnectivityList.Remove(connectivity);
                        _messageRouter.UpdateISConnectivityList(_isConnectivityList);
                        // Event handlers are detached after Uninitialize. Notifications raised
                        // during teardown can therefore still reach this class.
                        connectivity.MessageNotification -= _Connectivity_MessageNotification;
                        connectivity.WorkerThreadExceptionEvent -= _ISConnectivityWorkerThreadExceptionEvent;
                        TraceLog.LogInfo("ConnectivityMgr", "DM.ConnectivityManager removed ISConnectivity:" + connectorName);
                        break;
                    }
                }
                catch (DM.Framework.DMException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    TraceLog.LogError("ConnectivityMgr", "Exception removing:" + connectorName + ". Exception: " + e.Message);
                    ConnectivityException ex = new ConnectivityException(_currentAction,
                                                     "ErrFailedToRemoveISConnectivity",
                                                     "DM failed to remove " + connectorName + " Connectivity",
                                                     e, "Connectivity",
                                                     ExceptionSeverityLevel.Fatal);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Start the ISConnectivity
        /// </summary>
        /// <param name="configName">Name of ISConnectivity config</param>
        private void _StartISConnectivity(string configName)
        {
            if (_isConnectivityList != null)
            {
                foreach (IISConnectivity connectivity in _isConnectivityList)
                {
                    string connectorName = (connectivity.ConfigDO.ConnectorDO.Name != null) ? connectivity.ConfigDO.ConnectorDO.Name : connectivity.ConfigDO.Name;
                    // Only the first link with this name is connected. No license check is made
                    // here, unlike _ConnectISConnectivity.
                    if (connectorName == configName)
                    {
                        connectivity.Connect();
                        TraceLog.LogInfo("ConnectivityMgr", "DM.ConnectivityManager started ISConnectivity:" + connectorName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stop the ISConnectivity
        /// </summary>
        /// <param name="configName">Name of ISConnectivity config</param>
        private void _StopISConnectivity(string configName)
        {
            if (_isConnectivityList != null)
            {
                foreach (IISConnectivity connectivity in _isConnectivityList)
                {
                    string connectorName = (connectivity.ConfigDO.ConnectorDO.Name != null) ? connectivity.ConfigDO.ConnectorDO.Name : connectivity.ConfigDO.Name;
                    // Disconnect only. The link stays in the list and keeps its event handlers, so
                    // it can be started again.
                    if (connectorName == configName)
                    {
                        connectivity.Disconnect();
                        TraceLog.LogInfo("ConnectivityMgr", "DM.ConnectivityManager stopped ISConnectivity:" + connectorName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Processes remote UpdateCommand.
        /// </summary>
        /// <param name="cmd"></param>
        private void _ProcessUpdateCommand(UpdateCommand cmd)
        {
            if (_deviceConnectivityMgr != null)
            {
                // Each update type resets one download interval on the device manager.
                // DeviceReport calls the same setter as PatientIncremental, and other types do
                // nothing.
                switch (cmd.CommandType)
                {
                    case UpdateCommandType.OperatorFull:
                        {
                            _deviceConnectivityMgr.SetOperatorDownLoadAllInterval();
                            break;
                        }
                    case UpdateCommandType.OperatorIncremental:
                        {
                            _deviceConnectivityMgr.SetOperatorDownLoadIncInterval();
                            break;
                        }
                    case UpdateCommandType.PatientFull:
                        {
                            _deviceConnectivityMgr.SetPatientDownLoadAllInterval();
                            break;
                        }
                    case UpdateCommandType.PatientIncremental:
                        {
                            _deviceConnectivityMgr.SetPatientDownLoadIncInterval();
                            break;
                        }
                    case UpdateCommandType.DeviceReport:
                        {
                            _deviceConnectivityMgr.SetPatientDownLoadIncInterval();
                            break;
                        }
                    default: break;
                }
            }
        }

        /// <summary>
        /// Sets all ISConnectivity status to Disconnected
        /// </summary>
        private void _SetDefaultConnectionStatus()
        {
            // Status is set by config.Name, for every configured link including disabled ones.
            List<ConnectivityConfigDO> configList = ConnectivityConfigMgr.ConnectivityConfigList;
            foreach (ConnectivityConfigDO config in configList)
            {
                try
                {
                    InformationSysMgr.Instance.SetConnectionStatus(config.Name, ConnectionStatus.Disconnected);
                }
                catch (DM.Framework.DMException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    TraceLog.LogError("ConnectivityMgr", "Exception setting default status of " + config.Name + ". Exception: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Setups the communication channel
        /// </summary>
        private void _Subscribe()
        {
            // A new EndPoint is built on each call, and the previous one is simply replaced in the
            // field.
            _communicatorClient = new EndPoint();
            _communicatorClient.MessageAuditingEnabled = false;
            // ClientInstance = this routes communicator callbacks to OnCommand, OnEvent and
            // OnConnectionChanged. SynchronizationContext.Current is null on a thread without a
            // context, such as a pool thread.
            _communicatorClient.Initialize(new CommunicatorConfigDO
            {
                EventFilePath = ConfigurationPath.Path + @"\" + CommunicatorConfigFiles.Event,
                CommandPath = ConfigurationPath.Path + @"\" + CommunicatorConfigFiles.Command,
                SyncMode = false,
                PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                ClientInstance = this,
                SourceModuleName = _SUBSCRIBER_NAME
            }, SynchronizationContext.Current);

            //This allows centrally located managed queing systems to receive subscriptions without binding calls
            //We can bind subscriptions to our subscription manager so that the service can load the subscription filters
            if (!_communicatorClient.Subscribe(_SUBSCRIBER_NAME))
            {
                throw new Exception("Error Subscribing centrally: ARE you missing subscriptions in XML files?");
            }
        }

        /// <summary>
        /// Remove the Service from the Communication Channel.
        /// </summary>
        private void _UnSubscribe()
        {
            // Does nothing if _Subscribe never ran, for example when Initialize failed before
            // subscribing.
            if (_communicatorClient != null)
            {
                _communicatorClient.UnSubscribe(_SUBSCRIBER_NAME);
            }
        }

        /// <summary>
        /// Process SPDeviceRegistrationCommand.
        /// </summary>
        /// <param name="devicePKID"></param>
        private void _ProcessSPDeviceRegistrationCommand(long devicePKID)
        {
            SPDeviceRegistrationISMessageDO deviceRegMessage = new SPDeviceRegistrationISMessageDO();
            deviceRegMessage.DevicePKID = devicePKID;
        }

        #endregion
    }

    #endregion
}
