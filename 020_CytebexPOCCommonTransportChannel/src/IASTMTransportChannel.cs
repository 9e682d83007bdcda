using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// ASTM (E1381) transport channel as the protocol connector drives it: records go out as
    /// frames, received records come back at the end of each transfer.
    /// </summary>
    public interface IASTMTransportChannel : ITransportChannel
    {
        /// <summary>
        /// Raised when a send ends: success, index of the last record sent, and the send code.
        /// </summary>
        event Action<bool, Int32, SendCode> MessageSendEvent;

        /// <summary>
        /// Raised with the records of a transfer from the host.
        /// </summary>
        event Action<List<string>> MessageReceivedEvent;

        /// <summary>
        /// Starts sending the records; false when the link is not open or busy.
        /// </summary>
        bool Send(List<string> messages);
    }
}
