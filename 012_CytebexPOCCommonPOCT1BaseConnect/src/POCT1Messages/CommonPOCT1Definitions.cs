/*
 * Holds the fixed string codes that the POCT1 message classes write into, or compare with, their
 * coded fields, grouped by the field they belong to. Every member is a public const string, so
 * other assemblies get each value copied in when they are built and must be rebuilt if one
 * changes. Several values repeat across groups, such as "UNK", "OTH", "NRM", "OBS" and "AA", so a
 * code only has a meaning together with the field it was read from.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    public class CommonPOCT1Definitions
    {
        // permission level value
        public const string PERMISSION_ALL = "ALL";

        /// <summary>
        /// The level codes are digits kept as strings, so they are compared as text: "1" and "01"
        /// are different codes.
        /// </summary>
        public const string SUPERVISOR_ACCESS = "1";
        public const string KEY_OPERATOR_ACCESS = "2";
        public const string TRUSTED_USER_ACCESS = "3";
        public const string USER_ACCESS = "4";
        public const string SERVIC_ACCESS = "5";
        public const string TRAINING_ACCESS = "6";

        // error detail values
        public const string APPLICATION_ACK = "AA";
        /// <summary>
        /// APPLICATION_ACK and APPLICATION_ERR are the two type codes that AcknowledgementItem's
        /// TypeCode allows.
        /// </summary>
        public const string APPLICATION_ERR = "AE";
        /// <summary>
        /// Each detail code from here through APPLICATION_INTERNAL_ERROR is a key of the text
        /// dictionary that every AcknowledgementItem builds in its constructor, so a code added
        /// here has no text until it is added there as well.
        /// </summary>
        public const string MESSAGE_ACCEPTED = "0";
        public const string OBJECT_SEQUENCE_ERROR = "100";
        public const string REQUIRED_FIELD_MISSING = "101";
        public const string DATA_TYPE_ERR = "102";
        public const string TABLE_VALUE_NOT_FOUND = "103";
        public const string UNSUPPORTED_FIELD_VALUE = "200";
        public const string UNSUPPORTED_VERSION_ID = "201";
        public const string APPLICATION_INTERNAL_ERROR = "202";

       
        /// <summary>
        /// DTVR02Message writes this same text as a literal into its directive command code, so
        /// changing one without the other makes them disagree.
        /// </summary>
        public const string SET_DEVICE_TIME_COMMAND = "SET_TIME";
         public const string LOCK_COMMAND = "LOCK";
         public const string UNLOCK_COMMAND= "UNLOCK";
         public const string GOTO_STANDBY_COMMAND = "GOTO_STANDBY";
         public const string GOTO_READY_COMMAND = "GOTO_READY";
         public const string START_CONTINUOUS_COMMAND = "START_CONTINUOUS";
       
         /// <summary>
         /// AA_PROFILE has the same text as APPLICATION_ACK. ControlCalibrationItem's outcome field
         /// uses the C, W and N severity letters.
         /// </summary>
         public const string CS_PROFILE = "CS";
         public const string SA_PROFILE = "SA";
         public const string AA_PROFILE = "AA";
         public const string CRITICAL_SEVERITY = "C";
         public const string NOTE_SEVERITY = "N";
         public const string WARNING_SEVERITY = "W";
       
        /// <summary>
        /// NORMAL_TERMINATION_CODE shares its text with NORMAL_STATUS_CODE_STRING, and
        /// UNKNOWN_TERMINATION_CODE shares its text with three other unknown codes.
        /// </summary>
        public const string NORMAL_TERMINATION_CODE = "NRM";
        public const string ABNORMAL_TERMINATION_CODE = "ABN";
        public const string USER_TERMINATION_CODE = "USR";
        public const string UNKNOWN_TERMINATION_CODE = "UNK";

        public const string OTHER_REASON_ESCAPE = "OTH";
        public const string UNSUPPORTED_TOPIC_ESCAPE = "TOP";
        public const string CANNOT_COMPLETE_TOPIC_ESCAPE = "CNC";

        // Received end indication values
        public const string END_EVENTS_TOPIC = "EVS";
        public const string END_OBSERVATIONS_TOPIC = "OBS";
        public const string END_OPERATORS_TOPIC = "OPL";
        public const string END_PATIENTS_TOPIC = "PTL";
        public const string END_REAGENT_LOT_TOPIC = "RGL";
        /// <summary>
        /// The two request codes sit in this group but are not end codes.
        /// </summary>
        public const string REQUEST_OBSERVATIONS = "ROBS";
        public const string REQUEST_EVENTS = "RDEV";

         // NULL coded value strings
        public const string NULL_NIL_STRING = "NI";
        /// <summary>
        /// NULL_UNK_STRING and NULL_OTH_STRING share their text with codes in other groups, so the
        /// field decides which is meant.
        /// </summary>
        public const string NULL_NA_STRING = "NA";
        public const string NULL_UNK_STRING = "UNK";
        public const string NULL_NASK_STRING = "NASK";
        public const string NULL_ASKU_STRING = "ASKU";
        public const string NULL_NAV_STRING = "NAV";
        public const string NULL_OTH_STRING = "OTH";
        public const string NULL_PINF_STRING = "PINF";
        public const string NULL_NUNF_STRING = "NINF";

        // TORRELIX role code strings
        public const string UNKNOWN_ROLE_CODE_STRING = "UNK";
        public const string OBSERVATION_ROLE_CODE_STRING = "OBS";
        public const string LIQUID_QC_ROLE_CODE_STRING = "LQC";
        public const string ELECTRONIC_QC_ROLE_CODE_STRING = "EQC";
        public const string CAL_VER_ROLE_CODE_STRING = "CVR";
        public const string CAL_ROLE_CODE_STRING = "CAL";
        public const string PROFICIENCY_ROLE_CODE_STRING = "PRF";
        public const string TRAINING_ROLE_CODE_STRING = "TRN";
        public const string TORRELIX_LINEARITY_QC_ROLE_CODE_STRING = "LIN";

        // RGL role codes
        public const string TORRELIX_WHOLE_BLOOD_QC_ROLE_CODE_STRING = "WBL";

        // TORRELIX status code strings
        public const string NORMAL_STATUS_CODE_STRING = "NRM";
        public const string OVERRIDE_STATUS_CODE_STRING = "OVR";
        public const string UNKNOWN_STATUS_CODE_STRING = "UNK";

        // TORRELIX service request reason code strings
        public const string NEW_SERVICE_REASON_CODE = "NEW";
        public const string RESEND_SERVICE_REASON_CODE = "RES";
        public const string EDIT_SERVICE_REASON_CODE = "EDT";

        // TORRELIX Observation Status Codes
        public const string TORRELIX_QUALITY_CHECK_STATUS_CODE_STRING = "QCC";
        public const string TORRELIX_RESULT_ACCEPTED_STATUS_CODE_STRING = "ARS";
        public const string TORRELIX_RESULT_REJECTED_STATUS_CODE_STRING = "RRS";
        public const string TORRELIX_RESULT_UNKNOWN_STATUS_CODE_STRING = "URS";

        public const string TORRELIX_MANUAL_TYPE_ENTRY_CODE_STRING = "MAN";
        public const string TORRELIX_SCAN_ENTRY_CODE_STRING = "SCN";

        public const string TORRELIX_PATIENT_TEMP_CODE_STRING = "PTM";
        public const string TORRELIX_DELIVERY_SYSTEM_CODE_STRING = "DLV";
        public const string TORRELIX_MODE_CODE_STRING = "MOD";
        public const string TORRELIX_UNDEFINED_CODE_STRING = "UND";
    }
}
