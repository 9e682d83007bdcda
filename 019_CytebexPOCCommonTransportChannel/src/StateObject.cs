using System.Net.Sockets;
using System.Text;

namespace Cytebex.POC.Common.TransportChannels {
	// State object for reading client data asynchronously
	public class StateObject
	{
		// Receive buffer.
		public const int BufferSize = 65000;
		/// <summary>
		/// One receive buffer per state object, 65000 bytes.
		/// </summary>
		public byte[] Buffer = new byte[BufferSize];
		// Received data string.
		public StringBuilder StringBuilder = new StringBuilder();
		// Client socket.
		public Socket Socket;
	}
	/// <summary>
	/// Holds one received buffer together with the socket it came from.
	/// </summary>
	public class ReceiveArgs
	{
		public byte[] Buffer { get; set; }
		public Socket Socket { get; set; }
	}
}
