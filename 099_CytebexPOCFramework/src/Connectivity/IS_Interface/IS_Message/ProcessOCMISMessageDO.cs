/*
 * Message object that adds only a numeric ID to the base message fields.
 */
namespace Cytebex.POC.Framework.Connectivity.IS_Interface.IS_Message
{
    public class ProcessOCMISMessageDO : BaseISMessageDO
    {
        public long ID { get; set; }

        public ProcessOCMISMessageDO()
        {
        }
    }
}
