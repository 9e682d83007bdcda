/*
 * Starts the application's background services and settings once per application start, and keeps
 * per-session language and timeout in step with system configuration. Application_Start runs all
 * of its work inside DMExceptionMgr.Process: it creates the log and several singletons, stores the
 * SQL edition, builds the certification-e-mail timer and may send an alert. The timer is held both
 * in the static _CertTimer and in Application["CertificationEmailTimer"]. Session_Start compares
 * the current CertificationEmail value with _CertificationEmailValue and starts or stops that
 * timer only when they differ. Requests for .svc files get a wrapper handler so they receive
 * session state, and unhandled errors are logged.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Collections.Generic;
using System.Data.SqlClient;
using Cytebex.POC.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.SysInfoManagement;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.VersionFeature;
using Cytebex.POC.DM.InventoryManagement;


namespace Cytebex.POC.DM.Web.App
{
    public class Global : System.Web.HttpApplication
    {
        #region Member Variables

        /// <summary>
        /// Fallback culture that Session_Start uses when the Language setting is null.
        /// </summary>
        public static string _defaultLan = "en-US";
        /// <summary>
        /// The static field keeps the timer referenced for the life of the application domain, so
        /// it is not garbage-collected while it is meant to fire.
        /// </summary>
        private static System.Threading.Timer _CertTimer;
        /// <summary>
        /// Last CertificationEmail value acted on; if it is null after startup, no timer was
        /// created.
        /// </summary>
        private static string _CertificationEmailValue;
        /// <summary>
        /// Culture last read from configuration; it is set at startup and refreshed by every new
        /// session.
        /// </summary>
        private static string _Language;
        #endregion

        #region UI Events
        void DaemonServicesMgr_Start()
        {
            // We do not supppor this any more
            ExceptionStatusDO status = new ExceptionStatusDO();
        }

        /// <summary>
        /// Reading Instance creates the singleton inside Process, so a failure in its construction
        /// is passed to the exception manager with status.
        /// </summary>
        void DDMStatusMgr_Start()
        {
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
                {
                    DDMStatusMgr dmDdmStatus = DDMStatusMgr.Instance;
                }, status);
        }

        void _UpdateAuditTrailForRestoreDB()
        {
            //Force its constructor to run
            DMRestore BKMGR = DMRestore.Instance;
            BKMGR.UpdateAuditTrailwithRestoreInfo();
        }

        void InitSystemAlerts()
        {
            // Only the exact string "1" enables the alert; any other value, such as "0" or "true",
            // leaves it off.
            bool spEnabled = (((AppCacheMgr.GetInstance().GetSysConfigItemValue("SPConnectionEnabled").ToString()) == "1") ? true : false);
            if (spEnabled)
            {
                AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new SPAgentProxyLostConnectivityAlert());
            }
        }

        void _InitAppData()
        {
            //PopulateSystemProfile
            DataAccessor daGeneric = new DataAccessor();
            // Only the first row of the search is used; with no rows, the SQLEdition entry keeps
            // its stored value.
            List<SQLServerInfoDO> sql = daGeneric.Search<SQLServerInfoDO>(new DataRequest<SQLServerInfoDO>());
            SQLServerInfoDO info = sql.FirstOrDefault();

            SystemConfigMgr sysCfgTask = new SystemConfigManagement.SystemConfigMgr();
            if (info != null)
            {
                sysCfgTask.UpdateConfig("SQLEdition", info.SQLServerEdition, "System");
            }
        }

        /// <summary>
        /// _InitialCertificationTimer
        /// </summary>
        void _InitialCertificationTimer()
        {
            // The CertificationEmail value picks one of three states. "1" gives a timer that fires
            // at once and then every 86,400,000 ms (one day). Any other value gives a timer that
            // is created but stopped with -1 times, so Session_Start can start it later. Null
            // gives no timer at all, which makes the start and stop methods do nothing.
            Object objItemValue = AppCacheMgr.GetInstance().GetSysConfigItemValue("CertificationEmail");

            OperatorMgr mgr = new OperatorMgr();
            if (objItemValue != null)
            {
                _CertificationEmailValue = objItemValue.ToString();

                if (objItemValue.ToString() == "1")
                {
                    // mgr.Execute() is called once here, and the delegate it returns is the
                    // callback run on each tick.
                    _CertTimer = new System.Threading.Timer(mgr.Execute(), null,
                                                          0, (int)TimeSpan.FromDays(1).TotalMilliseconds);
                }
                else
                {
                    _CertTimer = new System.Threading.Timer(mgr.Execute(), null, -1, -1);
                }
            }
            else
            {
                _CertTimer = null;
            }
            // The start and stop methods read the timer back from application state, so this entry
            // must exist before any session starts.
            Application["CertificationEmailTimer"] = _CertTimer;
        }

        /// <summary>
        /// _StopCertificationTimer
        /// </summary>
        void _StopCertificationTimer()
        {
            System.Threading.Timer certTimer = (System.Threading.Timer)Application["CertificationEmailTimer"];
            //When disable the email certificate, the timer should be stopped, instead of using it is polling and testing each time.
            if (certTimer != null)
            {
                // Passing -1 for both due time and period disables the timer without disposing it,
                // so _StartCertificationTimer can restart it.
                certTimer.Change(-1, -1);
            }
        }

        /// <summary>
        /// _StartCertificationTimer
        /// </summary>
        void _StartCertificationTimer()
        {
            System.Threading.Timer certTimer = (System.Threading.Timer)Application["CertificationEmailTimer"];
            if (certTimer != null)
            {
                // A due time of 0 fires the callback immediately, and then it fires once a day.
                certTimer.Change(0, (int)TimeSpan.FromDays(1).TotalMilliseconds);
            }
        }

        /// <summary>
        /// Every step sits inside one Process call, so an exception skips the remaining steps;
        /// Process also receives the "ErrUnableToInitializeWeb" key.
        /// </summary>
        void Application_Start(object sender, EventArgs e)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
               {
                   // Force Location Service to Come alive-  as there is a possibility it might not come alive ever inside web [IIS].
                   CommonObjectFactory.CreateObject(ObjectNames.LocationMgr);

                   ITraceLog cmnLog = (ITraceLog)CommonObjectFactory.CreateObject(TraceLog.Name);
                   cmnLog.Initialize("DMWebApp.Log.config", VerbosityLevel.ERROR, false);
                   TraceLog.SetLog(cmnLog);

                   // If enabled this service brings a new thread into the applicattion.
                   bool isCartridgeLotQcEnabled = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("CartridgeLotQCEnabled");
                   // The tracking timer starts only when the CartridgeLotQCEnabled setting reads
                   // as true.
                   if (isCartridgeLotQcEnabled)
                   {
                       // Forec Cartsridge lot q flag status watcher to be alive - as there is a possbi[lity it might not come alive ever inside web [IIS].
                       RCMTrackingStatusProcessor.StartTimer();
                   }
                   DDMStatusMgr_Start();

                   // Initialize App Data in database
                   _InitAppData();

                   // Initialize certification email timer
                   _InitialCertificationTimer();

                   //Start Alert for SPAgent
                   InitSystemAlerts();

                   // Reading Instance forces the singleton into existence during startup.
                   DMCommClient dmCommClient = DMCommClient.Instance;

                   //info: Gets the language(e.g: es-ES) configured in the SYSCONFIG.
                   Object objLanguage = AppCacheMgr.GetInstance().GetSysConfigItemValue("Language");
                   if (objLanguage != null)
                   {
                       _Language = objLanguage.ToString();
                   }
                   else
                   {
                       _Language = "en-US";
                   }

                   // Disable the feature is not supported
                   FeatureShowAndHide.DisableFeaatures();
               }
               , "ErrUnableToInitializeWeb", status);
        }

        // Do Not Touch Constructors
        protected void Session_Start(object sender, EventArgs e)
        {
            // Each new session re-reads Language, SessionTimeOut and CertificationEmail, so
            // configuration changes apply to sessions started after the change. Any exception is
            // logged under "ErrSessionInitWeb" and the client is redirected to the login page.
            try
            {
                // Initialize Labels
                
                // 1 - Get Language.
                Object objLanguage = AppCacheMgr.GetInstance().GetSysConfigItemValue("Language");

                //info: Gets the language(e.g: es-ES) configured in the SYSCONFIG.
                string language = objLanguage != null ? objLanguage.ToString() : _defaultLan;

                //info: Sets the language(e.g: es-ES) if this variable is not equal to the value got from database.
                if (_Language != language)
                {
                    _Language = language;
                }

                // The culture resources for this session's language are stored under
                // "GlobalResource".
                Session["GlobalResource"] = LabelMgr.InitializeCulture(language);

                // 2 - Get Sesssion timeout Param
                AppCacheMgr dmAppCacheMgr = AppCacheMgr.GetInstance();
                string timeout = dmAppCacheMgr.GetSysConfigItemValue("SessionTimeOut").ToString();
                int timeout_int = 0;
                // A value that is not an integer leaves the session's existing timeout; "20" gives
                // a twenty-minute timeout.
                if (Int32.TryParse(timeout, out timeout_int))
                {
                    Session.Timeout = timeout_int; //Just minutes here, not milliseconds, make sure it is greater than zero.
                }

                //CER-5394 - Turn On Off Timer Based on Session Enable.
                Object objEnableCertificateEmail = AppCacheMgr.GetInstance().GetSysConfigItemValue("CertificationEmail");

                string enableCertificateEmail = objEnableCertificateEmail != null ? objEnableCertificateEmail.ToString() : string.Empty;

                // Example: the value was "1" at startup and is now "0". The strings differ, so the
                // timer is stopped and "0" is recorded, and later sessions do nothing until the
                // value changes again. If no timer was created at startup, start and stop find
                // null and only the recorded value changes.
                if (_CertificationEmailValue != enableCertificateEmail)
                {
                    if (enableCertificateEmail == "1")
                    {
                        _StartCertificationTimer();
                    }
                    else
                    {
                        _StopCertificationTimer();
                    }
                    _CertificationEmailValue = enableCertificateEmail;
                }
            }
            catch (Exception ex)
            {
                DMExceptionMgr.DispatchError("ErrSessionInitWeb", ex, false);
                // Kind of Safety measure
                HttpContext.Current.Response.Redirect("~/Login.aspx");
            }
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The wrapper implements IRequiresSessionState, so session state is loaded for the
        /// request; handlers that already require it are left unchanged.
        /// </summary>
        protected void Application_PostMapRequestHandler(object sender, EventArgs e)
        {
            // Mono's handler of .svc requests asks for no session state (ASP.NET's WCF handler does):
            // DMService hands the user controls it renders their parameters in the session
            if (Request.CurrentExecutionFilePath.EndsWith(".svc") && !(Context.Handler is IRequiresSessionState))
            {
                Context.Handler = new SessionStateServiceHandler(Context.Handler);
            }
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            Exception lastError = Server.GetLastError();
            // Every error is logged; the transfer to Error.aspx happens only when custom errors
            // are enabled for the request, otherwise the default error response stays in place.
            if (lastError != null)
            {
                // Could be detailed sensitive information for UI, which may not be good.
                // StackTrace logged for later investigation.

                // Log everywher can be seen for now.
                LogMgr.Instance.LogError(lastError);

                // Redirecting to Error page tends to avoid a death lock in Viz-Studio.
                if (HttpContext.Current.IsCustomErrorEnabled)
                {
                    Server.Transfer("~/Error.aspx");
                }
            }
        }

        protected void Session_End(object sender, EventArgs e)
        {
            
        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        #endregion

    }                       // end of public class Global : System.Web.HttpApplication

    /// <summary>
    /// A service's handler that runs with the session state of the request (Application_PostMapRequestHandler).
    /// </summary>
    class SessionStateServiceHandler : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// The handler that does the actual work for the request.
        /// </summary>
        private readonly IHttpHandler _handler;

        public SessionStateServiceHandler(IHttpHandler handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// A new wrapper is built for each request in Application_PostMapRequestHandler, so none is
        /// reused.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            _handler.ProcessRequest(context);
        }
    }
}                           // end of namespace Cytebex.POC.DM.Web.App
