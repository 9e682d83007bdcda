/*
 * Connects this module to the Communicator messaging endpoint, subscribes under a fixed module
 * name, and publishes record-playback events through it. The endpoint lives in a static field, so
 * creating or initializing any instance sets up the connection that the static Send methods then
 * use. An instance must therefore exist before anything is sent. Incoming events and endpoint
 * errors come back through the callback interfaces and are reported as console text.
 */
using System;
using System.Threading;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.DataConfig
{
    public class ConnectivitySender : IClientReceive, IEndPointErrorhandler
    {
        /// <summary>
        /// Used both as the subscription name and as the source module name in the config, so the
        /// two always match.
        /// </summary>
        private const string _SUBSCRIBER_NAME = "DMDataConfig";
        /// <summary>
        /// Static so the static Send methods can publish without an instance. It is null until the
        /// first _InitCommunications, then holds whichever endpoint was created last.
        /// </summary>
        private static EndPoint _communicatorClient;

        public ConnectivitySender()
        {
            _InitCommunications();
        }

        public void Initialize()
        {
            _InitCommunications();
        }

        public void UnInitialize()
        {
            if (_communicatorClient != null)
            {
                _communicatorClient.UnInitialize();
            }
        }

        /// <summary>
        /// Each call creates a fresh endpoint and overwrites the shared field, so the constructor
        /// followed by Initialize leaves the second endpoint in use. Passing this as ClientInstance
        /// routes incoming messages and errors back to this object's callbacks.
        /// </summary>
        private void _InitCommunications()
        {
            _communicatorClient = new EndPoint();
            _communicatorClient.MessageAuditingEnabled = false;

            CommunicatorConfigDO config = new CommunicatorConfigDO
            {
                EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                SyncMode = false,
                PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                ClientInstance = this,
                SourceModuleName = _SUBSCRIBER_NAME
            };

            // SynchronizationContext.Current is whatever context the calling thread has, and it is
            // null on a thread that has none set.
            _communicatorClient.Initialize(config, SynchronizationContext.Current);

            // A failed subscription only prints a notice. The endpoint stays stored and can still
            // be used for publishing.
            if (!_communicatorClient.Subscribe(_SUBSCRIBER_NAME))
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

        #region IClientReceive Members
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
            _MessageBox("OnEvent Received message: " + eventDO.Name);
        }

        #endregion

        #region IEndPointErrorHandler methods

        public void OnError(ErrorDetailDO detail)
        {
            // Unrecognized reasons fall through to a generic notice rather than throwing.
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
        /// Prints only when the detail carries the message that timed out; otherwise the error is
        /// dropped silently.
        /// </summary>
        private void _handleMessageResponseTimeout(ErrorDetailDO detail)
        {
            if (detail.OriginalMessage != null)
            {
                _MessageBox("No Response from message: " + detail.OriginalMessage.Name);
            }
        }

        /// <summary>
        /// Prints only when an exception is attached; otherwise nothing is reported.
        /// </summary>
        private void _handleCommunicationException(ErrorDetailDO detail)
        {
            if (detail.OriginalException != null)
            {
                _MessageBox("Communication exception: " + detail.OriginalException.ToString());
            }
        }

        private void _handleSubscriptionMissingForCommandTimeout(ErrorDetailDO detail)
        {
            _MessageBox("This module must subscribe for " + detail.Details);
        }

        #endregion

        /// <summary>
        /// Writes the text to the console. Every notice in the class goes through here.
        /// </summary>
        private static void _MessageBox(string text)
        {
            Console.WriteLine(text);
            return;
        }


        /// <summary>
        /// Publishes through the shared endpoint. If no instance was ever created, the field is
        /// null and this call throws NullReferenceException.
        /// </summary>
        public static void SendADTRecordPlaybackEvent(ADTRecordPlaybackEvent evt)
        {
            _communicatorClient.PublishCommunicatorEvent(evt);
            _MessageBox("Published ADTRecordPlaybackEvent");
        }

        /// <summary>
        /// Same path and precondition as SendADTRecordPlaybackEvent, differing only in the event
        /// type and printed text.
        /// </summary>
        public static void SendDERecordPlaybackEvent(DERecordPlaybackEvent evt)
        {
            _communicatorClient.PublishCommunicatorEvent(evt);
            _MessageBox("Published DERecordPlaybackEvent");
        }

    }

}
