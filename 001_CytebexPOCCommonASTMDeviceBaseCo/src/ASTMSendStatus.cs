using System.Linq;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// All send status for ASTM communication.
    /// </summary>
    public enum ASTMSendStatus
    {
        /// <summary>
        /// Sucessfully sent all message.
        /// </summary>
        Success,
        /// <summary>
        /// Time out for receiving host reply.
        /// </summary>
        TimedOut,
        /// <summary>
        /// Received NAK from the host.
        /// </summary>
        NAKReceived,
        /// <summary>
        /// Received EOT from the host
        /// </summary>
        EOTReceived,
        /// <summary>
        /// Failed to message.
        /// </summary>
        SendFailed,
    }
}
