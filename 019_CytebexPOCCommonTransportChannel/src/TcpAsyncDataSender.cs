using Cytebex.POC.Framework;
using System;
using System.Net.Sockets;

namespace Cytebex.POC.Common.TransportChannels
{
    /// <summary>
    /// This class implements asynchronous TCP data sending behavior
    /// </summary>
    public class TcpAsyncDataSender
    {
        private Socket _socket;

        public event Action<Socket> SendCompleted;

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
        /// <param name="message">message</param>
        /// <param name="notifyCompletion">a flag indicating whether notifying sending completion</param>

        public void Send(byte[] message, bool notifyCompletion)
        {
            if (_socket != null)
            {
                if (notifyCompletion)
                {
                    // The state carries the socket, so completion is reported for the socket used
                    // by this send even if SetRemoteSocket is called meanwhile.
                    _socket.BeginSend(message, 0, message.Length, 0, _ProcessSendCompleted, new StateObject() { Buffer = message, Socket = _socket });
                }
                else
                {
                    // Without a callback EndSend is never called, so errors from this send are
                    // never observed.
                    _socket.BeginSend(message, 0, message.Length, 0, null, null);
                }
            }
        }

        /// <summary>
        /// This method notifies the given class if the send operation completes
        /// </summary>
        /// <param name="ar"></param>
        private void _ProcessSendCompleted(IAsyncResult ar)
        {
            var stateObj = ar.AsyncState as StateObject;

            if (stateObj != null)
            {
                try
                {
                    // A failed send is only logged; SendCompleted is still raised, so subscribers
                    // cannot tell success from failure.
                    stateObj.Socket.EndSend(ar);
                }
                catch (Exception ex)
                {
                    TraceLog.LogInfo("TcpAsyncDataSender", "_ProcessSendCompleted Socket exception: " + ex.Message);
                }

                if (SendCompleted != null)
                {
                    SendCompleted(stateObj.Socket);
                }
            }
        }
    }
}
