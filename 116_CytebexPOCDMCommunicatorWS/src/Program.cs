/*
 * Entry point that hands a single CommunicatorService to ServiceBase.Run, which connects it to the
 * service control manager and blocks until it stops.
 */
using System.Configuration.Install;
using System.ServiceProcess;

namespace Cytebex.POC.DM.CommunicatorWS
{
    static class Program
    {
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new CommunicatorService() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
