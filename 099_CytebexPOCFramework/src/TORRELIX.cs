/*
 * Holds the authority codes LN and SNM, for LOINC and SNOMED, plus a registering authority and a
 * manufacturer name.
 */
namespace Cytebex.POC.Framework {
    public class TORRELIX {
        public const string REGISTERING_AUTHORITY = "QUASALIA";
        public const string LOINC_AUTHORITY = "LN";
        public const string SNOMED_AUTHORITY = "SNM";
        public const string MANUFACTURER_NAME = "CYTEBEX POINT OF CARE";
    }
}
