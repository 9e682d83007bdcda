using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.UserManagement
{
    /// <summary>
    /// Holds all User Management System specific language Messages
    /// </summary>
    public class UserManagementMsg
    {        
        /// <summary>
        /// Text shown to users for the excluded entries; it is typed by hand, so it must be edited
        /// whenever EliminatedChars changes.
        /// </summary>
        private static string _eCharsMsg = "; \' -- , space";
        /// <summary>Your Password <exceclude_chars> are not allowed.</summary>
        public static readonly string Login_PasswordRules = GlobalMgr.Localize("ExcludeCharsRule_2", new string[] { GlobalMgr.Localize("Loginlabel_Password"), _eCharsMsg });
        /// <summary>Your User Name <exceclude_chars> are not allowed.</summary>
        public static readonly string Login_UserNameRules = GlobalMgr.Localize("ExcludeCharsRule_2", new string[] { GlobalMgr.Localize("Loginlabel_UserName"), _eCharsMsg });
        /// <summary>The <label> cannot exceed over <max_length> characters. Please re-enter.</summary>
        public static readonly string Login_PasswordMaxLength = GlobalMgr.Localize("Msg_ExceedMaxLength_2", new string[] { GlobalMgr.Localize("Loginlabel_Password"), UserManagementConstants.Login_MaxLength.ToString() });
        /// <summary>The <label> cannot exceed over <max_length> characters. Please re-enter.</summary>
        public static readonly string Login_InputMaxLength = GlobalMgr.Localize("Msg_ExceedMaxLength_2", new string[] { GlobalMgr.Localize("Loginlabel_Input"), UserManagementConstants.Login_MaxLength.ToString() });
        public static readonly string Login_Input_ExcludeChars = GlobalMgr.Localize("ExcludeCharsRule_2", new string[] { GlobalMgr.Localize("Loginlabel_Input"), _eCharsMsg });

        public UserManagementMsg()
        {            
        }
    }
}
