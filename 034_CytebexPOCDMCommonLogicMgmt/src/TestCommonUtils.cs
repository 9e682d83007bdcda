/*
 * Small static helpers for test records. They cover a dash placeholder for blank strings and
 * classification of test types by their Name string. They also check whether a test time falls
 * inside a stored table partition, and convert between LIS escape sequences and the characters
 * they stand for. Each type check returns false for a null type or an empty name.
 */
using System;
using System.Linq;
using System.Data;
using System.Security.Principal;
using Cytebex.POC.Common;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Web;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    public class TestCommonUtils
    {
        /// <summary>
        /// Whitespace-only input counts as blank, so "  " returns "-" while " a " is returned
        /// unchanged.
        /// </summary>
        public static string DashNullOrEmpty(string inString)
        {
            string outString = "-";
            if (!string.IsNullOrWhiteSpace(inString))
            {
                outString = inString;
            }
            return outString;
        }

        public static bool IsInventoryQCType(TestTypeDO testType)
        {
            bool isInventoryQCType = false;
            if (testType != null && !String.IsNullOrEmpty(testType.Name))
            {
                isInventoryQCType = testType.Name == "CONTROL";
            }
            return isInventoryQCType;
        }

        /// <summary>
        /// Any named type other than "PATIENT" counts as QC, including "CONTROL",
        /// "LINEARITY_CONTROL" and "CALVER_CONTROL".
        /// </summary>
        public static bool IsQCTest(TestTypeDO testType)
        {
            bool isQCType = false;
            if (testType != null && !String.IsNullOrEmpty(testType.Name))
            {
                isQCType = testType.Name != "PATIENT";
            }
            return isQCType;
        }

        public static bool HasControlLevel(TestTypeDO testType)
        {
            bool result = false;
            if (testType != null && !String.IsNullOrEmpty(testType.Name))
            {
                result = (testType.Name == "CONTROL"
                          || testType.Name == "LINEARITY_CONTROL"
                          || testType.Name == "CALVER_CONTROL");
            }
            return result;
        }

        /// <summary>
        /// Same name check as the TestTypeDO overload, for callers that hold only the name.
        /// </summary>
        public static bool HasControlLevel(string testTypeName)
        {
            bool result = false;
            if (!String.IsNullOrEmpty(testTypeName))
            {
                result = (testTypeName == "CONTROL"
                          || testTypeName == "LINEARITY_CONTROL"
                          || testTypeName == "CALVER_CONTROL");
            }
            return result;
        }

        /// <summary>
        /// Returns true when any partition row's range, inclusive at both ends from TestTimeStart
        /// to TestTimeEnd, covers the given time.
        /// </summary>
        public static Boolean IsTestRecordReadOnly(DateTimeOffset TestTime)
        {
            DataAccessor da = DataAccessor.GetInstance();
            bool result = false;

            // DateTime takes the clock time of the offset without converting it to UTC, so the
            // comparison uses the time as it was recorded.
            DateTime testTime = TestTime.DateTime;

            TablePartitionDO TablePartition= da.LoadQuery<TablePartitionDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                            .Where(p => testTime >= p.TestTimeStart && testTime <= p.TestTimeEnd).FirstOrDefault();
            if (TablePartition != null)
            {
                result = true;
            }

            return result;
        }


        /// <summary>
        /// Replaces the LIS escape sequences \F\ \S\ \T\ \R\ \E\ back to | ^ & ~ \
        /// </summary>
        public static String ReplaceEscapeChar(String strVal)
        {
            // \E\ is replaced last, so a backslash it restores is not read as the start of a later
            // sequence; "a\F\b\E\c" becomes "a|b\c".
            strVal = strVal.Replace("\\F\\", "|")
                .Replace("\\S\\", "^")
                .Replace("\\T\\", "&")
                .Replace("\\R\\", "~")
                .Replace("\\E\\", "\\");
            return strVal;
        }

        /// <summary>
        /// Replaces the special characters \ | ^ & ~ with the LIS escape sequences \E\ \F\ \S\ \T\ \R\
        /// </summary>
        public static String ReplaceSpecialChar(String strVal)
        {
            // The backslash must be escaped first, because a later pass would also escape the
            // backslashes of the sequences already inserted; "a|b" becomes "a\F\b" and "x\y"
            // becomes "x\E\y".
            strVal = strVal.Replace("\\", "\\E\\").Replace("|", "\\F\\")
                .Replace("^", "\\S\\")
                .Replace("&", "\\T\\")
                .Replace("~", "\\R\\");
            return strVal;
        }
    }
}
