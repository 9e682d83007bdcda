/*
 * Two more system monitors that are created and run on each reflection-driven refresh pass.
 */
namespace Cytebex.POC.DM.NotificationMgr
{
    public class SPAgentProxySrvcMonitor : ISystemMonitor
    {
        public void Process()
        {
        }
    }

    public class SPAgentSrvcMonitor : ISystemMonitor
    {
        public void Process()
        {
        }
    }
}
