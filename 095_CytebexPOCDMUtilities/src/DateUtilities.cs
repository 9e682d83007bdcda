using System;
using System.Globalization;
using System.Threading;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Utilities
{
    /// <summary>
    /// Turns dates and times into the text the screens show and back, in the patterns of the
    /// current thread's culture (see DateTimePatternTemplate). Date-time values are shown in the
    /// server's local time; date-only values keep their calendar date.
    /// </summary>
    public static class DateUtilities
    {
        /// <summary>
        /// Characters that can separate the parts of a date.
        /// </summary>
        public static readonly char[] DatePatternDelimiters = new char[] { '/', '-', '.' };

        private static readonly string[] _TimeFormats = new string[] { "HH:mm", "H:mm", "HH:mm:ss", "H:mm:ss", "hh:mm tt", "h:mm tt", "hh:mm:ss tt", "h:mm:ss tt" };

        /// <summary>
        /// The patterns of the current thread's culture.
        /// </summary>
        public static DateTimePatternTemplate CurrentDateTimePattern
        {
            get { return new DateTimePatternTemplate(Thread.CurrentThread.CurrentCulture); }
        }

        public static string GetTimeFormat()
        {
            return CurrentDateTimePattern.CSTimePattern;
        }

        /// <summary>
        /// Parses a date shown in the current pattern, at the given time ("00:00", "23:59", ...).
        /// </summary>
        public static DateTime ConvertToDateTime(string dateString, string timeString)
        {
            // the device persisters hand in a whole DateTime.ToString() ("1/5/2026 12:00:00 AM"): its date is taken
            string pattern = CurrentDateTimePattern.CSDatePattern;
            DateTime date = DateTime.ParseExact(dateString.Trim().Split(' ')[0], new[] { pattern, pattern.Replace("MM", "M").Replace("dd", "d") }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            DateTime time = DateTime.ParseExact(timeString.Trim(), _TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
            return date.Date + time.TimeOfDay;
        }

        /// <summary>
        /// Parses a date and time shown in the current pattern; a date alone is taken at 00:00.
        /// </summary>
        public static DateTime ConvertToDateTime(string dateTimeString)
        {
            string text = dateTimeString.Trim();
            int pos = text.IndexOf(' ');
            if (pos < 0)
            {
                return ConvertToDateTime(text, "00:00");
            }
            return ConvertToDateTime(text.Substring(0, pos), text.Substring(pos + 1));
        }

        /// <summary>
        /// The local time of a stored date-time; DateTime.MinValue when there is none.
        /// </summary>
        public static DateTime ConvertToDateTime(DateTimeOffset? dtt)
        {
            return dtt.HasValue ? dtt.Value.LocalDateTime : DateTime.MinValue;
        }

        public static DateTimeOffset ConvertToDateTimeOffsetWithCurrentOffset(string dateString, string timeString)
        {
            return new DateTimeOffset(ConvertToDateTime(dateString, timeString));
        }

        public static DateTimeOffset ConvertDTT2DTTOffset(DateTime dtt)
        {
            return new DateTimeOffset(dtt);
        }

        /// <summary>
        /// Null when there is no value.
        /// </summary>
        public static string ConvertToDateTimeString(this DateTimeOffset? dtt)
        {
            return dtt.HasValue ? ConvertToDateTimeString(dtt.Value) : null;
        }

        public static string ConvertToDateTimeString(this DateTimeOffset dtt)
        {
            return ConvertToDateTimeString(dtt.LocalDateTime);
        }

        public static string ConvertToDateTimeString(this DateTime? dt)
        {
            return dt.HasValue ? ConvertToDateTimeString(dt.Value) : null;
        }

        public static string ConvertToDateTimeString(this DateTime dt)
        {
            return dt.ToString(CurrentDateTimePattern.CSDateTimePattern, CultureInfo.InvariantCulture);
        }

        public static string FormatTestTime(DateTime? dt)
        {
            return dt.HasValue ? ConvertToDateTimeString(dt) : string.Empty;
        }

        /// <summary>
        /// Null when there is no value.
        /// </summary>
        public static string ConvertToDateString(this DateTimeOffset? dtt)
        {
            return dtt.HasValue ? ConvertToDateString(dtt.Value) : null;
        }

        public static string ConvertToDateString(this DateTimeOffset dtt)
        {
            return ConvertToDateString(dtt.DateTime);
        }

        public static string ConvertToDateString(this DateTime? dt)
        {
            return dt.HasValue ? ConvertToDateString(dt.Value) : null;
        }

        public static string ConvertToDateString(this DateTime dt)
        {
            return dt.ToString(CurrentDateTimePattern.CSDatePattern, CultureInfo.InvariantCulture);
        }

        public static bool IsDateTimeNull(DateTimeOffset? dtt)
        {
            return !dtt.HasValue || dtt.Value == DateTimeOffset.MinValue;
        }

        /// <summary>
        /// A POCT1 birth date (yyyy-MM-dd, or yyyyMMdd); null when it is empty or not a date.
        /// </summary>
        public static DateTime? ConvertPOCT1DOB2Date(string dob)
        {
            DateTime date;
            if (!string.IsNullOrWhiteSpace(dob)
                && DateTime.TryParseExact(dob.Trim(), new string[] { "yyyy-MM-dd", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return null;
        }

        /// <summary>
        /// Keeps the text a user typed for a date-time, with its value when it reads as one in
        /// the current pattern.
        /// </summary>
        public static DFDTTSpecialStringDTO ConvertDFSpecialDTTString(string dttString)
        {
            DateTimeOffset? converted = null;
            if (!string.IsNullOrWhiteSpace(dttString))
            {
                try
                {
                    converted = new DateTimeOffset(ConvertToDateTime(dttString));
                }
                catch (FormatException)
                {
                }
            }
            return new DFDTTSpecialStringDTO(dttString, converted);
        }
    }
}
