/*
 * Holds one analyte's applied range limits: normal, critical, measurable and instrument bounds,
 * each kept both as a nullable decimal and as the text it came from, along with the analyte's
 * names, unit, status and the PKID values. The six-string constructor is the only code that fills
 * a decimal from its text. It parses each argument on its own, and any bound it cannot parse is
 * left null in both forms. Callers using the parameterless constructor set every member through
 * its setter, and nothing then keeps a decimal and its string in agreement. The parsing
 * constructor never sets the instrument bounds.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Marked for runtime serialization, so every private field below is part of the serialized
    /// state, including both the decimal and the string form of each bound.
    /// </summary>
    [Serializable]
    public class AppliedAnalyteRangeLimit 
    {
        #region Properties
        private Int64 _normalAnalyteRangeLimitPKID;
        private Int64 _criticalAnalyteRangeLimitPKID;
        private Int64 _measurableAnalyteRangeLimitPKID;
        private Int64 _instrumentAnalytePKID;
        private String _analyteName;
        private String _analyteNickName;
        private String _analyteReportName;
        private String _analyteRangeLimitName;
        private String _analyteRangeLimitDescription;
        private String _unitLabel;
        /// <summary>
        /// After the parsing constructor, null in a bound means its text was null, empty or not a
        /// number; 0 is a parsed limit, not an absent one.
        /// </summary>
        private Nullable<decimal> _low;
        private Nullable<decimal> _high;
        private Nullable<decimal> _criticalLow;
        private Nullable<decimal> _criticalHigh;
        private Nullable<decimal> _measurableLow;
        private Nullable<decimal> _measurableHigh;
        private Nullable<decimal> _instrumentLow;
        private Nullable<decimal> _instrumentHigh;
        private String _status;

        /// <summary>
        /// These keep the exact text each bound was parsed from, so its original formatting is kept
        /// next to the value; the constructor sets each one only together with its matching
        /// decimal.
        /// </summary>
        private String _lowString;
        private String _highString;
        private String _criticalLowString;
        private String _criticalHighString;
        private String _measurableLowString;
        private String _measurableHighString;
        private String _instrumentLowString;
        private String _instrumentHighString;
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
        public String Name
        {
            get { return _analyteRangeLimitName; }
            set { _analyteRangeLimitName = value; }
        }
        public String Description
        {
            get { return _analyteRangeLimitDescription; }
            set { _analyteRangeLimitDescription = value; }
        }
        public String UnitLabel
        {
            get { return _unitLabel; }
            set { _unitLabel = value; }
        }
        public Int64 NormalAnalyteRangeLimitPKID
        {
            get { return _normalAnalyteRangeLimitPKID; }
            set { _normalAnalyteRangeLimitPKID = value; }
        }
        public Nullable<decimal> Low
        {
            get { return _low; }
            set { _low = value; }
        }
        public Nullable<decimal> High
        {
            get { return _high; }
            set { _high = value; }
        }
        public Int64 CriticalAnalyteRangeLimitPKID
        {
            get { return _criticalAnalyteRangeLimitPKID; }
            set { _criticalAnalyteRangeLimitPKID = value; }
        }
        public Nullable<decimal> CriticalLow
        {
            get { return _criticalLow; }
            set { _criticalLow = value; }
        }
        public Nullable<decimal> CriticalHigh
        {
            get { return _criticalHigh; }
            set { _criticalHigh = value; }
        }
        public Int64 MeasurableAnalyteRangeLimitPKID
        {
            get { return _measurableAnalyteRangeLimitPKID; }
            set { _measurableAnalyteRangeLimitPKID = value; }
        }
        public Nullable<decimal> MeasurableLow
        {
            get { return _measurableLow; }
            set { _measurableLow = value; }
        }
        public Nullable<decimal> MeasurableHigh
        {
            get { return _measurableHigh; }
            set { _measurableHigh = value; }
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
        public String LowString
        {
            get { return _lowString; }
            set { _lowString = value; }
        }
        public String HighString
        {
            get { return _highString; }
            set { _highString = value; }
        }
        public String CriticalLowString
        {
            get { return _criticalLowString; }
            set { _criticalLowString = value; }
        }
        public String CriticalHighString
        {
            get { return _criticalHighString; }
            set { _criticalHighString = value; }
        }
        public String MeasurableLowString
        {
            get { return _measurableLowString; }
            set { _measurableLowString = value; }
        }
        public String MeasurableHighString
        {
            get { return _measurableHighString; }
            set { _measurableHighString = value; }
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
        public String Status
        {
            get { return _status; }
            set { _status = value; }
        } 
        #endregion

        public AppliedAnalyteRangeLimit()
        {
        }

        /// <summary>
        /// Each argument is handled the same way: null or empty text is skipped, otherwise
        /// decimal.TryParse with the current culture decides, and both the string and the parsed
        /// value are stored only on success. For example, lowString "3.5" gives LowString "3.5" and
        /// Low 3.5, while "abc" leaves both null. Arguments are independent, so a low above its
        /// high is accepted unchanged.
        /// </summary>
        public AppliedAnalyteRangeLimit(string lowString, string highString, string actionLowString, string actionHighString,
            string measurableLowString, string measurableHighString)
        {
            // One out-variable serves all six parses; each value is copied out only inside its
            // successful branch, so a failed parse never reuses an earlier number.
            decimal tmps = 0;
            if (!string.IsNullOrEmpty(lowString) && decimal.TryParse(lowString, out tmps))
            {
                this.LowString = lowString;
                this.Low = tmps;
            }

            if (!string.IsNullOrEmpty(highString) && decimal.TryParse(highString, out tmps))
            {
                this.HighString = highString;
                this.High = tmps;
            }

            // The action bounds are stored as the critical limits; this class has no separate
            // action property.
            if (!string.IsNullOrEmpty(actionLowString) && decimal.TryParse(actionLowString, out tmps))
            {
                this.CriticalLowString = actionLowString;
                this.CriticalLow = tmps;
            }

            if (!string.IsNullOrEmpty(actionHighString) && decimal.TryParse(actionHighString, out tmps))
            {
                this.CriticalHighString = actionHighString;
                this.CriticalHigh = tmps;
            }

            // The measurable bounds follow the same rule. The instrument bounds and all PKID, name
            // and status members stay at their defaults (null or 0) and must be set afterwards.
            if (!string.IsNullOrEmpty(measurableLowString) && decimal.TryParse(measurableLowString, out tmps))
            {
                this.MeasurableLowString = measurableLowString;
                this.MeasurableLow = tmps;
            }

            if (!string.IsNullOrEmpty(measurableHighString) && decimal.TryParse(measurableHighString, out tmps))
            {
                this.MeasurableHighString = measurableHighString;
                this.MeasurableHigh = tmps;
            }
        }
    }
}
