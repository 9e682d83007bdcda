using System.Collections.Generic;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// i-STAT values the test result processors, converters and alert evaluators share.
    /// </summary>
    public class iStatConstants
    {
        /// <summary>
        /// The i-STAT analyte range (AMR) flags a test item's interpretation code carries: 1 above
        /// the reportable range, 2 below it (as the DE translator reads them).
        /// </summary>
        public const int AMRFlag_Value_High = 1;
        public const int AMRFlag_Value_Low = 2;
        public const int MaxOperatorsAllowedPerFacility = 500;

        /// <summary>
        /// The analyte groups of an i-STAT result: those measured at 37 degrees and those
        /// calculated at the patient's temperature ({0}).
        /// </summary>
        public static string MeasuredLabel = GlobalMgr.Localize("Measured");
        public static string Celsius = "37\u00B0C";
        public static string Fahrenheit = "98.6\u00B0F";
        public static string CalculatedGroupLabel = "Calculated, {0}";

        /// <summary>
        /// The electronic simulator (EQC) readings that carry a decimal point, as the STAT notes
        /// localize them.
        /// </summary>
        public static List<string> EQCDecimalPointLocalizeableList = new List<string> { "ProbeDelta", "SimulatorTemp", "Pressure", "BatteryVoltage" };
    }
}
