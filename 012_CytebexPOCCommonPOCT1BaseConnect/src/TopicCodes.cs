/*
 * Holds string codes for topics; each incremental code is its full-list code with _I appended, so
 * INCREMENTAL_PATIENT_LIST is PT_LST_I.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    class TopicCodes
    {
        public const string DEVICE_EVENTS = "D_EV";
        public const string DIRECTIVES = "DTV";
        public const string OPERATOR_LIST = "OP_LST";
        public const string INCREMENTAL_OPERATOR_LIST = OPERATOR_LIST + "_I";
        public const string PATIENT_LIST = "PT_LST";
        public const string INCREMENTAL_PATIENT_LIST = PATIENT_LIST + "_I";
        public const string TORRELIX_REAGENT_LOT_LIST = "RDL";
        public const string TORRELIX_DATA_FORM_ENTRY = "TORRELIX_DFE";
    }
}
