/*
 * Gathers the root element names used by the custom messages, with two code strings, QPTID and
 * QPTNAME, placed alongside them. POCT1ExtMessage reads its root name from here, while the other
 * messages write the same strings as literals.
 */
namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    public class BulldogPOCT1MessageDefinition
    {
        #region Constants

        public const string CYTEBEX_EXTEND_MESSAGE_NAME = "CYTEBEX.EXTEND";

        public const string DEVICE_STATUS_MESSAGE_NAME = "BD.DEVICESTATUS";
        public const string ORDERINFO_MESSAGE_NAME = "BD.ORDERINFO";
        public const string QUERY_INFO_MESSAGE_NAME = "BD.QUERYINFO";

        public const string QUERY_PATIENT_BY_ID = "QPTID";
        public const string QUERY_PATIENT_BY_NAME = "QPTNAME";

        public const string CYTEBEX_DATA_FORM_ENTRY_MESSAGE_NAME = "DFE.R01";

        public const string CYTEBEX_REAGENT_CARTRIDGE_LOT_MESSAGE_NAME = "RGL.R01";

        #endregion
    }
}
