/*
 * Turns a pair of dates into an Entity SQL condition on the alias's CreateTime. Either bound may
 * be omitted by passing DateTime.MinValue. Each bound is written as a DATETIMEOFFSET literal built
 * from its date at 00:00, tagged with the machine's current UTC offset.
 */
using System;
using System.Globalization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class DateRangeFilterProcessor
    {

        public static string Process(DateTime begin, DateTime end, string selectedAlias)
        {

            string result = "";

            string lowerTimeStamp = FormatDateTimeOffset(begin);
            string upperTimeStamp = FormatDateTimeOffset(end);

            // Both bounds unset returns the empty string, which ComposeEntitySQLCmd and SearchEx
            // treat as no filter.
            if (begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {
                return result;
            }

            if (begin.Equals(DateTime.MinValue) && !end.Equals(DateTime.MinValue))
            {
                result += selectedAlias + ".CreateTime < " + upperTimeStamp;
            }
            else if (!begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {
                result += selectedAlias + ".CreateTime > " + lowerTimeStamp;
            }
            else
            {
                // Both bounds are exclusive, so a record created exactly at midnight of the begin
                // date is not matched by the ">" test.
                result += selectedAlias + ".CreateTime > " + lowerTimeStamp + " and ";
                result += selectedAlias + ".CreateTime < " + upperTimeStamp + " ";
            }


            return result;
        }


        public static String GetCurrentTimeZoneOffset()
        {
            DateTime currentTime = DateTime.Now;
            TimeZone curTimeZone = TimeZone.CurrentTimeZone;
            // GetUtcOffset already holds the daylight delta, so during summer time this is the
            // summer offset.
            TimeSpan offset = curTimeZone.GetUtcOffset(currentTime);

            // TimeSpan.ToString already gives a leading minus for negative offsets, so a plus sign
            // is added only for zero and positive ones.
            string strOffset = (offset < TimeSpan.Zero ? "" : "+") + offset.ToString();

            // The seconds part is removed. For example, "+02:00:00" becomes "+02:00", and
            // "-05:00:00" becomes "-05:00".
            return strOffset.Substring(0, strOffset.LastIndexOf(":"));
        }
        

        public static string FormatDateTimeOffset(DateTime dt)
        {
            // The time is written as the literal 00:00, so only the date part of dt affects the
            // bound. The offset appended is the one in effect now, not the one at dt.
            string strDateTime = String.Format("DATETIMEOFFSET'{0:yyyy-MM-dd 00:00}", dt);
            strDateTime += (" " + GetCurrentTimeZoneOffset() + "'");
            return strDateTime.ToString();
        }
    }
}
