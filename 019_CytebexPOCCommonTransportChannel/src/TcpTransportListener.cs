/*
 * Accepts inbound IPv4 TCP connections on a port on a dedicated background thread. Initialize sets
 * the port, StartListening starts the thread, and the thread binds, listens and posts one
 * BeginAccept at a time, blocking on _allDone until the accept callback signals it. Each accepted
 * socket is handed to RemoteConnectionAccepted with the peer's IP text. StopListening closes the
 * socket, sets both events to release the thread, and joins or aborts it so StartListening can run
 * again.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels
{
    /// <summary>
    /// The class implements TCP transport listening behaviors. 
    /// </summary>
    public class TcpTransportListener : IDisposable
    {
        /// <summary>
        /// Checked between accepts; reset on start and after a stop so the listener can restart.
        /// </summary>
        private readonly ManualResetEvent _stopThreadEvent = new ManualResetEvent(false);
        /// <summary>
        /// Gates the loop to one outstanding accept; set by the accept callback or by
        /// StopListening.
        /// </summary>
        private ManualResetEvent _allDone = new ManualResetEvent(false);
        /// <summary>
        /// Null when stopped; it is not cleared if the thread exits on its own after an exception.
        /// </summary>
        private Thread _listenerThread;
        private Socket _listenSocket;
        private int _listeningPort;
        private TransportStatusMessageDO _transportStatusUpdate;

        public event Action<TransportStatusMessageDO> OnStatusChanged;
        /// <summary>
        /// Receives the peer IP without its port, plus the accepted socket.
        /// </summary>
        public event Action<string, Socket> RemoteConnectionAccepted;

        /// <summary>
        /// This method will initialize the listener with the given listening port
        /// </summary>
        /// <param name="listeningPort">the port to listen on</param>
        public void Initialize(int listeningPort)
        {
            // Must run before StartListening, because the thread reads the port when it binds.
            _listeningPort = listeningPort;
            _transportStatusUpdate = new TransportStatusMessageDO();
        }

        /// <summary>
        /// This method will uninitialize the listener
        /// </summary>
        public void UnInitialize()
        {
            StopListening();
        }

        /// <summary>
        /// This method starts listening using a background thread
        /// </summary>
        public void StartListening()
        {
            TraceLog.LogInfo("TcpTransportListener", "TcpTransportListener: Start listening on port:" + _listeningPort);
            _stopThreadEvent.Reset();

            // A second call while a thread exists only resets the stop event.
            if (_listenerThread == null)
            {
                _listenerThread = new Thread(_ListeningThreadProc)
                                      {
                                          IsBackground = true,
                                          Name = "Transport Listener"
                                      };
                _listenerThread.IsBackground = true;
                _listenerThread.Start();
            }
        }
        
        /// <summary>
        /// This method stops the listener.
        /// </summary>
        public void StopListening()
        {
            TraceLog.LogInfo("TcpTransportListener", "TcpTransportListener: Stop listening.");

            // Nulling the field first makes a late accept callback skip EndAccept.
            if (_listenSocket != null)
            {
                _listenSocket.Close();
                _listenSocket = null;
            }

            _stopThreadEvent.Set();
            // Both are set so a thread blocked in _allDone.WaitOne wakes up and then sees the stop
            // flag.
            _allDone.Set();

            if (_listenerThread != null)
            {
                // Waits up to 4000 ms for the thread to leave its loop before aborting it.
                if (!_listenerThread.Join(4000))
                {
                    _listenerThread.Abort();
                }

                _stopThreadEvent.Reset();
                _listenerThread = null;
            }
        }

        /// <summary>
        /// This method implements dispose pattern
        /// </summary>
        public void Dispose()
        {
            // Does not join the listener thread or release _allDone; StopListening does the
            // joining.
            if (_listenSocket != null)
            {
                _listenSocket.Close();
                _listenSocket = null;
            }

            if (_stopThreadEvent != null)
            {
                _stopThreadEvent.Dispose();
            }
        }

        /// <summary>
        /// This is the listening thread proc
        /// </summary>
        /// <param name="state">not used here</param>
        private void _ListeningThreadProc(object state)
        {
            try
            {
                var localEndPoint = new IPEndPoint(IPAddress.Any, _listeningPort);
                _listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _listenSocket.UseOnlyOverlappedIO = true;
                _listenSocket.Bind(localEndPoint);

                // Queues up to 100 pending connections.
                _listenSocket.Listen(100);
                while (!_stopThreadEvent.WaitOne(1))
                {
                    // Reset before posting the accept so the wait below blocks until this accept's
                    // callback runs.
                    _allDone.Reset();

                    TraceLog.LogInfo("TcpTransportListener", "TcpTransportListener: Waiting for remote connection ...");

                    _listenSocket.BeginAccept(_AcceptCallback, _listenSocket);

                    _allDone.WaitOne();
                }
            }
            catch (Exception ex)
            {
                // A bind failure or a closed socket ends the thread here; StartListening is not
                // told, and _listenerThread stays set until StopListening.
                TraceLog.LogException("TcpTransportListener", ex);
            }
        }

        /// <summary>
        /// This method does the actual accepting call
        /// </summary>
        /// <param name="ar">state object</param>
        private void _AcceptCallback(IAsyncResult ar)
        {
            // Signalled first so the thread posts the next accept even when this one fails.
            _allDone.Set();

            try
            {
                var listenerSocket = (Socket)ar.AsyncState;

                if (_listenSocket != null && listenerSocket != null && _listenerThread != null)
                {
                    var handler = listenerSocket.EndAccept(ar);
                    string endpointString = handler.RemoteEndPoint.ToString();
                    string endpointIp = string.Empty;
                    endpointIp = endpointString.Substring(0, endpointString.IndexOf(":"));

                    if (RemoteConnectionAccepted != null)
                    {
                        TraceLog.LogInfo("TcpTransportListener", string.Format("=== Client Connection Accepted: {0}", endpointString));
                        RemoteConnectionAccepted(endpointIp, handler);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                // ObjectDisposedException derives from InvalidOperationException, so an accept on
                // a closed socket is logged here.
                TraceLog.LogInfo("TcpTransportListener", string.Format("TcpTransportListener:_AcceptCallback exception: {0}.", ex.Message));
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("TcpTransportListener", string.Format("Exception {0} in TcpTransportListener:_AcceptCallback.", ex.Message));
            }
        }

        /// <summary>
        /// This method notifies the status update
        /// </summary>
        private void UpdateStatus()
        {
            // Passes the shared status object created in Initialize.
            if (OnStatusChanged != null)
            {
                OnStatusChanged(_transportStatusUpdate);
            }
        }
    }
}
