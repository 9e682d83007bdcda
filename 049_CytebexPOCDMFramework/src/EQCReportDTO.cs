/*
 * Flat record of an electronic QC test for reporting. It carries test time, operator, device,
 * location and preferences fields, then simulator and instrument readings, the RHI and RLO values,
 * the result, and a set of per-channel AMP and POT values. All members are strings, so values
 * arrive preformatted and nothing here validates or computes them. The class derives from BaseDO.
 */
using System;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class EQCReportDTO : BaseDO
    {
        /// <summary>
        /// TestTime is text rather than DateTime, so sorting by it orders the strings lexically,
        /// not chronologically, unless the stored format happens to sort that way.
        /// </summary>
        public String TestTime { get; set; } 

        public String OperatorID { get; set; }

        public String OperatorName { get; set; }

        public String SerialNumber { get; set; }

        public String DeviceName { get; set; }

        public String Comment { get; set; }

        public String LocationName { get; set; }

        public String ProbeDelta { get; set; }

        public String Uses { get; set; }

        public String PanelCode { get; set; }

        public String SimulatorTemp { get; set; }

        public String Pressure { get; set; }

        public String BatteryVoltage { get; set; }

        public String Software { get; set; }

        public String SimulatorID { get; set; }

        public String Test { get; set; }

        public String InstrumentQCDue { get; set; }

        public string PreferencesName { get; set; }

        public string PreferencesRevision { get; set; }

        public string RHI { get; set; }

        public string RLO { get; set; }

        /// <summary>
        /// Result is a string, so its wording is whatever the producer wrote, and no pass or fail
        /// flag is derived from it here.
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// AMP0 to AMP2 and POT0 to POT6 each have P, N and Z variants, which gives 9 AMP and 21
        /// POT properties. Code that reaches them by channel and suffix has to build names in that
        /// pattern.
        /// </summary>
        public string AMP0P { get; set; }

        public string AMP0N { get; set; }

        public string AMP0Z { get; set; }

        public string AMP1P { get; set; }

        public string AMP1N { get; set; }

        public string AMP1Z { get; set; }

        public string AMP2P { get; set; }

        public string AMP2N { get; set; }

        public string AMP2Z { get; set; }

        public string POT0P { get; set; }

        public string POT0N { get; set; }

        public string POT0Z { get; set; }

        public string POT1P { get; set; }

        public string POT1N { get; set; }

        public string POT1Z { get; set; }

        public string POT2P { get; set; }

        public string POT2N { get; set; }

        public string POT2Z { get; set; }

        public string POT3P { get; set; }

        public string POT3N { get; set; }

        public string POT3Z { get; set; }

        public string POT4P { get; set; }

        public string POT4N { get; set; }

        public string POT4Z { get; set; }

        public string POT5P { get; set; }

        public string POT5N { get; set; }

        public string POT5Z { get; set; }

        public string POT6P { get; set; }

        public string POT6N { get; set; }

        public string POT6Z { get; set; }    

    }
}
