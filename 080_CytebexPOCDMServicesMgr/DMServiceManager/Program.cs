using System.ServiceProcess;

namespace Cytebex.POC.DM.ServicesMgr
{
    /// <summary>
    /// The service that runs ServiceMgr's command timers, under the name 022 starts and stops.
    /// </summary>
    internal class ServiceManagerService : ServiceBase
    {
        public ServiceManagerService()
        {
            ServiceName = "TORRELIX.DataManager.ServiceManager";
        }

        protected override void OnStart(string[] args)
        {
            ServiceMgr.Instance.Start();
        }

        private static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new ServiceManagerService() });
        }
    }
}
