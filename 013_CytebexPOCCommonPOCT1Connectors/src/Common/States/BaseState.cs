/*
 * Base behaviour for POCT1 connector states. Enter attaches a handler to the TCP/IP transport
 * channel and Exit detaches it. Outgoing POCT1 messages are written as XML and sent, and incoming
 * text is parsed and raised through MessageReceived. A keep-alive cycle runs on two one-shot
 * timers: the first sends a KPA message and arms the second, and if no acknowledgement arrives
 * before the second fires, ConnectionLost is raised. Code that receives the reply must call
 * _KeepAliveMessageAcknowledged to start the next cycle, and Terminate stops and disposes both
 * timers.
 */
namespace Cytebex.POC.Common.POCT1Connectors.Common.States
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using Cytebex.POC.Common.Diagnostics;
    using Cytebex.POC.Common.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    public class BaseState : IConnectorState
    {

        #region Events
        public virtual event Action<POCT1Message> ExitState;
        public virtual event Action<POCT1Message> MessageReceived;
        public event Action ConnectionLost;
        #endregion


        #region Member Variables
        protected System.Threading.Timer _keepAliveTimer;
        protected System.Threading.Timer _keepAliveResponseTimer;
        /// <summary>
        /// Cleared just before a keep-alive is sent and set by _KeepAliveMessageAcknowledged; the
        /// response timer callback reads it on a timer thread to decide whether the connection is
        /// lost.
        /// </summary>
        protected bool _keepAliveAcknowledged;
        #endregion

        #region Constructor
        public BaseState()
        {
            #region Initialize Timer
            // Both timers start disabled and fire only after the _Start methods arm them.
            this._keepAliveTimer = new System.Threading.Timer(new TimerCallback(_KeepAliveTimerCallback));
            _StopKeepAliveTimer();
            #endregion

            #region Initialize Timer
            this._keepAliveResponseTimer = new System.Threading.Timer(new TimerCallback(_KeepAliveResponseTimerCallback));
            _StopKeepAliveResponseTimer();
            #endregion
        }
        #endregion

        #region Public Methods

        public string Description
        {
            get;
            set;
        }

        public POCT1MessageTranslator MessageTranslator
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public ITCPIPTransportChannel TransportChannel
        {
            get;
            set;
        }

        public POCT1ConnectorConfigDO ConfigDO { get; set; }

        /// <summary>
        /// Only attaches the receive handler; returns false, attaching nothing, when no channel is
        /// set.
        /// </summary>
        public virtual bool Enter()
        {
            bool isEntered = false;

            if (this.TransportChannel != null)
            {
                this.TransportChannel.OnMessageArrived += new Action<string>(this._TransportChannelOnMessageArrived);
                isEntered = true;
            }

            return isEntered;
        }

        /// <summary>
        /// Returns the result of Send; a null message or channel returns false without attaching,
        /// while a failed send leaves the handler attached.
        /// </summary>
        public virtual bool Enter(POCT1Message message)
        {
            bool isEntered = false;

            if (this.TransportChannel != null && message != null)
            {
                this.TransportChannel.OnMessageArrived += new Action<string>(this._TransportChannelOnMessageArrived);

                TraceLog.LogInfo(ObjectName.POCT1_TRACE, string.Format("Sending Message: {0}", message.ToString()));

                isEntered = Send(message);
            }

            return isEntered;
        }

        public virtual bool Exit()
        {
            bool isExited = false;

            if (this.TransportChannel != null)
            {
                // Removal with a fresh delegate works because delegates compare equal by target
                // and method.
                this.TransportChannel.OnMessageArrived -= new Action<string>(this._TransportChannelOnMessageArrived);
                isExited = true;
            }

            return isExited;
        }

        /// <summary>
        /// Returns true only when the channel is CONNECTED, the message is non-null and writing and
        /// transmitting did not throw; any exception, including a missing ConfigDO, is logged and
        /// gives false.
        /// </summary>
        public virtual bool Send(POCT1Message message)
        {
            bool isSent = false;

            try
            {
                if (this.TransportChannel != null &&
                    this.TransportChannel.ConnectionStatus == ConnectionStatus.CONNECTED &&
                    message != null)
                {

                    MemoryStream ms = new MemoryStream();
                    var xmlWriter = new XmlWriterSettings();

                    // Only the exact value "Unicode" selects UTF-16; any other value, null
                    // included, selects UTF-8.
                    if (ConfigDO.TextEncoding == "Unicode")
                    {
                        xmlWriter.Encoding = System.Text.Encoding.Unicode;
                    }
                    else
                    {
                        xmlWriter.Encoding = System.Text.Encoding.UTF8;

                    }
                    using (XmlWriter writer = XmlWriter.Create(ms, xmlWriter))
                    {
                        message.WriteXml(writer);
                        writer.Close();
                    }
                    // The second argument is true only for ACK messages.
                    TransportChannel.Send(ms.ToArray(), message is ACKR01Message ? true : false);

                    // Set before the trace logging, so an exception while logging still returns
                    // true.
                    isSent = true;


                    System.Text.Encoding _textEncoding = null;

                    if (xmlWriter.Encoding == System.Text.Encoding.Unicode)
                    {
                        _textEncoding = new System.Text.UnicodeEncoding();
                    }
                    else
                    {
                        _textEncoding = new System.Text.UTF8Encoding();
                    }

                    // Decodes the stream's whole internal buffer for the trace only; the bytes
                    // sent came from ToArray, and Size is the length of this decoded text.
                    var _buffer = ms.GetBuffer();
                    var _outputMessage = _textEncoding.GetString(_buffer);
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Base state Send message: " + _outputMessage);
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, string.Format("****Send message Type={0}, Size={1}", message.GetType().Name, _outputMessage.Length));

                }
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Base state Send failed.");
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }

            return isSent;
        }

        /// <summary>
        /// After disposal the _Start methods can no longer arm the timers.
        /// </summary>
        public void Terminate()
        {
            _StopKeepAliveTimer();
            _StopKeepAliveResponseTimer();
            _keepAliveTimer.Dispose();
            _keepAliveResponseTimer.Dispose();
        }

        /// <summary>
        /// Runs on a thread-pool thread. Stopping first keeps the timer one-shot, and the flag is
        /// cleared and the response timer armed before sending, so a reply arriving right after
        /// Send is not overwritten.
        /// </summary>
        protected void _KeepAliveTimerCallback(object obj)
        {
            _StopKeepAliveTimer();

            #region Allocate and Initialize Keep Alive Message
            KPAR01Message kpaMessage = new KPAR01Message();
            // Each keep-alive gets a new GUID control id, which the peer's acknowledgement refers
            // to.
            kpaMessage.Header.ControlId.V = Guid.NewGuid().ToString();
            kpaMessage.Header.VersionId.V = "POCT1";
            kpaMessage.Header.CreationTime.V = DateTime.Now;
            #endregion

            _keepAliveAcknowledged = false;

            #region Start Keep Alive Response Timer
            _StartKeepAliveResponseTimer();
            #endregion

            #region Send Keep Alive Message
            Send(kpaMessage);
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Keep alive message sent. ===>");
            #endregion
        }

        /// <summary>
        /// With no ConnectionLost subscriber a timeout passes silently, and in either case the
        /// keep-alive timer is not rearmed here, so the cycle stops.
        /// </summary>
        protected void _KeepAliveResponseTimerCallback(object obj)
        {
            _StopKeepAliveResponseTimer();

            if ((!_keepAliveAcknowledged) && (ConnectionLost != null))
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Keep alive response timed out.");
                ConnectionLost();
            }
        }

        /// <summary>
        /// KeepAliveTime is in milliseconds and zero or less disables keep-alive; for example 30000
        /// sends one KPA 30 seconds after this call.
        /// </summary>
        protected void _StartKeepAliveTimer()
        {
            if (ConfigDO.KeepAliveTime > 0)
            {
                this._keepAliveTimer.Change(ConfigDO.KeepAliveTime, Timeout.Infinite);
            }
        }

        public void _StopKeepAliveTimer()
        {
            this._keepAliveTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        protected void _StartKeepAliveResponseTimer()
        {
            // There is no zero check here, so a timeout of 0 fires the callback at once.
            this._keepAliveResponseTimer.Change(ConfigDO.KeepAliveResponseTimeout, Timeout.Infinite);
        }

        public void _StopKeepAliveResponseTimer()
        {
            this._keepAliveResponseTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Builds a Commit ACK that echoes the received keep-alive's control id; the translator's
        /// result is cast to ACKR01Message.
        /// </summary>
        protected void _SendKeepAliveAcknowledgementMessage(string kpaMessageId)
        {
            // Convert the result to POCT1 ACK message
            AckDMLDO isAckMessage = new AckDMLDO()
            {
                TypeCode = AckTypeCode.Commit,
                AckControlID = kpaMessageId
            };

            ACKR01Message ackPoctMessage = (ACKR01Message)MessageTranslator.ConvertISMessageToPOCT1Message(isAckMessage);
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "<=== Keep alive Response message sent.");
            Send(ackPoctMessage);
        }

        /// <summary>
        /// Closes one keep-alive cycle and arms the next.
        /// </summary>
        protected void _KeepAliveMessageAcknowledged()
        {
            this._keepAliveAcknowledged = true;
            _StopKeepAliveResponseTimer();
            _StartKeepAliveTimer();
        }

        /// <summary>
        /// Builds an error ACK; AckControlID is set only when the rejected message is known, so a
        /// null message leaves it unset.
        /// </summary>
        protected void _SendNakMessage(POCT1Message nackedMessage, ErrorDetailCode reason)
        {
            // Convert the result to POCT1 ACK message
            AckDMLDO isAckMessage = new AckDMLDO()
            {
                TypeCode = AckTypeCode.Error,
                ErrorDescription = "Received message failed in parser.",
                ErrorDetailCode = reason
            };

            if (nackedMessage != null)
            {
                isAckMessage.AckControlID = nackedMessage.Header.ControlId.V;
            }

            ACKR01Message ackPoctMessage = (ACKR01Message)MessageTranslator.ConvertISMessageToPOCT1Message(isAckMessage);
            Send(ackPoctMessage);
        }

        /// <summary>
        /// Parses only while someone is subscribed to MessageReceived. An exception from parsing or
        /// from a subscriber is answered with an UnrecognizedProtocol error ACK without a control
        /// id, since the parsed message is not kept.
        /// </summary>
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            try
            {
                if (receivedMessage != null && MessageReceived != null)
                {
                    POCT1Message message = MessageTranslator.ParseMessage(receivedMessage);
                    MessageReceived(message);
                }
            }
            catch (Exception ex)
            {
                _SendNakMessage(null, ErrorDetailCode.UnrecognizedProtocol);
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
            }
        }
        #endregion
    }
}
