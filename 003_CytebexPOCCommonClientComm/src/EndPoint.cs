/*
 * Publishes commands, command responses and events to a publish service over net.tcp and receives
 * the same message kinds back through a duplex subscription channel, with itself as the callback
 * object. Initialize must run first: it stores the configuration and builds the shared binding,
 * both addresses and the callback context. Subscribe then opens the long-lived subscription client
 * and sends the event and command name lists. Incoming messages are either queued for polling
 * through GetNextMessage in synchronous mode or handed to the parent IClientReceive, posted
 * through a SynchronizationContext when one was supplied. Failed sends wait in an error queue
 * keyed by message UniqueID, and each public publish call first tries to reconnect and resend
 * them. Commands with a TimeOut are tracked until a matching response arrives or a pool thread
 * reports the timeout to the error handler.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.WCFMessaging;

using System;
using System.ServiceModel;

using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceModel.Channels;
using System.Threading;

using Cytebex.POC.Common.ClientComm.Diagnostics;


namespace Cytebex.POC.Common.ClientComm
{
    public class EndPoint : IEndPoint, IClientReceive
    {
        private const string _CONFIG_FILE_PATH = "\\Cytebex.POC.Common.ClientComm.dll.config";
        private const int MAX_RETRIES = 3;

        /// <summary>
        /// LogData appends this tag to the first trace line it writes after the trace log is
        /// installed.
        /// </summary>
        private const string _buildCode = "(20130711)";

        /// <summary>
        /// Appended to the client name in the "ClientID =" entry that _Subscribe sends and in the
        /// "~" key that _UnSubscribe sends. It is empty by default, so SetSubscribeNameSuffix must
        /// be called before Subscribe for the suffix to reach the service.
        /// </summary>
        private string _subscribeNameSuffix = "";

        /// <summary>
        /// Initialize reads this flag once to decide whether to initialize and open
        /// MessageAuditClient, so it has to be set before Initialize. After that, every send and
        /// receive path checks it again before logging the message to the audit client.
        /// </summary>
        private bool _messageAuditingEnabled = false;
        public bool MessageAuditingEnabled
        {
            get { return _messageAuditingEnabled; }
            set { _messageAuditingEnabled = value; }
        }

        /// <summary>
        /// Static, writable defaults for callers that build a configuration; Initialize itself
        /// takes both addresses only from the CommunicatorConfigDO it is given.
        /// </summary>
        public static string PublishServiceAddressDefault = "net.tcp://localhost:8002";
        public static string SubscriptionServiceAddressDefault = "net.tcp://localhost:8001";

        public static string PublishServiceAddressDefaultDM = "net.tcp://localhost:8006";
        public static string SubscriptionServiceAddressDefaultDM = "net.tcp://localhost:8005";

        public static string PublishBulldogServiceAddressDefault = "net.tcp://localhost:9002";
        public static string SubscriptionBulldogServiceAddressDefault = "net.tcp://localhost:9001";


        /// <summary>
        /// When non-null, every callback to the parent and the error handler is posted to this
        /// context instead of running on the WCF callback thread, and Subscribe runs its work on a
        /// separate thread that it joins.
        /// </summary>
        private SynchronizationContext _threadContext;
        /// <summary>
        /// This flag alone gates every _LogInfo write and the LogData call in Initialize. It starts
        /// false and no member of this class assigns it.
        /// </summary>
        private bool _loggingEnabled = false;

        /// <summary>
        /// A one-shot switch read by _ThrowFaultCode: the next PublishCommunicatorCommand call
        /// throws CommunicationObjectFaultedException inside its try block, which sends it down the
        /// error queue and recovery path, and the switch is cleared.
        /// </summary>
        private bool _throwFault = false;
        public bool ThrowFault
        {
            get { return _throwFault; }
            set { _throwFault = value; }
        }

        /// <summary>
        /// When true, every publish method returns without sending or queueing anything. The
        /// re-publish helpers report success so that _RePublish drops their entries. In
        /// asynchronous mode, OnEvent also sets and clears this flag when StopPublishEvent or
        /// StartPublishEvent arrives.
        /// </summary>
        private bool _stopPublish = false;
        public bool StopPublish
        {
            get { return _stopPublish; }
            set 
            { 
                _stopPublish = value; 
                _LogInfo("Property called for StopPublish Set: " + _stopPublish.ToString());
            }
        }

        /// <summary>
        /// Optional. When it is null, response timeouts are dropped and service errors reach the
        /// client only as the OnServiceClientCommError event sent to the parent.
        /// </summary>
        private IEndPointErrorhandler _endPointErrorhandler;
        public IEndPointErrorhandler EndPointErrorhandler
        {
            get { return _endPointErrorhandler; }
            set { _endPointErrorhandler = value;}  
        }


        /// <summary>
        /// Taken from configDO.ID and written into DeviceSerialID on every outgoing command,
        /// response and event.
        /// </summary>
        private string _deviceSerialID;
        /// <summary>
        /// Wraps this object, so duplex callbacks from the subscription service arrive at
        /// OnCommand, OnEvent and OnCommandResponse below.
        /// </summary>
        private InstanceContext _context;

        /// <summary>
        /// Used in several places: as Source on outgoing messages, as the key for the subscription
        /// lists in _Subscribe, and in OnCommandResponse to recognise and drop this client's own
        /// responses.
        /// </summary>
        private string _clientCommName;
        public string SourceModuleName
        {
            get { return _clientCommName; }
        }

        private IDisplay _display;

        // Async stuff (for the moment)
        private bool _isSynchronousMode;
        /// <summary>
        /// True means incoming messages go straight to the parent callbacks; false means they are
        /// queued for GetNextMessage.
        /// </summary>
        public bool AsyncMode { get { return !_isSynchronousMode; } }

        /// <summary>
        /// The only long-lived channel; publishing uses a new short-lived client per message. The
        /// field is null before the first check, after a failed _CheckService and after
        /// UnInitialize.
        /// </summary>
        private MessageSubscriptionServiceClient _subscriptionServiceClient;
        internal CustomNetTcpBinding _subscriptionServiceBinding;
        internal EndpointAddress _subscriptionServiceEndpointAddress;
        internal EndpointAddress _publishServiceEndpointAddress;
        internal CommunicatorConfigDO _communicatorConfigDO;

        /// <summary>
        /// Holds outgoing messages whose send threw, keyed by UniqueID, each with the tag of the
        /// method that sent it. _RePublish uses the tag to choose a resend helper. UnInitialize
        /// sets the field to null, after which failures are no longer queued.
        /// </summary>
        private Dictionary<Guid, ClientMessage> _errorMessageQueue = new Dictionary<Guid, ClientMessage>();

        private List<string> _commandList = new List<string>();

        /// <summary>
        /// Guards _commandQueue only; _queuedMessageList is locked on itself.
        /// </summary>
        private object _instanceLock = new object();
        /// <summary>
        /// Holds commands with a non-zero TimeOut that are still waiting for a response. An entry
        /// leaves when a response with a matching MessageOriginatorID arrives, or when its timeout
        /// check fires first.
        /// </summary>
        private Dictionary<Guid, CommandMessageDO> _commandQueue = new Dictionary<Guid, CommandMessageDO>();

        public void Initialize(CommunicatorConfigDO configDO, SynchronizationContext threadContext = null)
        {
            // Store the context first: Subscribe and every callback path read it to decide whether
            // to marshal.
            _threadContext = threadContext;

            // The polling queue exists only after this line, so OnCommand, OnEvent,
            // OnCommandResponse and GetNextMessage all depend on Initialize having run.
            _queuedMessageList = new List<MessageDO>();
            _eventConfigFile = configDO.EventFilePath;
            _commandConfigFile = configDO.CommandPath;
            _communicatorConfigDO = configDO;
            _isSynchronousMode = configDO.SyncMode;
            _clientCommName = configDO.SourceModuleName;

            // Hands the file paths to SubscriptionReader so that _Subscribe later reads its event
            // and command name lists from these files.
            SubscriptionReader.SetConfigCommandEventPaths(_eventConfigFile, _commandConfigFile);

            // _parent must be set before any publish, because every publish writes
            // _parent.ToString() into OriginatorName.
            _parent = configDO.ClientInstance;
            _context = new InstanceContext(this);
            _deviceSerialID = configDO.ID;

            // subscription service
            _subscriptionServiceBinding = new CustomNetTcpBinding(SecurityMode.None);
            // The binding built just above is shared by the subscription client and every publish
            // client. No channel is opened here; the first Subscribe or _CheckQueue opens it.
            _subscriptionServiceEndpointAddress = new EndpointAddress(_communicatorConfigDO.SubscriptionServiceAddress);
            _publishServiceEndpointAddress = new EndpointAddress(_communicatorConfigDO.PublishServiceAddress);
           

            // The audit client is opened only if auditing was enabled before this call.
            if (_messageAuditingEnabled)
            {
                MessageAuditClient.Initialize(_clientCommName);
                MessageAuditClient.Open();
            }

            if (_loggingEnabled) { LogData(); }

            _LogInfo("Initialize EndPoint called: groupLogic: " + _stopPublish.ToString());
        }

        public void UnInitialize()
        {
            // The queues are cleared and set to null so that pending timeout threads, late
            // responses and later publish errors find nothing to act on; their null checks turn
            // those paths into no-ops.
            _LogInfo(_clientCommName + " Client calling UnInitialize()....");
            if (_errorMessageQueue != null)
            {
                _errorMessageQueue.Clear();
                _errorMessageQueue = null;
            }
            if (_commandQueue != null)
            {
                _commandQueue.Clear();
                _commandQueue = null;
            }

            // No unsubscribe message is sent; only the local channel is torn down at the end.
            _LogInfo("Skipping individual module _UnSubscribe() and will handle at service side with removal of orphaned clients.");
            
            if (_subscriptionServiceBinding != null)
            {
                _subscriptionServiceBinding = null;
            }
            if (_subscriptionServiceEndpointAddress != null)
            {
                _subscriptionServiceEndpointAddress = null;
            }
            if (_publishServiceEndpointAddress != null)
            {
                _publishServiceEndpointAddress = null;
            }

            // Done last, once the binding and addresses have been dropped, so the client is not
            // recreated from them.
            _DestroyExistingSubscriptionClient();
        }

        // Method only for BD.BulldogCommunicator service
        public virtual void SetParent(IClientReceive parent)
        {
            // Replaces both the receiver of all forwarded callbacks and the object whose ToString
            // becomes OriginatorName on later publishes.
            _parent = parent;
        }

        protected bool _InitCommunications()
        {
            // Returns false without subscribing when _CheckService leaves no usable client.
            // Otherwise it returns the result of _Subscribe. Subscribe, _CheckQueue and
            // _SubscribeErrorHandler all call this, so each recovery re-sends the full
            // subscription lists.
            bool ret = false;
            if (_CheckService())
            {
                ret = _Subscribe();
            }
            return ret;
        }

        private void _DestroyExistingSubscriptionClient()
        {
            // Abort tears the channel down at once without a graceful close handshake; the field
            // is cleared even when there was no client.
            if (_subscriptionServiceClient != null)
            {
                _subscriptionServiceClient.Abort();
                _subscriptionServiceClient.Close();
            }
            _subscriptionServiceClient = null;
        }

        private void _CreateValidSubscriptionClient()
        {
            // Creates a client only when the field is null; an existing client is kept and only
            // logged. Callers that want a fresh channel, as in _CheckService, null the field
            // before calling this.
            if (_subscriptionServiceClient == null)  
            {              
                _subscriptionServiceClient = new MessageSubscriptionServiceClient(_context, _subscriptionServiceBinding, _subscriptionServiceEndpointAddress);
                _LogInfo("Subscription Client Created.");
            }
            else
            {
                _LogInfo("!!! _CreateValidSubscriptionClient CALLED when _CreateValidSubscriptionClient != Null");
            }
        }

        /// <summary>
        /// Create a detailed informative error message on the final destination (Client)
        /// of the service that requested it.
        /// </summary>
        private void _ReportServiceError(Exception ex, MessageDO msg = null)
        {
            // Produces two reports. The parent's OnEvent receives an ErrorMessageDO named
            // OnServiceClientCommError, and, if an error handler is set, it also receives an
            // ErrorDetailDO with Reason Exception. A FaultException's own message is replaced by
            // fixed text in the event.
            string reason = ex.Message;
            if (ex is FaultException)
            {
                reason = "FAULT EXCEPTION FROM SERVICE";
            }

            ErrorMessageDO err = new ErrorMessageDO()
            {
                ErrorText = reason,
                OriginalException = ex,
                OriginalMessage = msg
            };
            err.Name = "OnServiceClientCommError";
            _CallbackToClientOnEvent(err);

            if (_endPointErrorhandler != null)
            {
                ErrorDetailDO errorDtl = new ErrorDetailDO()
                {
                    Reason = ErrorReason.Exception,
                    ErrorCode = "LNEX_XXXX",                     
                    OriginalException = ex,
                    OriginalMessage = msg,
                   

                };
                _CallbackToClientOnError(errorDtl);
            }

            _LogInfo("Exception: " + ex.ToString());
        }

        public virtual void PublishCommand(CommandMessageDO commandDO)
        {
            // The stop check comes before _CheckQueue, so while publishing is stopped, earlier
            // failures are not resent either.
            if (_stopPublish)
            {
                return;
            }

            // Resends any earlier failed messages before this one goes out.
            _CheckQueue();
            try
            {
                commandDO.OriginatorName = _parent.ToString();
                commandDO.DeviceSerialID = _deviceSerialID;

                // If this throws, the enqueue below is skipped, so a failed command is not timed
                // here. _RePublishCommunicatorCommand enqueues it and arms the timeout if a later
                // resend succeeds.
                _PublishCommand(commandDO);

                // Check for command response timeout value & fire timeout event when command response time is exceeded.
                if (commandDO.TimeOut != TimeSpan.Zero)
                {
                    _EnQueueCommand(commandDO);
                    // Each timed command keeps one pool thread asleep for its whole TimeOut.
                    ThreadPool.QueueUserWorkItem(msg =>
                    {
                        Thread.Sleep(commandDO.TimeOut);

                        _CheckForCommandTimeout(commandDO.UniqueID);
                    });
                }
            }
            catch (Exception ex)
            {
                // Tag "PC" lets _RePublish route this message to _RePublishCommunicatorCommand.
                _PublishErrorHandler(ex, commandDO, "PC");
            }
        }

        public virtual void PublishCommunicatorCommand(object command)
        {
            if (_stopPublish)
            {
                return;
            }

            _CheckQueue();

            // Wraps the raw object in a CommandMessageDO. This overload never arms a response
            // timeout of its own.
            CommandMessageDO cmdDO = new CommandMessageDO(command);
            cmdDO.OriginatorName = _parent.ToString();
            cmdDO.DeviceSerialID = _deviceSerialID;

            try
            {
                // Placed inside the try block, so a forced fault takes the same queue-and-recover
                // path as a real send failure.
                _ThrowFaultCode();
                _PublishCommand(cmdDO);
            }
            catch (Exception ex)
            {
                _PublishErrorHandler(ex, cmdDO, "PCC");
            }
        }


        /// <summary>
        /// Like the overload above, but it can also wait for a response.
        /// </summary>
        public virtual void PublishCommunicatorCommand(object command, int msResponseTimeout)
        {
            if (_stopPublish)
            {
                return;
            }

            _CheckQueue();

            CommandMessageDO cmdDO = new CommandMessageDO(command);
            cmdDO.OriginatorName = _parent.ToString();
            cmdDO.DeviceSerialID = _deviceSerialID;

            //check if blocking message
            if (msResponseTimeout != 0)
            {
                cmdDO.TimeOut = new TimeSpan(0,0,0,0,msResponseTimeout);
                _LogInfo("Command Response wait timeout ms: " + msResponseTimeout);
            }

            try
            {
                _ThrowFaultCode();
                _PublishCommand(cmdDO);
                // Arming happens only after a successful send; a failure jumps to the catch with
                // the command untracked.
                if (cmdDO.TimeOut != TimeSpan.Zero)
                {
                    _EnQueueCommand(cmdDO);
                    ThreadPool.QueueUserWorkItem(msg =>
                    {
                        Thread.Sleep(cmdDO.TimeOut);

                        _CheckForCommandTimeout(cmdDO.UniqueID);
                    });
                }
            }
            catch (Exception ex)
            {
                _PublishErrorHandler(ex, cmdDO, "PCC", msResponseTimeout);
            }
        }
        
        private void _PublishCommand(CommandMessageDO commandDO)
        {
            // Both public command paths check this flag too; it is checked again here because
            // _PublishCommand is the only place that sends.
            if (_stopPublish)
            {
                return;
            }

            // Source is stamped here and not by callers, so every command carries this client's
            // name for the responder.
            commandDO.Source = _clientCommName;
            // A new client per message, closed straight after the call, so a failed send does not
            // affect the long-lived subscription channel. Any exception propagates to the caller's
            // catch, which queues the message.
            MessagePublishServiceClient publishServiceClient = new MessagePublishServiceClient(_subscriptionServiceBinding, _publishServiceEndpointAddress);
            publishServiceClient.OnCommand(commandDO);
            publishServiceClient.Close();

            // Audit logging runs only after Close returns, so messages that failed to send are not
            // audited as outgoing.
            if (_messageAuditingEnabled)
            {
                _LogInfo(commandDO.UniqueID + " published command " + commandDO.Name);
                MessageAuditClient.LogOutgoingMessage(commandDO);
            }
        }

        virtual public void PublishCommandResponse(CommandResponseMessageDO commandResponseDO)
        {  
            if (_stopPublish)
            {
                return;
            }

            _CheckQueue();
            try
            {

                // Marks the message as a response before it is sent; the second argument to
                // LogOutgoingMessage below is likewise true only on the response paths.
                commandResponseDO.ControlFlag = true;
                commandResponseDO.DeviceSerialID = _deviceSerialID;
                commandResponseDO.OriginatorName = _parent.ToString();
                commandResponseDO.Source = _clientCommName;

                MessagePublishServiceClient publishServiceClient = new MessagePublishServiceClient(_subscriptionServiceBinding, _publishServiceEndpointAddress);
                publishServiceClient.OnCommandResponse(commandResponseDO);
                publishServiceClient.Close();

                if (_messageAuditingEnabled)
                {
                    _LogInfo(commandResponseDO.UniqueID + " published command response" + commandResponseDO.Name);
                    MessageAuditClient.LogOutgoingMessage(commandResponseDO, true);
                }
            }
            catch (Exception ex)
            {
                // Tag "PCR" routes a later resend to _RePublishCommunicatorCommandResponse.
                _PublishErrorHandler(ex, commandResponseDO, "PCR");
            }
        }

        
        virtual public void PublishCommunicatorCommandResponse(CommandMessageDO originalCmd, object commandResponse)
        {
            if (_stopPublish)
            {
                return;
            }

            _CheckQueue();
            // Builds the response from the original command; Source, device and originator are
            // then stamped as on every outgoing message.
            CommandResponseMessageDO crMsg = new CommandResponseMessageDO(originalCmd, commandResponse);
            crMsg.Source = _clientCommName;
            crMsg.DeviceSerialID = _deviceSerialID;
            crMsg.OriginatorName = _parent.ToString();

            try
            {
                MessagePublishServiceClient publishServiceClient = new MessagePublishServiceClient(_subscriptionServiceBinding, _publishServiceEndpointAddress);
                publishServiceClient.OnCommandResponse(crMsg);
                publishServiceClient.Close();

                if (_messageAuditingEnabled)
                {
                    _LogInfo(crMsg.UniqueID + " published command response " + crMsg.Name);
                    MessageAuditClient.LogOutgoingMessage(crMsg, true);
                }
            }
            catch (Exception ex)
            {
                // Tag "PCCR" routes to the same resend helper as "PCR".
                _PublishErrorHandler(ex, crMsg, "PCCR");
            }
        }


        private bool _RePublishCommunicatorCommand(CommandMessageDO commandDO)
        {
            // Returns true while publishing is stopped, so _RePublish removes the entry instead of
            // keeping it queued.
            if (_stopPublish)
            {
                return true;
            }
            bool isSuccess = false;
            // Exceptions are swallowed and reported as false, which leaves the message in the
            // error queue for the next recovery.
            try
            {
                MessagePublishServiceClient publishServiceClient = new MessagePublishServiceClient(_subscriptionServiceBinding, _publishServiceEndpointAddress);
                publishServiceClient.OnCommand(commandDO);
                publishServiceClient.Close();

                isSuccess = true;
                _LogInfo("Communicator Command RE-Published: " + commandDO.Name);

                if (_messageAuditingEnabled)
                {
                    _LogInfo(commandDO.UniqueID + " published command response " + commandDO.Name);
                    MessageAuditClient.LogOutgoingMessage(commandDO);
                }

                // Re-arms the response timeout now that the command has actually gone out;
                // _EnQueueCommand ignores a UniqueID that is already tracked.
                if (commandDO.TimeOut != TimeSpan.Zero)
                {
                    _EnQueueCommand(commandDO);
                    ThreadPool.QueueUserWorkItem(msg =>
                    {
                        Thread.Sleep(commandDO.TimeOut);

                        _CheckForCommandTimeout(commandDO.UniqueID);
                    });
                }
            }
            catch(Exception)
            {
            }

            return isSuccess;
        }

        private bool _RePublishCommunicatorCommandResponse(CommandResponseMessageDO commandResponseMsg)
        {
            // Same contract as _RePublishCommunicatorCommand: true while stopped, true after a
            // send, false when the send throws.
            if (_stopPublish)
            {
                return true;
            }
            bool isSuccess = false;

            try
            {
                MessagePublishServiceClient publishServiceClient = new MessagePublishServiceClient(_subscriptionServiceBinding, _publishServiceEndpointAddress);
                publishServiceClient.OnCommandResponse(commandResponseMsg);
                publishServiceClient.Close();

                isSuccess = true;
                _LogInfo("Communicator Command Response RE-Published: " + commandResponseMsg.Name);


                if (_messageAuditingEnabled)
                {
                    _LogInfo(commandResponseMsg.UniqueID + " published command response " + commandResponseMsg.Name);
                    MessageAuditClient.LogOutgoingMessage(commandResponseMsg, true);
                }
            }
            catch (Exception)
            {
            }

            return isSuccess;
        }

        virtual public void PublishEvent(EventMessageDO eventDO)
        {
            if (_stopPublish)
            {
                return;
            }

            // Resends queued failures before this event goes out.
            _CheckQueue();

            eventDO.DeviceSerialID = _deviceSerialID;
            eventDO.OriginatorName = _parent.ToString();

            try
            {
                _PublishEvent(eventDO);
            }
            catch (Exception ex)
            {
                // Tag "PE"; on resend, "PE" and "PCE" both go through _RePublishEvent.
                _PublishErrorHandler(ex, eventDO, "PE");
            }
        }

        public void PublishCommunicatorEvent(object ev)
        {
            if (_stopPublish)
            {
                return;
            }

            _CheckQueue();

            // Wraps the raw object in an EventMessageDO; otherwise this follows the same path as
            // PublishEvent.
            EventMessageDO eventDO = new EventMessageDO(ev);
            eventDO.DeviceSerialID = _deviceSerialID;
            eventDO.OriginatorName = _parent.ToString();

            try
            {
                _PublishEvent(eventDO);
            }
            catch (Exception ex)
            {
                _PublishErrorHandler(ex, eventDO, "PCE");
            }
        }

        private void _PublishEvent(EventMessageDO eventDO)
        {
            if (_stopPublish)
            {
                return;
            }

            // A short-lived publish client, as in _PublishCommand. Exceptions propagate to the
            // caller's catch block.
            MessagePublishServiceClient publishServiceClient = new MessagePublishServiceClient(_subscriptionServiceBinding, _publishServiceEndpointAddress);
            eventDO.Source = _clientCommName;
            publishServiceClient.OnEvent(eventDO);
            publishServiceClient.Close();

            if (_messageAuditingEnabled)
            {
                _LogInfo(eventDO.UniqueID + " published event " + eventDO.Name);
                MessageAuditClient.LogOutgoingMessage(eventDO);
            }

        }
        public bool _RePublishEvent(EventMessageDO eventDO)
        {
            // Returns true while publishing is stopped and false when the send throws, matching
            // the other resend helpers. Source is not set here because the first attempt already
            // stamped it.
            if (_stopPublish)
            {
                return true;
            }

            bool isSuccess = false;

            try
            {
                MessagePublishServiceClient publishServiceClient = new MessagePublishServiceClient(_subscriptionServiceBinding, _publishServiceEndpointAddress);
                publishServiceClient.OnEvent(eventDO);
                publishServiceClient.Close();

                isSuccess = true;
                _LogInfo("Communicator Event RE-Published: " + eventDO.Name);

                if (_messageAuditingEnabled)
                {
                    _LogInfo(eventDO.UniqueID + " published event " + eventDO.Name);
                    MessageAuditClient.LogOutgoingMessage(eventDO);
                }
            }
            catch (Exception)
            {
            }

            return isSuccess;
        }
        
        // sync operations
        private List<MessageDO> _queuedMessageList;
        /// <summary>
        /// The queue holds commands, events and responses in arrival order while in synchronous
        /// mode. This method removes and returns the oldest one, or null when the queue is empty.
        /// Example: after OnEvent(A) and then OnCommand(B), calls return A, then B, then null.
        /// </summary>
        public MessageDO GetNextMessage()
        {
            MessageDO mdo = null;
            lock (_queuedMessageList)
            {
                if (_queuedMessageList.Count > 0)
                {
                    mdo = _queuedMessageList[0];
                    _queuedMessageList.RemoveAt(0);
                }
            }
            return mdo;
        }

        public void SetMode(bool synchronous)
        {
            // Affects only messages that arrive later; anything already queued stays available to
            // GetNextMessage.
            _isSynchronousMode = synchronous;
        }

        /// <summary>
        /// The subscriberName argument is not passed on; the subscription always uses
        /// _clientCommName plus the suffix.
        /// </summary>
        virtual public bool Subscribe(string subscriberName = null)
        {
            // With a context present, the open and subscribe work runs on a new thread, and the
            // caller blocks on Join until it finishes. The bool comes back through method.Result
            // after the join.
            if (_threadContext != null)
            {
                ThreadedMethod<bool> method = new ThreadedMethod<bool>();
                Thread auth = new Thread(new ThreadStart(() =>
                {
                    method.ExecuteMethod(() =>
                    {
                        return _InitCommunications();
                    });

                }));
                auth.Start();
                auth.Join();
                return method.Result;
            }
            return _InitCommunications();
        }

        private bool _Subscribe(string subscriberName = null)
        {
            // _InitCommunications calls this without a name, so name is _clientCommName here.
            string name = (subscriberName != null) ? subscriberName : _clientCommName;
            List<string> eventList = SubscriptionReader.GetEventList(name);
            // The two control events are always subscribed so that StopPublishEvent and
            // StartPublishEvent can reach OnEvent and switch _stopPublish.
            eventList.Add(typeof(StopPublishEvent).Name);
            eventList.Add(typeof(StartPublishEvent).Name);
            List<string> commandList = SubscriptionReader.GetCommandList(name);

            string msg = "";
            bool isSuccess = false;

            try
            {
                _LogInfo("Client (" + _clientCommName + ") is attempting to subscribe for all its events and commands ...");
                // The identity entry goes at index 0 of the event list. Example: with name
                // "Scanner" and suffix "_2", the first entry is "ClientID =Scanner_2".
                eventList.Insert(0, "ClientID =" + _clientCommName + _subscribeNameSuffix);

                // The caller must ensure a client exists; _InitCommunications guarantees it.
                // Events are sent before commands, and a throw from either call returns false.
                _subscriptionServiceClient.PublishEvents(eventList);
                _subscriptionServiceClient.PublishCommands(commandList);
               
                msg = "Client (" + _clientCommName + ") subscription completed.  ";
                _LogInfo(msg);

                isSuccess = true;
            }
            catch (Exception ex)
            {
                msg = "Client (" + _clientCommName + ") subscription FAILED.  ";
                _LogInfo(msg + ex.Message);
            }

            if (isSuccess)
            {
                SubscribeCompleteEvent se = new SubscribeCompleteEvent();
                se.Name = typeof(SubscribeCompleteEvent).Name;
                se.Source = "ClientComm";
            }
            else
            {
                SubscribeFailedEvent sf = new SubscribeFailedEvent();
                sf.Name = typeof(SubscribeFailedEvent).Name;
                sf.Source = "ClientComm";
            }

            return isSuccess;
        }

        virtual public void UnSubscribe(string subscriberName = null)
        {
            // Only logs; no unsubscribe message is sent, matching UnInitialize.
            _LogInfo("Client calls UnSubscribe() - No longer required.");
        }
        private bool _UnSubscribe(string subscriberName = null)
        {
            bool isSuccess = false;

            // A null client means Subscribe has not succeeded since Initialize or since the last
            // failed check.
            if (_subscriptionServiceClient == null)
            {
                _LogInfo("Client needs to initialize");
                return false;
            }

            try
            {
                _LogInfo(_clientCommName + " client is UnSubscribing ...");

                // Unsubscribing uses the command call with the client identity prefixed by "~",
                // for example "~Scanner_2".
                _subscriptionServiceClient.UnsubscribeCommand("~" + _clientCommName+_subscribeNameSuffix);

                isSuccess = true;

                // The calling thread is held for 2 seconds after a successful send before
                // returning true.
                Thread.Sleep(2000); //pause
                
                _LogInfo("EndPoint UN-Subscribe completed.");
            }
            catch (Exception ex)
            {
                _LogInfo("Un-Subscribe failure: " + ex.Message);
                _LogInfo(ex.ToString());
            }

            return isSuccess;
        }

        /// <summary>
        /// These virtual methods do nothing; subscriptions come only from the lists that _Subscribe
        /// sends.
        /// </summary>
        virtual public void SubscribeCommand(string commandName) {
        }
        virtual public void SubscribeEvent(string eventOperation) {  }

        private void _SubscribeEvent(string eventOperation)
        {
            try
            {
                _subscriptionServiceClient.SubscribeEvent(eventOperation);
                _LogInfo("EndPoint Event Subscribing: " + eventOperation);
            }
            catch (Exception ex)
            {
                // Any failure leads to a full channel check and re-subscribe through
                // _SubscribeErrorHandler.
                _SubscribeErrorHandler(ex);
            }
        }

        virtual public void SubscribeAll() {
            // These three entry points always throw; use Subscribe, which reads the lists from the
            // configuration files.
            throw new NotImplementedException("Endpoint::SubscribeAll() is OBSELETE - DO NOT CALL");
        }
        public void SubscribeEvents(List<string> eventList) {
            throw new NotImplementedException("Endpoint::SubscribeEvents() CALLED - This is no longer available");
        }
        public void SubscribeCommands(List<string> commandList) {
            throw new NotImplementedException("Endpoint::SubscribeCommands() CALLED - This is no longer available");
        }

        virtual public void UnsubscribeCommand(string commandName) { }

        private void _UnsubscribeCommand(string commandName)
        {
            try
            {
                // On failure, _SubscribeErrorHandler re-opens the channel and re-sends all
                // subscriptions.
                _subscriptionServiceClient.UnsubscribeCommand(commandName);
            }
            catch (Exception ex)
            {
                _SubscribeErrorHandler(ex);
            }
        }
        virtual public void UnsubscribeEvent(string eventOperation) { }
        private void _UnsubscribeEvent(string eventOperation)
        {
            try
            {
                _subscriptionServiceClient.UnsubscribeEvent(eventOperation);
            }
            catch (Exception ex)
            {
                _SubscribeErrorHandler(ex);
            }
        }

        #region UI Callbacks

        // Test textbox Only
        private void Display(string text)
        {
            // Writes only when an IDisplay has been assigned; otherwise the text is discarded.
            if (_display != null)
            {
                _display.Display(text);
            }
        }

        #endregion


        #region IClientReceive Members

        /// <summary>
        /// Callback from the Service if a command was received that was sent by another
        /// native executable (not a .Net assembly) that is connected to the event broker
        /// </summary>
        public void OnCommand(CommandMessageDO commandDO)
        {
            // Audit logging happens here in synchronous mode and inside _CallbackToClientOnCommand
            // otherwise, so each incoming command is audited once.
            if (_isSynchronousMode)
            {
                lock (_queuedMessageList) { _queuedMessageList.Add(commandDO); }

                if (_messageAuditingEnabled)
                {
                    _LogInfo(commandDO.UniqueID + " received command " + commandDO.Name);
                    MessageAuditClient.LogIncomingMessage(commandDO);
                }
            }
            else
            {
                _CallbackToClientOnCommand(commandDO);
            }
        }

        /// <summary>
        /// Callback from the Service if an event was received that was sent by another
        /// native executable (not a .Net assembly) that is connected to the event broker
        /// </summary>
        public void OnEvent(EventMessageDO eventDO)
        {

            // Incoming events are queued or forwarded the same way as commands.
            if (_isSynchronousMode)       
            {      
                lock (_queuedMessageList) { _queuedMessageList.Add(eventDO); }

                if (_messageAuditingEnabled)
                {
                    _LogInfo(eventDO.UniqueID + " received event " + eventDO.Name);
                    MessageAuditClient.LogIncomingMessage(eventDO);
                }
            }
            else
            {
                _CallbackToClientOnEvent(eventDO);

                // The publish switch is handled only in asynchronous mode; in synchronous mode
                // these control events are queued like any other event and leave _stopPublish
                // unchanged. The flag changes after the parent callback has been made or posted.
                if (eventDO.Name == (typeof(StopPublishEvent).Name) || (eventDO.Name == (typeof(StartPublishEvent).Name)))
                {
                    _stopPublish = (eventDO.Name == (typeof(StopPublishEvent).Name)) ? true : false;
                    _LogInfo(eventDO.Name + " received!   _stopPublish var set to: " + _stopPublish.ToString());
                }
            }
        }
        
        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            // Only in asynchronous mode; in synchronous mode a response with this client's own
            // Source is queued like any other.
            if (!string.IsNullOrEmpty(commandResponseDO.Source) && _clientCommName == commandResponseDO.Source && !_isSynchronousMode)
            {
                //IGNORE - we sent it!;
                return;
            }

            // Every response that gets past the filter clears the tracked command whose UniqueID
            // equals its MessageOriginatorID. When the timeout thread wakes later, it finds
            // nothing and stays silent.
            _DeQueueCommand(commandResponseDO.MessageOriginatorID);

            if (_isSynchronousMode)
            {
                lock (_queuedMessageList) { _queuedMessageList.Add(commandResponseDO); }

                if (_messageAuditingEnabled)
                {
                    _LogInfo(commandResponseDO.UniqueID + " received command response " + commandResponseDO.Name);
                    MessageAuditClient.LogIncomingMessage(commandResponseDO);
                }
            }
            else
            {
                _CallbackToClientOnCommandResponse(commandResponseDO);
            }
        }

        /// <summary>
        /// These defaults are overwritten by Initialize from the configuration paths.
        /// </summary>
        private string _eventConfigFile = "BD.Communicator.Events.xml";
        public string EventConfigFile
        {
            get { return _eventConfigFile; }
            set { _eventConfigFile = value; }
        }

        private string _commandConfigFile = "BD.Communicator.Commands.xml";
        public string CommandConfigFile
        {
            get { return _commandConfigFile; }
            set { _commandConfigFile = value; }
        }

        public void OnClose()
        {
            // Always throws when called.
            throw new NotImplementedException();
        }

        #endregion

        
      

        private string _connectivityConfigFile = "BD.ConnectivityManager.config.xml";

        #region IClientReceive Members


        public string ConnectiviyConfigFile
        {
            get
            {
                return _connectivityConfigFile;
            }
            set
            {
                _connectivityConfigFile = value;
            }
        }

        #endregion

        /// <summary>
        /// A UniqueID already present is ignored, so re-arming after a resend keeps one entry. This
        /// does nothing once UnInitialize has cleared the queue.
        /// </summary>
        private void _EnQueueCommand(CommandMessageDO cmd)
        {
            lock (_instanceLock)
            {
                if (_commandQueue != null && !_commandQueue.ContainsKey(cmd.UniqueID) )
                {
                    _commandQueue.Add(cmd.UniqueID, cmd);
                }
            }
        }

        private void _DeQueueCommand(Guid key)
        {
            // A key that is unknown or already timed out is ignored.
            lock (_instanceLock)
            {
                if (_commandQueue != null && _commandQueue.ContainsKey(key) )
                {
                    _commandQueue.Remove(key);
                }
            }
        }

        private void _CheckForCommandTimeout(Guid key)
        {
            // Removal and firing happen together under the lock, so each tracked command reports a
            // timeout at most once, even when a resend has armed a second sleeping thread for the
            // same UniqueID.
            if (_commandQueue != null)
            {
                lock (_instanceLock)
                {
                    if (_commandQueue.ContainsKey(key))
                    {
                        CommandMessageDO cmd = _commandQueue[key];
                        _commandQueue.Remove(key);
                        _FireCommandResponseTimeout(cmd);
                    }
                }
            }
        }

        private void _FireCommandResponseTimeout(CommandMessageDO cmd)
        {
            // ErrorCode is a fixed text; Reason carries the distinction from exception reports.
            ErrorDetailDO edo = new ErrorDetailDO()
            {
                OriginalMessage = cmd,
                Reason = ErrorReason.ResponseTimeout,
                ErrorCode = "LNEX_XXXX",
                OriginalException = null
            };
            // With no handler set, the timeout is dropped; unlike service errors, nothing goes to
            // the parent.
            if (_endPointErrorhandler != null)
            {
                _CallbackToClientOnError(edo);
            }
        }


        #region IClientReceive Members


        /// <summary>
        /// Connection status changes are accepted and ignored.
        /// </summary>
        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
        }

        #endregion

        #region LOGGING SECTION

        /// <summary>
        /// Initialize the debug log
        /// </summary>
        public void LogData(VerbosityLevel level = VerbosityLevel.High)
        {
            // Builds a trace log through CommonObjectFactory and installs it globally through
            // TraceLog.SetLog. _LogInfo still writes only while _loggingEnabled is true.
            string assemblyLocation = Assembly.GetExecutingAssembly().CodeBase;
            // First convert the URI to a local system path
            UriBuilder uri = new UriBuilder(assemblyLocation);
            string fileLocation = Uri.UnescapeDataString(uri.Path);

            // The trace settings come from the named config section, at the verbosity passed in
            // (High by default).
            ITraceLog trace = (ITraceLog)CommonObjectFactory.CreateObject(TraceLog.Name);
            trace.Initialize("Common.ClientComm.Log.Config", level);
            TraceLog.SetLog(trace);
            _LogInfo("ClientComm Trace ON: BuildCode:" + _buildCode);
        }
        #endregion

        /// <summary>
        /// Set from configDO.ClientInstance in Initialize or replaced by SetParent. It receives
        /// every forwarded callback, and its ToString becomes OriginatorName, so it must be
        /// non-null before any publish.
        /// </summary>
        private IClientReceive _parent;

        private void _CallbackToClientOnEvent(EventMessageDO eventDO)
        {
            // queued message --- overkill??
            if (_threadContext != null )
            {
                // Post returns immediately, so the audit logging below can run before the parent
                // sees the event. The message travels as the state argument o.
                _threadContext.Post(o =>
                {
                    // only trying to report event to app
                    _parent.OnEvent((EventMessageDO)o);
                }, eventDO);
            }
            else
            {
                // Without a context, the parent runs on the calling thread, which for incoming
                // messages is the WCF callback thread.
                _parent.OnEvent(eventDO);
            }
            if (_messageAuditingEnabled)
            {
                _LogInfo(eventDO.UniqueID + " received event " + eventDO.Name);
                MessageAuditClient.LogIncomingMessage(eventDO);
            }
        }

        private void _CallbackToClientOnCommand(CommandMessageDO commandDO)
        {
            if (_threadContext != null)
            {
                // Marshalled the same way as events, with audit logging after the post or call.
                _threadContext.Post(o =>
                {
                    _parent.OnCommand((CommandMessageDO)o);
                }, commandDO);
            }
            else
            {
                _parent.OnCommand(commandDO);
            }

            if (_messageAuditingEnabled)
            {
                _LogInfo(commandDO.UniqueID + " received command " + commandDO.Name);
                MessageAuditClient.LogIncomingMessage(commandDO);
            }
        }

        private void _CallbackToClientOnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            if (_threadContext != null)
            {
               
                // Marshalled the same way as events, with audit logging after the post or call.
                _threadContext.Post(o =>
                {
                    _parent.OnCommandResponse((CommandResponseMessageDO)o);
                }, commandResponseDO);
            }
            else
            {
                
                _parent.OnCommandResponse(commandResponseDO);
            }

            if (_messageAuditingEnabled)
            {
                _LogInfo(commandResponseDO.UniqueID + " received command response " + commandResponseDO.Name);
                MessageAuditClient.LogIncomingMessage(commandResponseDO);
            }
        }

        private void _CallbackToClientOnError(ErrorDetailDO errorDetailDO)
        {
            // Callers check that _endPointErrorhandler is non-null before calling; this method
            // does not check it.
            if (_threadContext != null)
            {
                _threadContext.Post(o =>
                {
                    _endPointErrorhandler.OnError((ErrorDetailDO)o);
                }, errorDetailDO);
            }
            else
            {
                _endPointErrorhandler.OnError(errorDetailDO);
            }
        }

        private void _LogInfo(string text)
        {
            // Writes nothing unless _loggingEnabled is set; TraceLog must have been initialized by
            // LogData.
            if (_loggingEnabled)
            {
                TraceLog.LogInfo("ClientComm EndPoint", text);
            }
        }

        private void _SubscribeErrorHandler(Exception ex, MessageDO msg = null)
        {
            // The exception type changes only the log line; every failure leads to the same full
            // re-initialize and re-subscribe.
            if (ex is EndpointNotFoundException)
            {
                _LogInfo("Endpoint not found - Communicator running?");
            }
            _InitCommunications();
        }

        /// <summary>
        /// Core method that initializes connection. It returns True if successfull.
        /// </summary>
        /// <returns>isSuccess</returns>
        private bool _CheckService()
        {
            // The subscription client's state decides the action: Faulted is aborted, recreated
            // and opened; Closed is recreated and opened; Created is opened; Opened, Opening and
            // Closing are left alone. The result is true whenever a client object remains
            // afterwards. Example: on first use the client is created, Open moves it to Opened,
            // and the result is true. If the service is down, Open throws, the field is nulled,
            // the result is false, and the next call starts over.
            _LogInfo("Checking subscription service ...");

            if (_subscriptionServiceClient == null)
            {
                _CreateValidSubscriptionClient();
            }

            try
            {                    
                switch (_subscriptionServiceClient.State)
                {

                    case CommunicationState.Faulted:
                        _LogInfo("Aborting & re-creating channel. Attempting Open ...");
                        _subscriptionServiceClient.Abort();
                        // The field is nulled first because _CreateValidSubscriptionClient only
                        // builds a client when the field is null.
                        _subscriptionServiceClient = null;
                        _CreateValidSubscriptionClient();
                        _subscriptionServiceClient.Open();
                        break;
                    case CommunicationState.Closed:
                        _LogInfo("Re-creating channel. Attempting Open ...");
                        _subscriptionServiceClient = null;
                        _CreateValidSubscriptionClient();
                        _subscriptionServiceClient.Open();
                        break;
                    case CommunicationState.Created:
                        _LogInfo("Attempting channel Open ...");
                        _subscriptionServiceClient.Open();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                _LogInfo("Channel check failure: " + ex.Message);

                // The Faulted check comes first because a faulted channel has to be aborted to
                // release it; in every case the field is then cleared so the next check builds a
                // new client.
                if (_subscriptionServiceClient != null)
                {
                    if (_subscriptionServiceClient.State == CommunicationState.Faulted)
                    {
                        _subscriptionServiceClient.Abort();
                    }
                }                
                _LogInfo("Channel check abort - _subscriptionServiceClient set to null.");
                _subscriptionServiceClient = null;
            }

            // States such as Opening or Closing also count as success here, unlike _IsServiceOpen.
            Boolean isSuccess = (_subscriptionServiceClient != null);

            _LogSubscriptionServiceClientState(_subscriptionServiceClient);

            return isSuccess;
        }

        private bool _ServiceOpenThread(object subscriptionServiceAddress)
        {
            // Uses its own local binding and a new callback context for each attempt; the shared
            // fields are shadowed and never changed.
            EndpointAddress ssa = subscriptionServiceAddress as EndpointAddress;
            MessageSubscriptionServiceClient service = null;
            CustomNetTcpBinding _subscriptionServiceBinding = new CustomNetTcpBinding(SecurityMode.None);
            EndpointAddress _subscriptionServiceEndpointAddress = ssa;

            bool isSuccess = false;        

            // Builds and opens a fresh probe client with no delay between attempts, until one
            // reaches Opened or Opening.
            while (!isSuccess)
            {

                try
                {
                    service = new MessageSubscriptionServiceClient(new InstanceContext(this), _subscriptionServiceBinding, _subscriptionServiceEndpointAddress);
                    if (service != null)
                    {
                        _LogSubscriptionServiceClientState(service);
                        service.Open();
                        _LogSubscriptionServiceClientState(service);

                        isSuccess =  ( (service.State == CommunicationState.Opened) ||
                                       (service.State == CommunicationState.Opening) );

                    }
                }
                catch (Exception ex)
                {
                    string m = ex.Message;
                    if (service != null)
                    {
                        service.Abort();
                        _LogSubscriptionServiceClientState(service);
                    }
                }
            }
            // The probe client only tests whether the service is reachable and is aborted
            // afterwards; _subscriptionServiceClient is not replaced.
            if (service != null)
            {
                service.Abort();
                _LogSubscriptionServiceClientState(service);
            }
             
            return isSuccess;
        }

        private bool _IsServiceCreatedOrOpen()
        {
            bool isSuccess = false;
            if (_subscriptionServiceClient != null)
            {
                // Created also counts, so a client that has never been opened passes this test.
                isSuccess = ( (_subscriptionServiceClient.State == CommunicationState.Opened) ||
                              (_subscriptionServiceClient.State == CommunicationState.Created) );
            }

            return isSuccess;
        }

        private bool _IsServiceOpen()
        {
            bool isSuccess = false;
            if (_subscriptionServiceClient != null)
            {
                // Only Opened counts; Opening returns false, so _RePublish resends nothing in that
                // state.
                isSuccess = (_subscriptionServiceClient.State == CommunicationState.Opened);
            }

            return isSuccess;
        }

        private void _TryOpenService()
        {
            _LogInfo("_TryOpenService() is being called in separate thread - as service WAS NOT OPEN on startup - IS communicator running?");
            // The probing runs on a pool thread so the caller returns at once.
            WaitCallback asyncOpenServiceCall = new WaitCallback(msg =>
            {
                int maxAttempts = 3;
                bool isOpen = false;
                while (!isOpen && --maxAttempts <= 0)
                {
                    isOpen = _ServiceOpenThread(_subscriptionServiceEndpointAddress);
                    if (!isOpen)
                    {
                        _LogInfo("Open attempt failed: Will attempt:" + (maxAttempts - 1).ToString() + " to open.");
                    }
                }                
            });

            ThreadPool.QueueUserWorkItem(asyncOpenServiceCall);
        }

        private void _LogSubscriptionServiceClientState(MessageSubscriptionServiceClient service)
        {
            // A missing client is logged as text instead of a state name.
            string st = "Subscription Service Client NULL/UNDEFINED";
            if (service != null)
            {
                st = "" + service.State;
            }

            _LogInfo("+++++++++++++++  service.State = " + st);
        }


        /// <summary>
        /// Handles detailed reporting about failures that occured during 
        /// messaging publish and recovery.
        /// </summary>
        private void _PublishErrorHandler(Exception ex, MessageDO msg, string methodName, int msResponseTimeout = 0)
        {
            // Steps, in order: record the failed message under its UniqueID with the method tag;
            // log a classification of the exception; try to restore the subscription channel;
            // resend the whole error queue if that worked; and finally report the error to the
            // client. Recovery here uses _CheckService only and sends no subscription lists,
            // unlike _CheckQueue.
            string errMsg = "PUBLISH ERROR!!!";
            _LogInfo(errMsg);

            // message is null when publish of command response message has errors
            if (msg != null && _errorMessageQueue != null)
            {
                _errorMessageQueue.Add(msg.UniqueID,
                                        new ClientMessage()
                                        {
                                            MethodNameTag = methodName,
                                            Message = msg,                                          
                                        }
                                  );
            }
            

            #region move to end - just for reporting...

            if (ex is EndpointNotFoundException)
            {
                errMsg = "Endpoint not found - Communicator running?";
                _LogInfo(errMsg);
            }
            else if (ex is TimeoutException)
            {
                errMsg = "WCF client timeout - CPU busy?";
                _LogInfo(errMsg);
            }
            else if (ex is FaultException ||
                     ex is CommunicationObjectFaultedException)
            {
                errMsg = "WCF FAULTED CHANNEL: Faulted while sending: " + msg.Name;
                _LogInfo(errMsg);
                _LogInfo(ex.ToString());
            }
            else if (ex is CommunicationObjectAbortedException)
            {
                errMsg = "Attempt to send on an aborted channel.";
                _LogInfo(errMsg);
            }
            else
            {
                _LogInfo("UNKNOWN ERROR IN PUBLISH RECOVERY!!!");                
                _LogInfo(ex.ToString());
            }

            #endregion 
            // The count includes the message just added. Example: a first failed PublishEvent
            // gives a count of 1 under tag "PE".
            errMsg = errMsg + " (Current Message Queue Count: " + _errorMessageQueue.Count.ToString() + ")";
            _LogInfo(errMsg);

            // When recovery fails, messages stay queued, and the next public publish call tries
            // again through _CheckQueue.
            bool isRecovered = _CheckService();

           
            if (isRecovered)
            {
                _RePublish(); 
            }
            else
            {
                errMsg = " (Attempt to recover failed: Message Queue Count: " + _errorMessageQueue.Count.ToString() + ")";
                _LogInfo(errMsg);
            }
             
            // Reporting comes after the resend attempt, so the client hears of the error even if
            // the message went out on retry.
            _ReportServiceError(ex, msg);
        }

        private void _RePublish()
        {
            // Nothing is resent unless the subscription channel is fully Opened; the queue is left
            // as it is.
            if (_IsServiceOpen())
            {
                bool isSuccess = false;

                _LogInfo("Re-Publish Called: Total queued messages = " + _errorMessageQueue.Count.ToString());

                // Iterates over a snapshot because successful resends remove entries from
                // _errorMessageQueue, and changing a Dictionary while enumerating it throws
                // InvalidOperationException. Send order follows the dictionary's enumeration
                // order.
                List<ClientMessage> queueCopy = new List<ClientMessage>();
                foreach(KeyValuePair<Guid, ClientMessage> kvItem in _errorMessageQueue) 
                {
                    queueCopy.Add(kvItem.Value);
                }

                foreach (ClientMessage cm in queueCopy)
                {
                    string type = cm.Message.GetType().Name;
                    isSuccess = false;
                    _LogInfo("Will Re-Publish " + type);

                    // Dispatch is by exact runtime type name, then by tag. A message whose type or
                    // tag matches no branch keeps isSuccess false and stays queued, and the loop
                    // moves on to the next entry after any failure.
                    switch(type)
                    {
                        case "CommandMessageDO" :
                            {
                                CommandMessageDO msg = cm.Message as CommandMessageDO;
                                if (cm.MethodNameTag == "PC" || cm.MethodNameTag == "PCC")
                                {
                                    isSuccess = _RePublishCommunicatorCommand(msg);
                                }
                            }
                            break;
                        case "CommandResponseMessageDO":
                            {
                                CommandResponseMessageDO msg = cm.Message as CommandResponseMessageDO;
                                if (cm.MethodNameTag == "PCR" || cm.MethodNameTag == "PCCR")
                                {
                                    isSuccess = _RePublishCommunicatorCommandResponse(msg);
                                }
                            }
                            break;

                        case "EventMessageDO":
                            {
                                EventMessageDO msg = cm.Message as EventMessageDO;
                                if (cm.MethodNameTag == "PE")
                                {
                                    isSuccess = _RePublishEvent(msg);
                                }
                                else if (cm.MethodNameTag == "PCE")
                                {
                                    isSuccess = _RePublishEvent(msg);
                                }

                            }
                            break;
                    }

                    // Only messages that were sent, or skipped because publishing is stopped,
                    // leave the queue.
                    if (isSuccess)
                    {
                        _RemoveErrorMessageFromQueue(cm.Message.UniqueID);
                    }
                    else
                    {
                        _LogInfo("!!!!!!!!!!!!!!! _RePublish() Serious Error: Can no longer trust channel!!! !!!!!!!!!!!!!!!");
                    }
                }
            }
            else
            {
                _LogInfo("Service not open - Is Communicator Running?"); 
            }
        }

        private void _RemoveErrorMessageFromQueue(Guid uniqueID)
        {
            // Unknown IDs are ignored, so removing twice does nothing.
            if (_errorMessageQueue.Count > 0)
            {
                if (_errorMessageQueue.ContainsKey(uniqueID))
                {
                    _LogInfo("Removing " + _errorMessageQueue[uniqueID].Message.Name + " From re-publish Queue!");
                    _errorMessageQueue.Remove(uniqueID);
                }
            }

        }

        private void _CheckQueue()
        {
            // Does nothing when the queue is empty or has been cleared by UnInitialize. Otherwise
            // it re-opens and re-subscribes through _InitCommunications, and resends only if that
            // succeeded.
            if (_errorMessageQueue != null && _errorMessageQueue.Count > 0)
            {
                bool _isRecovered = _InitCommunications();
                if (_isRecovered)
                {
                    _RePublish();
                }
            }
        }

        #region "Backdoor" methods
        private void _ThrowFaultCode()
        {
            // Fires once per set: the flag is cleared before throwing, so the next call publishes
            // normally.
            if (_throwFault)
            {
                _throwFault = false;
                throw new CommunicationObjectFaultedException();
            }
        }
        #endregion

        public void SetSubscribeNameSuffix(string subscriberNameSuffix)
        {
            // Read by _Subscribe and _UnSubscribe, so it takes effect on the next subscription
            // call.
            _subscribeNameSuffix = subscriberNameSuffix;
        }
    }
}
