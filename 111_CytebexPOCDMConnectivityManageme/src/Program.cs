using System.ServiceProcess;

namespace Cytebex.POC.DM.ConnectivityManagementWS
{
    internal static class Program
    {
        /// <summary>
        ///  Description:The main entry point for the service.
        ///  Param: -none-
        ///  Returned Value: -none-
        /// </summary>
        private static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new ConnectivityManagemenService() 
            };
            // Blocks until all listed services stop; this only works when the service control
            // manager launches the process.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
