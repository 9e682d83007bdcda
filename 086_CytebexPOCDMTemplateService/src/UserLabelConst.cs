/*
 * Holds the login and account texts the UI shows, as static strings resolved through
 * GlobalMgr.Localize when the class is first used. Plain labels and messages pass a single
 * resource key. The rule and length messages pass a message key plus arguments, which are partly
 * localized themselves: the field name, and either the excluded character list or the login
 * maximum length. Each value is computed once at type initialization, so a later change in what
 * Localize would return is not reflected in these fields.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class UserLabelConst
    {
        #region [Label Constants]

        /// <summary>
        /// UserId is a compile-time const and is not localized. Code compiled against it carries
        /// the literal "UserId" itself.
        /// </summary>
        public const string UserId = "UserId";                
        /// <summary>
        /// Fields without readonly can be reassigned by any code, which would change the text for
        /// every later reader; the readonly fields below cannot be reassigned.
        /// </summary>
        public static string label_UserName = GlobalMgr.Localize("login_UserName");
        public static string label_Password = GlobalMgr.Localize("Password");
        public static string label_ChangePassword = GlobalMgr.Localize("ChangePassword");
        public static string label_ForgotPassword = GlobalMgr.Localize("Forgotpassword");
        public static string Loginlabel_login = GlobalMgr.Localize("login_button");        
        public static string label_CurrPswd = GlobalMgr.Localize("login_CurrentPassword");
        public static string label_NewPswd = GlobalMgr.Localize("login_NewPassword");
        public static string label_RetypeNewPswd = GlobalMgr.Localize("login_RetypeNewPswd");
        public static string label_GoToLogin = GlobalMgr.Localize("login_GoToLogin");
        public static string label_ResetPswd = GlobalMgr.Localize("ResetPassword");
        public static string DataManagerPasswordReset = GlobalMgr.Localize("DataManagerPasswordReset");
        public static string LoginDetail = GlobalMgr.Localize("LoginDetail");        
        public static readonly string User_DeleteError_Admin = GlobalMgr.Localize("User_CantDeleteAdmin");
        /// <summary>
        /// Must stay declared above the fields that use it. Static initializers run in textual
        /// order, so if it moved below them it would still be null when those messages are built.
        /// </summary>
        private static string _eCharsMsg = "; ' -- , space";
        /// <summary>
        /// The "ExcludeCharsRule_2" template is filled three times, once each for the password,
        /// user name and input field names, each time with the same character list.
        /// </summary>
        public static readonly string Login_PasswordRules = GlobalMgr.Localize("ExcludeCharsRule_2", GlobalMgr.Localize("Loginlabel_Password"), _eCharsMsg);
        public static readonly string Login_UserNameRules = GlobalMgr.Localize("ExcludeCharsRule_2", GlobalMgr.Localize("Loginlabel_UserName"), _eCharsMsg);        
        /// <summary>
        /// Both length messages pass UserConstants.Login_MaxLength as text, so password and general
        /// input report one shared maximum.
        /// </summary>
        public static readonly string Login_PasswordMaxLength = GlobalMgr.Localize("Msg_ExceedMaxLength_2", GlobalMgr.Localize("Loginlabel_Password"), UserConstants.Login_MaxLength.ToString());
        public static readonly string Login_InputMaxLength = GlobalMgr.Localize("Msg_ExceedMaxLength_2", GlobalMgr.Localize("Loginlabel_Input"), UserConstants.Login_MaxLength.ToString());        
        public static readonly string Login_Input_ExcludeChars = GlobalMgr.Localize("ExcludeCharsRule_2", GlobalMgr.Localize("Loginlabel_Input"), _eCharsMsg);
        #endregion

        #region [Message Constants]
        public static string Msg_Databasedown = GlobalMgr.Localize("Msg_Databasedown");
        public static string Msg_EnterUserName = GlobalMgr.Localize("Msg_EnterUserName");
        public static string Msg_UserNameRequired = GlobalMgr.Localize("Msg_UserNameRequired");
        public static string Msg_EnterPassword = GlobalMgr.Localize("Msg_EnterPassword");
        public static string Msg_PasswordRequired = GlobalMgr.Localize("Msg_PasswordRequired");
        public static string Msg_javaScriptRequired = GlobalMgr.Localize("Msg_javaScriptRequired");
        public static string MSg_CurrPswdRequired = GlobalMgr.Localize("MSg_CurrPswdRequired");
        public static string MSg_NewPswdRequired = GlobalMgr.Localize("MSg_NewPswdRequired");
        public static string MSg_PlsEnterNewPswd = GlobalMgr.Localize("MSg_PlsEnterNewPswd");
        public static string MSg_PlsReTypeNewPswdRequired = GlobalMgr.Localize("MSg_PlsReTypeNewPswdRequired");
        public static string Account_LoginFailure = GlobalMgr.Localize("Account_LoginFailure");
        public static string Account_Lockout = GlobalMgr.Localize("Account_Lockout");
        public static string Account_NotApproved = GlobalMgr.Localize("Account_NotApproved");
        public static string Login_InvalidUserName = GlobalMgr.Localize("Login_InvalidUserName");
        public static string Password_Expired = GlobalMgr.Localize("Password_Expired");
        public static string Password_NewPasswordMissmatch = GlobalMgr.Localize("Password_NewPasswordMissmatch");
        public static string Password_Complexity = GlobalMgr.Localize("Password_Complexity");
        public static string Password_ChangeSuccess = GlobalMgr.Localize("Password_ChangeSuccess");
        public static string Password_NotMatch = GlobalMgr.Localize("Password_NotMatch");
        public static string Password_Invalid = GlobalMgr.Localize("Password_Invalid");
        public static string Username_Invalid = GlobalMgr.Localize("Username_Invalid");

        /// <summary>
        /// UIColumnSeparator is also fetched through Localize, so the separator text can vary with
        /// the localized resources.
        /// </summary>
        public static string UIColumnSeparator = GlobalMgr.Localize("UIColumnSeparator");
        public static string Password_EmailSent = GlobalMgr.Localize("Password_EmailSent");
        public static string Password_ResetError = GlobalMgr.Localize("Password_ResetError");
        public static string Password_ResetNoEmail = GlobalMgr.Localize("Password_ResetNoEmail");
        
        #endregion

    }
}
