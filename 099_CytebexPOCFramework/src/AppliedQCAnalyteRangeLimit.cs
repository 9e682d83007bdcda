/*
 * Holds one analyte's applied quality-control limits: expected low and high bounds, an expected
 * mean and instrument bounds, each as a nullable decimal plus its source text, along with the
 * analyte's names, unit, status and PKID values. The two-string constructor parses only the
 * expected low and high. Each is stored, text and value together, only when it is non-empty and
 * parses; otherwise both forms stay null. The expected mean, the instrument bounds and all other
 * members are filled through setters, which do not keep a decimal and its string in step.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Runtime serialization includes every private field, so both forms of each bound stay with
    /// the object.
    /// </summary>
    [Serializable]
    public class AppliedQCAnalyteRangeLimit 
    {
        #region Properties
        private Int64 _qcFileAnalyteRangeLimitPKID;
        private String _analyteName;
        private String _analyteNickName;
        private String _analyteReportName;
        private Int64 _instrumentAnalytePKID;
        private String _unitLabel;
        /// <summary>
        /// When the constructor sets these, null means the text was absent or did not parse, while
        /// 0 is a real parsed value; values assigned through setters carry no such guarantee.
        /// </summary>
        private Nullable<decimal> _expectedLimitLow;
        private Nullable<decimal> _expectedLimitHigh;
        private Nullable<decimal> _expectedMean;
        private Nullable<decimal> _instrumentLow;
        private Nullable<decimal> _instrumentHigh;
        private String _expectedLimitLowString;
        private String _expectedLimitHighString;
        private String _expectedMeanString;
        private String _instrumentLowString;
        private String _instrumentHighString;
        private String _status;
        public Int64 QCFileAnalyteRangeLimitPKID
        {
            get { return _qcFileAnalyteRangeLimitPKID; }
            set { _qcFileAnalyteRangeLimitPKID = value; }
        }
        public String AnalyteName
        {
            get { return _analyteName; }
            set { _analyteName = value; }
        }
        public String AnalyteNickName
        {
            get { return _analyteNickName; }
            set { _analyteNickName = value; }
        }
        public String AnalyteReportName
        {
            get { return _analyteReportName; }
            set { _analyteReportName = value; }
        }
        public String UnitLabel
        {
            get { return _unitLabel; }
            set { _unitLabel = value; }
        }
        public Nullable<decimal> ExpectedLimitLow
        {
            get { return _expectedLimitLow; }
            set { _expectedLimitLow = value; }
        }
        public Nullable<decimal> ExpectedLimitHigh
        {
            get { return _expectedLimitHigh; }
            set { _expectedLimitHigh = value; }
        }
        public Nullable<decimal> ExpectedMean
        {
            get { return _expectedMean; }
            set { _expectedMean = value; }
        }
        public Int64 InstrumentAnalytePKID
        {
            get { return _instrumentAnalytePKID; }
            set { _instrumentAnalytePKID = value; }
        }
        public Nullable<decimal> InstrumentLow
        {
            get { return _instrumentLow; }
            set { _instrumentLow = value; }
        }
        public Nullable<decimal> InstrumentHigh
        {
            get { return _instrumentHigh; }
            set { _instrumentHigh = value; }
        }
        public String Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public String ExpectedLimitLowString
        {
            get { return _expectedLimitLowString; }
            set { _expectedLimitLowString = value; }
        }
        public String ExpectedLimitHighString
        {
            get { return _expectedLimitHighString; }
            set { _expectedLimitHighString = value; }
        }
        public String ExpectedMeanString
        {
            get { return _expectedMeanString; }
            set { _expectedMeanString = value; }
        }
        public String InstrumentLowString
        {
            get { return _instrumentLowString; }
            set { _instrumentLowString = value; }
        }
        public String InstrumentHighString
        {
            get { return _instrumentHighString; }
            set { _instrumentHighString = value; }
        } 
        #endregion

        public AppliedQCAnalyteRangeLimit()
        {
        }

        /// <summary>
        /// Parsing uses decimal.TryParse with the current culture. Example: ("10", "x") gives
        /// ExpectedLimitLow 10 and ExpectedLimitLowString "10", while both high members stay null
        /// because "x" fails to parse. The two arguments are independent, so a low above the high
        /// is accepted as given.
        /// </summary>
        public AppliedQCAnalyteRangeLimit(string expectedLowString, string expectedHighString)
        {
            // Reused for both parses; each value is copied out only inside its successful branch.
            decimal tmps = 0;
            if (!string.IsNullOrEmpty(expectedLowString) && decimal.TryParse(expectedLowString, out tmps))
            {
                this.ExpectedLimitLowString = expectedLowString;
                this.ExpectedLimitLow = tmps;
            }

            if (!string.IsNullOrEmpty(expectedHighString) && decimal.TryParse(expectedHighString, out tmps))
            {
                this.ExpectedLimitHighString = expectedHighString;
                this.ExpectedLimitHigh = tmps;
            }
        }
    }
}
