/*
 * Holds date format patterns and builds SQL CAST literals from DateTime values for equality
 * clauses.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DBDateTimePattern
    {
        public const string DateFormatPattern = "yyyy-MM-dd";
        public const string DateTimeFormatPattern = "yyyy-MM-dd HH:mm:ss";
        public const string DateTimeOffsetFormatPattern = "yyyy-MM-dd HH:mm:ss.fffffff";

        internal static string FormatToSQLDateEqualValueClause(DateTime inputDate)
        {
            var sqlClause = "";

            // The parts are not padded, so month 3 and day 5 appear as 3 and 5; the time of day is
            // dropped.
            var dbYMDPart = inputDate.Year + "-" + inputDate.Month + "-" + inputDate.Day;
            sqlClause = String.Format("CAST('{0}' AS DATETIME)", dbYMDPart) + " ";

            return sqlClause;
        }

        internal static string FormatToSQLDateTimeOffsetEqualValueClause(DateTime dtt)
        {
            // Uses the seven-digit fraction pattern, keeping full tick precision for DATETIME2.
            return String.Format("CAST('{0}' AS DATETIME2)", dtt.ToString(DateTimeOffsetFormatPattern));
        }
    }
}
