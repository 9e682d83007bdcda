/*
 * Describes a named set of per-analyte ranges tied to a device model and a unit set. Each range
 * entry holds one unit and four intervals. Each interval is a name with an optional lower and
 * upper limit.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteRangeSetDTO
    {
        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor is declared, so this list is null until a caller assigns it.
        /// </summary>
        public List<AnalyteRangeDTO> AnalyteRanges
        {
            get;
            set;
        }

        public string DeviceModel
        {
            get;
            set;
        }

        public string AnalyteUnitSetName
        {
            get;
            set;
        }

        public int AnalyteRangeSetID
        {
            get;
            set;
        }
    }

    public class AnalyteRangeDTO
    {
        public string AnalyteName
        {
            get;
            set;
        }

        public string Unit {
            get;
            set;
        }

        public AnalyteIntervalDTO NormalRange
        {
            get;
            set;
        }

        /// <summary>
        /// Action Range
        /// </summary>
        public AnalyteIntervalDTO ActionRange
        {
            get;
            set;
        }

        /// <summary>
        /// Critical Ranges.
        /// </summary>
        public AnalyteIntervalDTO CriticalRange
        {
            get;
            set;
        }

        /// <summary>
        /// Measurable Ranges.
        /// </summary>
        public AnalyteIntervalDTO MeasurableRange
        {
            get;
            set;
        }

        /// <summary>
        /// All four intervals are created empty, so callers can set limits without null checks.
        /// Each limit starts as null.
        /// </summary>
        public AnalyteRangeDTO()
        {
            AnalyteName = string.Empty;
            NormalRange = new AnalyteIntervalDTO();
            ActionRange = new AnalyteIntervalDTO();
            CriticalRange = new AnalyteIntervalDTO();
            MeasurableRange = new AnalyteIntervalDTO();
            Unit = string.Empty;
        }
    }

    public class AnalyteIntervalDTO
    {
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a bound can be left unset. Nothing here checks that LowLimit lies below
        /// UpLimit.
        /// </summary>
        public decimal? UpLimit
        {
            get;
            set;
        }

        public decimal? LowLimit
        {
            get;
            set;
        }

        public AnalyteIntervalDTO() { }

        /// <summary>
        /// Takes the lower limit before the upper one, the reverse of the property order. For
        /// example, new AnalyteIntervalDTO("Normal", 3.5m, 5.1m) gives LowLimit 3.5 and UpLimit
        /// 5.1.
        /// </summary>
        public AnalyteIntervalDTO(string name, decimal? lowLimit, decimal? upLimit)
        {
            Name = name;
            LowLimit = lowLimit;
            UpLimit = upLimit;
        }
    }
}
