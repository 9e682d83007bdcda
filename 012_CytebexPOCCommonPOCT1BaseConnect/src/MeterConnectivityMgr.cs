/*
 * Process-wide TCP listener for meter sessions, reached through one eagerly created instance.
 * Initialize creates the event subscription client and then blocks in an accept loop that posts
 * one BeginAccept at a time and waits on _mre until the callback signals. Each accepted socket
 * runs a DMtoMeterConnector on its own long-running task, subscribed to AbortEvent for its
 * lifetime. Uninitialize sets the exit event and, on a task, raises AbortEvent and closes the
 * listener, which wakes the loop so it can exit.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using Cytebex.POC.Common.Utilities.Logger;
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;

    public class MeterConnectivityMgr
    {
        #region Local Data
        /// <summary>
        /// Module name handed to CommClient for event subscription.
        /// </summary>
        private const string SubscriberName = "DragonflyConnectivityService";

        // Data
        private Socket _listener;
        /// <summary>
        /// Reset before each accept and set by the callback on success or failure, so at most one
        /// accept is pending.
        /// </summary>
        private ManualResetEvent _mre = new ManualResetEvent(false);
        private ManualResetEvent _exitEvent = new ManualResetEvent(false);

        private static readonly MeterConnectivityMgr _instance = new MeterConnectivityMgr();

        /// <summary>
        /// Connection Count use Interlocked.Increment
        /// </summary>
        private static int _connectionCount = 0;
        private static DateTime _globalStartTime = DateTime.Now;
        private static CommClient _commClient = null;
        #endregion

        #region Constructor
        private MeterConnectivityMgr()
        {

        }
        #endregion

        #region Public properties
        public static MeterConnectivityMgr Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion

        #region Public Methods

        public delegate void EventHandler(object sender, DragonflyConnectivityEventArgs e);

        /// <summary>
        /// Raised from _Abort; each running connector adds its Abort here and removes it when its
        /// session ends.
        /// </summary>
        public event EventHandler AbortEvent;

        /// <summary>
        /// Blocks the calling thread inside the accept loop until Uninitialize is called; a startup
        /// failure is only logged, using at most 500 characters of the exception, its message first.
        /// </summary>
        public void Initialize(int listeningPort)
        {
            try
            {
                // Subscription retries run on a background task inside CommClient, so this call
                // goes on to the listener.
                _commClient = new CommClient(SubscriberName);
                _CreateListener(listeningPort);
            }
            catch (Exception ex)
            {
                string error = ex.ToString();
                DMLoggerSingleton.Instance.LogError(error.Substring(0, Math.Min(error.Length, 500)), DateTime.Now);
            }
        }

        public void Uninitialize()
        {
            // The exit flag is set before the listener closes, so when the pending accept fails
            // and the loop wakes, it sees the flag and stops.
            _exitEvent.Set();
            _Abort();
            DMLoggerSingleton.Instance.LogContent("Server Stopped.", DateTime.Now);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// terminate all current sub threads' state machines and close the socket. 
        /// </summary>
        private void _Abort()
        {
            // Runs on a task so Uninitialize returns without waiting for the abort handlers.
            Task.Factory.StartNew(() =>
            {
                if (AbortEvent != null)
                {
                    AbortEvent(new object(), new DragonflyConnectivityEventArgs("Abort"));
                }

                // Closing completes the pending BeginAccept; EndAccept then throws and the catch
                // in the callback sets _mre.
                _listener.Close();
            });
        }

        private void _AcceptCallback(IAsyncResult ar)
        {

            try
            {
                Socket s = (Socket)ar.AsyncState;
                Socket socket = s.EndAccept(ar);


                Console.WriteLine("Client connected.");
                DMLoggerSingleton.Instance.LogContent("Client connected.", DateTime.Now);
                Console.WriteLine();

                Task.Factory.StartNew(() =>
                {
                    // The counter is never decreased, so the logged number is the running total of
                    // sessions: the third connection logs 3.
                    int connectionCounter = Interlocked.Increment(ref _connectionCount);
                    if (_connectionCount == 1)
                    {
                        _globalStartTime = System.DateTime.Now;
                    }

                    DateTime startTime = System.DateTime.Now;
                    DMtoMeterConnector connector = new DMtoMeterConnector(socket);
                    // A new delegate with the same target and method removes this subscription
                    // later, since delegate equality compares both.
                    AbortEvent += new EventHandler(connector.Abort);
                    connector.ExchangeData();
                    DateTime endTime = System.DateTime.Now;
                    AbortEvent -= new EventHandler(connector.Abort);

                    string message = string.Format("Completed Threads: {0}, Time took to complete this thread: {1} seconds",
                        connectionCounter.ToString(),
                        (endTime - startTime).Seconds.ToString());

                    Console.WriteLine(message);
                    DMLoggerSingleton.Instance.LogContent(message, DateTime.Now);

                    // Runs after ExchangeData returns, releasing the accepted socket.
                    socket.Close();

                }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);

                _mre.Set();
            }
            catch (Exception ex)
            {
                // Also the path taken when the listener is closed, letting the loop recheck the
                // exit event.
                DMLoggerSingleton.Instance.LogError(ex.Message, DateTime.Now);
                _mre.Set();
            }
        }

        private void _CreateListener(int listeningPort)
        {
            _listener = new Socket(AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);

            IPEndPoint localEP = new IPEndPoint(IPAddress.Any, listeningPort);
            _listener.Bind(localEP);
            _listener.Listen(100000);

            // Polls the exit event with a 1 ms timeout between accepts.
            while (!_exitEvent.WaitOne(1, false))
            {
                _mre.Reset(); // Reset signal.

                Console.WriteLine("Server started... Waiting for a connection...");
                DMLoggerSingleton.Instance.LogContent("Server started... Waiting for a connection...", DateTime.Now);

                _listener.BeginAccept(
                    new AsyncCallback(this._AcceptCallback),
                    _listener);

                _mre.WaitOne();
            }
        }
        #endregion
    }
}
