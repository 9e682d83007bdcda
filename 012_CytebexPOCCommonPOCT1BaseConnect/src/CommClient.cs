namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using Cytebex.POC.Common.ClientComm;
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.Framework;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Communication Client
    /// </summary>
    public class CommClient : IClientReceive, IEndPointErrorhandler
    {
        #region Variables

        /// <summary>
        /// The communicator client
        /// </summary>
        private EndPoint _communicatorClient = null;

        /// <summary>
        /// Name passed as the source module at initialization and reused for every subscription
        /// retry.
        /// </summary>
        private string _moduleName;

        /// <summary>
        /// Written by the background retry loop; stays false until a subscribe call succeeds.
        /// </summary>
        private bool _isSubscribed;

        #endregion Variables


        /// <summary>
        /// Initializes a new instance of the <see cref="CommClient"/> class.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        public CommClient(string moduleName)
        {
            this._moduleName = moduleName;
            this._InitCommunications(this._moduleName);
        }

        /// <summary>
        /// Initializes the communications.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        private void _InitCommunications(string moduleName)
        {
            // The endpoint is only built once; _Subscribe below still runs on every call.
            if (this._communicatorClient == null)
            {
                this._communicatorClient = new EndPoint();
                this._communicatorClient.MessageAuditingEnabled = false;
                // Errors raised by the endpoint are routed back to this instance.
                this._communicatorClient.EndPointErrorhandler = (IEndPointErrorhandler)this;
                this._communicatorClient.Initialize(new CommunicatorConfigDO
                {
                    EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                    CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                    SyncMode = false,
                    PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                    SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                    ClientInstance = (IClientReceive)this,
                    SourceModuleName = moduleName
                }, SynchronizationContext.Current);
            }

            _Subscribe();
        }

        private void _Subscribe()
        {
            // Subscribing runs on a thread-pool task so the constructor returns without waiting
            // for the subscription service.
            Task.Factory.StartNew(() =>
            {
                const int waitInSecond = 15;

                // The first attempt happens only after a 15 second wait, and retries repeat every
                // 15 seconds with no limit until Subscribe returns true.
                do
                {
                    // Wait before each subscription attempt until subscribed
                    System.Threading.Thread.Sleep(waitInSecond * 1000);
                    try
                    {
                        _isSubscribed = _communicatorClient.Subscribe(_moduleName);
                    }
                    catch (Exception)
                    {
                        _isSubscribed = false;
                    }
                } while (!_isSubscribed);
            });
        }


        #region IClientReceive Members

        /// <summary>
        /// Called when [connection changed].
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
            //No Action
            throw new NotImplementedException();
        }

        /// <summary>
        /// Called when [command].
        /// </summary>
        /// <param name="commandDO">The command do.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public void OnCommand(CommandMessageDO commandDO)
        {
            //DM Subscribers don't handle command
            throw new NotImplementedException();
        }

        /// <summary>
        /// Called when [command response].
        /// </summary>
        /// <param name="commandResponseDO">The command response do.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            //DM Subscribers don't handle command
            throw new NotImplementedException();
        }

        /// <summary>
        /// Called when [event].
        /// </summary>
        /// <param name="eventDO">The event do.</param>
        public void OnEvent(EventMessageDO eventDO)
        {
            // Only the cache-refresh event is acted on; any other event name is ignored.
            switch (eventDO.Name)
            {
                case "RefreshAppCacheMgrEvent":
                    AppCacheMgr.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Called when [error].
        /// </summary>
        /// <param name="details">The details.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public void OnError(ErrorDetailDO details)
        {
            //No Action
            throw new NotImplementedException();
        }

        #endregion IClientReceive Members

    }
}
