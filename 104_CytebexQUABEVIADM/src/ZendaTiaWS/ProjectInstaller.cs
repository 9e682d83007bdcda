using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;

namespace Cytebex.QUABEVIA.DM.ZendaTiaWS
{
  [RunInstaller(true)]
  public class ProjectInstaller : Installer
  {
    private IContainer components;
    private ServiceProcessInstaller serviceProcessInstaller1;
    private ServiceInstaller serviceInstaller1;

    private string sLog = "Application";
    private string sEvent = "EventInstall";
    private readonly string _serviceName = "TORRELIX.DataManager.ZendaTia";
    private string sSource = "TORRELIX.DataManager.ZendaTia";

    public ProjectInstaller()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Registering an event source needs administrative rights, which the install step has and the
    /// LocalService account lacks.
    /// </summary>
    private void InitializeComponent()
    {
      if (!EventLog.SourceExists(sSource)) {
        EventLog.CreateEventSource(sSource, sLog);
      }

      serviceProcessInstaller1 = new ServiceProcessInstaller();
      serviceInstaller1 = new ServiceInstaller();

      // Service will run under the local service account
      serviceProcessInstaller1.Account = ServiceAccount.LocalService;
      
      serviceProcessInstaller1.Password = null;
      serviceProcessInstaller1.Username = null;

      // Add Description to the Service
      serviceInstaller1.Description = String.Empty;

      // Set Service Name
      serviceInstaller1.ServiceName = _serviceName;

      // Service will have Start Type of Automatic
      serviceInstaller1.StartType = ServiceStartMode.Automatic;

      // Add Installer to the installer collection
      Installers.AddRange(new Installer[] {serviceProcessInstaller1, serviceInstaller1});

      // Write into the event log
      EventLog.WriteEntry(sSource, "Init Component.");

      // Start the service after installation
      AfterInstall += ProjectInstaller_Committed;
    }

    // After install event
    private void ProjectInstaller_Committed(object sender, InstallEventArgs e)
    {
      // Create object of Service Controller with the name of the service
      var sc = new ServiceController(_serviceName);

      // Runs after install, so the service is registered by now; Start throws if the service
      // cannot start.
      sc.Start();

      // Write in to Event Log
      EventLog.WriteEntry(sSource, "Controller started.");
    }
  }
}
