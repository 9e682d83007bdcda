/*
 * Defines string codes for the patient and operator input methods (manual or SCN) and for the
 * operator validation result (failed, unknown, passed). The patient and operator input method
 * constants hold the same strings, so they compare equal.
 */
namespace Cytebex.POC.Framework
{
    public class POCT1ValueConstants
    {
        public const string OBSRO1_PatientInputMethod_Manual = "MAN";
        public const string OBSRO1_PatientInputMethod_SCN = "SCN";
        public const string OBSRO1_OperatorInputMethod_Manual = "MAN";
        public const string OBSRO1_OperatorInputMethod_SCN = "SCN";
        public const string OBSRO1_Operator_Validation_Failed = "F";
        public const string OBSRO1_Operator_Validation_Unknown = "N";
        public const string OBSRO1_Operator_Validation_Passed = "P";
    }
}
