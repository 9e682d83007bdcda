using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Cytebex.POC.DM.ConnectivityManagementWS
{
    /// <summary>
    /// Lets installutil find and run this installer.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        #region Private Readonly Fields

        /// <summary>
        /// Must equal the ServiceName set in the service class, or the registered entry will not
        /// match the running service.
        /// </summary>
        private readonly string _serviceName = @"Cytebex Data Manager Connectivity";

        #endregion

        #region Public Methods

        public ProjectInstaller()
        {
            //Description: Default constructor.
            //Param: -none-
            //Returned Value: -none-
            
            // Default constructor...
            InitializeComponent();
        }

        #endregion
        
        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Description: Releases the components.
            // Param disposing: defines if component is disposing or not
            // Returned Value: -none-
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Runs under LocalService, so no password is needed and it gets limited local rights. The
        /// service control manager starts the listed dependencies first. This service cannot start
        /// if any dependency is missing or fails, and stopping one also stops this service.
        /// </summary>
        private void InitializeComponent()
        {
            //Description: instantiates and initializes the service process installers used.
            //Param: -none-
            //Returned Value: -none-
            
            // Initialize Service Process Installer parameters
            serviceProcessInstaller1 = new ServiceProcessInstaller();

            serviceProcessInstaller1.Account = ServiceAccount.LocalService;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;

            // Initialize Service Installer parameters
            serviceInstaller1 = new ServiceInstaller();

            serviceInstaller1.ServiceName = _serviceName;
            serviceInstaller1.StartType = ServiceStartMode.Automatic;
            serviceInstaller1.ServicesDependedOn = new[]
            {
                "MSSQLSERVER",
                "MSSQLFDLauncher",               
                "MSMQ",
                "Cytebex Data Manager Communicator"               
            };

            Installers.AddRange(new Installer[] { serviceProcessInstaller1, serviceInstaller1 });

            Committed += new InstallEventHandler(ProjectInstaller_Committed);
        }

        private void ProjectInstaller_Committed(object sender, InstallEventArgs e)
        {
            //Description: creates a controller for the installed service.
            //Param sender: defines who called this method
            //Param e: parameters passed from the method that called this one
            //Returned Value: -none-
            
            var serviceController = new ServiceController(_serviceName);
        }

        #endregion

        #region Private Fields

        private System.ComponentModel.IContainer components;

        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        #endregion
    }
}
