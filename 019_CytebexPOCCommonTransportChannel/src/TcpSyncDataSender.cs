using Cytebex.POC.Framework;
using System.Net.Sockets;
using System.Text;

namespace Cytebex.POC.Common.TransportChannels
{
    /// <summary>
    /// This class implements synchronous TCP data sending behavior
    /// </summary>
    public class TcpSyncDataSender
    {
        private Socket _socket;

        /// <summary>
        /// This method sets the internal communication socket
        /// </summary>
        /// <param name="socket">an asyn socket</param>
        public void SetRemoteSocket(Socket socket)
        {
            _socket = socket;
        }

        /// <summary>
        /// This method sends a message out.
        /// </summary>
        /// <param name="message">a string message</param>
        public bool Send(string message)
        {
            var sent = false;

            if (_socket != null)
            {
                // Sent as raw UTF-8 bytes with no length prefix or terminator added.
                var strBytes = Encoding.UTF8.GetBytes(message);
                var bytesSent = _socket.Send(strBytes);
                sent = bytesSent == strBytes.Length;
            }

            return sent;
        }

        /// <summary>
        /// This method sends a message out.
        /// </summary>
        /// <param name="message">a byte array message</param>
        public bool Send(byte[] message)
        {
            var sent = false;

            if (_socket != null)
            {
                // A null message throws here; an empty array sends nothing and returns true.
                var bytesSent = _socket.Send(message);

                sent = bytesSent == message.Length;
            }

            return sent;
        }
    }
}
