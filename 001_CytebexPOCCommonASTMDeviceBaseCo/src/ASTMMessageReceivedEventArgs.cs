using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Astm Message Received Event Args
    /// </summary>
    public class ASTMMessageReceivedEventArgs:EventArgs
    {
        /// <summary>
        /// Received Message 
        /// </summary>
        public List<string> ReceivedMessage { get; set; }
        /// <summary>
        /// Status
        /// </summary>
        public bool Status{ get; set; }

        /// <summary>
        /// ASTM message received evente args
        /// </summary>
        /// <param name="receivedMessage"></param>
        /// <param name="status"></param>
        public ASTMMessageReceivedEventArgs(List<string> receivedMessage,bool status)
        {
            // The list is stored without a copy, so later changes by the sender show through this
            // property.
            this.ReceivedMessage = receivedMessage;
            // Status is passed through unchanged; this class gives it no fixed meaning.
            this.Status = status;
        }
    }
}
