namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Payload for Patient ADT data updated Event
    /// </summary>
    public class PatientADTDataUpdatedEvent : EventMessageDO
    {
    }
}
