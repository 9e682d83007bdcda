/*
 * A duplex WCF client proxy that lets a caller subscribe to and unsubscribe from command and event
 * names, publish lists of them, or subscribe to all of them. Each method passes its argument
 * unchanged to the channel that DuplexClientBase builds for the service contract. Messages the
 * service sends back go to the callback object held in the InstanceContext given to the
 * constructor.
 */
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.ServiceModel;


namespace Cytebex.POC.Common.WCFMessaging
{
    public class MessageSubscriptionServiceClient : DuplexClientBase<IMessageSubscriptionService>, IMessageSubscriptionService
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public MessageSubscriptionServiceClient( InstanceContext callbackContext) :
                base(callbackContext)
        {
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public MessageSubscriptionServiceClient(InstanceContext callbackContext, string endpointName) :
                base(callbackContext, endpointName)
        {
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public MessageSubscriptionServiceClient(InstanceContext callbackContext, System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(callbackContext, binding, remoteAddress)
        {
        }

        public void SubscribeCommand(string command)
        {
            // This only forwards the call; WCF communication errors reach the caller as
            // exceptions.
            base.Channel.SubscribeCommand(command);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public void UnsubscribeCommand(string command)
        {
            base.Channel.UnsubscribeCommand(command);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public void SubscribeEvent(string eventOperation)
        {
            base.Channel.SubscribeEvent(eventOperation);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public void UnsubscribeEvent(string eventOperation)
        {
            base.Channel.UnsubscribeEvent(eventOperation);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public void PublishCommands(List<string> commands)
        {
            base.Channel.PublishCommands(commands);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public void PublishEvents(List<string> events)
        {
            base.Channel.PublishEvents(events);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public void SubscribeAll()
        {
            // Covers every command and event, with no names needed.
            base.Channel.SubscribeAll();
        }
    }
}
