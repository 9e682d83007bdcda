/*
 * Holds the fixed codes of the meter protocol and maps them to names used elsewhere: test type
 * letters to result kind names, flag characters to FlagDef values, and assay letters to panel and
 * analyte names. Also defines the record type code that UpdateType.Insert takes and the string
 * keys for stored upload times.
 */
using System.Collections.Generic;
using System.Text;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.MeterCOM.Common
{
    public static class MeterCOMConstants
    {
        /// <summary>
        /// 65 is ASCII 'A'; UpdateType.Insert and its aliases take their value from here, so
        /// changing it changes the insert code too.
        /// </summary>
        public const int MeterCOMRequest_RecordTypeID = 65;  //Ascii A
        public const string InterfaceName = "MeterCOM";

        public const string TestType_Patient = "P";
        public const string TestType_QC = "Q";
        public const string TestType_Proficency = "F";
        public const string TestType_Linearity = "L";
        public const string TestType_Last = "Z";
        public const string TestType_QualityCheckCode = "E";

        /// <summary>
        /// Exact, case-sensitive keys; TestType_Last has no entry.
        /// </summary>
        private static IDictionary<string, string> _TestTypeConvertor = new Dictionary<string, string>
        {
            {TestType_Patient, "PATIENT"},
            {TestType_QC, "CONTROL"},
            {TestType_Linearity, "CALVER_CONTROL"},
            {TestType_Proficency, "PROFICIENCY"},
            {TestType_QualityCheckCode, "UNKNOWN"}
        };
        public static string ConvertTestType(string evvetiaTestType)
        {
            // Indexer lookup: a code without an entry, such as "Z" or "p", throws
            // KeyNotFoundException, and null throws ArgumentNullException, instead of returning a
            // fallback.
            return _TestTypeConvertor[evvetiaTestType];
        }

        public const string QCControlLevelLowCode = "L";
        public const string QCControlLevelNormalCode = "N";
        public const string QCControlLevelHighCode = "H";

        public const char Flag_None = 'N';
        public const char Flag_ActionHigh = 'A';
        public const char Flag_ActionLow = 'a';
        public const char Flag_CriticalHigh = 'C';
        public const char Flag_CriticalLow = 'c';
        public const char Flag_ReportablHigh = 'R';
        public const char Flag_ReportableLow = 'r';
        
        /// <summary>
        /// Flag_None has no entry, so FlagMap['N'] throws KeyNotFoundException, while TryGetValue
        /// returns false.
        /// </summary>
        public static IDictionary<char, string> FlagMap = new Dictionary<char, string>
        {
            {Flag_ActionHigh, FlagDef.HIGH},
            {Flag_ActionLow, FlagDef.LOW},
            {Flag_CriticalHigh, FlagDef.CRITICALHIGH},
            {Flag_CriticalLow, FlagDef.CRITICALLOW},
            {Flag_ReportablHigh, FlagDef.MEASURABLEHIGH},
            {Flag_ReportableLow, FlagDef.MEASURABLELOW},
        };

        public const string AssayType_EVVETIA_Glu = "G";
        public const string AssayType_EVVETIA_Ketone = "K";
        public const string AnalyteName_Glu = "GLU";
        public const string AnalyteName_Ketone = "Ketone";

        public const string Panel_GLUStrip = "CytebexGluStrip";
        public const string Panel_KetoneStrip = "CytebexKetoneStrip";

        public const string InstType_Pegasus = "Pegasus";
        public const string InstType_Gemini = "Gemini";

        public static string ConvertAssayType(string evvetiaAssay)
        {
            if (evvetiaAssay == null) evvetiaAssay = string.Empty;   //just in case, we don't have to not get an exception

            // Unknown or empty codes, including null turned into empty, fall through and return
            // the text "not supported" rather than throwing, so callers compare against that
            // string.
            switch (evvetiaAssay)
            {
                case AssayType_EVVETIA_Ketone:
                    return Panel_KetoneStrip;

                case AssayType_EVVETIA_Glu:
                    return Panel_GLUStrip;

            }

            return "not supported";
        }

        public static string ConvertAssayType2AnalyteName(string evvetiaAssay)
        {
            // Same letters mapped to analyte names; a null switch value matches no case and also
            // returns "not supported".
            switch (evvetiaAssay)
            {
                case AssayType_EVVETIA_Ketone:
                    return AnalyteName_Ketone;

                case AssayType_EVVETIA_Glu:
                    return AnalyteName_Glu;
            }
            return "not supported";
        }

        /// <summary>
        /// Each key's value equals its own name.
        /// </summary>
        public const string EVVETIAOperatorUploadTime = "EVVETIAOperatorUploadTime";
        public const string EVVETIAPatientUploadTime = "EVVETIAPatientUploadTime";
        public const string EVVETIAInstrumentUploadTime = "EVVETIAInstrumentUploadTime";

    }
}
