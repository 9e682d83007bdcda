namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Event for TestStarted
    /// </summary>
    public class TestStartedEvent: EventMessageDO
    {
    }
}
