/*
 * Base class for the connector's states. Each subclass implements Enter to run one exchange with
 * the device over the socket held in the shared context. Incoming text is read by _ReceiveMsg
 * until a message's closing root tag arrives, and outgoing XML goes out through _SendMsg.
 * Acknowledgements and terminations are built as DTOs, turned into XML by POCT1Translator and
 * given a fresh ID from the context. Subclasses wrap their exchange in _Execute, which logs any
 * failure with a message matched to its type and then rethrows it; _Log gives every entry an
 * aligned status prefix.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    using System;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    /// <summary>
    /// Provides functionalities to be shared by child classes.
    /// </summary>
    public abstract class BaseState
    {
        #region Private Fields

        /// <summary>
        /// Log texts for outgoing acknowledgements. The negative one takes the integer value of the
        /// error detail code as {0}.
        /// </summary>
        private const string _msgAckSent = "Acknowledgment (AA) sent.";
        private const string _msgNakSent = "Acknowledgment (AE) sent. ErrorCode={0}";
        /// <summary>
        /// Entries per line in verbose lists. _FormatVerboseLogMessage starts a new, indented line
        /// after every index that is a multiple of this value.
        /// </summary>
        private const int _maxEntriesPerLine = 10; 
        #endregion Private Fields

        #region Protected Fields

        /// <summary>
        /// Defines unknown message type
        /// </summary>
        protected const string _UnknownMessageType = "Unknown";
        
        /// <summary>
        /// Defines unrecognized XML message.
        /// </summary>
        protected const string _msgUnrecognizedXMLMessage = "Unrecognized XML message";

        /// <summary>
        /// Defines termination message.
        /// </summary>
        protected const string _msgTerminatedByAnalyzer = "The session was abnormally terminated by analyzer. {0}";

        /// <summary>
        /// Define time out message.
        /// </summary>
        protected const string _msgTimedout = "Sending or receiving message was timed out.";

        /// <summary>
        /// Defines the END message.
        /// </summary>
        protected const string _msgENDReceived = "Terminate received. Reason: {0}.";

        /// <summary>
        /// Defines the EOT message.
        /// </summary>
        protected const string _msgEOTReceived = "End of topic received. Topic: {0}.";

        /// <summary>
        /// Defines the ESC message.
        /// </summary>
        protected const string _msgEscapeReceived = "Escape received. Detail: {0}.";

        /// <summary>
        /// Defines the ACK message.
        /// </summary>
        protected const string _msgAckReceived = "Acknowledgment (AA) received.";

        /// <summary>
        /// Defines the NAK message.
        /// </summary>
        protected const string _msgNakReceived = "Acknowledgment (AE) received.";

        /// <summary>
        /// Defines the EOT message.
        /// </summary>
        protected const string _msgEOTSent = "End of Topic sent. Topic: {0}.";

        /// <summary>
        /// Defines the END message.
        /// </summary>
        protected const string _msgTerminateSent = "Session terminate sent. Reason: {0}.";

        /// <summary>
        /// Defines the return code in log messages.
        /// </summary>
        protected const string _msgNewLine = "\r\n";

        /// <summary>
        /// Defines the indent to unify log messages.
        /// </summary>
        protected const string _msgNewLineIndent = _msgNewLine + "      ";

        /// <summary>
        /// Operator list topic code.
        /// </summary>
        protected const string _opLstTopicCode = "OP_LST";

        /// <summary>
        /// Patient item list patient code.
        /// </summary>
        protected const string _ptLstTopicCode = "PT_LST";

        /// <summary>
        /// Reagent expiration data topic code.
        /// </summary>
        protected const string _rglLstTopicCode = "TORRELIX_LST";

        /// <summary>
        /// Abnormal termination name.
        /// </summary>
        protected const string _abnormalTermination = "ABN";

        /// <summary>
        /// Normal termination name.
        /// </summary>
        protected const string _normalTermination = "NRM";

        /// <summary>
        /// Raw text of the last message read. Subclasses assign it before parsing, so their verbose
        /// log lines can include the exact XML received.
        /// </summary>
        protected string _receivedXml;

        #endregion Protected Fields

        #region Protected Properties

        /// <summary>
        /// Per-connection context shared by all states. The helpers here take the socket, the
        /// message ID sequence, the logger and the device context from it.
        /// </summary>
        protected DMtoDFConnectorContext ConnectorContext { get; set; }

        #endregion Protected Properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the BaseState class.
        /// </summary>
        /// <param name="context">Context.</param>
        public BaseState(DMtoDFConnectorContext context)
        {
            this.ConnectorContext = context;
        }

        #endregion Public Constructors

        #region Public Methods and Operators

        /// <summary>
        /// Runs this state's exchange with the device. An override may return without touching the
        /// socket at all.
        /// </summary>
        public abstract void Enter();

        #endregion Public Methods and Operators

        #region Protected Methods

        /// <summary>
        /// Reads one message by appending decoded chunks until the opening root name reappears as
        /// the closing tag at the very end, or until the peer closes. Returns null without reading
        /// when the socket is not connected. When a read yields no data, it returns whatever has
        /// been gathered so far.
        /// </summary>
        protected virtual string _ReceiveMsg()
        {
            Socket socket = this.ConnectorContext.Socket;
            if (!socket.Connected)
            {
                return null;
            }

            // The local buffer and the socket's receive buffer size are both set to this many
            // bytes on every call.
            int bufferSize = 1000000;
            byte[] buffer = new byte[bufferSize];
            socket.ReceiveBufferSize = bufferSize;

            String receivedMsg = string.Empty;

            while (true)
            {
                // Blocks until data arrives. A SocketException raised here reaches _Execute, which
                // logs it with the timeout text.
                int bytesReceived = socket.Receive(buffer);
                string str = Encoding.UTF8.GetString(buffer, 0, bytesReceived);
                // Receive returns zero bytes once the peer has shut down its side; that decodes to
                // an empty string and ends the loop with the text gathered so far.
                if (string.IsNullOrEmpty(str))
                {
                    break;
                }

                receivedMsg += str;
                int count = 1;
                Console.WriteLine(string.Format("{0}: {1}", Thread.CurrentThread.ManagedThreadId, count++));
                // The tag check needs at least eight characters, '<' plus a seven-character name;
                // the Substring calls below would throw on shorter text.
                if (receivedMsg.Length < 8)
                {
                    continue;
                }

                // Takes the seven characters after the leading '<', so the check expects a
                // seven-character root name such as ACK.R01 directly at the start.
                var openTag = receivedMsg.Substring(1, 7);
                // For "<ACK.R01>...</ACK.R01>" of length L, the final '>' sits at L-1 and the name
                // spans L-8 to L-2, so the substring reads ACK.R01 and the loop ends. A chunk that
                // stops mid-message yields other characters, and reading continues.
                var po = receivedMsg.Count() - 8;
                if (po >= 0)
                {
                    var closeTag = receivedMsg.Substring(po, 7);
                    if (openTag == closeTag)
                    {
                        break;
                    }
                }
            }

            return receivedMsg;
        }

        /// <summary>
        /// Sends the whole text as UTF-8 in one Send call, after trimming surrounding whitespace.
        /// When the socket is not connected it returns without sending and without raising an
        /// error.
        /// </summary>
        protected void _SendMsg(String text)
        {
            Socket socket = this.ConnectorContext.Socket;
            if (!socket.Connected)
            {
                return;
            }

            byte[] data = Encoding.UTF8.GetBytes(text.Trim());
            // Disables Nagle's algorithm, so short messages such as acknowledgements go out at
            // once instead of waiting to be coalesced.
            socket.NoDelay = true;
            socket.Send(data);
        }

        /// <summary>
        /// The default answer for every state. A subclass may override it to report false.
        /// </summary>
        protected virtual bool _IsSupported()
        {
            return true;
        }

        /// <summary>
        /// Sends an accepting acknowledgement. ResponsedMessageID echoes the ID of the message
        /// being accepted, while the acknowledgement takes the next ID from the context. The send
        /// is then logged under ACK.R01.
        /// </summary>
        protected void _SendAck(string responseMessageID)
        {
            var acknowledge = new AcknowledgeDTO();
            acknowledge.ResponsedMessageID = responseMessageID;
            acknowledge.IsAccepted = true;
            acknowledge.MessageID = this.ConnectorContext.GetNextMessageID().ToString();
            this._SendMsg(POCT1Translator.AcknowledgeToXml(acknowledge));
            this._Log("ACK.R01", _msgAckSent);
        }

        /// <summary>
        /// Works like _SendAck but marks the acknowledgement as rejected and adds the error note.
        /// The error detail enum's integer value is sent as text and also written into the log
        /// entry.
        /// </summary>
        protected void _SendNAck(string responseMessageID, string errorNote, ErrorDetailCode errorDetailCode)
        {
            var acknowledge = new AcknowledgeDTO();
            acknowledge.ResponsedMessageID = responseMessageID;
            acknowledge.MessageID = this.ConnectorContext.GetNextMessageID().ToString();
            acknowledge.IsAccepted = false;
            acknowledge.Note = errorNote;
            acknowledge.ErrorDetail = ((int)errorDetailCode).ToString();
            this._SendMsg(POCT1Translator.AcknowledgeToXml(acknowledge));
            string msg = string.Format(_msgNakSent, (int)errorDetailCode);
            this._Log("ACK.R01", msg);
        }

        /// <summary>
        /// Sends a terminate message with a fresh message ID, the reason code in Reason and the
        /// description in Note. The reason code is repeated in the END.R01 log text.
        /// </summary>
        protected void _SendTerminate(string reasonCode, string reasonDescription)
        {
            var terminate = new TerminateDTO();
            terminate.MessageID = this.ConnectorContext.GetNextMessageID().ToString();
            terminate.Reason = reasonCode;
            terminate.Note = reasonDescription;
            this._SendMsg(POCT1Translator.TerminateToXml(terminate));
            string msg = string.Format(_msgTerminateSent, reasonCode);
            this._Log("END.R01", msg);
        }

        /// <summary>
        /// Writes one log entry tagged with messageType. The text starts with a nine-character
        /// status column so that entries line up.
        /// </summary>
        protected void _Log(string messageType, string msg, bool hasError = false)
        {
            string deviceNumber = string.Empty;
            if (this.ConnectorContext.DeviceContext != null)
            {
                deviceNumber = this.ConnectorContext.DeviceContext.Device.SerialID;
            }

            string text = string.Empty;
            // The three list topic codes get the State prefix even when hasError is true. The
            // error flag still picks LogError below, so such an entry is written as an error that
            // shows a State prefix.
            if (messageType == _opLstTopicCode || messageType == _ptLstTopicCode || messageType == _rglLstTopicCode)
            {
                text += "State    ";
            }
            else if (hasError)
            {
                text += "Error    ";
            }
            else
            {
                text += "Success  ";
            }

            text += msg;

            if (hasError)
            {
                this.ConnectorContext.ConnectorLogger.LogError(text, messageType);
            }
            else
            {
                this.ConnectorContext.ConnectorLogger.LogContent(text, messageType);
            }
        }

        /// <summary>
        /// Runs a state's exchange and logs any exception with a text chosen by its type, then
        /// rethrows it so the caller still sees the failure. The specific catch clauses must stay
        /// ahead of the general Exception one.
        /// </summary>
        protected void _Execute(Action action)
        {
            try
            {
                action();
            }
            catch (TerminateException ex)
            {
                // The exception's message is the reason text built by _ThrowTerminateException,
                // the reason optionally followed by ";" and the note.
                string logMessage = string.Format(_msgTerminatedByAnalyzer, ex.Message);
                this._Log(_UnknownMessageType, logMessage, true);
                throw ex;
            }
            catch (System.Net.Sockets.SocketException sktEx)
            {
                // Every SocketException, whether from sending or receiving, is reported with the
                // timeout text.
                this._Log(_UnknownMessageType, _msgTimedout, true);
                throw sktEx;
            }
            catch (Exception ex)
            {
                // Puts the message, the inner exception's message when there is one, and the stack
                // trace into a single log entry.
                string logMessage = string.Format(
                    "{0} {1} {2} {3}",
                    "Exception:",
                    ex.Message,
                    ex.InnerException != null ? ex.InnerException.Message : string.Empty,
                    ex.StackTrace.ToString());
                this._Log(_UnknownMessageType, logMessage, true);
                throw ex;
            }
        }

        #endregion Protected Methods

        /// <summary>
        /// Returns the separator to place after an entry in a verbose list: ", " while index is
        /// below totalEntries, plus a line break and a six-space indent when index is a multiple of
        /// ten. With 25 entries, index 3 gives ", ", index 10 gives ", " and a new indented line,
        /// and index 25 gives an empty string.
        /// </summary>
        protected string _FormatVerboseLogMessage(int index, int totalEntries)
        {
            string separator = string.Empty;
            if (index < totalEntries)
            {
                separator = separator + ", ";
                if ((index % _maxEntriesPerLine) == 0)
                {
                    separator = separator + _msgNewLineIndent;
                }
            }

            return separator;
        }

        /// <summary>
        /// Turns a received terminate into a TerminateException whose message is the reason,
        /// followed by ";" and the note when one is present. For example, Reason "ABN" with Note
        /// "low battery" gives "ABN;low battery". It always throws, so nothing after a call runs.
        /// </summary>
        protected void _ThrowTerminateException(TerminateDTO terminateDTO)
        {
            string msg = terminateDTO.Reason;
            if (!string.IsNullOrEmpty(terminateDTO.Note))
            {
                msg = msg + ";" + terminateDTO.Note;
            }
            throw new TerminateException(msg);
        }
    }
}
