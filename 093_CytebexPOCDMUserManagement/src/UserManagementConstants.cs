/*
 * Holds shared limits for user management input: a login length cap, a minimum password length and
 * excluded character sequences.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.UserManagement
{
    /// <summary>
    /// Contains Constants for User Management
    /// </summary>
    public class UserManagementConstants
    {
        public static readonly int Login_MaxLength = 20;
        public static int PW_MinLength = 6;
        /// <summary>
        /// Entries are strings, so "--" is a single two-character sequence.
        /// </summary>
        public static readonly IList<string> EliminatedChars = new List<string>() { ";", "\'", "--", ",", " " };
        public UserManagementConstants()
        {
        }
    }
}
