using System.Net.Sockets;
using System.Text;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class StateObject
    {
        /// <summary>
        /// Bytes per socket read; longer messages arrive over several reads.
        /// </summary>
        public const int BufferSize = 1024;	// Size of buffer

        public Socket Socket
        { get; set; }

        public byte[] Buffer = new byte[BufferSize]; // Receive buffer

        /// <summary>
        /// Collects decoded text across reads until the state machine takes it and clears it.
        /// </summary>
        public StringBuilder StringBuilder = new StringBuilder();	// Received data string
    }
}
