/*
 * Normalizes raw device codes before they are stored. The two status filters each keep a status
 * only if it is in their own allowed set, and otherwise return NORESPONSE. The string helpers turn
 * placeholder item values into null and unknown gender codes into "U".
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class DFValidator
    {
        /// <summary>
        /// Allows ACCEPTED, REJECTED, NORESPONSE, NOTAPPLICABLE and PROCESSING; any other status
        /// becomes NORESPONSE.
        /// </summary>
        public static ResultStatus ValidateOBS1TORRELIXStatus(ResultStatus status)
        {
            if (status != ResultStatus.ACCEPTED && status != ResultStatus.REJECTED 
                && status != ResultStatus.NORESPONSE && status != ResultStatus.NOTAPPLICABLE
                && status != ResultStatus.PROCESSING)
            {
                status = ResultStatus.NORESPONSE;
            }
            return status;
        }

        /// <summary>
        /// Allows the failure statuses plus NORESPONSE, NOTAPPLICABLE and PROCESSING; ACCEPTED and
        /// REJECTED become NORESPONSE here.
        /// </summary>
        public static ResultStatus ValidateOBS2TORRELIXStatus(ResultStatus status)
        {
            if (status != ResultStatus.EXCEPTION && status != ResultStatus.FAILEDCONTROL
                && status != ResultStatus.FAILEDCALIBRATION && status != ResultStatus.HARDWAREERROR
                && status != ResultStatus.NORESPONSE && status != ResultStatus.NOTAPPLICABLE
                && status != ResultStatus.PROCESSING)
            {
                status = ResultStatus.NORESPONSE;
            }
            return status;
        }

        public static string ValidateItemValue(string val)
        {
            string returnVal = val;
            // Empty text and the three placeholder strings all become null; other values pass
            // through unchanged.
            if (string.IsNullOrEmpty(val) || val == "---" || val == "-^-" || val == "-?-")
            {
                returnVal = null;
            }
            return returnVal;
        }
        public static string ValidateGenderCode(string val)
        {
            string gender = "U";
            // Matching ignores case, so "f" returns "F"; null, empty or codes outside the six
            // listed, such as "X", return "U".
            string inval = val == null ? null : val.ToUpper();
            if (!string.IsNullOrEmpty(inval))
            {
                if (inval == "F" || inval == "M" || inval == "O" || inval == "U" || inval == "A" || inval == "N")
                {
                    gender = inval;
                }
            }

            return gender;
        }
    }
}
