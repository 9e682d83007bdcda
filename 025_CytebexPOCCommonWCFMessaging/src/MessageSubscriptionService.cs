/*
 * Exposes the generic subscription bookkeeping as a WCF service for IClientReceive callbacks; a
 * new instance per call is enough because all state is static.
 */
using Cytebex.POC.Framework;
using System.ServiceModel;

namespace Cytebex.POC.Common.WCFMessaging
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class MessageSubscriptionService : SubscriptionManager<IClientReceive>, IMessageSubscriptionService
    {
    }
}
