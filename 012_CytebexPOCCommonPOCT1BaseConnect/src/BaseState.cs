/*
 * Common base for the connector's protocol states, which all share one ConnectorContext holding
 * the socket, logger and message-ID counter. A derived state's Enter runs its exchange inside
 * _Execute, which logs any exception under the Unknown type and rethrows it. _SendMsg writes
 * trimmed UTF-8 text, and _ReceiveMsg reads until a whole XML message has arrived. _SendAck,
 * _SendNAck and _SendTerminate fill a DTO with a fresh ID from GetNextMessageID, render it through
 * POCT1Translator, send it and then log it through _Log.
 */
using System;
using System.Text;
using System.Net.Sockets;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ClientComm;
using System.Linq;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public abstract class BaseState
    {
        #region [Constance]

        /// <summary>
        /// Message type that _Execute logs under, because a failure can occur before any message
        /// type is known.
        /// </summary>
        protected const string _UnknownMessageType = "Unknown";

        private const string _msgAckSent = "Acknowledgment (AA) sent.";
        protected const string _msgAckReceived = "Acknowledgment (AA) received.";
        private const string _msgNakSent = "Acknowledgment (AE) sent. ErrorCode={0}";
        protected const string _msgNakReceived = "Acknowledgment (AE) received.";
        protected const string _msgEOTSent = "End of Topic sent. Topic: {0}.";
        protected const string _msgEOTReceived = "End of topic received. Topic: {0}.";
        protected const string _msgTerminateSent = "Session terminate sent. Reason: {0}.";
        protected const string _msgENDReceived = "Terminate received. Reason: {0}.";
        protected const string _msgEscapeReceived = "Escape received. Detail: {0}.";
        protected const string _msgUnrecognizedXMLMessage = "Unrecognized XML message";
        protected const string _msgTimedout = "Sending or receiving message was timed out.";
        protected const string _msgTerminatedByAnalyzer = "The session was abnormally terminated by analyzer. {0}";

        private const int _maxEntriesPerLine = 10;
        protected const string _msgNewLine = "\r\n";
        protected const string _msgNewLineIndent = "\r\n      ";


        /// <summary>
        /// _Log gives the first three of these topic codes a 'State' prefix in place of 'Success'
        /// or 'Error'.
        /// </summary>
        protected const string _opLstTopicCode = "OP_LST";
        protected const string _ptLstTopicCode = "PT_LST";
        protected const string _rglLstTopicCode = "RDL";
        protected const string _cmlLstTopicCode = "CML";
        protected const string _cfgLstTopicCode = "CFG";

        protected const string _abnormalTermination = "ABN";
        protected const string _normalTermination = "NRM";

        #endregion

        #region [Member]

        /// <summary>
        /// Raw text of the latest received message; DeviceEventsState appends it to verbose log
        /// lines.
        /// </summary>
        protected string _receivedXml;

        #endregion

        public abstract void Enter(IDataExchangeMgr exchangeMgr);

        protected DMtoMeterConnectorContext ConnectorContext { get; set; }

        public BaseState(DMtoMeterConnectorContext context)
        {
            ConnectorContext = context;
        }

        /// <summary>
        /// Returns null if the socket is already disconnected. Otherwise it blocks, decoding each
        /// chunk as UTF-8 and appending it, until the seven characters after the first '&lt;' equal
        /// the seven before the final '&gt;'. For '&lt;ACK.R01&gt;...&lt;/ACK.R01&gt;' both ends
        /// give 'ACK.R01'.
        /// </summary>
        protected virtual string _ReceiveMsg()
        {
            Socket winSocket = ConnectorContext.Socket;

            if (!winSocket.Connected) return null;

            // Large receive buffer so that messages over 1000 bytes are not
            // chunked at the initial receive.
            int iMaxBufferSize = 1000000;
            byte[] _receiveBuff = new byte[iMaxBufferSize];
            winSocket.ReceiveBufferSize = iMaxBufferSize;
            string strAll = string.Empty;

            while (true)
            {
                int iRecLen = 0;
                bool received = false;


                try
                {
                    iRecLen = winSocket.Receive(_receiveBuff);
                    received = true;
                    strAll += Encoding.UTF8.GetString(_receiveBuff, 0, iRecLen);
                }
                catch (Exception receiveEx)
                {
                    // While the socket still reports connected, the exception is swallowed and
                    // reading resumes with the text gathered so far; once it is disconnected, the
                    // exception is rethrown.
                    receiveEx.ToString();
                    // Suppress exception while the connection is still open.
                    if (!winSocket.Connected) throw;
                }

                // Raised as a SocketException so that _Execute takes its socket branch and logs
                // the timeout text.
                if (received && iRecLen == 0)
                {
                    // The peer closed the connection before the message was complete.
                    throw new SocketException((int)SocketError.ConnectionReset);
                }


                // antler XML message may be sent in several packs of bytes, so have to
                // check if the message was completely received
                int closingTagNameStart = strAll.Length - 8;

                // Fewer than eight characters cannot hold a seven-character name plus '>', and
                // this check also keeps both Substring calls in range.
                if (closingTagNameStart < 0)
                {
                    // poct1 message incomplete
                    continue;
                }

                // The match holds only when the root name is exactly seven characters and nothing,
                // not even whitespace, follows the closing '>'; otherwise reading continues.
                string openingTagName = strAll.Substring(1, 7);

                string closingTagName = strAll.Substring(closingTagNameStart, 7);

                if (openingTagName == closingTagName) break;
            }

            return strAll;
        }

        protected void _SendMsg(string text)
        {
            Socket winSocket = ConnectorContext.Socket;
            if (!winSocket.Connected) return;

            // Remove surrounding white space from text
            byte[] data = Encoding.UTF8.GetBytes(text.Trim());

            // Turning off Nagle's algorithm sends the small message at once instead of holding it
            // to merge with later data.
            winSocket.NoDelay = true;

            winSocket.Send(data);
        }

        protected virtual bool _IsSupported()
        {
            return true;
        }


        #region [Methods = POCT1]

        /// <summary>
        /// ResponsedMessageID echoes the received message's ID, while MessageID takes the next
        /// value of the shared counter, so every reply advances the sequence.
        /// </summary>
        protected void _SendAck(string responseMessageID)
        {
            AcknowledgeDTO xmlPack = new AcknowledgeDTO();
            xmlPack.ResponsedMessageID = responseMessageID;
            xmlPack.IsAccepted = true;
            xmlPack.MessageID = ConnectorContext.GetNextMessageID().ToString();
            _SendMsg(POCT1Translator.AcknowledgeToXml(xmlPack));
            _Log(POCT1MessageDefinitions.ACK_MESSAGE_NAME, _msgAckSent);
        }

        protected void _SendNAck(string responseMessageID, string errorNote, ErrorDetailCode errorDetailCode)
        {
            AcknowledgeDTO xmlPack = new AcknowledgeDTO();
            xmlPack.ResponsedMessageID = responseMessageID;
            xmlPack.MessageID = ConnectorContext.GetNextMessageID().ToString();
            xmlPack.IsAccepted = false;
            xmlPack.Note = errorNote;
            // The NAK carries errorDetailCode as its numeric value, and the log line shows the
            // same number.
            xmlPack.ErrorDetail = ((int)errorDetailCode).ToString();
            _SendMsg(POCT1Translator.AcknowledgeToXml(xmlPack));
            _Log(POCT1MessageDefinitions.ACK_MESSAGE_NAME, string.Format(_msgNakSent, (int)errorDetailCode));
        }

        /// <summary>
        /// Only the reason code goes into the log line; the description travels in the message's
        /// Note.
        /// </summary>
        protected void _SendTerminate(string reasonCode, string reasonDescription)
        {
            TerminateDTO xmlPack = new TerminateDTO();
            xmlPack.MessageID = ConnectorContext.GetNextMessageID().ToString();
            xmlPack.Reason = reasonCode;
            xmlPack.Note = reasonDescription;
            _SendMsg(POCT1Translator.TerminateToXml(xmlPack));
            _Log(POCT1MessageDefinitions.TERMINATION_MESSAGE_NAME, string.Format(_msgTerminateSent, reasonCode));
        }

        #endregion // Methods = POCT1


        #region [Methods] -> Text

        /// <summary>
        /// Prefixes msg with a nine-character word: 'State' for OP_LST, PT_LST and RDL, and
        /// otherwise 'Error' or 'Success' according to hasError. hasError alone chooses LogError
        /// over LogContent, so a topic-coded error still goes to LogError while marked 'State'.
        /// </summary>
        protected void _Log(string messageType, string msg, bool hasError = false)
        {
            string DeviceSN = String.Empty;
            if (ConnectorContext.DeviceContext != null)
            {
                DeviceSN = ConnectorContext.DeviceContext.Device.SerialID;
            }
            string log = String.Empty;
            if (messageType == _opLstTopicCode || messageType == _ptLstTopicCode || messageType == _rglLstTopicCode)
            {
                log += "State    ";
            }
            else
            {
                if (hasError)
                {
                    log += "Error    ";
                }
                else
                {
                    log += "Success  ";
                }
            }
            log += msg;

            if (hasError)
            {
                ConnectorContext.ConnectorLogger.LogError(log, messageType);
            }
            else
            {
                ConnectorContext.ConnectorLogger.LogContent(log, messageType);
            }
        }


        #region - _Execute() -

        /// <summary>
        /// Runs a state body and logs any exception before rethrowing it, so the caller still sees
        /// every failure. The two specific catch clauses must stay ahead of the general one,
        /// because C# rejects catch clauses that can never be reached.
        /// </summary>
        protected void _Execute(Action action)
        {
            try
            {
                action();
            }
            catch (TerminateException tmEx)
            {
                // tmEx.Message is the text built by _ThrowTerminateException; for example, Reason
                // 'R' with Note 'busy' logs '... terminated by analyzer. R;busy'.
                string message = string.Format(_msgTerminatedByAnalyzer, tmEx.Message);
                this._Log(_UnknownMessageType, message, true);
                // Raise up to connector state manager.
                throw tmEx;
            }
            catch (SocketException sschbEx)
            {
                // socket error
                _Log(_UnknownMessageType, _msgTimedout, true);
                // Raise up to connector state manager.
                throw sschbEx;
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} {1} {2} {3}",
                    "Exception:",
                    ex.Message,
                    ex.InnerException != null ? ex.InnerException.Message : string.Empty,
                    ex.StackTrace.ToString());
                _Log(_UnknownMessageType, message, true);

                // Raise up to connector state manager.
                throw ex;
            }
        }
        #endregion // - _Execute() -

        /// <summary>
        /// Don't add comma in the last item.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="totalEntries"></param>
        /// <returns>Format message that include new line and ","</returns>
        protected string _FormatVerboseLogMessage(int index, int totalEntries)
        {
            // Separator for the entry at index: ', ' while index is below totalEntries, plus a
            // line break and six-space indent when index is a multiple of ten, and '' otherwise.
            // With 25 entries, index 3 gives ', ', index 10 adds the break, and index 25 gives ''.
            string result = String.Empty;

            if (index < totalEntries)
            {
                result = ", ";
                if (index % _maxEntriesPerLine == 0)
                {
                    result += _msgNewLineIndent;
                }
            }

            return result;
        }


        /// <summary>
        /// Throw a terminate exception.
        /// </summary>
        /// <param name="terminateDTO"></param>
        protected void _ThrowTerminateException(TerminateDTO terminateDTO)
        {
            // Always throws. The message is Reason, then ';' and Note when Note is not empty, so
            // Reason 'R' with Note 'busy' gives 'R;busy' and an empty Note gives 'R'.
            string message = terminateDTO.Reason;
            if (!string.IsNullOrEmpty(terminateDTO.Note))
            {
                message += ";" + terminateDTO.Note;
            }
            throw new TerminateException(message);
        }
        #endregion // [Methods] -> Text
    }
}
