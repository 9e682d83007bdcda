/*
 * Carries a terminate reason code and free-text description as a message.
 */
namespace Cytebex.POC.Framework.DMLMessage
{
    public class TerminateDMLDO : BaseISMessageDO
    {
        public TerminateReason TerminateReason { get; set; }

        public string Description { get; set; }
    }
}
