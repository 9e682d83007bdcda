/*
 * Connects a module to the messaging endpoint, keeps a background task retrying the subscription,
 * and refreshes the application cache when asked to by event. The constructor creates and
 * initializes the endpoint, registering this object as both the client callback and the error
 * handler, then starts the subscribe loop. Only OnEvent has behavior; the other callbacks are
 * empty.
 */
using System;
using System.Threading.Tasks;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class CommClient: IClientReceive, IEndPointErrorhandler
    {
        private EndPoint _communicatorClient;
        private string _moduleName;
        private bool _isSubscribed = false;

        public CommClient(string moduleName)
        {
            _moduleName = moduleName;
            _InitCommunications(_moduleName);
        }

        private void _InitCommunications(string moduleName)
        {
            // The endpoint is built only once, but _Subscribe starts a loop on every call.
            if (_communicatorClient == null)
            {
                _communicatorClient = new EndPoint();
                _communicatorClient.MessageAuditingEnabled = false;
                _communicatorClient.EndPointErrorhandler = this;

                var configDO = new CommunicatorConfigDO
                {
                    EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                    CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                    SyncMode = false,
                    PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                    SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                    ClientInstance = this,
                    SourceModuleName = moduleName
                };

                // Passes the constructing thread's SynchronizationContext, which is null when none
                // is set.
                _communicatorClient.Initialize(configDO, System.Threading.SynchronizationContext.Current);
            }
            _Subscribe();
        }

        private void _Subscribe()
        {
            // Sleeps 15 seconds before every attempt, including the first, so the earliest
            // subscription comes 15 seconds after construction. The loop repeats until Subscribe
            // returns true, and an exception counts as a failed attempt.
            Task.Factory.StartNew(() =>
            {
                const int _DEFAULTTRYOUTWAITTIMEINSECOND = 15;
                do
                {
                    System.Threading.Thread.Sleep(_DEFAULTTRYOUTWAITTIMEINSECOND * 1000);
                    try
                    {
                        _isSubscribed = _communicatorClient.Subscribe(_moduleName);
                    }
                    catch (Exception)
                    {
                        _isSubscribed = false;
                    }
                }
                while (!_isSubscribed);
            });
        }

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
            // Only this one event name triggers an action; every other event is ignored.
            switch (eventDO.Name)
            {
                case "RefreshAppCacheMgrEvent":
                {
                    AppCacheMgr.Refresh();
                    break;
                }
            }
        }

        public void OnError(ErrorDetailDO details)
        {
        }
    }
}
