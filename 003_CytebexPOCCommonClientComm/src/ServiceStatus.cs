/*
 * Monitors whether the subscription service is reachable by periodically building a fresh WCF
 * duplex client, sending a "Ping" subscribe, checking that the channel reached the Opened state,
 * then tearing the client down. Initialize stores the configuration and an optional
 * SynchronizationContext and creates a stopped timer; Start probes at once and then every
 * interval, Stop suspends probing, and UnInitialize disposes the timer. Each tick compares its
 * result with the previous one, and ConnectionStatusChanged is raised only when a change is
 * pending, on the captured context when one was given. The class passes itself as the callback
 * instance, and its callbacks do nothing.
 */
using System.ServiceModel;
using System.Threading;
using Cytebex.POC.Common.WCFMessaging;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
    public class ConnectionStatusChangedArgs : System.EventArgs
    {
        /// <summary>
        /// The status reported to ConnectionStatusChanged handlers.
        /// </summary>
        public ConnectionStatus NewStatus;
    }


    public class ServiceStatus : IClientReceive
    {
        public delegate void ConnectionStatusChangedHandler(object sender, ConnectionStatusChangedArgs args);
        private MessageSubscriptionServiceClient _subscriptionServiceClient;

        private Timer _statusTimer;
        private ConnectionStatus _currentStatus;
        /// <summary>
        /// Result of the previous probe; a difference from the current one marks a transition to
        /// report.
        /// </summary>
        private ConnectionStatus _lastStatus;
        private readonly int _msInterval;
        private SynchronizationContext _context;
        private CommunicatorConfigDO _communicatorConfigDO;
        public event ConnectionStatusChangedHandler ConnectionStatusChanged;
        /// <summary>
        /// Pending-change flag: set by the timer when the status flips and cleared only after the
        /// event is raised, so a change seen while nobody is subscribed is reported to the first
        /// handler on a later tick.
        /// </summary>
        private bool _report;
        /// <summary>
        /// Prevents a second timer callback from probing while one is still running, since
        /// threading-timer callbacks can overlap when a probe outlasts the interval.
        /// </summary>
        private bool _attemptingInProgress;

        #region Constructors

        /// <summary>
        /// The interval is in milliseconds and becomes the timer period in Start.
        /// </summary>
        public ServiceStatus(int msInterval)
        {
            this._msInterval = msInterval;
        }
        public void Initialize(CommunicatorConfigDO configDO, SynchronizationContext threadContext)
        {
            _context = threadContext;
            // Drops any client left from an earlier Initialize before the configuration is
            // replaced.
            _AbortExistingSubscriptionClient();
            _communicatorConfigDO = configDO;

            // Both start as Connected, so a failed first probe is reported as a change while a
            // successful one is not.
            _currentStatus = ConnectionStatus.Connected;
            _lastStatus = ConnectionStatus.Connected;
            // Reads the service address from the configuration, so it must run after the
            // configuration is stored.
            InitCommunications();

            if (_statusTimer == null)
            {
                TimerCallback timerCallback = _OnTimerCallback;
                // Created once with an infinite due time, so nothing runs until Start; a repeated
                // Initialize keeps the existing timer and its schedule.
                _statusTimer = new Timer(timerCallback, _lastStatus, Timeout.Infinite, 0);
            }
        }

        public void UnInitialize()
        {
            if (_statusTimer != null)
            {
                // Halts further ticks before disposal and clearing; Start and Stop do nothing once
                // the timer is null.
                Stop();
                _statusTimer.Dispose();
                _statusTimer = null;
            }
        }

        #endregion

        #region Private Methods

        private void _OnTimerCallback(object state)
        {
            // Only the tick that set the in-progress flag may clear it, so a skipped overlapping
            // tick leaves a running probe's flag alone.
            bool ownsProbe = false;
            try
            {
                if (!_attemptingInProgress)
                {
                    _attemptingInProgress = true;
                    ownsProbe = true;
                    bool connected = _AttemptOpenService();
                    _currentStatus = connected ? ConnectionStatus.Connected : ConnectionStatus.Disconnected;

                    // Example: last Connected, probe fails, status becomes Disconnected and
                    // _report is set; a second failed tick finds no change and sets nothing.
                    if (_currentStatus != _lastStatus)
                    {
                        _report = true;
                    }
                    _lastStatus = _currentStatus;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                TraceLog.LogException("ClientComm", ex);
            }
            catch (System.Exception ex)
            {
                TraceLog.LogException("ClientComm", ex);
            }
            finally
            {
                // Delivery runs on every tick, including skipped and failed ones;
                // OnConnectionStatusChanged raises the event only when _report is set. After an
                // exception _currentStatus keeps its previous value.
                if (_context != null)
                {
                    // Post queues the call asynchronously onto the captured context, for example a
                    // UI thread, so handlers run there rather than on the timer thread.
                    _context.Post(PostCallback, _currentStatus);
                }
                else
                {
                    OnConnectionStatusChanged(_currentStatus);
                }

                if (ownsProbe)
                    _attemptingInProgress = false;
            }
        }

        private void PostCallback(object state)
        {
            // Ignores any state that is not a ConnectionStatus.
            if (state is ConnectionStatus)
                OnConnectionStatusChanged((ConnectionStatus)state);
        }

        private bool _AttemptOpenService()
        {
            bool retVal = false;
            try
            {
                // Builds a brand-new client for each probe, so every check makes a fresh
                // connection.
                InitCommunications();

                //start the communication channel
                _subscriptionServiceClient.SubscribeCommand("Ping");

                if (_subscriptionServiceClient.State == CommunicationState.Opened)
                {
                    retVal = true;
                }
            }
            catch (System.Exception ex)
            {
                TraceLog.LogInfo("ClientComm ServiceStatus", "AttemptOpenService Failed Reason: " + ex.Message);
            }
            finally
            {
                // The probe client is torn down whether the probe succeeded or not; only the
                // boolean result is kept.
                _AbortExistingSubscriptionClient();
                _subscriptionServiceClient.Close();
            }
            TraceLog.LogInfo("ClientComm ServiceStatus", "AttemptOpenService: " + retVal.ToString());
            return retVal;
        }

        public void Stop()
        {
            if (_statusTimer != null)
                _statusTimer.Change(Timeout.Infinite, 0);
        }

        public void Start()
        {
            if (_statusTimer != null)
                _statusTimer.Change(0, _msInterval);
        }

        protected virtual void OnConnectionStatusChanged(ConnectionStatus newStatus)
        {
            // The event fires only when it has at least one handler and a change is pending, and
            // the flag is then cleared so each transition is reported once.
            if ((ConnectionStatusChanged != null) && _report)
            {
                TraceLog.LogInfo("ClientComm ServiceStatus", "NOW REPORTING - still OnConnectionStatusChanged: " + newStatus + " "+ System.DateTime.Now);
                ConnectionStatusChanged(this, new ConnectionStatusChangedArgs { NewStatus = _currentStatus });
                _report = false;
            }
        }

        public void OnCommand(CommandMessageDO commandDO)
        {
            //i2mock wcf service callback - do nothing
        }

        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            //i2mock wcf service callback - do nothing
        }        
     
        public void OnEvent(EventMessageDO eventDO)
        {
            //i2mock wcf service callback - do nothing
        }
        
        
        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
            //i2mock wcf service callback - do nothing
        }
        
        protected virtual void InitCommunications()
        {
            _AbortExistingSubscriptionClient();
            // Callbacks from the duplex service are routed to this instance's empty handlers.
            var context = new InstanceContext(this);

            var myNetTcpBinding = new CustomNetTcpBinding(SecurityMode.None);

            var endpointAddress1 = new EndpointAddress(_communicatorConfigDO.SubscriptionServiceAddress);
            var endpointAddress2 = new EndpointAddress(_communicatorConfigDO.PublishServiceAddress);

            _subscriptionServiceClient = new MessageSubscriptionServiceClient(context, myNetTcpBinding, endpointAddress1);

        }

        private void _AbortExistingSubscriptionClient()
        {
            if (_subscriptionServiceClient != null)
            {
                // Abort tears the channel down immediately without a graceful close handshake
                // before Close is called.
                _subscriptionServiceClient.Abort();
                _subscriptionServiceClient.Close();
            }
        }

        #endregion
    }
}
