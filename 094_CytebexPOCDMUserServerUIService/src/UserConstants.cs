/*
 * Holds the minimum password length and the error message that quotes it.
 */
using System;

namespace Cytebex.POC.DM.UserServerUIService
{
    public sealed class UserConstants
    {
        public static Int32 PW_LENGTH = 6;
        /// <summary>
        /// Built once when the type initializes; later changes to PW_LENGTH won't update it.
        /// </summary>
        public static String MSG_Invalid_PW = "Input password is invalid;minimal length="+PW_LENGTH;
    }
}
