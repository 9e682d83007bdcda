using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Message Sent State
    /// </summary>
    public class OutgoingMessageSentEventArgs:EventArgs
    {
        /// <summary>
        /// Send Status
        /// </summary>
        public ASTMSendStatus SendStatus { get; set; }

        /// <summary>
        /// Outgoing Message Sent Event ARgs
        /// </summary>
        /// <param name="sendStatus"></param>
        public OutgoingMessageSentEventArgs(ASTMSendStatus sendStatus)
        {
            // The outcome of one send exchange, set once when the state machine reaches idle.
            this.SendStatus = sendStatus;
        }
    }
}
