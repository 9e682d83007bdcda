/*
 * Resets a forgotten password. Each load fills the label, validator and button texts. A click
 * looks up the typed username and refuses unknown, e-mail-less or locked-out accounts, then resets
 * the password through UserManager and queues an e-mail that carries the new password. Every
 * outcome, success or failure, is reported in lblStatus.
 */
using System;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.Web.App
{
    public class ForgotPassword : System.Web.UI.Page
    {
        #region Declarations

        protected HtmlHead Head1;
        protected HtmlForm form;
        protected Label lblUsername;
        protected TextBox txtUsername;
        protected RequiredFieldValidator requiredUsernameValidator;
        protected Button btnResetPassword;
        protected HtmlInputButton bntGoToLogin;
        protected Label lblStatus;
        #endregion

        #region UI Events

        protected void Page_Load(object sender, EventArgs e)
        {
            lblUsername.Text = UserLabelConst.label_UserName;

            requiredUsernameValidator.ErrorMessage = UserLabelConst.Msg_EnterUserName;
            requiredUsernameValidator.ToolTip = UserLabelConst.Msg_UserNameRequired;

            bntGoToLogin.Value = UserLabelConst.label_GoToLogin;
            btnResetPassword.Text = UserLabelConst.label_ResetPswd;
        }
        #endregion

        /// <summary>
        /// The checks nest in a fixed order: empty name, unknown user, no e-mail address, lockout,
        /// then the reset itself. Each writes its own status text, so exactly one message is shown
        /// per click.
        /// </summary>
        protected void btnResetPassword_Click(object sender, EventArgs e)
        {
            UserManager umgr = new UserManager();

            string username = txtUsername.Text;
            if (!(string.IsNullOrEmpty(username)))
            {
                MembershipUser user = umgr.GetUser(username);
                if (user != null)
                {
                    if (!string.IsNullOrEmpty(user.Email))
                    {
                        string newPwd = string.Empty;
                        // Lockout is tested after the e-mail check, so a locked account with no
                        // address gets the no-email message rather than the lockout one.
                        if (user.IsLockedOut)
                        {
                            lblStatus.Text = UserLabelConst.Account_Lockout;
                            return;
                        }
                        // ResetPassword hands back the generated password through newPwd, which is
                        // read only when the call returns true.
                        if (umgr.ResetPassword(username, out newPwd))
                        {
                            #region Notify user by email
                            EMailService mailService = EMailServiceMgr.Instance;
                            EMailHistoryDO eMail = new EMailHistoryDO();
                            eMail.ReceiverEmail = user.Email;
                            eMail.Subject = UserLabelConst.DataManagerPasswordReset;
                            // The body is two "label, separator, value" pairs joined by eight
                            // spaces: the first holds the user name, the second the new password.
                            eMail.Content = string.Format("{0}        {1}", "UserId" + UserLabelConst.UIColumnSeparator + user.UserName, UserLabelConst.label_NewPswd + UserLabelConst.UIColumnSeparator + newPwd);

                            mailService.AddToEmailQueue(eMail);
                            #endregion
                            //Password successfully reset and it has been emailed to the user.
                            lblStatus.Text = string.Format(UserLabelConst.Password_EmailSent, user.Email);
                        }
                        else
                        {
                            lblStatus.Text = UserLabelConst.Password_ResetError;
                        }
                    }
                    else
                    {
                        lblStatus.Text = UserLabelConst.Password_ResetNoEmail;
                    }
                }
                else
                {
                    lblStatus.Text = UserLabelConst.Username_Invalid;
                }
            }
            else
            {
                lblStatus.Text = UserLabelConst.Msg_UserNameRequired;
            }
        }
    }                           // end of class ForgotPassword
}                               // end of namespace Cytebex.POC.DM.Web.App
