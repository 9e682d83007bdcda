using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Process-wide singleton that gates listening on the license and starts one long-running task
    /// per accepted device.
    /// </summary>
    public class DFConnectivityMgr
    {
        private const string SubscriberName = "DragonflyConnectivityService";
        
        // singleton class
        private static readonly DFConnectivityMgr _instance = new DFConnectivityMgr();

        /// <summary>
        /// Counts every connection accepted since start; it is never decremented, so it is not a
        /// count of live sessions.
        /// </summary>
        private static int _connectionCount = 0;
        private static DateTime _globalStartTime = System.DateTime.Now;

        // To be able to unsubscribe a command
        private static CommClient _commClient = null;

        private static int _listeningPort = 0;
        
        // The asynchronous socket used to listen to incoming connections.
        private Socket _listener;

        /// <summary>
        /// Starts unsignaled, so Initialize blocks until the trial license start event sets it.
        /// </summary>
        private ManualResetEvent _mreWaitingForTrialStart = new ManualResetEvent(false);

        #region Event handling methods

        public delegate void EventHandler(object sender, DragonflyConnectivityEventArgs e);

        /// <summary>
        /// Raised to abort all the concurrent sessions when this service listener stops accepting new incoming connections.
        /// </summary>
        public event EventHandler AbortEvent;

        #endregion


        #region Class methods

        private DFConnectivityMgr()
        { 
        }
        
        public static DFConnectivityMgr Instance
        {
            get { return _instance; }
        }

        // Connectivity endpoint acts like a server
        public void Initialize(int listeningPort)
        {
            try
            {

                _commClient = new CommClient(SubscriberName); 
                _listeningPort = listeningPort;

                // Register for the event
                LicenseMgr.ExpiredLicEvent += new Cytebex.POC.DM.CommonLogicMgmt.LicenseMgr.EventHandler(LicenseMgr_ExpiredLicEvent);

                // With no license the calling thread blocks here and the listener is not created
                // until a trial starts.
                if (!CommonLogicMgmt.LicenseMgr.GetInstance("ServiceCaller").Licensed()) // trial
                {
                    LicenseMgr.TrialLicStartedEvent += new Cytebex.POC.DM.CommonLogicMgmt.LicenseMgr.EventHandler(LicenseMgr_TrialLicStartedEvent);

                    DMLoggerSingleton.Instance.LogContent("No software license detected or license has expired.", DateTime.Now);
                    _mreWaitingForTrialStart.WaitOne();
                }

                DMLoggerSingleton.Instance.LogContent("License is activated.", DateTime.Now);

                _CreateListener(_listeningPort);
            }
            catch (Exception exp)
            {
                // The exception is logged whole, its message (e.g. a port already in use) with its stack trace.
                DMLoggerSingleton.Instance.LogError(exp.ToString(), DateTime.Now);
            }
        }

        private void LicenseMgr_TrialLicStartedEvent(object sender, EventArgs e)
        {
            // Unsubscribes so that a later trial start event does not signal again.
            LicenseMgr.TrialLicStartedEvent -= new LicenseMgr.EventHandler(LicenseMgr_TrialLicStartedEvent);
            DMLoggerSingleton.Instance.LogContent("License is activated.", DateTime.Now);
            _mreWaitingForTrialStart.Set();
        }

        private void LicenseMgr_ExpiredLicEvent(object sender, EventArgs e)
        {
            // Detaching a newly created delegate works because delegate equality compares target
            // and method.
            LicenseMgr.ExpiredLicEvent -= new Cytebex.POC.DM.CommonLogicMgmt.LicenseMgr.EventHandler(LicenseMgr_ExpiredLicEvent);
            
            _Abort();

            DMLoggerSingleton.Instance.LogContent(GlobalMgr.Localize("License_Expired"), DateTime.Now);
        }

        public void Uninitialize()
        {
            _Abort();

            DMLoggerSingleton.Instance.LogContent("Server Stopped.", DateTime.Now);
        }

        /// <summary>
        /// Abort receiving new incoming connections.
        /// </summary>
        void _Abort()
        {
            // Runs on a pool task, so callers return before the sessions are aborted and the
            // listener is closed.
            Task taskA = Task.Factory.StartNew(
                () =>
                {
                    // release all the sessions which listen to this AbortEvent
                    if (AbortEvent != null)
                    {
                        AbortEvent(new Object(), new DragonflyConnectivityEventArgs("Abort"));
                    }

                    // Closing the listener ends the pending BeginAccept; the resulting EndAccept
                    // exception is caught and logged in the callback.
                    _listener.Close();
                }
                );
        }

        // ----------------------------------------private methods----------------------------------------

        private void _AcceptCallback(IAsyncResult ar)
        {           
            Socket handler;

            try
            {
                // Get the socket that handles the client request.
                var listener = (Socket)ar.AsyncState;

                handler = listener.EndAccept(ar);

                // let this object be available to accept the next call
                _listener.BeginAccept(new AsyncCallback(_AcceptCallback), _listener);

                Console.WriteLine("Client connected.");
                DMLoggerSingleton.Instance.LogContent("Client connected.", DateTime.Now);
                Console.WriteLine();

                // Create new one thread to handle the asynchronous data communication with this connected client
                // To executes lengthy operation(s) on a thread pool thread and like to provide a way of canceling these tasks.
                Task taskB = Task.Factory.StartNew(
                () =>
                {
                    int threadNum = Interlocked.Increment(ref _connectionCount);
                    // This reads the shared field rather than threadNum, so under concurrency the
                    // reset can be skipped or can run twice.
                    if (_connectionCount == 1)
                        _globalStartTime = DateTime.Now;

                    DateTime start = DateTime.Now;

                    DMtoDFConnector newConnector = new DMtoDFConnector(handler);

                    // Subscribed only while the exchange runs so that a license abort or shutdown
                    // reaches this session; unsubscribed afterwards.
                    AbortEvent += new EventHandler(newConnector.Abort);
                    newConnector.ExchangeData();
                    DateTime end = DateTime.Now;
                    AbortEvent -= new EventHandler(newConnector.Abort);

                    // Duration is truncated to whole seconds; for example, 59.9 s is logged as 59.
                    string connectionDuration = String.Format("Completed Threads: {0}, Time took to complete this thread: {1} seconds", threadNum.ToString(), ((long)(end - start).TotalSeconds).ToString());
                    Console.WriteLine(connectionDuration);

                    DMLoggerSingleton.Instance.LogContent(connectionDuration, DateTime.Now);

                    handler.Close();
                },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default
                );

            }
            catch (Exception exp)
            {
                DMLoggerSingleton.Instance.LogError(exp.Message, DateTime.Now);
            }
        }

        void _CreateListener(int listeningPort)
        {
            // establish the local endpoint for the socket
            _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // Bind the socket to the local endpoint and listen for incoming connections.

            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, listeningPort);

            _listener.Bind(localEndPoint);
            // The value is the requested backlog; the OS may cap it lower.
            _listener.Listen(100000);
           
            Console.WriteLine("Server started... Waiting for a connection...");
            DMLoggerSingleton.Instance.LogContent("Server started... Waiting for a connection...", DateTime.Now);

            // Start an asynchronous socket to listen for connections.            
            _listener.BeginAccept(new AsyncCallback(_AcceptCallback), _listener);
        }

        #endregion
    }
}
