/*
 * Links the host's data objects to an HL7TransportChannel. Initialize must run first: it builds
 * the message builder and parser, then creates and wires the channel. Before that,
 * ConnectionStatus is Disconnected and Connect and SendMessage return false. _connectRequested is
 * shared by Connect, Disconnect, Pause, Resume and the connection-change handler to decide whether
 * a lost client link is reopened. Outgoing objects pass through _Send. Incoming text passes
 * through _OnMessageArrived, which decides whether the acknowledgement is sent here or left to the
 * host, then raises the events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.TransportChannels.HL7TransportChannel;
using Cytebex.POC.Framework;
using ObjectName = Cytebex.POC.Common.Diagnostics.ObjectName;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    /// <summary>
    /// Protocol connector of the HL7 links (LIS, LIS acknowledgement, HIS), created by name as
    /// "HL7ProtocolConnector". Outgoing data objects are built into HL7 messages and sent through
    /// an HL7TransportChannel: as TCP client when the settings name a remote host (OUTBOUND),
    /// else as server on the local port (INBOUND). Received messages are parsed into data objects
    /// for the host; the acknowledgement of a received message goes back at once, except for an
    /// accepted ADT message, which the host acknowledges once it has stored the update.
    /// </summary>
    public class HL7ProtocolConnector : IProtocolConnector, IDisposable
    {
        /// <summary>
        /// Fourteen digits from year to second; the fixed format keeps the sent notice independent
        /// of the culture.
        /// </summary>
        private const string _DATE_TIME_FORMAT = "yyyyMMddHHmmss";

        private HL7TransportChannel _transportChannel;
        private HL7MessageBuilder _messageBuilder;
        private HL7MessageParser _messageParser;

        /// <summary>
        /// Set by Connect and cleared by Disconnect; while set, a client link that is lost is
        /// connected again.
        /// </summary>
        private bool _connectRequested;

        public event Action<Object> ReceivedMessageEvent;

        public event Action<ConnectionStatus> StatusChangedEvent;

        public event Action<String> MessageSentEvent;

        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        public ConnectorConfigDO ConfigDO { get; set; }

        public string Configuration { get; set; }

        public ConnectionStatus ConnectionStatus
        {
            get { return _transportChannel == null ? ConnectionStatus.Disconnected : _transportChannel.ConnectionStatus; }
        }

        public ITransportChannel TransportChannel
        {
            get { return _transportChannel; }
        }

        /// <summary>
        /// Initialize stores only a config that passes this cast, so after a successful Initialize
        /// this is not null.
        /// </summary>
        private HL7ConnectorConfigDO _HL7Config
        {
            get { return ConfigDO as HL7ConnectorConfigDO; }
        }

        public bool Initialize(ConnectorConfigDO configDO)
        {
            HL7ConnectorConfigDO hl7Config = configDO as HL7ConnectorConfigDO;
            if (hl7Config == null)
            {
                _LogInfo("HL7ProtocolConnector needs an HL7ConnectorConfigDO.");
                return false;
            }

            // ConfigDO is set before the builder and parser are made, so it stays set even when
            // Initialize then fails.
            ConfigDO = configDO;
            try
            {
                _messageBuilder = new HL7MessageBuilder();
                _messageParser = new HL7MessageParser();
            }
            catch (Exception ex)
            {
                // On this failure no channel is created, so Connect and SendMessage keep returning
                // false.
                TraceLog.LogError(ObjectName.HL7_TRACE, "HL7 mapping table cannot be loaded. " + ex.Message);
                return false;
            }

            HL7ConfigurationDO channelConfig = new HL7ConfigurationDO
            {
                ConnectRetries = hl7Config.ConnectRetries,
                ConnectTimeout = hl7Config.ConnectTimeout,
                SendRetry = hl7Config.SendRetry,
                SendTimeout = hl7Config.SendTimeout
            };

            TransportChannelDO channelDO = new TransportChannelDO();
            HL7TransportChannel.ChannelType channelType;
            // A remote IP, if present, decides the channel type. The server port is used only when
            // it is empty.
            if (string.IsNullOrEmpty(hl7Config.ClientChannelRemoteIP) == false)
            {
                channelType = HL7TransportChannel.ChannelType.Client;
                channelDO.IPAddress = hl7Config.ClientChannelRemoteIP;
                channelDO.Port = hl7Config.ClientChannelRemotePort;
            }
            else
            {
                channelType = HL7TransportChannel.ChannelType.Server;
                channelDO.Port = hl7Config.ServerChannelPort;
            }

            // The three handlers attached here are the same ones Uninitialize detaches.
            _transportChannel = new HL7TransportChannel(channelType, channelConfig);
            _transportChannel.OnConnectionChanged += _OnConnectionChanged;
            _transportChannel.OnMessageArrived += _OnMessageArrived;
            _transportChannel.WorkerThreadExceptionEvent += _OnWorkerThreadException;
            _transportChannel.Initialize(channelDO);

            _LogInfo(string.Concat("HL7ProtocolConnector initialized as ", channelType, ". Name=", hl7Config.Name));
            return true;
        }

        public void Uninitialize()
        {
            if (_transportChannel != null)
            {
                // Cleared before Disconnect, so the Disconnected event that follows does not make
                // _OnConnectionChanged reconnect a channel that is being torn down.
                _connectRequested = false;
                _transportChannel.Disconnect();
                _transportChannel.Uninitialize();
                _transportChannel.OnConnectionChanged -= _OnConnectionChanged;
                _transportChannel.OnMessageArrived -= _OnMessageArrived;
                _transportChannel.WorkerThreadExceptionEvent -= _OnWorkerThreadException;
                _transportChannel.Dispose();
                _transportChannel = null;
            }
        }

        public void Dispose()
        {
            Uninitialize();
        }

        public bool Connect()
        {
            if (_transportChannel == null)
            {
                return false;
            }

            // Set before connecting, so a client link that drops at any time after this is
            // reopened.
            _connectRequested = true;
            _transportChannel.Connect();
            return true;
        }

        public void Disconnect()
        {
            if (_transportChannel != null)
            {
                _connectRequested = false;
                _transportChannel.Disconnect();
            }
        }

        public void Pause()
        {
            if (_transportChannel != null)
            {
                // Pausing clears the flag, so a link lost while paused stays down until Resume
                // sets it again.
                _connectRequested = false;
                _transportChannel.Pause();
            }
        }

        public void Resume()
        {
            if (_transportChannel != null)
            {
                _connectRequested = true;
                _transportChannel.Resume();
            }
        }

        /// <summary>
        /// Test records go out one ORU message each, with the batch's id as message control id;
        /// the host hears "Message Sent to LIS^id^time" or "Internal Error: Failed To Send
        /// Result^id^TestRecordISMessageDO". Any other message (acknowledgement, query) is built
        /// as it is, and the host hears "id^True|False^Success|SentFailed".
        /// </summary>
        public bool SendMessage(Object message)
        {
            if (_transportChannel == null || message == null)
            {
                return false;
            }

            TestRecordsISMessageDO records = message as TestRecordsISMessageDO;
            if (records != null)
            {
                // Each record is sent and reported even after an earlier failure. The method
                // returns true only if all were sent, and an empty TestResults gives true with no
                // notices.
                bool allSent = true;
                foreach (TestRecordDO record in records.TestResults)
                {
                    TestRecordISMessageDO recordMessage = new TestRecordISMessageDO
                    {
                        TestResult = record,
                        UniqueID = records.UniqueID
                    };
                    // Configured values replace the record's own values only when they are
                    // non-empty.
                    if (string.IsNullOrEmpty(_HL7Config.MessageType) == false)
                    {
                        recordMessage.MessageType = _HL7Config.MessageType;
                    }
                    if (string.IsNullOrEmpty(_HL7Config.Loinc) == false)
                    {
                        recordMessage.Loinc = _HL7Config.Loinc;
                    }
                    if (string.IsNullOrEmpty(_HL7Config.Snomed) == false)
                    {
                        recordMessage.Snomed = _HL7Config.Snomed;
                    }

                    bool sent = _Send(recordMessage);
                    _FireMessageSent(sent
                        ? string.Concat("Message Sent to LIS^", records.UniqueID, "^", DateTime.Now.ToString(_DATE_TIME_FORMAT))
                        : string.Concat("Internal Error: Failed To Send Result^", records.UniqueID, "^", typeof(TestRecordISMessageDO).Name));
                    allSent &= sent;
                }
                return allSent;
            }

            bool result = _Send(message);
            BaseISMessageDO isMessage = message as BaseISMessageDO;
            // A message that is not a BaseISMessageDO reports an empty id, for example
            // "^True^Success". The bool is written as True or False.
            _FireMessageSent(string.Concat(isMessage == null ? string.Empty : isMessage.UniqueID, "^", result, "^", result ? "Success" : "SentFailed"));
            return result;
        }

        private bool _Send(object message)
        {
            // While not connected, nothing is built and the caller gets false.
            if (_transportChannel.ConnectionStatus != ConnectionStatus.Connected)
            {
                _LogInfo("HL7ProtocolConnector cannot send " + message.GetType().Name + ": not connected.");
                return false;
            }

            try
            {
                // An exception from the builder or from the channel's Send is caught here, logged
                // as a build failure, and returns false.
                _transportChannel.Send(_messageBuilder.BuildMessage(message));
                return true;
            }
            catch (Exception ex)
            {
                TraceLog.LogError(ObjectName.HL7_TRACE, "HL7 message cannot be built. " + ex.Message);
                return false;
            }
        }

        private void _OnMessageArrived(string message)
        {
            List<object> items;
            try
            {
                // Parsing may return an ORIAckDO beside data objects; any exception is answered
                // with an AE acknowledgement below.
                items = _messageParser.ParseMessage(message);
            }
            catch (Exception ex)
            {
                // A message that cannot be read is answered with an application error.
                TraceLog.LogError(ObjectName.HL7_TRACE, "HL7 message cannot be parsed. " + ex.Message);
                // Sent without a connection check of its own; _Send drops it when the link is
                // down.
                _Send(new ORIAckDO
                {
                    MessageType = HL7Protocol.AckMessage,
                    MessageStructure = HL7Protocol.AckMessage,
                    TypeCode = ORIAckTypeCode.AE.ToString(),
                    AckControlID = _ControlId(message),
                    LISMessage = ex.Message,
                    ReceivedDateTime = HL7MessageValidator.ConvertDateToString(DateTimeOffset.Now)
                });
                return;
            }

            ORIAckDO ack = items.OfType<ORIAckDO>().FirstOrDefault();
            List<BaseISMessageDO> data = items.OfType<BaseISMessageDO>().Where(item => !(item is ORIAckDO)).ToList();
            // A message counts as accepted when the parser made no acknowledgement, or made one
            // with code AA or CA.
            bool accepted = ack == null || ack.TypeCode == ORIAckTypeCode.AA.ToString() || ack.TypeCode == ORIAckTypeCode.CA.ToString();

            if (ack != null && ack.IsInboundAck)
            {
                // The other side's answer to a message sent from here.
                _FireReceivedMessage(ack);
                return;
            }

            if (ack != null)
            {
                // The reply and every data object carry the received message's UniqueID, so the
                // host's later acknowledgement can be matched to it.
                ack.AckControlID = ack.UniqueID;
                foreach (BaseISMessageDO isMessage in data)
                {
                    isMessage.UniqueID = ack.UniqueID;
                }
            }

            // The acknowledgement is left to the host only when the message is accepted and holds
            // a test record whose MessageType is not the ORM name. A rejected message is still
            // acknowledged here, but its data is not passed on.
            bool hostAcknowledges = accepted && data.OfType<TestRecordISMessageDO>().Any(record => record.MessageType != HL7Protocol.ORMMessageName);
            if (ack != null && hostAcknowledges == false)
            {
                _Send(ack);
            }

            if (accepted)
            {
                foreach (BaseISMessageDO item in data)
                {
                    _FireReceivedMessage(item);
                }
            }
        }

        /// <summary>
        /// MSH.10 of a message that could not be parsed, or an empty string.
        /// </summary>
        private static string _ControlId(string message)
        {
            // Segments are matched after trimming line feeds, so a header that follows a CR LF
            // pair is still found.
            string header = message.Split(HL7Protocol.SegmentDelimeter).FirstOrDefault(segment => segment.Trim('\n').StartsWith(HL7Protocol.MessageHeader));
            if (header == null || header.Trim('\n').Length < 4)
            {
                return string.Empty;
            }

            // The character after "MSH" is the field separator, and it also counts as MSH.1. In
            // "MSH|^~\&|A|B|...", index 0 is "MSH" and index 9 is MSH.10.
            string[] fields = header.Trim('\n').Split(header.Trim('\n')[3]);
            return fields.Length > 9 ? fields[9] : string.Empty;
        }

        private void _OnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            // Every status change is passed on before the reconnect check.
            if (StatusChangedEvent != null)
            {
                StatusChangedEvent(args.ConnectionStatus);
            }

            // A client link lost while it is wanted is started again; the MLLP connector then
            // retries as configured and resends a message that was not sent.
            if (args.ConnectionStatus == ConnectionStatus.Disconnected && _connectRequested && _transportChannel != null && _HL7Config != null && string.IsNullOrEmpty(_HL7Config.ClientChannelRemoteIP) == false)
            {
                _transportChannel.Connect();
            }
        }

        private void _OnWorkerThreadException(ConnectivityErrorInfo errorInfo)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(errorInfo);
            }
        }

        private void _FireReceivedMessage(object message)
        {
            if (ReceivedMessageEvent != null)
            {
                ReceivedMessageEvent(message);
            }
        }

        private void _FireMessageSent(string message)
        {
            if (MessageSentEvent != null)
            {
                MessageSentEvent(message);
            }
        }

        /// <summary>
        /// Every informational line goes to the HL7 trace.
        /// </summary>
        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.HL7_TRACE, message);
        }
    }
}
