/*
 * Receives TCP data asynchronously and reports each chunk to subscribers. SetRemoteSocket posts
 * the first BeginReceive, and each ReadCallback posts the next one, so only one receive is pending
 * at a time. Each chunk is raised through MessageReceived as decoded text plus a raw byte copy.
 * The shared stop event and _socket field end the loop: StopDataReceiving sets one and clears the
 * other, and the next callback then returns without posting another receive. A dropped or closed
 * connection is reported once through SocketError.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Serialization;
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Cytebex.POC.Common.TransportChannels
{
    /// <summary>
    /// This class implements asynchronous TCP data receiving behaviors
    /// </summary>
    public class TcpAsyncDataReceiver : IDisposable
    {
        /// <summary>
        /// Serializes SetRemoteSocket against ReadCallback, so a callback cannot run its checks
        /// while a new socket is still being armed.
        /// </summary>
        private readonly object _locker = new object();
        /// <summary>
        /// Manual-reset, so once StopDataReceiving sets it, every later callback sees it until
        /// SetRemoteSocket resets it.
        /// </summary>
        private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);

        /// <summary>
        /// The socket used for re-arming and connection checks; null after StopDataReceiving.
        /// </summary>
        private Socket _socket;
        public event Action<string, byte[]> MessageReceived;
        public event Action<Socket> SocketError;
        private const int REMOTE_SOCKET_DISCONNECTED = 10054;
        /// <summary>
        /// This property sets the internal communication socket
        /// </summary>
        /// <param name="socket">an asyn socket</param>
        public void SetRemoteSocket(Socket socket)
        {
            // Passing the current socket again is ignored, so a second concurrent receive is never
            // posted on it.
            if (socket != null && socket != _socket)
            {
                _socket = socket;

                lock (_locker)
                {
                    StateObject state = new StateObject
                                            {
                                                Socket = _socket
                                            };
                    // Any callback from this receive blocks on _locker until this block exits, so
                    // by then the stop event below is already reset.
                    _StartAsyncDataReceiving(state);

                    // Clears a stop left by an earlier StopDataReceiving so callbacks for the new
                    // socket are processed.
                    _stopEvent.Reset();
                }
            }
        }

        /// <summary>
        /// This method stops async data receiving from the socket
        /// </summary>
        public void StopDataReceiving()
        {
            TraceLog.LogInfo("TcpAsyncDataReceiver", "Async Data Receiver stops async data receiving.");

            // The socket is not closed here; the pending receive still completes, and its callback
            // returns at the stop check without raising any event.
            _stopEvent.Set();
            _socket = null;
        }

        /// <summary>
        /// Relase resources
        /// </summary>
        public void Dispose()
        {
            // Only the stop event is released; the socket belongs to the caller.
            if (_stopEvent != null)
            {
                _stopEvent.Dispose();
            }
        }

        /// <summary>
        /// This is the async receive callback
        /// </summary>
        /// <param name="ar"></param>
        public void ReadCallback(IAsyncResult ar)
        {
            var isError = false;

            try
            {
                lock (_locker)
                {
                    // A one-millisecond check of the stop flag; returning here leaves isError
                    // false, so stopping never raises SocketError.
                    if (_stopEvent.WaitOne(1))
                    {
                        return;
                    }

                    var state = (StateObject)ar.AsyncState;
                    var socket = state.Socket;
                    // After StopDataReceiving nulls _socket, the callback does nothing and the
                    // receive loop ends silently.
                    if (_socket != null)
                    {
                        if (!_socket.Connected)
                        {
                            isError = true;
                        }

                        if (!isError)
                        {
                            // Ends the receive on the socket captured in the state, while
                            // re-arming below uses _socket.
                            var bytesReceived = socket.EndReceive(ar);
                            if (bytesReceived > 0)
                            {
                                var xmlString = Encoding.UTF8.GetString(state.Buffer, 0, bytesReceived);
                                // Chunks of zero bytes only are skipped but the receive is still
                                // re-armed; a UTF-16 chunk may begin with a character's zero byte.
                                if (Array.FindIndex(state.Buffer, 0, bytesReceived, b => b != 0) >= 0)
                                {
                                    // A copy is needed because state.Buffer is reused by the
                                    // receive posted just below; for 5 bytes received, handlers
                                    // get exactly those 5 bytes.
                                    var dataArray = new byte[bytesReceived];
                                    Array.Copy(state.Buffer, dataArray, dataArray.Length);
                                    xmlString = StringUtil.CleanString(xmlString);
                                    _FireMessageReceivedEvent(xmlString, dataArray);
                                }

                                // Re-armed only after handlers return, so they run under _locker
                                // and must not call SetRemoteSocket from another thread and wait
                                // on it.
                                _StartAsyncDataReceiving(state);
                            }
                            else
                            {
                                /////////////////////////////////////////////////////////////////
                                // Check for disconnect (graceful shutdown). 
                                /////////////////////////////////////////////////////////////////
                                if (_socket.Available == 0)
                                {
                                    TraceLog.LogInfo("TcpAsyncDataReceiver", "Socket notice: Async Data Receiver socket is no longer available to read.");
                                    // Zero bytes with nothing pending means the peer shut down,
                                    // which is reported as an error; if data is still pending,
                                    // neither an error is reported nor a new receive posted.
                                    isError = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (SocketException ex)
            {
                isError = true;
                // The connection-reset code is only logged differently; both branches report the
                // error.
                if (ex.ErrorCode == REMOTE_SOCKET_DISCONNECTED)
                {
                    TraceLog.LogInfo("TcpAsyncDataReceiver", "Async Data Receiver Remote Disconnected: ReadCallback.");
                }
                else
                {
                    TraceLog.LogInfo("TcpAsyncDataReceiver", string.Format("Unknown Socket Exception error code{0} in TcpAsynDataReceiver ReadCallback.", ex.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                isError = true;
                TraceLog.LogInfo("TcpAsyncDataReceiver", string.Format("Async Data Receiver Exception: {0} in TcpAsynDataReceiver ReadCallback.", ex.Message));
            }
            finally
            {
                // Runs after the lock block has exited, so SocketError handlers are not called
                // while _locker is held.
                if (isError)
                {
                    _FireSocketErrorEvent();
                }
            }
        }

        /// <summary>
        /// Fire message receiving event
        /// </summary>
        /// <param name="xmlMessage">received message</param>
        /// <param name="dataArray">message data pay load</param>
        private void _FireMessageReceivedEvent(string xmlMessage, byte[] dataArray)
        {
            if (MessageReceived != null)
            {
                MessageReceived(xmlMessage, dataArray);
            }
        }

        /// <summary>
        /// Fire socket error event
        /// </summary>
        private void _FireSocketErrorEvent()
        {
            if (SocketError != null)
            {
                // Handlers may receive null if StopDataReceiving ran concurrently.
                SocketError(_socket);
            }
        }

        /// <summary>
        /// Start the async receiving call
        /// </summary>
        /// <param name="state">the communication state</param>
        private void _StartAsyncDataReceiving(StateObject state)
        {
            // If the socket is already disconnected, no receive is posted and no error is raised
            // from here.
            if (_socket.Connected)
            {
                // Requests up to 65000 bytes, so the state buffer must be at least that long or
                // BeginReceive throws.
                _socket.BeginReceive(state.Buffer, 0, 65000, 0, new AsyncCallback(ReadCallback), state);
            }
        }
    }
}
