/*
 * Connects a named module to the messaging endpoint, keeps retrying its subscription in the
 * background, and reacts to one event. The constructor stores the module name and builds the
 * endpoint once, registering itself as both message receiver and error handler. It then starts a
 * task that waits 15 seconds before each subscribe attempt and stops after the first success. Of
 * the receive callbacks, only OnEvent does anything: it refreshes the application cache when a
 * RefreshAppCacheMgrEvent arrives.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using SynchronizationContext = System.Threading.SynchronizationContext;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Implements subscribing/publishing for connecting to services
    /// </summary>
    public class CommClient : IClientReceive, IEndPointErrorhandler
    {
        #region private members and methods
        private EndPoint _communicatorClient;
        private string _moduleName;
        /// <summary>
        /// Written only by the background subscribe task and used as that task's loop condition.
        /// </summary>
        private bool _isSubscribed;

        /// <summary>
        /// to initialize connecting and subscribing to services
        /// </summary>
        /// <param name="moduleName"></param>
        public CommClient(string moduleName)
        {
            _moduleName = moduleName;
            // Initialization and the subscription task start inside the constructor, so a new
            // instance is already connecting when it is returned.
            _InitCommunications(_moduleName);
        }

        /// <summary>
        /// to initialize communications to the Server services
        /// </summary>
        /// <param name="moduleName"></param>
        private void _InitCommunications(string moduleName)
        {
            // The null check stops a repeat call from building a second endpoint, but _Subscribe
            // below still runs on every call.
            if (_communicatorClient == null)
            {
                _communicatorClient = new EndPoint();
                // With auditing off, endpoint errors come back to this instance through OnError,
                // which ignores them.
                _communicatorClient.MessageAuditingEnabled = false;
                _communicatorClient.EndPointErrorhandler = this;

                // Config file paths are joined to ConfigurationPath.Path with a backslash. The
                // endpoint gets SynchronizationContext.Current, which is null when the
                // constructing thread has no context set.
                _communicatorClient.Initialize(new CommunicatorConfigDO()
                {
                    EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                    CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                    SyncMode = false,
                    PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                    SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                    ClientInstance = this,
                    SourceModuleName = moduleName
                }, SynchronizationContext.Current);
            }

            _Subscribe();
        }

        /// <summary>
        /// subscribe processes 
        /// </summary>
        private void _Subscribe()
        {
            // start the subscription task to create the subscription to the services (15 seconds)
            Task.Factory.StartNew(() =>
                                    {
                                        // The sleep comes before each attempt, so the first
                                        // subscription happens no sooner than 15 seconds after
                                        // construction. A retry follows every 15 seconds until
                                        // Subscribe returns true.
                                        int nextCycleWaitTimeInSec = 15;

                                        do
                                        {
                                            // sleep for the next cycle, i.e. 15 seconds
                                            Thread.Sleep(nextCycleWaitTimeInSec * 1000);
                                            try
                                            {
                                                _isSubscribed = _communicatorClient.Subscribe(_moduleName);
                                            }
                                            catch (Exception)
                                            {
                                                // An exception counts as a failed attempt, so the
                                                // task sleeps and retries instead of ending.
                                                _isSubscribed = false;
                                            }
                                        }
                                        while (!_isSubscribed);
                                    });
        }
        #endregion

        #region IClientReceive Members
        /// <summary>
        /// Connection changes, commands, command responses and errors are all accepted and ignored.
        /// </summary>
        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
        }

        public void OnCommand(CommandMessageDO commandDO)
        {
        }

        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
        }

        public void OnEvent(EventMessageDO eventDO)
        {
            // Only the event name is checked, and events with any other name are dropped.
            switch (eventDO.Name)
            {
                case "RefreshAppCacheMgrEvent":
                    AppCacheMgmt.AppCacheMgr.Refresh();
                    break;
            }
        }

        public void OnError(ErrorDetailDO details)
        {
        }
        #endregion

    }
}
