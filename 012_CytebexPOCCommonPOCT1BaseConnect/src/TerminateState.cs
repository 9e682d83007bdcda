/*
 * Ends a meter session. Enter sends a terminate message with a normal or abnormal reason and the
 * note, logs it, reads one reply, and logs whether that reply was an accepted (AA) or refused (AE)
 * acknowledgment. The socket is then shut down in both directions and closed, whatever the reply
 * was.
 */
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class TerminateState:BaseState
    {
        #region "log message"
        const string _msgTerminateAck = "Acknowledgment ({0}) received to terminate.";
        #endregion

        private bool _hasError;
        private string _reason = string.Empty;
        private string _note = string.Empty;

        /// <summary>
        /// hasError selects the abnormal reason and makes the sent message log as an error.
        /// </summary>
        public TerminateState(DMtoMeterConnectorContext context,
                              bool hasError, string note="")
            : base(context)
        {
            _hasError = hasError;
            _reason = hasError ? _abnormalTermination : _normalTermination;
            _note = note;
        }

        /// <summary>
        /// Leaves _hasError false and the note empty, as for a normal termination.
        /// </summary>
        public TerminateState(DMtoMeterConnectorContext context):base(context)
        {
            _reason = _normalTermination;
        }


        public override void Enter(IDataExchangeMgr exchange)
        {
            TerminateDTO terminateDTO = new TerminateDTO();
            terminateDTO.MessageID = ConnectorContext.GetNextMessageID().ToString();
            terminateDTO.Reason = _reason;
            terminateDTO.Note = _note;          
            _SendMsg(POCT1Translator.TerminateToXml(terminateDTO));
            string logmsg = string.Format(_msgTerminateSent, this._reason);
            _Log("END.R01", logmsg, _hasError);      
            string xml = _ReceiveMsg();
            string errMessage=string.Empty;
            ErrorDetailCode errCode=0;
            object dto = POCT1Translator.ParseMessage(xml, ConnectorContext.ConnectorLogger, ref errMessage, ref errCode);
            if (dto is AcknowledgeDTO)
            {
                string result = ((AcknowledgeDTO)dto).IsAccepted ? "AA" : "AE";
                logmsg = string.Format(_msgTerminateAck, result);
                _Log("ACK.R01", logmsg, false);
            }

            // Runs whatever the parsed reply is, including a reply that is not an acknowledgment.
            ConnectorContext.Socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
            ConnectorContext.Socket.Close();
        }  
    }
}
