using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Terminate state sends out the terminate message, waits for the 
    /// acknowledgment from the device and then closes the connection.
    /// </summary>
    public class TerminateState : BaseState
    {
        #region Private Variables

        // Used for input messages          
        private const string _msgTerminateAck = "Acknowledgment ({0}) received to terminate.";

        /// <summary>
        /// Whether the termination is caused by an error. 
        /// </summary>
        private bool _hasError = false;
        private string _reason = string.Empty;
        private string _note = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Error terminations use the abnormal reason and log as an error.
        /// </summary>
        public TerminateState(DMtoDFConnectorContext context, bool hasError, string note = "") : base(context)
        {
            _hasError = hasError;
            _reason = hasError ? _abnormalTermination : _normalTermination;
            _note = note;
        }
        public TerminateState(DMtoDFConnectorContext context) : base(context)
        {
            // _hasError stays false and the note stays empty.
            _reason = _normalTermination; // Normal 
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Override this method to add your logic. 
        /// DON'T call _executeTask within this method.
        /// </summary>
        public override void Enter()
        {
            // Step 1: Assemble the terminate message 
            TerminateDTO terminateDTO = new TerminateDTO();
            // This sends END, waits for one reply, then closes the socket whatever the reply is.
            terminateDTO.MessageID = ConnectorContext.GetNextMessageID().ToString();
            terminateDTO.Reason = _reason;
            terminateDTO.Note = _note;

            _SendMsg(POCT1Translator.TerminateToXml(terminateDTO));

            // Log MessageType_MessageID DM->Device 
            string logMsg = string.Format(_msgTerminateSent, _reason);
            _Log("END.R01", logMsg, _hasError);

            // Step 2: receive the ack response
            string inMsg = _ReceiveMsg();           

            // Parse message to XML type
            var errDesc = string.Empty;
            var errCode = DMLMessage.ErrorDetailCode.NoError;
            
            var receivedMsgObject = POCT1Translator.ParseMessage(inMsg, ConnectorContext.ConnectorLogger, ref errDesc, ref errCode);            

            // A reply other than an acknowledgement is ignored. The socket is closed anyway.
            if (receivedMsgObject is AcknowledgeDTO)
            {
                var ackDTO = (AcknowledgeDTO)receivedMsgObject;
                string ack = ackDTO.IsAccepted ? "AA" : "AE";

                // Log MessageType_MessageID Device->DM 
                _Log("ACK.R01", 
                    string.Format(_msgTerminateAck,ack));
            }         

            // Close the socket so that client aborting connection will immediately release the port.
            ConnectorContext.Socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
            // The socket is shut down in both directions before Close, so pending traffic ends and
            // the port is released.
            ConnectorContext.Socket.Close();
        }

        #endregion
    }
}
