/*
 * Holds one analyte's number, target mean and upper and lower limits, all as strings, and formats
 * them as one line of text.
 */
using System;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class AnalyteListEntry
    {
        public string AnalyteNumber { get; set; }
        public string TargetMean { get; set; }
        public string UpperLimitRange { get; set; }
        public string LowerLimitRange { get; set; }

        public AnalyteListEntry(string number,string mean,string upperLimit,string lowerLimit)
        {
            this.AnalyteNumber = number;
            this.TargetMean = mean;
            this.UpperLimitRange = upperLimit;
            this.LowerLimitRange = lowerLimit;
        }
        /// <summary>
        /// Starts every field as an empty string rather than null, so a new entry can be read and
        /// formatted without null checks until a setter assigns null.
        /// </summary>
        public AnalyteListEntry()
        {
            this.AnalyteNumber = String.Empty;
            this.TargetMean = String.Empty;
            this.UpperLimitRange = String.Empty;
            this.LowerLimitRange = String.Empty;
        }

        #region Overrides

        /// <summary>
        /// Prints the lower limit before the upper limit, the reverse of the constructor's argument
        /// order.
        /// </summary>
        public override string ToString()
        {
            return String.Format(
                "Number: {0}, TargetMean: {1}, LowerLimitRange: {2}, UpperLimitRange: {3}",
                AnalyteNumber,
                TargetMean,
                LowerLimitRange,
                UpperLimitRange
                );
        } 

        #endregion Overrides
    }
}
