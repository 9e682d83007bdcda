/*
 * An empty event with no fields; receiving the type is the whole signal.
 */
namespace Cytebex.POC.Framework
{
    public class SWDownloadedSimulateEvent
    {
        public SWDownloadedSimulateEvent()
        {
        }
    }
}
