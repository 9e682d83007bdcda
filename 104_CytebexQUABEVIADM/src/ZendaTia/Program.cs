/*
 * Starts the ZendaTia host in-process through ConsoleStart when run interactively, and otherwise
 * hands it to the Windows service control manager to run.
 */
using System;
using System.ServiceProcess;

namespace Cytebex.QUABEVIA.DM.ZendaTia
{
  internal static class Program
  {
    private static void Main(string[] args)
    {
      if (Environment.UserInteractive)
      {
        var console = new ZendaTia();
        console.ConsoleStart(args);
      }
      else
      {
        ServiceBase[] servicesToRun;

        servicesToRun = new ServiceBase[]
        { 
				new ZendaTia() 
			};

        ServiceBase.Run(servicesToRun);  
      }
    }
  }
}
