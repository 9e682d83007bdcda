/*
 * Connects a service-manager module to a messaging endpoint and publishes its events there. The
 * constructor stores the module name and sets up the endpoint, which then starts a background loop
 * that keeps trying to subscribe until it succeeds. SendNotificationToDM publishes only after that
 * loop has set _isSubscribed, so events sent before then are skipped, not queued. Construction and
 * setup run inside DMExceptionMgr.Process with a status object.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ClientComm;

namespace Cytebex.POC.DM.ServicesMgr
{
    public class CommClient : IClientReceive, IEndPointErrorhandler
    {
        private EndPoint _communicatorClient = null;
        private string _moduleName;
        /// <summary>
        /// Written by the background subscribe task and read by SendNotificationToDM; stays false
        /// until Subscribe returns true.
        /// </summary>
        private bool _isSubscribed = false;

        public CommClient(string moduleName)
        {
            ExceptionStatusDO eSDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _moduleName = moduleName;
                _InitCommunications(_moduleName);
            }, eSDO);
        }

        private void _InitCommunications(string moduleName)
        {
            ExceptionStatusDO eSDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // The endpoint is built only once, while a later call would still start another
                // subscribe loop below.
                if (_communicatorClient == null)
                {
                    _communicatorClient = new EndPoint();
                    _communicatorClient.MessageAuditingEnabled = false;
                    _communicatorClient.EndPointErrorhandler = this;
                    // SynchronizationContext.Current is the context of the constructing thread and
                    // is null on a thread that has none.
                    _communicatorClient.Initialize(new CommunicatorConfigDO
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
                // Runs whether or not the endpoint was just created; it returns at once because
                // the subscribing happens on a task.
                _Subscribe(); //Subscribe the client app when loaded
            }, eSDO);
        }

        private void _Subscribe()
        {
            // Subscribe the client app on different  thread until successful
            Task.Factory.StartNew(() =>
            {
                // The 15-second wait comes before every attempt, the first included, so
                // subscription happens no sooner than 15 s after construction.
                int retryInterval = 15;
                do
                {
                    Thread.Sleep(retryInterval * 1000);
                    // A thrown exception counts as a failed attempt; every failure dispatches an
                    // error and the loop tries again, with no retry limit.
                    try
                    {
                        _isSubscribed = _communicatorClient.Subscribe(_moduleName);
                    }
                    catch (Exception)
                    {
                        _isSubscribed = false;
                    }
                    if (!_isSubscribed)
                    {
                        DMExceptionMgr.DispatchError(new Exception("ErrUnableToEstablishConnToCommunicator"));                                                    
                    }
                } while (!_isSubscribed);

                LogMgr.Instance.LogInfo(string.Format("Subscribtion succesful for: {0} ", _moduleName));
            });
        }

        public void SendNotificationToDM(SrvcMgrEvent evt)
        {
            // Events published while unsubscribed are dropped silently.
            if (_isSubscribed)
            {
                _communicatorClient.PublishCommunicatorEvent(evt);
            }
        }

        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
            throw new NotImplementedException();
        }

        public void OnCommand(CommandMessageDO commandDO)
        {
            throw new NotImplementedException();
        }

        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            throw new NotImplementedException();
        }

        public void OnEvent(EventMessageDO eventDO)
        {
            throw new NotImplementedException();
        }

        public void OnError(ErrorDetailDO details)
        {
            throw new NotImplementedException();
        }
    }
}
