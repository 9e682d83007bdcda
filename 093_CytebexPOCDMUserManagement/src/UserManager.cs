/*
 * Wraps the ASP.NET Membership and Roles APIs and adds local rules for logins and passwords. User
 * lookups such as GetUser and LoadAllDMUsers turn provider exceptions into null, and IsDMLive
 * reads that null as a sign that the user store could not be reached. The password reset pairs a
 * user lookup with a loop that keeps generating passwords until one passes ValidateUserLogin. The
 * static checks compare input with the limits and the banned-character list in UserConstants, and
 * GetFailedPasswordAttemptCount runs a named query through DataAccessor instead of the Membership
 * API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Cytebex.POC.DM.UserManagement
{
    public class UserManager
    {
        /// <summary>
        /// LoadAllDMUsers searches exception messages for this fragment with string.Contains, which
        /// is case-sensitive.
        /// </summary>
        private static string ErrorMsg_DBDown = "error occurred while establishing a connection to SQL Server";

        /// <summary>
        /// Load roles for specific user
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public string[] LoadRoles(string userName)
        {
            return Roles.GetRolesForUser(userName);
        }

        // fix the defect # 30212 HI-pri iStat ver1.8.3 Backup and restore: Abnormal exit while doing backup after revert database to factory defaults
        public MembershipUserCollection LoadAllDMUsers()
        {
            // Starts as null, so a throwing GetAllUsers leaves null as the result.
            MembershipUserCollection users = null;

            try
            {
                users = Membership.GetAllUsers();
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                String stack = e.ToString();

                // Whether or not the message names the connection failure, users is still null
                // after a throw, so both branches return null and the exception is never rethrown.
                if (errMsg.Contains(ErrorMsg_DBDown))
                {
                    return null;
                }
            }

            return users;
        }

        public bool IsDMLive()
        {
            // A null collection means GetAllUsers threw, while an empty collection still counts as
            // live.
            MembershipUserCollection users = LoadAllDMUsers();

            if (users != null)
            {
                return true;
            }

            return false;
        }

        // fix the defect #29452 MED Pri iStat ver1.8.1 Old Database used to restore back to it state username is keep on changing
        public string GetCurrentLoginUserID()
        {
            try
            {
                // With no argument, GetUser reads the signed-in user; if that lookup throws,
                // including when no user is found and UserName is read from null, the method
                // returns "Admin".
                return Membership.GetUser().UserName;
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                return "Admin";
            }
        }

        public MembershipUser GetUser(string username)
        {
            MembershipUser user = null;
            try
            {
                // Any provider exception is swallowed, so an unknown name and a failed lookup both
                // give null.
                user = Membership.GetUser(username);
            }
            catch
            {
                user = null;
            }

            return user;
        }

        public void UpdateUser(MembershipUser user)
        {
            // Writes back changes made on the MembershipUser object, and any exceptions propagate
            // to the caller.
            Membership.UpdateUser(user);
        }

        /// <summary>
        ///  Unlock user
        /// </summary>
        /// <param name="user"> the user to be unlocked </param>
        /// <returns> result - true or false</returns>
        public bool UnlockUser(MembershipUser user)
        {
            return user.UnlockUser();
        }

        public bool ChangePassword(MembershipUser user, string oldPsd, string newPsd)
        {
            // Returns false when oldPsd does not match the stored password; user must not be null.
            return user.ChangePassword(oldPsd, newPsd);
        }

        public string ResetPassword(MembershipUser user)
        {
            // no answer is asked (requiresQuestionAndAnswer false), but Mono's provider hashes the one it is handed: an empty one, not null
            string password = user.ResetPassword(string.Empty);
            // a generated password can hold a character a login refuses, such as a comma, which the
            // provider's ChangePassword also refuses as the old password; another one is generated
            while (!ValidateUserLogin(password))
            {
                // Each call stores a new password, so only the last one generated, the one
                // returned, is valid.
                password = user.ResetPassword(string.Empty);
            }
            return password;
        }

        /// <summary>
        /// Gets the max invalided password times.
        /// </summary>
        /// <returns></returns>
        public int GetMaxInvalidPasswordAttempts()
        {
            return Membership.MaxInvalidPasswordAttempts;
        }

        /// <summary>
        /// Reset password based on username
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="newPassword">new password output</param>
        /// <returns></returns>
        public bool ResetPassword(string username, out string newPassword)
        {
            bool ret = false;
            newPassword = String.Empty;
            // GetUser gives null both for an unknown name and for a failed lookup, and in either
            // case no reset happens.
            MembershipUser user = GetUser(username);

            // A user without an email address is also refused: ret stays false and newPassword
            // stays empty, the same result as an unknown user.
            if (user != null && !String.IsNullOrEmpty(user.Email))
            {
                newPassword = ResetPassword(user);
                
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Whether password is expired
        /// </summary>
        /// <param name="username"></param>
        /// <param name="passwordExpiresInDays"></param>
        /// <returns></returns>
        public bool IsPasswordExpired(string username, int passwordExpiresInDays)
        {
            bool ret = false;
            MembershipUser user = GetUser(username);

            // A gap of under two seconds between creation and the last password change means the
            // password was never changed after the account was made, and that counts as expired
            // whatever passwordExpiresInDays is.
            if ((user.LastPasswordChangedDate - user.CreationDate).TotalSeconds < 2)
            {
                ret = true;
            }
            else
            {
                // Only dates are compared, so with passwordExpiresInDays 90 and a change on day D
                // the password stays valid through all of day D+90 and is expired from D+91.
                ret = (user.LastPasswordChangedDate.Date.AddDays((double)passwordExpiresInDays) < DateTime.Now.Date);
            }

            return ret;
        }

        /// <summary>
        /// determine the password to see if it's complex password
        /// 1. password must not have blank
        /// 2. password must contain an upper-case letter, a lower-case letter and a number
        /// 3. password equals to or greater than the minimum password length
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool IsPasswordComplex(string password)
        {
            // All five tests must hold, for example "Abcdefg1" passes when PW_MinLength is at most
            // 8, "Abc defg1" fails on the space and "abcdefg1" fails for lack of an upper-case
            // letter; a null password throws.
            return password.Length >= Cytebex.POC.DM.TemplateService.UserConstants.PW_MinLength &&
                (password).Where(Char.IsDigit).Count() > 0 &&
                (password).Where(Char.IsUpper).Count() > 0 &&
                (password).Where(Char.IsLower).Count() > 0 &&
                (password).Where(Char.IsWhiteSpace).Count() == 0;
        }

        /// <summary>
        /// This method is used to get number of failed password attempts for login.
        /// </summary>
        /// <param name="loginName">login name of the user</param>
        /// <returns>number of failed password attempts</returns>
        public static int GetFailedPasswordAttemptCount(String loginName)
        {
            // This parameter name and the login name are joined by "~" into one QueryParamList
            // value, for example FailedPasswordAttemptCount~operator1.
            String result = "FailedPasswordAttemptCount";

            Cytebex.POC.Framework.DataRequest<Cytebex.POC.DM.Framework.DirectSearchDDO> detailRequest = new Cytebex.POC.Framework.DataRequest<Cytebex.POC.DM.Framework.DirectSearchDDO>();

            // The first filter names the query, UserMembershipCmd, and the second supplies its
            // parameters, and both are added to the same request before the search.
            Cytebex.POC.DM.Framework.FilterDO detailFilter = new Cytebex.POC.DM.Framework.FilterDO()
            {
                Name = "QuerySkeleton",
                ItemValues = "UserMembershipCmd"
            };

            detailRequest.AddFilterValues(new List<Cytebex.POC.Framework.BaseDO>() { detailFilter });

            detailFilter = new Cytebex.POC.DM.Framework.FilterDO()
            {
                Name = "QueryParamList",
                ItemValues = result + "~" + loginName
            };
            detailRequest.AddFilterValues(new List<Cytebex.POC.Framework.BaseDO>() { detailFilter });

            Cytebex.POC.Common.DataProvider.DataAccessor accessor = new Cytebex.POC.Common.DataProvider.DataAccessor();

            // SearchCount's result is returned unchanged as the attempt count, after the accessor
            // is disposed.
            int count = accessor.SearchCount<Cytebex.POC.DM.Framework.DirectSearchDDO>(detailRequest);
            accessor.Dispose();

            return count;
        }

        /// <summary>
        /// Validate user login
        /// </summary>
        /// <param name="userInput"></param>
        /// <returns></returns>
        public static bool ValidateUserLogin(string userInput)
        {
            // Length is checked first, so an over-long input is rejected before any characters are
            // scanned; a null input throws.
            if (userInput.Length > Cytebex.POC.DM.TemplateService.UserConstants.Login_MaxLength)
                return false;
            
            // Each EliminatedChars entry rejects the input wherever it occurs, and ResetPassword
            // repeats this same test until a generated password passes.
            if ( Cytebex.POC.DM.TemplateService.UserConstants.EliminatedChars.Any (n => userInput.Contains (n)))
                return false;

            return true;
        }

        /// <summary>
        /// Applies only the length half of ValidateUserLogin, with the same inclusive limit.
        /// </summary>
        public static bool ValidateUserLoginMaxLength(string userInput)
        {
            if (userInput.Length > Cytebex.POC.DM.TemplateService.UserConstants.Login_MaxLength)
                return false;

            return true;
        }

        public static bool ValidateUserLoginSpeChars(string userInput)
        {
            // Applies only the banned-character half of ValidateUserLogin.
            if (Cytebex.POC.DM.TemplateService.UserConstants.EliminatedChars.Any(n => userInput.Contains(n)))
                return false;

            return true;
        }

        public static bool ValidatePWMinLength(string pw)
        {
            // The minimum is inclusive, so a password exactly PW_MinLength characters long passes,
            // matching the first test in IsPasswordComplex.
            if (pw.Length < Cytebex.POC.DM.TemplateService.UserConstants.PW_MinLength)
                return false;

            return true;
        }
    }
}
