using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.WCFMessaging
{
    /// <summary>
    /// The publishing side of the communicator: each message a client publishes (through
    /// MessagePublishServiceClient) is passed on to the clients that subscribed for it through
    /// MessageSubscriptionService. A subscriber whose channel fails is removed from every list.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class MessagePublishService : IClientReceive
    {
        #region IClientReceive Members

        public void OnCommand(CommandMessageDO commandDO)
        {
            _Deliver(SubscriptionManager<IClientReceive>.GetCommandSubscriberList(commandDO.Name), commandDO.Name,
                subscriber => subscriber.OnCommand(commandDO));
        }

        /// <summary>
        /// A response goes to every subscriber; the endpoints drop the responses they sent and
        /// match the others to their commands by MessageOriginatorID.
        /// </summary>
        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            _Deliver(_GetAllSubscribers(), commandResponseDO.Name,
                subscriber => subscriber.OnCommandResponse(commandResponseDO));
        }

        public void OnEvent(EventMessageDO eventDO)
        {
            _Deliver(SubscriptionManager<IClientReceive>.GetEventSubscriberList(eventDO.Name), eventDO.Name,
                subscriber => subscriber.OnEvent(eventDO));
        }

        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
        }

        #endregion

        private static IClientReceive[] _GetAllSubscribers()
        {
            List<IClientReceive> subscribers = new List<IClientReceive>();
            foreach (string command in SubscriptionManager<IClientReceive>._CommandList.ToArray())
            {
                subscribers.AddRange(SubscriptionManager<IClientReceive>.GetCommandSubscriberList(command));
            }
            foreach (string evt in SubscriptionManager<IClientReceive>._EventList.ToArray())
            {
                subscribers.AddRange(SubscriptionManager<IClientReceive>.GetEventSubscriberList(evt));
            }
            // Each subscriber once; callback channels are compared as objects, not through the
            // channel's own Equals.
            return subscribers.Where((s, i) => subscribers.FindIndex(o => ReferenceEquals(o, s)) == i).ToArray();
        }

        private static void _Deliver(IClientReceive[] subscribers, string messageName, Action<IClientReceive> send)
        {
            foreach (IClientReceive subscriber in subscribers)
            {
                try
                {
                    send(subscriber);
                }
                catch (Exception ex)
                {
                    TraceLog.LogError("WCFMessaging", string.Format("'{0}' could not be delivered to {1}: {2}",
                        messageName, SubscriptionManager<IClientReceive>.GetSubscriberName(subscriber.GetHashCode()), ex.Message));
                    SubscriptionManager<IClientReceive>._RemoveSubscriber(subscriber);
                }
            }
        }
    }
}
