/*
 * Carries one simulated test item result, whose numeric value is parsed from the stored text each
 * time it is read.
 */
namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class TestItemSimDTO
    {
        public string AnalyteName { get; set; }

        public string UnitLabel { get; set; }

        public string QualityValue { get; set; }

        public double QuantityValue
        {
            get
            {
                // Parsed on every read, so changing QualityValue changes this value at once;
                // nothing is cached.
                return _FormatQuantityValue(QualityValue);
            }
        }

        private int _DecimalFormat = 2;
        public int DecimalFormat
        {
            get
            {
                return _DecimalFormat;
            }
            set
            {
                _DecimalFormat = value;
            }
        }

        private double _FormatQuantityValue(string qualityValue)
        {
            double value = 0.0;

            // On failure TryParse sets value to 0, so null or non-numeric text such as "abc" gives
            // 0.0, while "12.5" gives 12.5 under the current culture.
            double.TryParse(qualityValue, out value);

            return value;
        }
    }
}
