/*
 * Turns a serialized range-limit XML string into display text of the form "low - high", with one
 * method for analyte limits and one for QC expected limits.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public class RangeConverter
    {
        public static string ConvertToRangeString(string rangeLimitXML)
        {
            string rangeDisplayValue = string.Empty;

            // A null result from Deserialize gives an empty string. Text bounds win when both are
            // non-empty; otherwise both numeric bounds are printed, so Low 3.5 and High 7 give
            // "3.5 - 7". If neither pair is complete, the result is empty.
            AppliedAnalyteRangeLimit al = Cytebex.POC.DM.Utilities.TestRecordUtil.Deserialize<AppliedAnalyteRangeLimit>(rangeLimitXML);
            if (al != null)
            {
                if (!string.IsNullOrEmpty(al.LowString) && !string.IsNullOrEmpty(al.HighString))
                {
                    rangeDisplayValue = al.LowString + " - " + al.HighString;
                }
                else if (al.Low != null && al.High != null)
                {
                    decimal l = al.Low.Value;
                    decimal r = al.High.Value;
                    rangeDisplayValue = l.ToString() + " - " + r.ToString();
                }
            }
            return rangeDisplayValue;
        }

        public static string ConvertToQCRangeString(string rangeLimitXML)
        {
            string rangeDisplayValue = string.Empty;

            AppliedQCAnalyteRangeLimit al = Cytebex.POC.DM.Utilities.TestRecordUtil.Deserialize<AppliedQCAnalyteRangeLimit>(rangeLimitXML);
            if (al != null)
            {
                // Here the text bounds only need to be non-null, so two empty strings give " - "
                // instead of falling back to the numeric bounds.
                if (al.ExpectedLimitLowString != null && al.ExpectedLimitHighString != null)
                {
                    rangeDisplayValue = al.ExpectedLimitLowString + " - " + al.ExpectedLimitHighString;
                }
                else if (al.ExpectedLimitLow != null && al.ExpectedLimitHigh != null)
                {
                    decimal l = al.ExpectedLimitLow.Value;
                    decimal r = al.ExpectedLimitHigh.Value;
                    rangeDisplayValue = l.ToString() + " - " + r.ToString();
                }
            }
            return rangeDisplayValue;
        }
    }
}
