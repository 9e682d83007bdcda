namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Operator Data Updated Event
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.EventMessageDO" />
    public class OperatorDataUpdatedEvent : EventMessageDO
    { }
}
