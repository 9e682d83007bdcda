/*
 * Draws random test values for one analyte within the limits stored for a named range. On each
 * draw, a weighted coin chooses between the analyte's measurable limit and its normal limit, and
 * the value comes from inside the chosen limit. All instances share one static Random.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Linq;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class AnalyteRangeLimitProcessor
    {
        private AnalyteDO _Analyte;
        private string _RangeName;

        private static Random _Random = new Random();
        private double _LowestValue = double.MaxValue;
        private double _HighestValue = double.MinValue;

        public AnalyteRangeLimitProcessor(string rangeName, AnalyteDO analytte)
        {
            _RangeName = rangeName;
            _Analyte = analytte;
            CalculateLowestHighest();
        }

        /// <summary>
        /// The first random number picks the range type. i is a whole number from 0 to 99. For a
        /// flag rate of 0.1, n is 10, so i values 0–9, about one draw in ten, use the measurable
        /// range and the rest use the normal range.
        /// </summary>
        public double DrawValueInLimits()
        {
            double rate = _Random.NextDouble();

            var i = (int)((100) * rate);

            var n = (int)(100 * TestConstants.RANGELIMIT_FLAG_RATE);

            if (i < n)
            {
                // First throws when the analyte has no limit of this type for the range name.
                var range = _Analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name.Equals(_RangeName) && c.RangeType.Equals(TestConstants.RANGETYPE_MEASUREABLE)).First();

                double secondRate = _Random.NextDouble();

                // The result is Low plus a fraction of the span, so it falls within [Low, High).
                // For example, Low 4, High 10 and secondRate 0.5 give 7.
                return (double)range.Low.Value + secondRate * (double)(range.High - range.Low);
            }
            else
            {
                var range = _Analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name.Equals(_RangeName) && c.RangeType.Equals(TestConstants.RANGETYPE_NORMAL)).First();

                double secondRate = _Random.NextDouble();

                return (double)range.Low.Value + secondRate * (double)(range.High - range.Low);
            }

        }

        public AnalyteDO Analyte
        {
            get { return _Analyte; }
        }

        /// <summary>
        /// Called from the constructor. If AnalyteRangeLimits is null or has no measurable entry
        /// for the range name, the bounds keep their MaxValue and MinValue starting values.
        /// </summary>
        private void CalculateLowestHighest()
        {
            if (_Analyte.AnalyteRangeLimits != null)
            {
                var range = _Analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name.Equals(_RangeName) && c.RangeType.Equals(TestConstants.RANGETYPE_MEASUREABLE)).FirstOrDefault();

                if (range != null)
                {
                    _LowestValue = (double)range.Low.Value;
                    _HighestValue = (double)range.High.Value;
                }
            }
        }
    }
}
