namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Trigger keys in TriggeringEventDictionary that wake the state processors.
    /// </summary>
    public enum StateEvents
    {
        StartSend,
        MessageReceived,
        Timedout,
        Terminate
    }
}
