/*
 * Parses a fixed day/month/year string with the invariant culture, then prints the current
 * culture's short and long date patterns. The parsed value is not used afterwards.
 */
using System;
using System.Globalization;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
   internal class DateTimeformatTest
    {
        public static void TestDateFormat()
        {
            string date="30/10/2015";

            IFormatProvider culture = CultureInfo.InvariantCulture;
            DateTime outdateObj = DateTime.ParseExact(date, "dd/MM/yyyy", culture);
            
            string shortDate = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            string longDate = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;

            Console.WriteLine("Current Sys short date format={0}, and long dft={1}", shortDate, longDate);
        }
    }
}
