/*
 * Connects to the communicator under the fixed name DMCommClient, publishes heartbeat events, and
 * reports received events and communicator errors on the console. Both construction and Initialize
 * build a new EndPoint, initialize it from the configuration files and subscribe synchronously, so
 * the calling thread waits for the subscribe result. The endpoint sits in a static field, so every
 * instance shares it and each construction or Initialize call replaces it. OnError passes each
 * error reason to a helper that prints a message.
 */
namespace Cytebex.POC.DM.ZendaTia
{
using System;
    using Cytebex.POC.Common.ClientComm;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.Framework;
    using System.Threading;

    public class EVVETIAServiceHeartBeatSender : IClientReceive, IEndPointErrorhandler
    {

        /// <summary>
        /// Used both as the endpoint's source module name and as the subscription name.
        /// </summary>
        private const string _SUBSCRIBER_NAME = "DMCommClient";
        /// <summary>
        /// Static: UnInitialize and publishing use whichever endpoint any instance created last.
        /// </summary>
        private static EndPoint _communicatorClient;

        public EVVETIAServiceHeartBeatSender()
        {
            _InitCommunications();
        }

        public void Initialize()
        {
            _InitCommunications();
        }

        public void UnInitialize()
        {
            // Only the endpoint now held in the static field is uninitialized; endpoints it
            // replaced are left as they are.
            if (_communicatorClient != null)
            {
                _communicatorClient.UnInitialize();
            }
        }

        /// <summary>
        /// Helper method encapsulating all Connectivity-related initialization steps.
        /// </summary>
        private void _InitCommunications()
        {
            _communicatorClient = new EndPoint();
            _communicatorClient.MessageAuditingEnabled = false; //switch on/off logging of diagnostic messages. Settings in XML ie not required 
            _communicatorClient.Initialize(new CommunicatorConfigDO
            {
                EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,//provide configuration file for subscribing to events.
                CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,//provide configuration file for subscribing commands/responses.
                SyncMode = false,
                PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                ClientInstance = this,
                SourceModuleName = _SUBSCRIBER_NAME
            }, SynchronizationContext.Current);

            // A failed subscribe is only printed. Construction still completes, and later
            // publishes still go through this endpoint.
            if (!(_communicatorClient.Subscribe(_SUBSCRIBER_NAME)))
            {
                _MessageBox("Error subscribing to Communicator! Is it running?");
            }
        }

        private void _UnSubscribe()
        {
            if (_communicatorClient != null)
            {
                _communicatorClient.UnSubscribe(_SUBSCRIBER_NAME);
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
            EVVETIAServiceHeartBeatEvent evt = new EVVETIAServiceHeartBeatEvent();
            evt.HeatBeatTime = DateTime.Now;

            // Only the event name is printed; the payload is not read.
            _MessageBox("OnEvent Received message: " + eventDO.Name);
        }

        public void OnError(ErrorDetailDO detail)
        {
            // Any other reason prints a generic message and is otherwise ignored.
            switch (detail.Reason)
            {
                case ErrorReason.MessageResponseTimeout:
                    _handleMessageResponseTimeout(detail);
                    break;
                case ErrorReason.CommunicationException:
                    _handleCommunicationException(detail);
                    break;
                case ErrorReason.SubscriptionMissingForCommandTimeout:
                    _handleSubscriptionMissingForCommandTimeout(detail);
                    break;
                default:
                    _MessageBox("Unknown Reason Supplied");
                    break;
            }
        }

        /// <summary>
        /// Endpoint reported error due to no response on a message.
        /// </summary>
        /// <param name="detail"></param>
        private void _handleMessageResponseTimeout(ErrorDetailDO detail)
        {
            // A timeout without an original message prints nothing.
            if (detail.OriginalMessage != null)
            {
                _MessageBox("No Response from message: " + detail.OriginalMessage.Name);
            }
        }

        /// <summary>
        /// Endpoint reported error due to a communication problem occurring.
        /// </summary>
        /// <param name="detail"></param>
        private void _handleCommunicationException(ErrorDetailDO detail)
        {
            // Exception.ToString prints the full text, stack trace included, when an exception is
            // attached.
            if (detail.OriginalException != null)
                _MessageBox("Communication exception: " + detail.OriginalException.ToString());
        }

        private void _handleSubscriptionMissingForCommandTimeout(ErrorDetailDO detail)
        {
            // detail.Details is inserted into the message as given.
            _MessageBox("This module must subscribe for " + detail.Details);
        }

        /// <summary>
        /// All output goes to the console; no dialog is shown.
        /// </summary>
        private static void _MessageBox(string text)
        {
            Console.WriteLine(text);
        }

        public void _SendEVVETIAServiceHeartBeatEvent(EVVETIAServiceHeartBeatEvent evt)
        {

            // Needs the endpoint that construction or Initialize created; the publish goes ahead
            // even if subscribing failed.
            _communicatorClient.PublishCommunicatorEvent(evt);
            
            _MessageBox("Published EVVETIAServiceHeartBeatEvent");
        }
    }
}
