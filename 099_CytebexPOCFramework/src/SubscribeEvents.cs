/*
 * Two event messages with no added fields, one for subscription success and one for failure.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework {
    [DataContract]
    public class SubscribeCompleteEvent : EventMessageDO {
    }

    public class SubscribeFailedEvent : EventMessageDO {
    }
}
