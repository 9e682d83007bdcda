using System;
using System.Globalization;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Mimmic the actual filter implementation in T-SQL INline function as Static Class
    /// </summary>
    public class DateRangeFilterProcessorExt
    {
        public virtual string FormatDateTimeOffset(DateTime dt)
        {
            // The time part is always midnight; hours and minutes from dt are dropped.
            string dtoStr = string.Format("DATETIMEOFFSET'{0:yyyy-MM-dd 00:00}", dt);

            // Example: 2020-03-05 at UTC-6 gives "DATETIMEOFFSET'2020-03-05 00:00 -06:00'".
            dtoStr = dtoStr + " " + GetCurrentTimeZoneOffset() + "'";

            return dtoStr.ToString();
        }

        /// <summary>
        /// DateTime.MinValue means that side is open. Both ends are truncated to midnight, so
        /// "&lt;= end" excludes later times on the end day.
        /// </summary>
        public static string ProcessRange(DateTime begin, DateTime end, string selectedProp)
        {
            string beginT = string.Format("DATETIME'{0:yyyy-MM-dd 00:00}'", begin);
            string endT = string.Format("DATETIME'{0:yyyy-MM-dd 00:00}'", end);
            string clause = "";

            // When both sides are open, an empty clause is returned, and callers must not append
            // it with "and".
            if (begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {//Nothing to do
                return clause;
            }

            if (begin.Equals(DateTime.MinValue) && !end.Equals(DateTime.MinValue))
            {
                clause += selectedProp + " <= " + endT;
            }
            else if (!begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {
                clause += selectedProp + " >= " + beginT;
            }
            else
            {
                clause += selectedProp + " >= " + beginT + " and ";
                // Example: "d >= DATETIME'2020-01-01 00:00' and d <= DATETIME'2020-01-31 00:00' ".
                clause += selectedProp + " <= " + endT + " ";
            }

            return clause;
        }

        public static string ProcessSingle(DateTime dt, string selectedProp)
        {
            string clause = "";
            string endT = string.Format("DATETIME'{0:yyyy-MM-dd 00:00}'", dt);

            // Only values stored at exactly midnight on that date match.
            clause += selectedProp + " = " + endT + " ";

            return clause;
        }

        /// <summary>
        /// 4 digit Time zone;
        /// time.timezone or 
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentTimeZoneOffset()
        {
            DateTime dtDefault = System.DateTime.Now;

            // get local time zone info
            TimeZone localZone = TimeZone.CurrentTimeZone;

            // get UTC offset and Daylight Saving Time offset
            // (the Daylight Saving Time delta is already in it)
            TimeSpan tsUtcOffset = localZone.GetUtcOffset(dtDefault);
            // TimeSpan.ToString gives e.g. "-06:00:00", and cutting at the last colon leaves
            // "-06:00".
            string tz = tsUtcOffset.ToString();

            string mod_tz = tz.Substring(0, tz.LastIndexOf(":"));
            // Non-negative offsets need an explicit "+". A zero-hour negative offset such as
            // -00:30 has Hours equal to 0, so it would get "+-00:30".
            if (tsUtcOffset.Hours >= 0)
                mod_tz = "+" + mod_tz;

            /*Examples:
            Central Daylight Time (United States) -05:00 = -5:00:00
            Eastern Daylight Time (Canada) -04:00 = -4:00:00
            GMT +01:00
            India Standard Time +05:30*/

            return mod_tz;
        }
    }
}
