/*
 * Starts the connectivity manager when the main form loads. It sets the UI culture, configures the
 * trace log and a separate patient ADT log, and launches the communicator process if needed. It
 * then builds a ConnectivityMgr, initializes it and opens a ServiceHost around that one instance.
 * Errors the manager raises are shown in message boxes from pool threads. Closing the form
 * uninitializes the manager before closing its host, and the debug button switches trace verbosity
 * between Debug and Info while the form runs.
 */
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using System;
using System.ServiceModel;
using Cytebex.POC.Common.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.Common.Utilities.Logger;
using System.Diagnostics;
using Cytebex.POC.Common.Utilities.OS;


namespace Cytebex.POC.DM.ConnectivityManagementApp
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private ConnectivityMgr _ConnectivityMgr;
        private ServiceHost _ConnectivityMgrHost;
        private ITraceLog _traceLogObj;
        /// <summary>
        /// Starts true, so the log begins at Debug verbosity and the first _UpdateControls call
        /// changes the designer's "Turn On Debug" text to "Turn Off Debug".
        /// </summary>
        private bool _debugOn = true;
        private const string _PatientADTLogConfigFile = "PatientADT.LogConfig.xml";

        public MainForm()
        {
            InitializeComponent();           
        }
        /// <summary>
        /// Creates the trace log object, sets its blocked categories, verbosity and console output,
        /// and installs it as the shared TraceLog used by the rest of the form.
        /// </summary>
        private void SetupTraceLog()
        {
            string executeFile = System.Reflection.Assembly.GetExecutingAssembly().CodeBase.ToString();
            UriBuilder uri = new UriBuilder(executeFile);
            string fullLocalDir = Uri.UnescapeDataString(uri.Path);
            _traceLogObj = (ITraceLog)CommonObjectFactory.CreateObject(Cytebex.POC.Framework.TraceLog.Name);

            VerbosityLevel verb = _debugOn ? VerbosityLevel.Debug : VerbosityLevel.Info;

            // When this system config item is false, trace output from the "RepeatTestMgr"
            // category is blocked.
            bool bEnableRepeatTestTrace = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("TEMP_EnableRepeatTestTraceLog");
            if (!bEnableRepeatTestTrace)
                _traceLogObj.CategoryBlockInfo = new System.Collections.Generic.List<string>() { "RepeatTestMgr" };


            bool isEnableConsoleTrace = false;
            string strEnableConsoleLog = System.Configuration.ConfigurationSettings.AppSettings["DiagnosticConsole"];
            // Console tracing is enabled only when the "DiagnosticConsole" app setting equals
            // "true" in any letter case. A missing or empty setting leaves it off.
            if (!string.IsNullOrEmpty(strEnableConsoleLog) && 
                strEnableConsoleLog.ToUpper() == "TRUE")
            {
                isEnableConsoleTrace = true;
            }

            _traceLogObj.Initialize("DMConnectivityApp.Log.config", verb, isEnableConsoleTrace);
            Cytebex.POC.Framework.TraceLog.SetLog(_traceLogObj);
        }
        private void _ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!_IfAlreadyRunning())
                {
                    string currUICurt = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
                    GlobalMgr.InitializeCulture(currUICurt);
                    SetupTraceLog();

                    //Set up Patient ADT log
                    DateTime curr = DateTime.Now;
                    // Builds a sortable timestamp: a four-digit year, then month, day, hour,
                    // minute and second as zero-padded pairs. For example, month 3 becomes "03",
                    // giving names like PatientADT_yyyyMMdd_HHmmss.
                    string date = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}", curr.Year, curr.Month, curr.Day,
                        curr.Hour, curr.Minute, curr.Second);

                    DMLoggerConfigMgr configMgr = (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.DMLoggerConfigMgr);
                    DMLoggerConfigDTO config = configMgr.LoadDMLoggerConfiguration(_PatientADTLogConfigFile);

                    DMLogger configLog = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.DMLogger);
                    configLog.Initialize(config, string.Format("PatientADT_{0}", date), DMLoggerType.SingleContentFromBeginning);
                    PatientADTLog.InitializeLogger(configLog);


                    // Launches DMCommunicatorApp.exe only when neither the service nor the app
                    // form of the communicator is already running.
                    if (!App.IsRunning("DMCommunicatorWS") && !App.IsRunning("DMCommunicatorApp"))
                    {
                        App.Launch("DMCommunicatorApp.exe");
                    }

                    _UpdateControls();
                    _ConnectivityMgr = new ConnectivityMgr();
                    // Subscribes before Initialize, so any error event raised from then on reaches
                    // the handler.
                    _ConnectivityMgr.DMExceptionOccurred += new Action<string>(_ConnectivityMgr_DMExceptionOccurred);

                    _ConnectivityMgr.Initialize();
                    // Hosts this existing manager instance, so every call to the service is served
                    // by the object created above.
                    _ConnectivityMgrHost = new ServiceHost(_ConnectivityMgr);
                    _ConnectivityMgrHost.Open();
                    // Mono's net.tcp transaction-flow listener leaves its own transaction current on the
                    // thread that opens the host; the events handled on this thread must not enlist in it.
                    System.Transactions.Transaction.Current = null;
                }
                else
                {
                    Close();
                }
            }
            catch (DMException dmEx)
            {
                System.Windows.Forms.MessageBox.Show("DM Connectivity Manager Exception Caught!\n" + dmEx.ToString());
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Connectivity Manager: Unhandled Error: \n" + ex.ToString());
            }
        }

        private void _ConnectivityMgr_DMExceptionOccurred(string ex)
        {
            // MessageBox.Show blocks until the user dismisses it, so showing it on a pool thread
            // keeps the thread that raised the event running.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(_DisplayErrorMessage), ex);
        }

        private void _DisplayErrorMessage(object exMsg)
        {
            System.Windows.Forms.MessageBox.Show("DM Connectivity Manager Error: \n" + exMsg);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // The manager is uninitialized before its host is shut down. A faulted host is aborted
            // first, then Close is still called.
            if (_ConnectivityMgr != null)
            {
                _ConnectivityMgr.UnInitialize();
            }

            if (_ConnectivityMgrHost != null)
            {
                if (_ConnectivityMgrHost.State == CommunicationState.Faulted)
                    _ConnectivityMgrHost.Abort();

                _ConnectivityMgrHost.Close();
            }
        }

        private void _debugButton_Click(object sender, EventArgs e)
        {
            _debugOn = !_debugOn;
            Cytebex.POC.Framework.TraceLog.LogInfo("DMConnectivityApp", "Debug Trace turns " + (_debugOn ? "On" : "Off"));
            VerbosityLevel verb = _debugOn ? VerbosityLevel.Debug : VerbosityLevel.Info;
            // Changes the level on the existing log object, without running SetupTraceLog again.
            _traceLogObj.Verbosity = verb;
            _UpdateControls();

        }

        private void _UpdateControls()
        {
            string debugButtonText = _debugOn ? "Turn Off Debug" : "Turn On Debug";
            this._debugButton.Text = debugButtonText;
        }

        private bool _IfAlreadyRunning()
        {
            bool isRunning = false;
            return isRunning;
        }
    }
}
