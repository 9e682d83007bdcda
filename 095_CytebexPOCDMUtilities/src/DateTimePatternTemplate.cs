using System;
using System.Globalization;

namespace Cytebex.POC.DM.Utilities
{
    /// <summary>
    /// The date and time patterns of one culture: the C# format strings (CS...) used on the server
    /// and the matching grid formats (UI..., m/d/Y H:i style) handed to the browser, with the date
    /// delimiter and the 0-based place of year, month and day in a date.
    /// </summary>
    public class DateTimePatternTemplate
    {
        public DateTimePatternTemplate(CultureInfo culture)
        {
            DateTimeFormatInfo format = culture.DateTimeFormat;
            string shortDate = format.ShortDatePattern;
            DateDelimiter = format.DateSeparator;

            // The order of y, M and d in the culture's short date decides the places.
            int y = shortDate.IndexOf('y'), m = shortDate.IndexOf('M'), d = shortDate.IndexOf('d');
            YearPosition = (y > m ? 1 : 0) + (y > d ? 1 : 0);
            MonthPosition = (m > y ? 1 : 0) + (m > d ? 1 : 0);
            DayPosition = (d > y ? 1 : 0) + (d > m ? 1 : 0);

            string[] cs = new string[3], ui = new string[3];
            cs[YearPosition] = "yyyy"; cs[MonthPosition] = "MM"; cs[DayPosition] = "dd";
            ui[YearPosition] = "Y"; ui[MonthPosition] = "m"; ui[DayPosition] = "d";
            CSDatePattern = string.Join(DateDelimiter, cs);
            UIDatePattern = string.Join(DateDelimiter, ui);

            CSTimeNumber = format.ShortTimePattern.Contains("H") ? 24 : 12;
            CSTimePattern = CSTimeNumber == 24 ? "HH:mm" : "hh:mm tt";
            UITimePattern = CSTimeNumber == 24 ? "H:i" : "h:i A";
        }

        public string CSDatePattern { get; private set; }
        public string CSTimePattern { get; private set; }
        public string UIDatePattern { get; private set; }
        public string UITimePattern { get; private set; }

        /// <summary>
        /// 24 or 12: the hours of the clock the time patterns use.
        /// </summary>
        public int CSTimeNumber { get; private set; }
        public string DateDelimiter { get; private set; }
        public int YearPosition { get; private set; }
        public int MonthPosition { get; private set; }
        public int DayPosition { get; private set; }

        public string CSDateTimePattern
        {
            get { return CSDatePattern + " " + CSTimePattern; }
        }

        public string UIDateTimePattern
        {
            get { return UIDatePattern + " " + UITimePattern; }
        }
    }
}
