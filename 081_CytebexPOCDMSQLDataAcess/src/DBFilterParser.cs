/*
 * Supplies the database-specific pieces that the shared filter parser calls back into through
 * virtual dispatch. The range builders turn each bound into a quoted yyyy-MM-dd literal that
 * covers the whole day, and drop either comparison when that bound is DateTime.MinValue. Boolean
 * values are quoted, and offset dates are formatted through TODATETIMEOFFSET with the current site
 * offset. The base FilterParser still drives Parse and the DataType dispatch.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.SQLDataAccess;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using Cytebex.POC.DM.SQLDataAcess;


namespace Cytebex.POC.DM.SQLDataAcess
{
    //date ops are different than sqlCE
    public class DBFilterParser:FilterParser
    {
        
        /// <summary>
        /// Always truncates the time to midnight and passes the offset from
        /// GetCurrentTimeZoneOffset as the second TODATETIMEOFFSET argument, giving
        /// TODATETIMEOFFSET('yyyy-MM-dd 00:00:00.0000000','&lt;offset&gt;').
        /// </summary>
        public override string FormatDateTimeOffset(DateTime dt)
        {
            string output = string.Format("TODATETIMEOFFSET('{0:yyyy-MM-dd 00:00:00.0000000}'", dt);
            output = output + ",'" + DateRangeFilterProcessorExt.GetCurrentTimeZoneOffset() + "')";
            return output.ToString();
        }

        /// <summary>
        /// Tokens are split on '!' only, so a '~'-joined list such as "5~1" stays a single token
        /// and returns false. Only "1" alone, or "1" among '!'-separated tokens, returns true.
        /// </summary>
        protected bool _IsHomeLocRequest(string ids)
        {
            string[] search = ids.Split(new char[] { '!' });            
            if(search.Contains("1") )
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Builds an inclusive whole-day range from plain quoted literals. The begin day is floored
        /// to 00:00:00.0000000 and the end day is pushed to 23:59:59.9999999, so a one-day range
        /// still matches every time within that day.
        /// </summary>
        protected override string _ProcessDateTimeRangeCmd(DateTime begin, DateTime end, string selectedProp)
        {
            string beginDTStr = string.Format("{0:yyyy-MM-dd 00:00:00.0000000}", begin);
            string endDTStr = string.Format("{0:yyyy-MM-dd 23:59:59.9999999}", end);

            string beginStr = "'" + beginDTStr + "'";
            string endStr = "'" + endDTStr + "'";

            string result = "";

            //fix date range problem
            if (begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {
                // Both bounds unset means no date filter, so an empty fragment is returned and
                // Parse leaves it out of the and-list.
                return result;
            }

            //no begin
            if (begin.Equals(DateTime.MinValue) && !end.Equals(DateTime.MinValue))
            {
                // Only the end is set, so the range has no lower limit.
                result += selectedProp + " <= " + endStr;
            }
            else if (!begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {
                result += selectedProp + " >= " + beginStr;
            }
            else
            {
                // Both bounds are set; the trailing space ends up inside the closing parenthesis.
                result += selectedProp + " >= " + beginStr + " and ";
                result += selectedProp + " <= " + endStr + " ";
            }

            return "(" + result + ")";
        }


        /// <summary>
        /// Same shape as the plain range, but each bound carries an offset. Because bd and ed have
        /// an unspecified Kind, new DateTimeOffset takes the local zone's offset for that date.
        /// </summary>
        protected override string _ProcessOffsetDateRangeCmd(DateTime begin, DateTime end, string selectedProp)
        {

            // Drops the time of day so that only the calendar date feeds the offset.
            DateTime bd = new DateTime(begin.Year, begin.Month, begin.Day);
            DateTime ed = new DateTime(end.Year, end.Month, end.Day);

            // A missing bound stays at the MinValue sentinel instead of being converted, because
            // converting the minimum date in a zone ahead of UTC would fall out of range.
            DateTimeOffset bdt = begin.Equals(DateTime.MinValue) ? DateTimeOffset.MinValue : new DateTimeOffset(bd);
            DateTimeOffset edt = end.Equals(DateTime.MinValue) ? DateTimeOffset.MinValue : new DateTimeOffset(ed);

            // zz writes the signed hour offset, such as +02, and the :00 that follows is appended
            // as fixed text.
            string beginStr = "'" + bdt.ToString("yyyy-MM-dd 00:00:00.0000000 zz:00") + "'";
            string endStr = "'" + edt.ToString("yyyy-MM-dd 23:59:59.9999999 zz:00") + "'";


            string result = "";

            //fix date range problem
            if (begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {
                // Neither date was entered, so no fragment is returned.
                return result;
            }

            //no begin
            if (begin.Equals(DateTime.MinValue) && !end.Equals(DateTime.MinValue))
            {
                result += selectedProp + " <= " + endStr;
            }
            else if (!begin.Equals(DateTime.MinValue) && end.Equals(DateTime.MinValue))
            {
                result += selectedProp + " >= " + beginStr;
            }
            else
            {
                result += selectedProp + " >= " + beginStr + " and ";
                result += selectedProp + " <= " + endStr + " ";               
            }

            return "(" + result + ")";
        }
        
        /// <summary>
        /// Wraps the base result in quotes, so the clause compares against 'true' or 'false' as a
        /// string literal.
        /// </summary>
        protected override string _ConvertInt2Bool(string bValue)
        {
            return "'" + base._ConvertInt2Bool(bValue) + "'";
        }
    }
}
