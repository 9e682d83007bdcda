/*
 * Parses slash-separated text into a DateTime, reading the parts as month, day and year.
 */
using System;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class Tools
    {
        public static DateTime GetDateObject(string sDate)
        {
            string[] tmpDate = sDate.Split('/');
            return new DateTime(int.Parse(tmpDate[2]), int.Parse(tmpDate[0]), int.Parse(tmpDate[1]));
        }
    }
}
