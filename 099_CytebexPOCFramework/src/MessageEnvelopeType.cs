namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The MessageEnvelop type
    /// </summary>
    public enum MessageEnvelopeType
    {
        /// <summary>
        /// Heartbeats are 0; the later members count up from it.
        /// </summary>
        HeartBeat = 0,
        PublishedMessage,
        ReceivedMessage,

        // the names the callers use for the same kinds
        Outgoing = PublishedMessage, Incoming = ReceivedMessage
    }
}
