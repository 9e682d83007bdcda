/*
 * A singleton TCP server that accepts device connections on a port and hands each accepted socket
 * to a DeviceToDMConnector running on its own long-running task. Initialize blocks in an accept
 * loop, so Uninitialize has to be called from another thread. Uninitialize sets the exit event
 * and, through _Abort, raises AbortEvent to every connector still subscribed, then closes the
 * listener. _mre links the loop with _AcceptCallback so only one BeginAccept is pending at a time,
 * and _connectionCount numbers connections across all tasks.
 */
using System;
using System.IO;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.Utilities.Logger;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public sealed class ASTMConnectivityMgr : IDisposable
    {
        #region Fields

        private static readonly ASTMConnectivityMgr _instance = new ASTMConnectivityMgr();

        private Socket _listener;
        /// <summary>
        /// Shared by all handler tasks and changed only with Interlocked.Increment, so each
        /// connection gets a distinct number starting at 1.
        /// </summary>
        private static int _connectionCount = 0;
        /// <summary>
        /// Signalled by _AcceptCallback once an accept finishes or fails, which lets the loop in
        /// _CreateListener post the next BeginAccept.
        /// </summary>
        private ManualResetEvent _mre = new ManualResetEvent(false);
        /// <summary>
        /// Once set it stays set and ends the accept loop, because nothing here resets it.
        /// </summary>
        private ManualResetEvent _exitEvent = new ManualResetEvent(false);

        private const string SubscriberName = "ASTMConnectivityService";
        private static CommClient _commClient = null;

        #endregion

        #region Constructor

        private ASTMConnectivityMgr()
        {
        }

        #endregion

        #region Properties

        public static ASTMConnectivityMgr Instance
        {
            get { return _instance; }
        }

        #endregion

        #region Events

        public delegate void EventHandler(object sender, ASTMConnectivityEventArgs e);

        // Define a corresponding event based on the above delegate. 
        public event EventHandler AbortEvent;
        #endregion

        #region Destructor
        ~ASTMConnectivityMgr()
        {
            Dispose();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does not return while the server runs, because _CreateListener loops until Uninitialize
        /// sets the exit event.
        /// </summary>
        public void Initialize(int listeningPort)
        {
            try
            {
                _commClient = new CommClient(SubscriberName);
                _CreateListener(listeningPort);
            }
            catch (Exception ex)
            {
                string trace = ex.ToString();
                // Logs at most the first 500 characters of the exception, its message (e.g. a port already in use) first.
                DMLoggerSingleton.Instance.LogError(trace.Substring(0, Math.Min(500, trace.Length)), DateTime.Now);
            }
        }

        public void Uninitialize()
        {
            _exitEvent.Set();

            _Abort();

            DMLoggerSingleton.Instance.LogContent("Server Stopped.", DateTime.Now);
        }

        private void _Abort()
        {
            // Runs on a pool task, so the caller returns without waiting for the subscribers'
            // Abort handlers.
            Task.Factory.StartNew(() => 
            {
                if (AbortEvent != null)
                {
                    AbortEvent(new object(), new ASTMConnectivityEventArgs("Abort"));
                }

                // Closing the listener completes the pending BeginAccept. EndAccept then throws,
                // the catch in _AcceptCallback sets _mre, and the loop sees the exit event and
                // returns.
                _listener.Close();
            });
        }

        private void _AcceptCallback(IAsyncResult ar)
        {
            Socket listener;
            try
            {
                listener = (Socket)ar.AsyncState;
                Socket handler = listener.EndAccept(ar);
                Console.WriteLine("Client connected.");
                DMLoggerSingleton.Instance.LogContent("Client connected.", DateTime.Now);
                Console.WriteLine();

                Task.Factory.StartNew(
                    () =>
                    {
                        // Incremented as each task starts, so when several clients connect, the
                        // numbers follow the order in which their tasks started.
                        int TransID = Interlocked.Increment(ref _connectionCount);
                        DateTime STime = DateTime.Now;

                        DeviceToDMConnector dtoConn = new DeviceToDMConnector(handler);

                        // Subscribed so that an Uninitialize during ExchangeData reaches this
                        // connector. The later -= works with a fresh delegate because delegates
                        // compare equal by target and method.
                        AbortEvent += new EventHandler(dtoConn.Abort);

                        try
                        {
                            dtoConn.ExchangeData(); 
                        }
                        catch
                        {
                            // On failure the subscription is removed and the socket closed before
                            // the exception leaves the task.
                            AbortEvent -= new EventHandler(dtoConn.Abort);
                            handler.Close();
                            throw;
                        }

                        DateTime ETime = DateTime.Now;

                        AbortEvent -= new EventHandler(dtoConn.Abort);

                        // Minutes and Seconds are components of the span, so a 75-second exchange
                        // logs 1 minutes 15 seconds.
                        TimeSpan ts = ETime - STime;
                        string msg = string.Format("Completed Threads: {0}, Time took to complete this thread: {1} minutes {2} seconds.", TransID.ToString(), ts.Minutes, ts.Seconds);
                        Console.WriteLine(msg);
                        DMLoggerSingleton.Instance.LogContent(msg, DateTime.Now);

                        handler.Close();
                    },
                    CancellationToken.None,
                    TaskCreationOptions.LongRunning,
                    TaskScheduler.Default);

                // Set as soon as the handler task is queued, so the next accept is posted without
                // waiting for this exchange to finish.
                _mre.Set();
            }
            catch (Exception ex)
            {
                DMLoggerSingleton.Instance.LogError(ex.Message, DateTime.Now);
                _mre.Set();
            }
        }

        private void _CreateListener(int listeningPort)
        {
            Console.WriteLine("Server started.");

            _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, listeningPort);
            _listener.Bind(ep);
            _listener.Listen(100000);
            // The 1 ms wait only checks the exit event between accepts. While _mre.WaitOne blocks,
            // an exit is noticed only after the pending accept completes.
            while (!_exitEvent.WaitOne(1))
            {
                _mre.Reset();
                Console.WriteLine("Server is wating for a connection...");
                DMLoggerSingleton.Instance.LogContent("Server is wating for a connection...", DateTime.Now);
                _listener.BeginAccept(new AsyncCallback(_AcceptCallback), _listener);
                _mre.WaitOne();
            }
        }

        public void Dispose()
        {
            if (_mre != null)
                _mre.Dispose();

            if (_exitEvent != null)
                _exitEvent.Dispose();

            if (_listener != null)
                _listener.Dispose();
        }

        #endregion
    }
}
