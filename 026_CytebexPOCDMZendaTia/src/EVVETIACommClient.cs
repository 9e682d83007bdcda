/*
 * Gives the process one communicator connection for publishing notifications to DM. The private
 * constructor runs once for the static Instance: it initializes an EndPoint inside
 * DMExceptionMgr.Process, then starts a background task that keeps trying to subscribe.
 * SendNotificationToDM publishes only after that task has set _isSubscribed. Until then, events
 * passed in are discarded and callers are not told.
 */
namespace Cytebex.POC.DM.ZendaTia
{
using System;
    using Cytebex.POC.Common.ClientComm;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.Framework;
    using System.Threading.Tasks;
    using System.Threading;

    public sealed class EVVETIACommClient : IClientReceive, IEndPointErrorhandler
    {
        /// <summary>
        /// Created once in _InitCommunications, then used by both the subscribe task and
        /// SendNotificationToDM.
        /// </summary>
        private EndPoint _communicatorClient;
        private string _moduleName;
        /// <summary>
        /// Written by the background subscribe task and read by callers on other threads; while it
        /// is false, publishing is skipped.
        /// </summary>
        private bool _isSubscribed = false;

        private static readonly EVVETIACommClient _evvetiaCommClient = new EVVETIACommClient();

        public static EVVETIACommClient Instance
        {

            get
            {
                return _evvetiaCommClient;
            }
        }

        private EVVETIACommClient()
        {
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(
            () =>
        {
            {
                _InitCommunications("EVVETIACommClient");
            }
            }, exceptionStatusDO);
        }

        /// <summary>
        ///Initializes Communication layer
        /// </summary>
        private void _InitCommunications(string moduleName)
        {
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();

            _moduleName = moduleName;
            DMExceptionMgr.Process(() =>
            {
                // The null check stops a repeated call from creating a second endpoint, but
                // _Subscribe still runs on every call.
                if(_communicatorClient == null)
                {
                    _communicatorClient = new EndPoint();
                    _communicatorClient.MessageAuditingEnabled = false;
                    // Endpoint errors are routed back to this instance's OnError.
                    _communicatorClient.EndPointErrorhandler = this;

                    // The event and command configuration files are taken from
                    // ConfigurationPath.Path. This instance is the receiving client and moduleName
                    // is the source module.
                    _communicatorClient.Initialize(
                        new CommunicatorConfigDO()
                        {
                            EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                            CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                            SyncMode = false,
                            PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                            SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                            ClientInstance = this,
                            SourceModuleName = moduleName
                        },
                        SynchronizationContext.Current);

                }
                          _Subscribe();
            }, exceptionStatusDO);
        }

        public void SendNotificationToDM(object evt)
        {
            // Nothing is queued, so an event sent in the first 15 seconds after startup is lost.
            if (_isSubscribed)
            {
                _communicatorClient.PublishCommunicatorEvent(evt);
            }
        }

        /// <summary>
        /// To Subscribe a Client with Communicator Framework
        /// </summary>
        private void _Subscribe()
        {
            // Run this is separate thread to avoid Application 'Hanging' until Subscribe times out.
            Task.Factory.StartNew(
            () =>
            {
                // Each attempt waits first, so the earliest subscribe runs about 15 s after
                // startup, the next about 30 s, and so on.
                int sleepDuration = 15;//seconds
                do
                {
                    Thread.Sleep(sleepDuration * 1000);
                    try
                    {
                        // An exception from Subscribe counts as a failed attempt and does not end
                        // the task.
                        _isSubscribed = _communicatorClient.Subscribe(_moduleName);// Try to Subscribe.
                    }
                    catch (Exception)
                    {
                        _isSubscribed = false;
                    }
                    if (_isSubscribed == false)
                    {
                        // An error is dispatched for every failed attempt, so a communicator that
                        // stays down reports one error per retry.
                        DMExceptionMgr.DispatchError(new Exception("ErrUnableToEstablishConnToCommunicator"));
                    }
                } while (_isSubscribed == false);
            }
           );
        }

        public void OnError(ErrorDetailDO details)
        {
            throw new NotImplementedException();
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
    }
}
