/*
 * Hosts the single-page shell of the data manager: on every request it picks one content user
 * control by name, creates it by reflection from the web controls assembly and places it in
 * ContentPanel. OnInit runs first and reads the postback target, so a NavigationBar click, a
 * language change or a logout decides _currentContent before Page_Load loads the control.
 * Page_Load then blocks use while a restore or trim runs, fills the session with the user, role
 * and JSON copies of cached maps, and registers the header and navigation startup scripts.
 * Requests carrying a _search parameter skip all of Page_Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DM.WebSite;
using System.Web.UI.HtmlControls;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.UserManagement;
using System.Web.Security;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.Web.Controls;

namespace Cytebex.POC.DM.Web.App
{
    public partial class _Default : System.Web.UI.Page
    {
        //_Default has to have _currentContent to make sure ASP .Net find the matching Content control, so that PostBack back works correctly
        private string _currentContent = "Dashboard";
        public _Default()
        {
        }
        /// <summary>
        /// Assembly name of the content controls, also used as the namespace prefix when
        /// _LoadContentControl builds a control type name.
        /// </summary>
        private static string _webControlsDLLName = "Cytebex.POC.DM.Web.Controls";
        private static string _SessionUserName = "";

        /// <summary>
        /// When BackupRestoreMgr reports a restore in progress, an inline script is written into
        /// the response. It shows the localized Msg_RestoreInProgress text in a confirm box and
        /// sends the browser to Login.aspx whichever button is pressed.
        /// </summary>
        private void CheckIfDataRestoreIsCurrentlyRunning()
        {
            if (BackupRestoreMgr.IsRestoreInProgress())
            {
                String csmsg;
                String script;

                csmsg = "<script type=\"text/javascript\">";
                csmsg += " function ConfirmApproval(objMsg){";
                csmsg += "  if(confirm(objMsg)) {" +
                                    "      window.location.replace('./Login.aspx'); return true;" +
                                 "   }" +
                                 "  else window.location.replace('./Login.aspx');} ";
                csmsg += " ConfirmApproval(\"" + LabelMgr.GetRuntimeLabel("Msg_RestoreInProgress") + "\");";
                csmsg += " </script>";

                script = csmsg;
                // Response.Write during Load goes out ahead of the rendered page markup, so the
                // dialog runs as soon as the browser parses it.
                Response.Write(script);
            }
        }

        /// <summary>
        /// Follows the same pattern as the restore check, but the trim state is only consulted when
        /// Scheduling.Utility.IsSQLExpressRunning returns false. The dialog text is fixed English,
        /// and both answers go to Logout.aspx rather than Login.aspx.
        /// </summary>
        private void CheckIfDataTrimIsCurrentlyRunning()
        {
            if (Scheduling.Utility.IsSQLExpressRunning())
            {
                return;
            }
            else if(TrimUtility.IsTrimmingInProgress())
            {
                String csmsg;

                csmsg = "<script type=\"text/javascript\">";
                csmsg += " function ConfirmApproval(objMsg){";
                csmsg += "  if(confirm(objMsg)) {" +
                                    "      window.location.replace('./Logout.aspx'); return true;" +
                                 "   }" +
                                 "  else window.location.replace('./Logout.aspx');} ";
                csmsg += " ConfirmApproval('Access to Data Manager temporarily disabled.  " +
                                            "A data trim is already running or scheduled. " +
                                            "Please wait for the job to finish before logging in.');";
                csmsg += " </script>";
                
                Response.Write(csmsg);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests with a _search parameter get none of this work: no content control, no
            // status checks and no session refresh.
            if (Request.Params.Get("_search") == null)
            {
                //Before anything goes on, load the chosen content control
                _loadContentControl(_currentContent);

                // check restore status here with scheduling service
                CheckIfDataRestoreIsCurrentlyRunning();
                CheckIfDataTrimIsCurrentlyRunning();

                //based on Windows Login ID, set Session["CurrentUser"]                 
                UserManager userManager = new UserManager();
                // User matching compares names case-insensitively; when no membership user
                // matches, Session["CurrentUser"] keeps whatever value it had before.
                System.Web.Security.MembershipUserCollection users = userManager.LoadAllDMUsers();
                foreach (MembershipUser user in users)
                {
                    if (user.UserName.ToLower() == this.User.Identity.Name.ToLower())
                    {
                        // For the admin key the stored name is the lower-cased login identity; for
                        // everyone else it is the membership user name in its stored casing.
                        // Either way the loop stops at the first match.
                        if (this.User.Identity.Name.ToLower() == SecurityConstant.User_Admin_Key.ToLower())
                        {
                            Session["CurrentUser"] = this.User.Identity.Name.ToLower();
                            break;
                        }
                        Session["CurrentUser"] = user.UserName;
                        break;
                    }
                }

                //based on Membership Provider, get the User Role
                string userRole = string.Empty;
                // Only the first role returned for the current user is kept; a user with no roles
                // gets an empty string, so the session key is always written.
                if (Roles.GetRolesForUser().Length > 0)
                {
                    userRole = Roles.GetRolesForUser()[0];
                }
                Session["CurrentUserRole"] = userRole;

                //converting C# Object/Dictionary to valid JSON objects.
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Recomputed on every full load from Session["GlobalResource"], replacing the
                // value that a language change wrote in OnInit once this line runs.
                Session["GlobalResourceJS"] = serializer.Serialize(Session["GlobalResource"]);

                // The cached validation, configuration and version maps are turned into JSON
                // strings and stored in the session on each load, so they reflect the cache as of
                // this request.
                AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();
                Session["ValidationJSON"] = serializer.Serialize(appCacheMgr.GetCachedValidationItemMap());
                Session["SystemConfigurationJSON"] = serializer.Serialize(appCacheMgr.GetCachedConfigItemMap());

                //set: current content panel name and spot test timeout
                Session["CurrentPanelName"] = "Dashboard";
                Session["VersionFeatureJSON"] = serializer.Serialize(appCacheMgr.GetCachedVersionItemMap());
                Session["LastPartitionEndTime"] = appCacheMgr.GetLastPartitionEndTime().ToString();
                              
                _SessionUserName = User.Identity.Name;
                // Each bar supplies its own StartupScript; passing true makes ScriptManager wrap
                // it in script tags, and the fixed keys allow one registration per control type.
                ScriptManager.RegisterStartupScript(GlobalHeaderBar, GlobalHeaderBar.GetType(), "InitGlobalHeaderBar", GlobalHeaderBar.StartupScript, true);
                ScriptManager.RegisterStartupScript(NavigationBar, NavigationBar.GetType(), "InitNavigationBar", NavigationBar.StartupScript, true);

                // Section to set the dynamic changing title for TabBox
                this.dmTitle.Text = "Info HQ";

                /* To Show info HQ version always -> V3.1 */
                this.dmVersion.Text = AppConfigUtil.Instance.GetVersion(AppConfigUtil.DisplayType.Full);

            }
        }

        /// <summary>
        /// A method to eliminate the wrong ordering of UpdatePanel controls on browser.
        /// </summary>
        private void _CreatePanels()
        {
            Panel navigationPanel = new Panel();
            navigationPanel.ID = "navigation";
            NavigationBar.Controls.Add(navigationPanel);
        }

        /// <summary>
        /// Runs before Page_Load on every request, which is why the postback target is read here:
        /// _currentContent must be settled before Page_Load loads the content control.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // See if we need to post back.
            ClientScript.GetPostBackEventReference(this, "arg");

            System.Reflection.Assembly webControlsDLL = System.Reflection.Assembly.Load(_webControlsDLLName);
            string errMsg;
            if (webControlsDLL == null)
            {
                errMsg = String.Format("Failed to load assembly {0}", _webControlsDLLName);
                throw new System.Exception(errMsg);
            }

            // Every manifest resource of the controls assembly is registered as a script include,
            // keyed by its resource name so each is added once. URLs are built against
            // BaseContentControl's type, so that type must live in the same assembly for the
            // WebResource URLs to resolve.
            BaseContentControl ctl = new BaseContentControl();
            string[] resources = webControlsDLL.GetManifestResourceNames();
            foreach (string resource in resources)
            {
                string url = ClientScript.GetWebResourceUrl(ctl.GetType(), resource);
                ClientScript.RegisterClientScriptInclude(resource, url);
            }

            // The postback source and argument come from the __EVENTTARGET and __EVENTARGUMENT
            // fields, read through Page's postEventSourceID and postEventArgumentID constants.
            if (IsPostBack)
            {
                // Determine who cause PostBack
                string postBackSourceID = Request[postEventSourceID];

                // If NavigationBar postback, update _currentContent
                if (postBackSourceID != null && postBackSourceID == "NavigationBar")
                {
                    // The NavigationBar argument is the content name, such as Dashboard. It is
                    // kept in the session so that a later language change can restore the same
                    // panel.
                    string arguments = Request[postEventArgumentID];
                    _currentContent = arguments;
                    Session["CurrentContent"] = arguments;
                }

                // Logout abandons the session and the forms ticket, then redirects;
                // Response.Redirect ends the request, and the return guards the remaining steps.
                if (postBackSourceID == "Logout")
                {
                    Session.Abandon();
                    FormsAuthentication.SignOut();
                    Response.Redirect("~/Login.aspx");
                    return;
                }

                //DE13575 fix
                if (postBackSourceID != null && postBackSourceID.Contains("LanguageChange"))
                {
                    string arguments = Request[postEventArgumentID];
                    if (arguments != String.Empty)
                    { // get locale info
                        // The source ID carries the locale after a comma, for example
                        // LanguageChange,fr-FR gives parts[1] = fr-FR. An ID without a comma
                        // throws IndexOutOfRangeException here.
                        string[] parts = postBackSourceID.Split(',');
                        Session["Language"] = parts[1];
                        // move up globalResourceJS as it's needed for labels is init control
                        // keep global server resource separated
                        Session["GlobalResourceJS"] = arguments;
                        // LabelMgr switches to the new culture here in OnInit, before any control
                        // asks for labels later in the lifecycle.
                        LabelMgr.InitializeCulture(parts[1]);
                        // Without this step, _currentContent would keep its Dashboard default, and
                        // the page would show a different panel after the language switch.
                        if (Session["CurrentContent"] != null)
                        {
                            _currentContent = Session["CurrentContent"].ToString();
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Given a name of a content control (which is a user control), find it and add it to ContentPanel
        /// </summary>
        /// <param name="content">Name of the content control</param>
        private void _loadContentControl(String content)
        {
            // Clearing first keeps exactly one content control in the panel.
            ContentPanel.ContentTemplateContainer.Controls.Clear();

            // For example, Dashboard becomes DashboardContentControl, which is resolved as
            // Cytebex.POC.DM.Web.Controls.DashboardContentControl.
            string controlName = content + "ContentControl";
            BaseContentControl userControl = _LoadContentControl(controlName);

            ContentPanel.ContentTemplateContainer.Controls.Add(userControl);
            // The fixed key InitializeContentControl, combined with the control's type, allows one
            // init script per request. The script comes from the control's StartupScript and is
            // wrapped in script tags.
            ScriptManager.RegisterStartupScript(this, userControl.GetType(), "InitializeContentControl", userControl.StartupScript, true);
        }

        /// <summary>
        /// Given a content name (assume to be the same as the title), find an appropriate content control to represent the title
        /// </summary>
        private static BaseContentControl _LoadContentControl(String content)
        {
            // A null name throws at once; an unknown name throws later, with the type and assembly
            // named in the message.
            if (content == null)
            {
                throw new Exception("Invalid parameters in CreateInstance().");
            }

            string nameSpaceType = String.Format("{0}.{1}", _webControlsDLLName, content);
            // Type.GetType with a name that is namespace-qualified but not assembly-qualified
            // searches only the calling assembly and mscorlib, so the lookup usually falls through
            // to loading the controls assembly by name.
            Type newObjType = Type.GetType(nameSpaceType);
            if (newObjType == null)
            {
                System.Reflection.Assembly webControlsDLL = System.Reflection.Assembly.Load(_webControlsDLLName);
                if (webControlsDLL == null)
                {
                    string errMsg = String.Format("Failed to load assembly {0}.", _webControlsDLLName);
                    throw new System.Exception(errMsg);
                }

                Type[] typesInDll = webControlsDLL.GetTypes();
                newObjType = webControlsDLL.GetType(nameSpaceType);
                if (newObjType == null)
                {
                    string errMsg = String.Format("Failed to load type {0} from assembly {1}.", nameSpaceType, _webControlsDLLName);
                    throw new System.Exception(errMsg);
                }
            }

            // The cast requires the found type to derive from BaseContentControl; otherwise an
            // InvalidCastException is thrown.
            BaseContentControl returnedObj = (BaseContentControl)Activator.CreateInstance(newObjType);
            // A constant ID gives every content control the same control path across requests,
            // which postback handling needs in order to match the control again.
            returnedObj.ID = "ContentControl";

            return returnedObj;
        }
    }
}
