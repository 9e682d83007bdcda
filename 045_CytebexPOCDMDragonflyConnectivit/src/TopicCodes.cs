namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// TopicCodes used in upload/download
    /// </summary>
    class TopicCodes
    {
        public const string DEVICE_EVENTS = "D_EV"; // both upload and download
        public const string DIRECTIVES = "DTV"; // upload
        public const string OPERATOR_LIST = "OP_LST"; // download
        public const string INCREMENTAL_OPERATOR_LIST = "OP_LST_I"; // download
        public const string PATIENT_LIST = "PT_LST"; // download
        public const string INCREMENTAL_PATIENT_LIST = "PT_LST_I"; // download
        public const string TORRELIX_REAGENT_LOT_LIST = "TORRELIX_LST"; // download
        public const string TORRELIX_DATA_FORM_ENTRY = "TORRELIX_DFE"; // download
    }       
}
