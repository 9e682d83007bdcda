namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// TestPanel Updated Event
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.EventMessageDO" />
    public class TestPanelUpdatedEvent : EventMessageDO
    { }
}
