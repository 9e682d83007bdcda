using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Received Message Event Args
    /// </summary>
    public class ChannelMessageReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// channel message
        /// </summary>
        public StateObject StateObject { get; set; }

        /// <summary>
        /// Channel Message Received Event Args
        /// </summary>
        /// <param name="stateObj"></param>
        public ChannelMessageReceivedEventArgs(StateObject stateObj)
        {
            // The reference is stored as given; null is accepted.
            this.StateObject = stateObj;
        }
    }
}
