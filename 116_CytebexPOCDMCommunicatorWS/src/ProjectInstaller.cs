/*
 * Registers the communicator as a Windows service during installation. It runs under the
 * LocalSystem account, starts automatically and depends on the event log service.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Cytebex.POC.DM.CommunicatorWS
{
    /// <summary>
    /// RunInstaller(true) lets installation tools such as InstallUtil find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        /// <summary>
        /// This must equal the ServiceName set in CommunicatorService.InitializeComponent, or the
        /// installed entry would not match the service that ServiceBase.Run registers.
        /// </summary>
        readonly string _serviceName = @"Cytebex Data Manager Communicator";
        #region Designer generated code
        private IContainer components;				// Required designer variable.
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.ServiceName = this._serviceName;
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.serviceInstaller1.ServicesDependedOn = new string[]{"eventlog"};
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                                                                                      this.serviceProcessInstaller1,
                                                                                      this.serviceInstaller1});
            this.Committed += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_Committed);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ProjectInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        private void ProjectInstaller_Committed(object sender, InstallEventArgs e)
        {
            ServiceController sc = new ServiceController(_serviceName);
        }
    }
}
