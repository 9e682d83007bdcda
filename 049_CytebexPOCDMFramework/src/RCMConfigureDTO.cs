/*
 * Configuration for a reagent control monitor rule, together with the option lists a settings form
 * needs. RCMConfigureDTO holds the rule's windows, due times and grace period as strings, flags
 * for initial and periodic setup, a QC frequency built from RCMSchedular, and control liquid
 * lists. KeyValue pairs supply the option lists, and ControlTypeDTO pairs a control type ID with a
 * replicate count.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// RCMSchedular is used to compose frequency schedule
    /// </summary>
    public class RCMSchedular
    {
        /// <summary>
        /// Type, weekOfMonth, WeekDay and DayInterval are all present together on each schedule,
        /// and nothing here clears the fields that a given Type does not use.
        /// </summary>
        public ScheduleType Type { get; set; }
        public WeekOfMonth weekOfMonth { get; set; }
        public WeekDay WeekDay { get; set; }
        public int DayInterval { get; set; }
    }
    /// <summary>
    /// Configuration data of reagent control monitor rule
    /// </summary>
    public class RCMConfigureDTO
    {
        public long ID { get; set; }

        public string CartridgeType { get; set; }

        /// <summary>
        /// The windows, warning, due time and grace period are strings, so their units and format
        /// are set by whoever fills them.
        /// </summary>
        public string QCInitialWindow { get; set; }

        public string QCWindow { get; set; }

        public string QCDueWarning { get; set; }

        public bool IsRequireTempMonitorPass { get; set; }

        public string AfterIntialPassRequiremnt { get; set; }

        public string TestingDueTime { get; set; }

        public string GracePeriod { get; set; }

        public bool isIntialSetup { get; set; }

        public bool isPeriodicSetup { get; set; }

        public RCMSchedular QCFrequency { get; set; }

        /// <summary>
        /// ControlLiquids is a flat ID and value list, while the initial and periodic lists use
        /// ControlTypeDTO, which also carries a replicate count.
        /// </summary>
        public List<KeyValue> ControlLiquids { get; set; }

        public List<ControlTypeDTO> InitialControlLiquids { get; set; }

        public List<ControlTypeDTO> PeriodicControlLiquids { get; set; }

        public List<KeyValue> ActionsIntialRequirements { get; set; }

        public List<KeyValue> ScheduleTypes { get; set; }

        public List<KeyValue> DaysOfWeek { get; set; }

        public List<KeyValue> WeeksOfMonth { get; set; }
    }

    public class KeyValue
    {
        /// <summary>
        /// ID and Value are public fields, not properties, so serializers or binders that only read
        /// properties will skip them.
        /// </summary>
        public string ID;
        public string Value;

        public KeyValue() { }

        /// <summary>
        /// The parameter names match the field names, which is why the assignments use this.
        /// </summary>
        public KeyValue(string ID, string Value)
        {
            this.ID = ID;
            this.Value = Value;
        }
    }

    public class ControlTypeDTO
    {
        public long ControlTypeID { get; set; }
        public int Replicate { get; set; }
    }
}
