/*
 * Wraps a communicator EndPoint under one subscriber name and turns what it receives into
 * NewCommEvent calls. Initialize builds and subscribes the endpoint only while none exists.
 * UnInitialize tears it down and nulls it, so the pair can be repeated. PublishCommunicatorEvent
 * needs Initialize first. Listeners get a plain string id: either the event name
 * DENumUnsentAtZeroEvent, an error's detail text, or a subscribe-failure message. Other incoming
 * events, commands, responses and connection changes raise nothing.
 */
using System;
using System.Threading;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public class DMCommunicatorClient : IClientReceive, IEndPointErrorhandler
    {
        public event Action<string, object> NewCommEvent;
        public string SubscriberName { get; private set; }

        private EndPoint _communicatorClient;

        public DMCommunicatorClient(string subscriberName)
        {
            SubscriberName = subscriberName;
        }

        public void Initialize()
        {
            if (_communicatorClient == null)
            {
                 // Guarding on null keeps a second Initialize from creating and subscribing
                 // another endpoint.
                 _InitCommunications();
            }
        }
        public void UnInitialize()
        {
            if (_communicatorClient != null)
            {
                _communicatorClient.UnInitialize();
                // Clearing the field lets a later Initialize build a fresh endpoint.
                _communicatorClient = null;
            }
        }

        public void PublishCommunicatorEvent(object o)
        {
            // Uses the endpoint directly, so calling this before Initialize or after UnInitialize
            // throws.
            _communicatorClient.PublishCommunicatorEvent(o);
        }

        private void _InitCommunications()
        {
            _communicatorClient = new EndPoint();
            _communicatorClient.MessageAuditingEnabled = false;
            // The calling thread's SynchronizationContext is passed on, and it is null when
            // Initialize runs on a thread without one.
            _communicatorClient.Initialize(new CommunicatorConfigDO
            {
                EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,//for events
                CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,//for commands
                SyncMode = false,
                PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                ClientInstance = this,
                SourceModuleName = SubscriberName,
            },
            SynchronizationContext.Current
            );

            if (!_communicatorClient.Subscribe(SubscriberName))
            {
                _RaiseNewCommEvent("Error -> Cannot subscribe! Is communicator running?", null);
            }
        }

        public void OnCommand(CommandMessageDO commandDO)
        {
            string sc = commandDO.Name;
        }

        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {

        }
        /// <summary>
        /// Only DENumUnsentAtZeroEvent is forwarded, with the event name as the id and no payload,
        /// and any other event name is dropped.
        /// </summary>
        public void OnEvent(EventMessageDO eventDO)
        {
            switch (eventDO.Name)
            {
                case "DENumUnsentAtZeroEvent":
                    _RaiseNewCommEvent(eventDO.Name, null);
                    break;
            }
        }
        public void OnConnectionChanged(ConnectionStatus NewStatus)
        {
        }
        /// <summary>
        /// Every reason takes the same path, and the detail text is then raised to listeners as the
        /// event id.
        /// </summary>
        public void OnError(ErrorDetailDO detail)
        {
            var errortext = detail.Details;
            switch (detail.Reason)
            {
                case ErrorReason.CommunicationError:
                    _LogError(errortext);
                    break;
                case ErrorReason.AuditingFailed:
                    _LogError(errortext);
                    break;
                case ErrorReason.MessageBodySizeExceed:
                    _LogError(errortext);
                    break;
                default:
                    _LogError(errortext);
                    break;
            }
            _RaiseNewCommEvent(errortext, null);
        }

        private void _LogError(string errortext)
        {
        }

        private void _RaiseNewCommEvent(string id, object o)
        {
            Action<string, object> evt = NewCommEvent;
            if (evt != null)
            {
                evt(id, o);
            }
        }
    }
}
