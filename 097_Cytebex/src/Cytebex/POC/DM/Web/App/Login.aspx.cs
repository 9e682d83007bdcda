/*
 * Runs the login form. Each load shows license and database warnings and localizes the controls
 * inside the Login control, whose template children are found by ID. On submit, Authenticate
 * checks username and password against the length and character rules, asks membership to validate
 * only if both pass, and stores the rule results in two flags. LoginError reads those flags to
 * pick a message. LoggedIn records the user in the session, writes an audit entry and redirects to
 * the change-password page when the password has expired, otherwise to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.Web.App
{
    public class _Login : System.Web.UI.Page
    {
        #region Declarations

        public Label LicenseMsgArea;
        public Label lblError;
        public RequiredFieldValidator requiredUsernameValidator;
        public RequiredFieldValidator requiredPasswordValidator;

        public Button LoginButton;
        public HtmlAnchor lnkForgotpswd;
        public HtmlAnchor lnkChngPswd;
        public Login LoginUser;
        public Label lblJScriptRequired;
        public Label lblUsername;
        public Label lblPassword;
        public Panel headerLoginDiv;

        /// <summary>
        /// The flags last for one request only: Page_Load resets them, Authenticate sets them later
        /// in the same postback, and LoginError reads them afterwards.
        /// </summary>
        private bool _isValidBySpecialChar;
        private bool _isValidByMaxlength;
        #endregion

        #region UI Events

        protected void Page_Load(object sender, EventArgs e)
        {
            //CER-4840: License Verification
            LicenseMgr lmgr = LicenseMgr.GetInstance("UICaller");
            // Without a license, only the expired message is shown and the warning check is
            // skipped.
            if (!lmgr.Licensed())
            {
                LicenseMsgArea.Text = DMSysLabelConstants.License_Expired;
            }
            else
            {
                int? expires_in = 0;
                int? status = lmgr.Warning(out expires_in); //out of error-flow space/quota[1], trial expiring[2], purchased product expiry[3]
                // Status 1 shows the product-license message and 2 the trial message, each with
                // the day count from expires_in. Any other value, or null, shows nothing, since a
                // null compared with == gives false.
                if ((status == 1) && (status != null))
                {
                    LicenseMsgArea.Text = LabelMgr.GetParameterizedLabel(MsgConstants.ProductLicense_Expiring_1, expires_in.ToString());
                }
                else if ((status == 2) && (status != null))
                {
                    LicenseMsgArea.Text = LabelMgr.GetParameterizedLabel(MsgConstants.TrialLicense_Expiring_1, expires_in.ToString());
                }
            }
            UserManager umgr = new UserManager();
            bool isLive = umgr.IsDMLive();  //'UP'/'DOWN'
            // Only the message is set here; the page still renders as usual.
            if (!isLive) //UI-Only
            {
                this.lblError.Text = UserLabelConst.Msg_Databasedown;
            }

            // Controls inside the Login control's template are not page fields, so they are found
            // by ID. If the template lacks one of these IDs, the lookup gives null and the
            // assignments below throw NullReferenceException.
            requiredUsernameValidator = LoginUser.FindControl("requiredUsernameValidator") as RequiredFieldValidator;
            requiredPasswordValidator = LoginUser.FindControl("requiredPasswordValidator") as RequiredFieldValidator;
            lnkForgotpswd = LoginUser.FindControl("lnkForgotpswd") as HtmlAnchor;
            lnkChngPswd = LoginUser.FindControl("lnkChngPswd") as HtmlAnchor;
            LoginButton = LoginUser.FindControl("LoginButton") as Button;
            lblUsername = LoginUser.FindControl("lblUsername") as Label;
            lblPassword = LoginUser.FindControl("lblPassword") as Label;

            requiredUsernameValidator.ErrorMessage = UserLabelConst.Msg_EnterUserName;
            requiredUsernameValidator.ToolTip = UserLabelConst.Msg_UserNameRequired;

            requiredPasswordValidator.ErrorMessage = UserLabelConst.Msg_EnterPassword;
            requiredPasswordValidator.ToolTip = UserLabelConst.Msg_PasswordRequired;

            LoginButton.Text = UserLabelConst.Loginlabel_login;
            lblUsername.Text = UserLabelConst.label_UserName;
            lblPassword.Text = UserLabelConst.label_Password;
            lblJScriptRequired.Text = UserLabelConst.Msg_javaScriptRequired;
            lnkForgotpswd.InnerText = UserLabelConst.label_ForgotPassword;
            lnkChngPswd.InnerText = UserLabelConst.label_ChangePassword;

            //CER - 5080 DML-Logins-SpecialChars
            _isValidBySpecialChar = false;

            //CER - 5075 DML-CharLimit-Login   
            _isValidByMaxlength = false;
        }

        /// <summary>
        /// The database check repeats after authentication; when it fails, no session entry, audit
        /// record or redirect is made.
        /// </summary>
        protected void LoginUser_LoggedIn(object sender, EventArgs e)
        {
            UserManager umgr = new UserManager();
            bool isLive = umgr.IsDMLive();  //'UP'/'DOWN'
            if (!isLive) //UI-Only
            {
                this.lblError.Text = UserLabelConst.Msg_Databasedown;

                return;
            }

            // The name is read from the posted form field of the Login control as typed, without
            // the Trim applied when it was validated.
            string userName = Request.Form["LoginUser$username"]; // this.LoginUser.UserName null always
            Session["LoggedInUsername"] = userName;

            string audit_time_stamp = DateTime.Now.ToString();
            IAuditTrailMgr dmAuditTrailMgr = new AuditTrailMgr();
            dmAuditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement,
                                           AuditTrailEventName.Login,
                                           false,
                                           userName,
                                           userName,
                                           "data manager system",
                                           UserLabelConst.LoginDetail);

            // Password Expire
            AppCacheMgr dmAppCacheMgr = AppCacheMgr.GetInstance();
            string expire = dmAppCacheMgr.GetSysConfigItemValue("PasswordExpiresInDays").ToString();
            int expireIn = 0;
            // A redirect with true ends the response, so the redirect to Default.aspx below runs
            // only when the setting is not an integer or the password has not expired.
            if (Int32.TryParse(expire, out expireIn))
            {
                if (umgr.IsPasswordExpired(userName, expireIn))
                {
                    Response.Redirect("~/UserManagement/ChangePassword.aspx", true);
                }
            }

            // 0 means No Password Expiration
            // Go to Deafult page
            Response.Redirect("~/Default.aspx", true);
        }

        /// <summary>
        /// Messages are picked in order. When both rules are broken, for example a too-long name
        /// that also has a disallowed character, the combined text is shown; when one is broken,
        /// its own text is shown. Otherwise the account state decides: lockout takes precedence
        /// over not approved, and an unknown user gets the same failure text as a wrong password.
        /// </summary>
        protected void LoginUser_LoginError(object sender, EventArgs e)
        {
            Login doLogin = this.FindControl("LoginUser") as Login;
            string username = Request.Form["LoginUser$username"];

            UserManager fac = new UserManager();
            System.Web.Security.MembershipUser user = fac.GetUser(username);

            // CER - 5080 DML-Logins-SpecialChars
            // CER - 5075 DML-CharLimit-Login  
            if (!_isValidByMaxlength && !_isValidBySpecialChar)
            {
                doLogin.FailureText = string.Format("{0} {1}",
                       UserLabelConst.Login_InputMaxLength,
                       UserLabelConst.Login_Input_ExcludeChars);
                   return;
            }

            if (!_isValidByMaxlength)
            {
                doLogin.FailureText = UserLabelConst.Login_InputMaxLength;
                return;
            }

            if (!_isValidBySpecialChar)
            {
                doLogin.FailureText = UserLabelConst.Login_Input_ExcludeChars;
                return;
            }                      

            if (user != null)
            {
                doLogin.FailureText = UserLabelConst.Account_LoginFailure;
                if (user.IsLockedOut)
                {
                    doLogin.FailureText = UserLabelConst.Account_Lockout;
                }
                else if (!user.IsApproved)
                {
                    doLogin.FailureText = UserLabelConst.Account_NotApproved;
                }
            }
            else
            {
                doLogin.FailureText = UserLabelConst.Account_LoginFailure;
            }
        }

        /// <summary>
        /// Both fields must pass both rules. For example, an allowed name with an over-long
        /// password sets _isValidByMaxlength to false, and ValidateUser is never called. The rules
        /// see the raw input, while ValidateUser gets both values trimmed.
        /// </summary>
        protected void LoginUser_Authenticate(object sender, AuthenticateEventArgs e)
        {
            // Recommended - UI Layer Code - From Membership Provider sample  code
            Login doLogin = this.FindControl("LoginUser") as Login;

            // CER - 5080 DML-Logins-SpecialChars
            _isValidBySpecialChar = UserManager.ValidateUserLoginSpeChars(doLogin.UserName)
                   && UserManager.ValidateUserLoginSpeChars(doLogin.Password);

            // CER - 5075 DML-CharLimit-Login   
            _isValidByMaxlength = UserManager.ValidateUserLoginMaxLength(doLogin.UserName)
                   && UserManager.ValidateUserLoginMaxLength(doLogin.Password);

            if (_isValidBySpecialChar && _isValidByMaxlength)
            {
                e.Authenticated = Membership.ValidateUser(doLogin.UserName.Trim(), doLogin.Password.Trim());
            }
            else
            {
                e.Authenticated = false;
            }
        }
        #endregion

    }
}
