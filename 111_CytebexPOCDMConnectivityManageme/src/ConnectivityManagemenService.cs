/*
 * Runs the connectivity manager as a Windows service. OnStart sets up the trace log and a
 * timestamped CSV patient ADT log, then creates a ConnectivityMgr, hosts that one instance in a
 * WCF ServiceHost, opens the host and only then initializes the manager. OnStop reverses this,
 * uninitializing the manager before closing the host. The manager and host are kept in fields so
 * that a repeated start or a stop can release the previous ones, and both methods log any
 * exception without rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceProcess;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityManagementWS
{
    public class ConnectivityManagemenService : ServiceBase
    {
        #region Private Readonly Fields

        /// <summary>
        /// Name of the configuration file that OnStart passes to LoadDMLoggerConfiguration when it
        /// sets up the patient ADT logger.
        /// </summary>
        private const string _PatientADTLogConfigFile = "PatientADT.LogConfig.xml";

        #endregion

        #region Private Fields

        /// <summary>
        /// This field is readonly and set only here, so OnStart always picks the Debug verbosity.
        /// </summary>
        private readonly bool _debugOn = true;
        /// <summary>
        /// Manager instance served by the host; it is null before the first start and after OnStop.
        /// </summary>
        private ConnectivityMgr _ConnectivityMgr;

        #endregion



        #region Private Fields

        /// <summary>
        /// Host that wraps _ConnectivityMgr; OnStart closes any previous host before replacing it,
        /// and OnStop closes it and sets it to null.
        /// </summary>
        private ServiceHost _ConnectivityMgrHost;

        #endregion

        #region Public Methods

        public ConnectivityManagemenService()
        {
            //Description: instantiates the Service.
            //Param: -none-
            //Returned Value: -none-

            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            //Description: This starts the service.
            //Param args: parameters passed to the service
            //Returned Value: -none-
            
            try
            {
                // wait so the app can log...
                System.Threading.Thread.Sleep(500);

                // initialize trace log
                var appLog = (ITraceLog)CommonObjectFactory.CreateObject(TraceLog.Name);
                var verbosity = _debugOn ? VerbosityLevel.Debug : VerbosityLevel.Error;

                // check if should enable repeatTest related log
                var enableRepeatTestLog = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("TEMP_EnableRepeatTestTraceLog");
                // When the system config item is false, the RepeatTestMgr category is put in the
                // block list before Initialize is called; when it is true, the list is left
                // unchanged.
                if (!enableRepeatTestLog)
                {
                    appLog.CategoryBlockInfo = new List<string> { "RepeatTestMgr" };
                }

                appLog.Initialize("DMConnectivityManagementWS.Log.config", verbosity, false);

                TraceLog.SetLog(appLog);


                // initialize patientADT log

                var timestamp = DateTime.Now;
                // Zero-padded fields give a sortable name part; for example 9:05:03 gives the time
                // part "090503", so the logger name becomes PatientADT_ followed by the eight date
                // digits, an underscore and "090503".
                var timestampStr = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}",
                    timestamp.Year, timestamp.Month, timestamp.Day,
                    timestamp.Hour, timestamp.Minute, timestamp.Second);

                // load log config
                var logConfigMgr = (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.DMLoggerconfigMgr);
                var dmloggerConfig = logConfigMgr.LoadDMLoggerConfiguration(_PatientADTLogConfigFile);

                // initialize logger 
                var patientLogger = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.DMLogger);
                patientLogger.Initialize(dmloggerConfig, string.Format("PatientADT_{0}", timestampStr), DMLoggerType.CSVFile);

                PatientADTLog.InitializeLogger(patientLogger);
                
                TraceLog.LogInfo("ConnectivityService", "DM Connectivity Manager Service trace log initialized.");

                TraceLog.LogInfo("ConnectivityService", "Attempt to Start DM Connectivity Manager Service.");
                // A manager left from an earlier start is uninitialized and dropped before a new
                // one is made.
                if (_ConnectivityMgr != null)
                {
                    _ConnectivityMgr.UnInitialize();
                    _ConnectivityMgr = null;
                }

                if (_ConnectivityMgrHost != null)
                {
                    _ConnectivityMgrHost.Close();
                }

                _ConnectivityMgr = new ConnectivityMgr();
                // Passing an object rather than a type makes WCF serve this single instance, the
                // same one initialized below.
                _ConnectivityMgrHost = new ServiceHost(_ConnectivityMgr);

                TraceLog.LogInfo("ConnectivityService", "Attempting to Open ServiceHost...");
                _ConnectivityMgrHost.Open();
                // Mono's net.tcp transaction-flow listener leaves its own transaction current on the
                // thread that opens the host; the manager's reads on this thread must not enlist in it.
                System.Transactions.Transaction.Current = null;

                TraceLog.LogInfo("ConnectivityService", "Attempting to Initialize DM Connectivity Manager...");
                // Initialize runs only after Open succeeds; if Open throws, the catch logs the
                // error and the new manager stays uninitialized.
                _ConnectivityMgr.Initialize();

                TraceLog.LogInfo("ConnectivityService", "DM Connectivity Manager Service Started and Initialized.");
            }
            catch (Exception ex1)
            {
                // The error is logged and not rethrown, so OnStart returns normally.
                TraceLog.LogInfo("ConnectivityService", "Error Starting DM Connectivity Manager Service.");
                TraceLog.LogException("ConnectivityService", ex1);
            }
        }

        protected override void OnStop()
        {
            //Description: stop service.
            //Param: -none-
            //Returned Value: -none-
            
            //called when service is stopped

            try
            {
                TraceLog.LogInfo("ConnectivityService", "Attempting to Stop DM Connectivity Manager Service");

                // The manager is uninitialized before its host is closed, which reverses the start
                // order.
                if (_ConnectivityMgr != null)
                {
                    _ConnectivityMgr.UnInitialize();                    
                    _ConnectivityMgr = null;
                }

                if (_ConnectivityMgrHost != null)
                {
                    _ConnectivityMgrHost.Close();
                    _ConnectivityMgrHost = null;
                }

                TraceLog.LogInfo("ConnectivityService", "DM Connectivity Manager Service Stopped");
            }
            catch (Exception ex1)
            {
                TraceLog.LogInfo("ConnectivityService", "Error Stopping DM Connectivity Manager Service.");
                TraceLog.LogException("ConnectivityService", ex1);
            }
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
        /// Sets the same service name that ProjectInstaller registers, and creates the container
        /// that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            //Description: instantiates and initializes the components used.
            //Param: -none-
            //Returned Value: -none-
            components = new System.ComponentModel.Container();
            ServiceName = "Cytebex Data Manager Connectivity";
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// This container is created in InitializeComponent and disposed in Dispose only when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
