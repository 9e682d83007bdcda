/*
 * Lets a user change their own password. Every load fills the labels and validator messages from
 * UserLabelConst, and the first GET warns when the password of the user in
 * Session["LoggedInUsername"] has expired; the login page writes that entry. On submit, the typed
 * username drives a chain of checks, not the session user. The chain stops at the first failure
 * and writes its message to lblHeaderMessage, while only lockout and success go to lblStatus. The
 * membership user's ChangePassword is called only after every check has passed.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.Web.App
{
    public class ChangePassword : System.Web.UI.Page
    {
        #region Declarations

        protected HtmlHead Head1;
        protected HtmlForm form;
        protected Label lblHeaderMessage;
        protected Label lblUsername;
        protected TextBox txtUsername;
        protected RequiredFieldValidator requiredUsernameValidator;
        protected Label lblCurrPswd;
        protected TextBox txtCurrentPassword;
        protected RequiredFieldValidator requiredcurrPswdValidator;
        protected Label lblNewPswd;
        protected TextBox txtNewPassword;
        protected RequiredFieldValidator requiredNewPswdValidator;
        protected Label lblReTypePswd;
        protected TextBox txtRetypeNewPassword;
        protected RequiredFieldValidator requiredReTypePswdValidator;
        protected Button btnChangePassword;
        protected HtmlInputButton btnGoToLogin;
        protected Label lblStatus;
        #endregion

        #region UI Events

        /// <summary>
        /// Runs on every request, postbacks included. So the localized texts are applied again and
        /// both message labels start empty before any click handler writes to them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            lblHeaderMessage.Text = string.Empty;
            lblStatus.Text = string.Empty;

            lblUsername.Text = UserLabelConst.label_UserName;
            lblCurrPswd.Text = UserLabelConst.label_CurrPswd;
            lblNewPswd.Text = UserLabelConst.label_NewPswd;
            lblReTypePswd.Text = UserLabelConst.label_RetypeNewPswd;

            btnChangePassword.Text = UserLabelConst.label_ChangePassword;
            btnGoToLogin.Value = UserLabelConst.label_GoToLogin;

            requiredUsernameValidator.ErrorMessage = UserLabelConst.Msg_EnterUserName;
            requiredUsernameValidator.ToolTip = UserLabelConst.Msg_UserNameRequired;

            requiredcurrPswdValidator.ErrorMessage = UserLabelConst.Msg_EnterPassword;
            requiredcurrPswdValidator.ToolTip = UserLabelConst.MSg_CurrPswdRequired;

            requiredNewPswdValidator.ErrorMessage = UserLabelConst.MSg_PlsEnterNewPswd;
            requiredNewPswdValidator.ToolTip = UserLabelConst.MSg_NewPswdRequired;

            requiredReTypePswdValidator.ErrorMessage = UserLabelConst.MSg_PlsReTypeNewPswdRequired;
            requiredReTypePswdValidator.ToolTip = UserLabelConst.MSg_NewPswdRequired;

            // The expiry notice appears only on the first GET; on a postback the header message is
            // left to the click handler.
            if (!IsPostBack)
            {
                if (Session["LoggedInUsername"] != null)
                {
                    String userName = Session["LoggedInUsername"] as string;
                    UserManager userMgmtHelper = new UserManager();
                    AppCacheMgr dmAppCacheMgr = AppCacheMgr.GetInstance();
                    // A value that is not an integer fails TryParse below, which skips the expiry
                    // check, so no notice appears.
                    string expire = dmAppCacheMgr.GetSysConfigItemValue("PasswordExpiresInDays").ToString();
                    int expireIn = 0;
                    if (Int32.TryParse(expire, out expireIn))
                    {
                        if (userMgmtHelper.IsPasswordExpired(userName, expireIn))
                        {
                            lblHeaderMessage.Text = Cytebex.POC.DM.TemplateService.UserLabelConst.Password_Expired;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Each check either returns or falls into an else branch, so at most one message is
        /// written per click. For example, matching new passwords that equal the current one stop
        /// at the reuse check, before complexity is tested.
        /// </summary>
        protected void btnChangePassword_Click(object sender, EventArgs e)
        {
            lblHeaderMessage.Text = string.Empty;
            lblStatus.Text = string.Empty;

            UserManager umgr = new UserManager();

            string username = txtUsername.Text;
            if (!(string.IsNullOrEmpty(username)))
            {
                MembershipUser user = umgr.GetUser(username);
                if (user != null)
                {
                    string password = this.txtCurrentPassword.Text;

                    // Lockout is tested before the password is validated, so a locked account gets
                    // the lockout message even when the typed current password is right.
                    if (user.IsLockedOut)
                    {
                        lblStatus.Text = UserLabelConst.Account_Lockout;
                        return;
                    }

                    // The current password must pass membership validation before any rule for the
                    // new one is tried; a wrong one gives Password_Invalid.
                    if (Membership.ValidateUser(username, password))
                    {
                        string newPwd = txtNewPassword.Text;
                        string cnfPwd = txtRetypeNewPassword.Text;
                        // The comparison is ordinal and case-sensitive, so "Abc1" and "abc1" do
                        // not match and give Password_NotMatch.
                        if (newPwd.Equals(cnfPwd))
                        {
                            //check against current password
                            if (password.Equals(newPwd))
                            {
                                lblHeaderMessage.Text = UserLabelConst.Password_NewPasswordMissmatch;
                                return;
                            }

                            // The rules run in a fixed order (complexity, then maximum length,
                            // then allowed characters), and only the first rule that fails is
                            // reported.
                            if (!UserManager.IsPasswordComplex(newPwd))
                            {
                                lblHeaderMessage.Text = UserLabelConst.Password_Complexity;
                                return;
                            }

                            if (!UserManager.ValidateUserLoginMaxLength(newPwd))
                            {
                                lblHeaderMessage.Text = UserLabelConst.Login_PasswordMaxLength;
                                return;
                            }

                            if (!UserManager.ValidateUserLoginSpeChars(newPwd))
                            {
                                lblHeaderMessage.Text = UserLabelConst.Login_PasswordRules;
                                return;
                            }

                            // The current password is passed again with the new one; success is
                            // reported in lblStatus, which was cleared at the start of the click.
                            if (user.ChangePassword(password, newPwd))
                            {
                                lblStatus.Text = UserLabelConst.Password_ChangeSuccess;
                            }
                        }
                        else
                        {
                            lblHeaderMessage.Text = UserLabelConst.Password_NotMatch;
                        }
                    }
                    else
                    {
                        lblHeaderMessage.Text = UserLabelConst.Password_Invalid;
                    }
                }
                else
                {
                    lblHeaderMessage.Text = UserLabelConst.Username_Invalid;
                }
            }
            else
            {
                lblHeaderMessage.Text = UserLabelConst.Msg_UserNameRequired;
            }


        }

        //Check rules for password complexity
        private bool IsPasswordValid(string password)
        {
            return password.Length >= 6 &&
              password.Where(c => char.IsUpper(c)).Count() >= 1 &&
              password.Where(c => char.IsLower(c)).Count() >= 1 &&
              password.Where(c => char.IsDigit(c)).Count() >= 1;
        }

    }                           // end of class ChangePassword
}                               // end of namespace Cytebex.POC.DM.Web.App
