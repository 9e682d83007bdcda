/*
 * Connects the LIS protocol connector to the test-record transfer store. Initialize builds the
 * connector named in the config and resets all transfers to pending. It then picks an original or
 * enhanced acknowledge handler from the LISAcknowledgementMode setting, subscribes to connector
 * events and creates the pending-records poller. The poller reports pending record ids, which
 * MessageBuilder turns into messages sent through the connector. Connector callbacks, mostly
 * '^'-separated strings, then update each transfer's LIS status in RecordTransferMgr. Received
 * acknowledgements go to the chosen handler, while other received messages are raised through
 * MessageNotification, with test records lacking items rewritten as order info lists. Connect and
 * Disconnect throw until Initialize has set a config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.LocationManagement;

namespace Cytebex.POC.DM.LISConnectivity
{
    public class LISConnectivity : IISConnectivity
    {
        /// <summary>
        /// Fourteen digits from year to second with no separators; used to parse the sent time in
        /// _ProcessHL7MessageSentEvent.
        /// </summary>
        public const string DATE_TIME_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// Raised for every received message except ORIAckDO acknowledgements, sometimes with the
        /// message replaced by an order info list.
        /// </summary>
        public event Action<BaseISMessageDO> MessageNotification;
        /// <summary>
        /// Raised both for connector worker errors, forwarded unchanged, and for failures while
        /// handling a received message.
        /// </summary>
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// Passed to PollPendingRecords.Initialize when the poller is created.
        /// </summary>
        protected const int QueuedPollInterval = 2000;

        public ConnectionStatus ConnectionStatus
        {
            get
            {
                // With no connector, before Initialize or after Uninitialize, the status reads as
                // Disabled rather than throwing.
                if (_connector == null)
                {
                    return ConnectionStatus.Disabled;
                }
                else
                {
                    return _connector.ConnectionStatus;
                }
            }
        }

        public DeviceCondition DeviceStatus { get; set; }

        public string InterfaceName
        {
            // Reads the config name, so it throws a NullReferenceException while no config is set.
            get { return _lisConfigDo.Name; }
        }

        public ConnectivityConfigDO ConfigDO
        {
            get { return _lisConfigDo; }
            // Replacing the config here does not rebuild the connector; Initialize uses its own
            // argument.
            set { _lisConfigDo = value; }
        }

        /// <summary>
        /// Set only when the connector config is an HL7ConnectorConfigDO. Received acknowledgements
        /// go to the original handler only for "OriginalMode"; any other value, including null,
        /// routes them to the enhanced one.
        /// </summary>
        public string AcknowledgeMode { get; set; }

        protected MessageBuilder _messageBuilder;
        protected PollPendingRecords _pendingRecordsPoll;
        /// <summary>
        /// At most one of these two handlers is created, matching AcknowledgeMode.
        /// </summary>
        protected LISOriginalAcknowledge _lisOriginalAcknowledge;
        protected LISEnhancedAcknowledge _lisEnhancedAcknowledge;

        protected ConnectivityConfigDO _lisConfigDo;
        protected IProtocolConnector _connector;

        public virtual void Initialize(ConnectivityConfigDO configDo)
        {
            if (configDo != null)
            {
                _lisConfigDo = configDo;

                _LogInfo("Initialize LIS Connector. Type: " + _lisConfigDo.ConnectorType);

                // The connector type is created by name from the config; a null result leads to
                // the exception below.
                _connector = (IProtocolConnector)CommonObjectFactory.CreateObject(_lisConfigDo.ConnectorType);
                if (_connector != null)
                {
                    _LogInfo("Initializing LIS system - wait ...");
                    // Puts every transfer back to pending before anything is sent, so that the
                    // poller can report leftover records again.
                    RecordTransferMgr.GetInstance().ResetAllToPendingState();

                    HL7ConnectorConfigDO hl7ConnectorDetailDO = _lisConfigDo.ConnectorDO as HL7ConnectorConfigDO;
                    if (hl7ConnectorDetailDO != null)
                    {
                        AcknowledgeMode = AppCacheMgr.GetInstance().GetSysConfigItemStringValue("LISAcknowledgementMode");
                        // The two timeouts use different units: a config value of 5 means 5
                        // minutes for the application timeout but 5 seconds for the communication
                        // timeout.
                        int appTimeoutMinutes = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("LISAppTimeout");
                        TimeSpan appTimeout = TimeSpan.FromMinutes(appTimeoutMinutes);

                        int commTimeoutInSeconds = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("LISCommunicationTimeout");
                        TimeSpan commTimeout = TimeSpan.FromSeconds(commTimeoutInSeconds);

                        if (AcknowledgeMode == "OriginalMode")
                        {
                            _lisOriginalAcknowledge = new LISOriginalAcknowledge();
                            // Original mode is given no communication timeout, only the
                            // application timeout.
                            _lisOriginalAcknowledge.Initialize(null, appTimeout);
                        }
                        else
                        {
                            _lisEnhancedAcknowledge = new LISEnhancedAcknowledge();
                            _lisEnhancedAcknowledge.Initialize(commTimeout, appTimeout);
                        }
                    }

                    _messageBuilder = new MessageBuilder();
                    
                    // Handlers are attached before the connector's own Initialize call, so any
                    // event it raises while initialising already reaches this class.
                    _connector.ReceivedMessageEvent += _OnReceivedMessageEventFromConnector;
                    _connector.StatusChangedEvent += _OnStatusChangedEvent;
                    _connector.MessageSentEvent += _OnMessageSentEventFromConnector;
                    _connector.WorkerThreadExceptionEvent += _OnWorkerThreadExceptionEvent;
                    
                    // Copies the Debug flag onto the connector config before that config is handed
                    // to the connector.
                    _lisConfigDo.ConnectorDO.Debug = _lisConfigDo.Debug;
                    _connector.Initialize(_lisConfigDo.ConnectorDO);

                    // Created last. _OnStatusChangedEvent calls Start on Connected and Stop on any
                    // other status.
                    _pendingRecordsPoll = new PollPendingRecords();
                    _pendingRecordsPoll.NewPendingRecordEvent += _OnNewPendingRecords;
                    _pendingRecordsPoll.Initialize(QueuedPollInterval);
                }
                else
                {
                    throw new Exception("LISConectivity.Initialize: Cannot create connector for: " + _lisConfigDo.ConnectorName);
                }
            }
            else
            {
                // Thrown only for a null config.
                throw new Exception("configDO is not type of LISConnectivityConfigDO");
            }
        }

        public virtual void Uninitialize()
        {
            // Does nothing while no config is set. Otherwise it shuts down the poller first so no
            // new sends start, then the acknowledge handlers, then the connector.
            if (_lisConfigDo != null)
            {
                _LogInfo("Uninitialize LIS Connector. Type: " + _lisConfigDo.ConnectorType);

                if (_pendingRecordsPoll != null)
                {
                    _pendingRecordsPoll.UnInitialize();
                    _pendingRecordsPoll.NewPendingRecordEvent -= _OnNewPendingRecords;
                    _pendingRecordsPoll = null;
                }

                if (_lisOriginalAcknowledge != null)
                {
                    _lisOriginalAcknowledge.UnInitialize();
                    _lisOriginalAcknowledge = null;
                }

                if (_lisEnhancedAcknowledge != null)
                {
                    _lisEnhancedAcknowledge.UnInitialize();
                    _lisEnhancedAcknowledge = null;
                }

                // The connector is uninitialised while its handlers are still attached, so events
                // it raises during shutdown are still handled before unsubscribing.
                _connector.Uninitialize();
                _connector.ReceivedMessageEvent -= _OnReceivedMessageEventFromConnector;
                _connector.StatusChangedEvent -= _OnStatusChangedEvent;
                _connector.MessageSentEvent -= _OnMessageSentEventFromConnector;
                _connector.WorkerThreadExceptionEvent -= _OnWorkerThreadExceptionEvent;
                _connector = null;
                // Clearing the config makes Connect and Disconnect throw again, and
                // ConnectionStatus reports Disabled.
                _lisConfigDo = null;
            }
        }

        public bool Connect()
        {
            if (_lisConfigDo == null)
            {
                throw new Exception("LISConnectivity has not been initialized.");
            }

            return _connector.Connect();
        }

        public virtual void Disconnect()
        {
            if (_lisConfigDo == null)
            {
                throw new Exception("LISConnectivity has not been initialized.");
            }

            if (_connector != null)
            {
                _connector.Disconnect();
            }
        }

        /// <summary>
        /// Builds one message per pending record id and sends it; ids for which MessageBuilder
        /// returns null are skipped. An exception aborts the rest of the list and is only logged.
        /// </summary>
        protected virtual void _OnNewPendingRecords(List<long> list)
        {
            try
            {
                _LogInfo("Got pending list with count = " + list.Count.ToString());
                foreach (long recordId in list)
                {
                    TestRecordsISMessageDO testRecordsISMessageDo = _messageBuilder.BuildConnectorTestResultMessage(recordId);
                    if (testRecordsISMessageDo != null)
                    {
                        _Send(testRecordsISMessageDo);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException("LisConnectivity", ex);
            }
        }

        /// <summary>
        /// Update connection status to DB
        /// </summary>
        protected virtual void _UpdateConnectionStatusToDB(ConnectionStatus connectionStatus)
        {
            // Stores the status under the "LIS" key.
            InformationSysMgr.Instance.SetConnectionStatus("LIS", connectionStatus);
        }

        public virtual void Send(BaseISMessageDO messageDo)
        {
            _Send(messageDo);
        }

        /// <summary>
        /// Only TestRecordsISMessageDO messages reach the connector. Other types are logged and
        /// dropped, null is ignored, and with no connector the message is silently dropped.
        /// </summary>
        protected void _Send(BaseISMessageDO messageDo)
        {
            if (messageDo != null)
            {
                if (messageDo is TestRecordsISMessageDO)
                {
                    if (_connector != null)
                    {
                        _connector.SendMessage(messageDo);
                    }
                }
                else
                {
                    _LogInfo("Unexpected message type in _Send() call! " + messageDo.GetType().Name);
                }
            }
        }

        protected virtual void _OnReceivedMessageEventFromConnector(object message)
        {
            _LogInfo("Received message from LIS Connector: " + message.GetType().Name);
            string errContext = "Notify";
            try
            {
                // Dispatches on the runtime type's short name, so a derived type with another name
                // falls through to the default case.
                switch (message.GetType().Name)
                {
                    case "ORIAckDO":
                        ORIAckDO ackMessage = message as ORIAckDO;
                        if (ackMessage != null)
                        {
                            // Uses the same mode test as Initialize, so the handler called here is
                            // the one that was created.
                            if (AcknowledgeMode == "OriginalMode")
                            {
                                _lisOriginalAcknowledge.HandleReceivedAckMessage(ackMessage);
                            }
                            else
                            {
                                _lisEnhancedAcknowledge.HandleReceivedAckMessage(ackMessage);
                            }
                        }
                        // Acknowledgements end here and never raise MessageNotification.
                        return;

                    case "TestRecordISMessageDO":
                        //Get Order Number Message
                        OrderInfoListISMessageDO orderInfoMessageDo = new OrderInfoListISMessageDO();

                        // A record with no test items is treated as order information. Its own
                        // Order object gets the record's PatientID, because the same Order
                        // reference is reused.
                        TestRecordISMessageDO testRecordMsg = (TestRecordISMessageDO)message;
                        TestRecordDO testRecord = testRecordMsg.TestResult;

                        if (testRecord.TestItems == null || testRecord.TestItems.Count == 0)
                        {
                            _LogInfo("Process Order Info message");
                            OrderInfoISMessageDO orderinfoMessage = new OrderInfoISMessageDO();
                            orderinfoMessage.Order = testRecord.Order;
                            orderinfoMessage.Order.PatientID = testRecord.PatientID;
                            orderinfoMessage.Patient = testRecord.Patient;
                            orderInfoMessageDo.OrderInfoList.Add(orderinfoMessage);
                        }
                        else
                        {
                            _LogInfo("Process TestRecord message");
                        }

                        // The message is swapped only when order info was collected; otherwise the
                        // original record message is passed on unchanged.
                        if (orderInfoMessageDo.OrderInfoList.Count > 0)
                        {
                            message = orderInfoMessageDo;
                        }

                        _OnMessageNotification((BaseISMessageDO)message);
                        return;

                    case "TestRecordsISMessageDO":
                        //Get Order Number Message
                        OrderInfoListISMessageDO orderInfoListMessageDo = new OrderInfoListISMessageDO();

                        TestRecordsISMessageDO testRecordsMsg = (TestRecordsISMessageDO)message;
                        // If any record lacks items, the whole message is replaced by the order
                        // info list, so records with items in the same message are only logged.
                        // For example, three records with one lacking items produce a notification
                        // holding a single order info.
                        foreach (TestRecordDO recordDO in testRecordsMsg.TestResults)
                        {
                            if (recordDO.TestItems == null || recordDO.TestItems.Count == 0)
                            {
                                _LogInfo("Process Order Info message");
                                OrderInfoISMessageDO orderinfoMessage = new OrderInfoISMessageDO();
                                orderinfoMessage.Order = recordDO.Order;
                                orderinfoMessage.Order.PatientID = recordDO.PatientID;
                                orderinfoMessage.Patient = recordDO.Patient;
                                orderInfoListMessageDo.OrderInfoList.Add(orderinfoMessage);
                            }
                            else
                            {
                                _LogInfo("Process TestRecord message");
                            }
                        }

                        if (orderInfoListMessageDo.OrderInfoList.Count > 0)
                        {
                            message = orderInfoListMessageDo;
                        }

                        _OnMessageNotification((BaseISMessageDO)message);
                        return;

                    default:
                        // Any type that is not a BaseISMessageDO fails this cast, and the
                        // exception is handled below.
                        _OnMessageNotification((BaseISMessageDO)message);
                        return;
                }
            }
            catch (Exception ex)
            {
                // A DALException keeps its own code, message and action. Any other exception is
                // reported as LNEX_10207 with the received type's name. Nothing is raised when
                // there are no subscribers.
                TraceLog.LogException("LIS Connectivity", ex);

                if (WorkerThreadExceptionEvent != null)
                {
                    var daoEx = ex as DALException;
                    ConnectivityErrorInfo err;
                    string actionMessage = errContext;
                    if (daoEx == null)
                    {
                        err = new ConnectivityErrorInfo
                        {
                            ErrorCode = "LNEX_10207",
                            Message = "LIS Connectivity failed to process the received message: ",
                            Message1 = (message == null ? string.Empty : message.GetType().Name),
                            ActionMessage = actionMessage,
                            InnerException = ex
                        };
                    }
                    else
                    {
                        err = new ConnectivityErrorInfo
                        {
                            ErrorCode = daoEx.ErrorCode,
                            Message = daoEx.Message,
                            Message1 = daoEx.StringRepresentation,
                            ActionMessage = daoEx.Action,
                            InnerException = daoEx.InnerException
                        };
                    }
                    WorkerThreadExceptionEvent(err);
                }
            }
        }

        protected void _OnMessageSentEventFromConnector(string message)
        {
            _LogInfo("Received MesssageSend event from LIS connector. Message=" + message);
            string typeName = string.Empty;
            // Classifies the connector's text by substring, and the failure text is checked first
            // if both appear. Text matching neither goes to _ProcessLISSendResponse.
            if (message.Contains("Internal Error: Failed To Send Result"))
            {
                typeName = "Internal Error: Failed To Send Result";
            }
            else if (message.Contains("Message Sent to LIS"))
            {
                typeName = "Message Sent to LIS";
            }

            switch (typeName)
            {
                case "Internal Error: Failed To Send Result":
                    _ProcessInternalFailedToSendResult(message);
                    return;
                case "Message Sent to LIS":
                    _ProcessHL7MessageSentEvent(message);
                    return;
                default:
                    _ProcessLISSendResponse(message);
                    break;
            }
        }

        protected void _ProcessInternalFailedToSendResult(string message)
        {
            if (message != null)
            {
                // Expects exactly three parts, "error^transferId^messageType". Any other count is
                // only logged.
                string[] msgs = message.Split('^');
                string transferId = String.Empty;
                string errorMessage = String.Empty;
                string messageType = String.Empty;
                if (msgs.Length == 3)
                {
                    errorMessage = msgs[0] == null ? string.Empty : msgs[0];
                    transferId = msgs[1] == null ? string.Empty : msgs[1];
                    messageType = msgs[2] == null ? string.Empty : msgs[2];
                    // Only the single-record message type updates the status. A
                    // TestRecordsISMessageDO name differs, so for that type the failure is only
                    // logged.
                    string TestRecordMessageType = new TestRecordISMessageDO().GetType().Name;
                    if (messageType == TestRecordMessageType)
                    {
                        _ProcessLISTransferStatus(new LISTransferStatus
                                                    {
                                                        FlagConstant = _MapSendCodeToTestRecordConstant(SendCode.SentFailed),
                                                        Message = errorMessage,
                                                        TransferMessageId = transferId
                                                    });
                    }

                    _LogInfoSTAR(message);
                }
                else
                {
                    _LogInfoSTAR(message);
                }
            }
        }

        protected void _ProcessHL7MessageSentEvent(string message)
        {
            // Expects "text^transferId^sentTime". For example, "Message Sent to LIS^42^" followed
            // by a fourteen-digit time marks transfer 42 as waiting for a response since that
            // time.
            string[] msgs = message.Split('^');
            if (msgs.Length == 3)
            {
                string transferId = msgs[1];
                string sentTime = msgs[2];
                if (!String.IsNullOrEmpty(transferId) && !String.IsNullOrEmpty(sentTime))
                {
                    // Convert.ToInt64 and ParseExact throw on malformed parts, and nothing here
                    // catches that. The null provider means the current culture.
                    long transferIdValue = Convert.ToInt64(transferId);
                    DateTime sentTimeValue = DateTime.ParseExact(sentTime, DATE_TIME_FORMAT, null);
                    RecordTransferMgr.GetInstance().SetWaitForResponseToLIS(transferIdValue, sentTimeValue);
                }
            }
        }

        protected void _ProcessLISSendResponse(string message)
        {
            string[] msgs = message.Split('^');
            // Expects at least three parts, "transferId^flag^SendCode". The third part must name a
            // SendCode member, or Enum.Parse throws; with fewer parts, indexing it throws.
            string transferId = msgs[0];
            bool success = true;
            if (msgs.Length > 1)
            {
                success = msgs[1] == success.ToString();
            }
            // For example, "42^True^AckTimedout" marks transfer 42 as LISNoResPonse, with that
            // same constant as its message.
            SendCode sendCode = (SendCode)Enum.Parse(typeof(SendCode), msgs[2]);
            string transferStatusConstant = _MapSendCodeToTestRecordConstant(sendCode);

            // The status constant doubles as the message of a failure, except for a communication
            // timeout, which gets its own text; a success has none, as a Sent message is the LIS's
            // order number.
            string errorMessage = sendCode == SendCode.Success ? string.Empty : transferStatusConstant;
            if (sendCode == SendCode.CommTimedout)
            {
                errorMessage = TestRecordConstants.TestTransferStatus_LISCommTimedout;
            }

            LISTransferStatus status = new LISTransferStatus
            {
                FlagConstant = transferStatusConstant,
                Message = errorMessage,
                TransferMessageId = transferId,
            };
            _ProcessLISTransferStatus(status);
        }

        protected string _MapSendCodeToTestRecordConstant(SendCode code)
        {
            // SentFailed and CommFailed both map to rejected, and CommTimedout maps to SentFailed.
            // An unmapped code is logged and yields an empty string.
            string testRecordConstant = string.Empty;

            switch (code)
            {
                case SendCode.Success:
                    testRecordConstant = TestRecordConstants.TestTransferStatus_LISSent;
                    break;

                case SendCode.SentFailed:
                    testRecordConstant = TestRecordConstants.TestTransferStatus_LISRejected;
                    break;

                case SendCode.CommFailed:
                    testRecordConstant = TestRecordConstants.TestTransferStatus_LISRejected;
                    break;

                case SendCode.AckTimedout:
                    testRecordConstant = TestRecordConstants.TestTransferStatus_LISNoResPonse;
                    break;

                case SendCode.CommTimedout:
                    testRecordConstant = TestRecordConstants.TestTransferStatus_LISSentFailed;
                    break;

                default:
                    _LogInfo("Cannot map sendcode!");
                    break;
            }

            return testRecordConstant;
        }

        protected void _ProcessLISTransferStatus(LISTransferStatus transferStatus)
        {
            // Fields a caller leaves unset, such as the ack time or patient name here, are passed
            // on as their defaults.
            long transferId = Convert.ToInt64(transferStatus.TransferMessageId);
            var statusFlag = transferStatus.FlagConstant;
            RecordTransferMgr.GetInstance().UpdateLISStatus(transferId, statusFlag, transferStatus.Message, transferStatus.MessageAckTime, transferStatus.PatientFullName, "LIS");
        }

        protected virtual void _OnStatusChangedEvent(ConnectionStatus status)
        {
            string msg = string.Format("Received StatusChanged event from LIS connector. Status= {0}", status);
            _LogInfo(msg);

            // Every status change is stored and then triggers an email, whatever the new status.
            _UpdateConnectionStatusToDB(status);
            InformationSysMgr.Instance.SendEmail_LIS();

            if (status == ConnectionStatus.Connected)
            {
                // On Connected, all transfers are reset to pending before polling starts, so
                // records interrupted by the drop are resent. Any other status stops the poller.
                RecordTransferMgr.GetInstance().ResetAllToPendingState();
                _pendingRecordsPoll.Start();
            }
            else
            {
                _pendingRecordsPoll.Stop();
            }
        }

        protected void _OnWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                // Forwards connector worker errors unchanged; they are dropped when there are no
                // subscribers.
                WorkerThreadExceptionEvent(obj);
            }
        }

        private void _OnMessageNotification(BaseISMessageDO data)
        {
            if (MessageNotification != null)
            {
                MessageNotification(data);
            }
        }

        /// <summary>
        /// Builds audit text from an acknowledgement and always saves an entry, with empty texts
        /// when ackMessage is null. A Comment such as "Disconnect|Link lost" gives event
        /// "Disconnect" and message "Link lost".
        /// </summary>
        protected void _SaveErrorToAuditTrail(ORIAckDO ackMessage, Boolean isException)
        {
            string logMessage = string.Empty;
            string logEvent = string.Empty;
            string logDetails = string.Empty;

            if (ackMessage != null)
            {
                if (ackMessage.LISMessage != null)
                {
                    logDetails = ackMessage.LISMessage;
                    // The literal LISMessage "HL7 Error" is marked with " (Rejected)".
                    logDetails = logDetails + (ackMessage.LISMessage == "HL7 Error" ? " (Rejected)" : string.Empty);
                }

                if (ackMessage.ERRLocationErrors != null)
                {
                    foreach (var errLocationDo in ackMessage.ERRLocationErrors)
                    {
                        if (errLocationDo.SegmentID != null)
                        {
                            logDetails = logDetails + " Segment ID:" + errLocationDo.SegmentID;
                        }

                        // The detail and severity codes come from the acknowledgement itself, not
                        // the location, so they are appended once per ERR location; two locations
                        // repeat them twice.
                        if (ackMessage.ORIErrorDetailCode != null)
                        {
                            logDetails = logDetails + " Error Detail Code:" + ackMessage.ORIErrorDetailCode;
                        }

                        if (ackMessage.SeverityCode != null)
                        {
                            logDetails = logDetails + " Severity Code:" + ackMessage.SeverityCode;
                        }
                    }
                }

                if (ackMessage.Comment != null)
                {
                    string[] comment = ackMessage.Comment.Split(new char[] { '|' });
                    if (comment.Length > 0)
                    {
                        logEvent = comment[0];
                    }
                    if (comment.Length > 1)
                    {
                        logMessage = comment[1];
                    }
                }
            }
            IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.CommunicationsConfiguration, AuditTrailEventName.LISConnectivityConfigurationChanged,
                            isException, "System", logEvent, logMessage, logDetails);
        }

        /// <summary>
        /// Builds the same kind of text as the audit trail, but line by line, and also adds segment
        /// sequence, field position and component number for each ERR location. It returns an empty
        /// string for a null message.
        /// </summary>
        protected string _BuildTransferStatusRejectMessage(ORIAckDO ackMessage)
        {
            string integerationErrorMessage = string.Empty;
            if (ackMessage != null)
            {
                if (ackMessage.LISMessage != null)
                {
                    integerationErrorMessage = ackMessage.LISMessage;
                    integerationErrorMessage = integerationErrorMessage + (ackMessage.LISMessage == "HL7 Error" ? " (Rejected)" : string.Empty);
                }

                if (ackMessage.ERRLocationErrors != null)
                {
                    foreach (var errLocationDo in ackMessage.ERRLocationErrors)
                    {
                        if (errLocationDo.SegmentID != null)
                        {
                            integerationErrorMessage = integerationErrorMessage + " \nSegment ID:" + errLocationDo.SegmentID;
                        }

                        if (errLocationDo.SegmentSequence != null)
                        {
                            integerationErrorMessage = integerationErrorMessage + " \nSegment Sequence:" + errLocationDo.SegmentSequence;
                        }

                        if (errLocationDo.FieldPosition != null)
                        {
                            integerationErrorMessage = integerationErrorMessage + " \nField Position:" + errLocationDo.FieldPosition;
                        }

                        if (errLocationDo.ComponentNumber != null)
                        {
                            integerationErrorMessage = integerationErrorMessage + " \nComponent Number:" + errLocationDo.ComponentNumber;
                        }

                        if (ackMessage.ORIErrorDetailCode != null)
                        {
                            integerationErrorMessage = integerationErrorMessage + " \nError Detail Code:" + ackMessage.ORIErrorDetailCode;
                        }

                        if (ackMessage.SeverityCode != null)
                        {
                            integerationErrorMessage = integerationErrorMessage + " \nSeverity Code:" + ackMessage.SeverityCode;
                        }
                    }
                }
            }

            return integerationErrorMessage;
        }

        protected void _LogInfo(string text)
        {
            TraceLog.LogInfo("LISConnectivity", text);
        }

        /// <summary>
        /// Frames the text between asterisk lines so failed-send messages stand out in the trace
        /// log.
        /// </summary>
        private void _LogInfoSTAR(string text)
        {
            TraceLog.LogInfo("LISConnectivity", "**************************************************");
            TraceLog.LogInfo("LISConnectivity", text);
            TraceLog.LogInfo("LISConnectivity", "**************************************************");
        }
    }
}
