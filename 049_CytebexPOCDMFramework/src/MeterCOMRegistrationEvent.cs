/*
 * Plain class with no data-contract attributes, holding a server name and a MeterCOMID.
 */
namespace Cytebex.POC.DM.Framework
{
    public class MeterCOMRegistrationEvent
    {
        public MeterCOMRegistrationEvent()
        { }

        public string ServerName { get; set; }//for agent

        public long MeterCOMID { get; set; }
    }
}
