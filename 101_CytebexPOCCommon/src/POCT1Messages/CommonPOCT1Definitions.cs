/*
 * Gathers the fixed string codes shared by the POCT1 message items: access levels, acknowledgement
 * and error codes, directive commands, profiles, topic names, severity levels, end-topic codes,
 * null values, role codes, status codes and service reasons. Every member is a public const
 * string, so its value is copied into each place that uses it at build time, and changing one
 * means rebuilding that code. The same text recurs across groups, so a value on its own does not
 * say which constant it came from.
 */
namespace Cytebex.POC.Common.POCT1Messages
{
    /// <summary>
    /// CommonPOCT1Definitions
    /// </summary>
    public class CommonPOCT1Definitions
    {
        /// <summary>
        /// activity profiles for theAssociation Control - ASTM
        /// </summary>
        public const string PERMISSION_ALL = "ALL";

        /// <summary>
        /// The access levels are digit strings and must be compared as text: "1" equals
        /// SUPERVISOR_ACCESS but "01" does not, and no numeric ordering applies.
        /// </summary>
        public const string SUPERVISOR_ACCESS = "1";
        public const string KEY_OPERATOR_ACCESS = "2";
        public const string TRUSTED_USER_ACCESS = "3";
        public const string USER_ACCESS = "4";
        public const string SERVIC_ACCESS = "5";
        public const string TRAINING_ACCESS = "6";

        /// <summary>
        /// Application Ack and Err codes
        /// </summary>
        public const string APPLICATION_ACK = "AA";

        /// <summary>
        /// APPLICATION_ACK holds the same text as AA_PROFILE, so the field being read decides which
        /// meaning applies.
        /// </summary>
        public const string APPLICATION_ERR = "AE";

        /// <summary>
        /// Acknoledgement codes
        /// </summary>
        public const string MESSAGE_ACCEPTED = "0";

        /// <summary>
        /// Error codes
        /// </summary>
        public const string OBJECT_SEQUENCE_ERROR = "100";

        /// <summary>
        /// The error codes fall into a 100-range block and a 200-range block; they are strings, so
        /// the text "100" matches OBJECT_SEQUENCE_ERROR but the integer 100 does not.
        /// </summary>
        public const string REQUIRED_FIELD_MISSING = "101";
        public const string DATA_TYPE_ERR = "102";
        public const string TABLE_VALUE_NOT_FOUND = "103";
        public const string UNSUPPORTED_FIELD_VALUE = "200";
        public const string UNSUPPORTED_VERSION_ID = "201";
        public const string APPLICATION_INTERNAL_ERROR = "202";

        /// <summary>
        /// Directive commands
        /// </summary>
        public const string SET_DEVICE_TIME_COMMAND = "SET_TIME";

        /// <summary>
        /// Commands are upper-case with underscores, and C# string equality is case-sensitive by
        /// default, so "lock" would not match LOCK_COMMAND.
        /// </summary>
        public const string LOCK_COMMAND = "LOCK";
        public const string UNLOCK_COMMAND = "UNLOCK";
        public const string GOTO_STANDBY_COMMAND = "GOTO_STANDBY";
        public const string GOTO_READY_COMMAND = "GOTO_READY";
        public const string START_CONTINUOUS_COMMAND = "START_CONTINUOUS";

        /// <summary>
        /// Conformance Statement Profiles
        /// </summary>
        public const string CS_PROFILE = "CS";

        public const string SA_PROFILE = "SA";
        public const string AA_PROFILE = "AA";

        /// <summary>
        /// Topics of Publish and Subscribe
        /// </summary>
        public const string DEVICE_EVENTS_TOPIC = "D_EV";

        /// <summary>
        /// The topic names are distinct from one another, but OP_LST is a prefix of OP_LST_I and
        /// PT_LST of PT_LST_I, so only an exact comparison tells the full and incremental lists
        /// apart.
        /// </summary>
        public const string DIRECTIVES_TOPIC = "DTV";
        public const string OPERATOR_LIST_TOPIC = "OP_LST";
        public const string INCREMENTAL_OPERATOR_LIST_TOPIC = "OP_LST_I";
        public const string PATIENT_LIST_TOPIC = "PT_LST";
        public const string INCREMENTAL_PATIENT_LIST_TOPIC = "PT_LST_I";
        public const string TORRELIX_REAGENT_LOT_LIST_TOPIC = "TORRELIX_LST";
        public const string TORRELIX_DATA_FORM_ENTRY_TOPIC = "TORRELIX_DFE";

        /// <summary>
        /// Event Severity Levels
        /// </summary>
        public const string CRITICAL_SEVERITY = "C";

        public const string NOTE_SEVERITY = "N";
        public const string WARNING_SEVERITY = "W";

        /// <summary>
        /// End Topic Codes
        /// </summary>
        public const string NORMAL_TERMINATION_CODE = "NRM";

        public const string ABNORMAL_TERMINATION_CODE = "ABN";

        /// <summary>
        /// End Topic Codes
        /// </summary>
        public const string USER_TERMINATION_CODE = "USR";

        /// <summary>
        /// UNK is also NULL_UNK_STRING, UNKNOWN_ROLE_CODE_STRING and UNKNOWN_STATUS_CODE_STRING,
        /// and NORMAL_TERMINATION_CODE shares NRM with NORMAL_STATUS_CODE_STRING.
        /// </summary>
        public const string UNKNOWN_TERMINATION_CODE = "UNK";

        /// <summary>
        /// End Topic Escapes
        /// </summary>
        public const string OTHER_REASON_ESCAPE = "OTH";

        /// <summary>
        /// OTHER_REASON_ESCAPE shares OTH with NULL_OTH_STRING.
        /// </summary>
        public const string UNSUPPORTED_TOPIC_ESCAPE = "TOP";
        public const string CANNOT_COMPLETE_TOPIC_ESCAPE = "CNC";

        /// <summary>
        /// End Topic Types
        /// </summary>
        public const string END_EVENTS_TOPIC = "EVS";

        /// <summary>
        /// OBS is also OBSERVATION_ROLE_CODE_STRING and the element name ControlCalibrationItem
        /// matches for its observations; END_OPERATORS_TOPIC and END_PATIENTS_TOPIC differ from the
        /// OP_LST and PT_LST topic names.
        /// </summary>
        public const string END_OBSERVATIONS_TOPIC = "OBS";
        public const string END_OPERATORS_TOPIC = "OPL";
        public const string END_PATIENTS_TOPIC = "PTL";
        public const string END_REAGENT_LOT_TOPIC = "RGL";

        /// <summary>
        /// Request Substance Type
        /// </summary>
        public const string REQUEST_OBSERVATIONS = "ROBS";

        /// <summary>
        /// Request Substance Type for events
        /// </summary>
        public const string REQUEST_EVENTS = "RDEV";

        /// <summary>
        /// POCT1 Null Values string Representations
        /// Nil            :  NI
        /// No information :  NA
        /// Unknown        :  UNK
        /// Masked         :  NASK
        /// Asked, but unknown:  ASKU
        /// Not Available:      NAV
        /// Other:              OTH
        /// Positive infinity       : PINF
        /// Negative infinity       : NINF
        /// </summary>
        public const string NULL_NIL_STRING = "NI";

        /// <summary>
        /// These values are distinct within the group, but UNK and OTH recur in the end-topic, role
        /// and status groups.
        /// </summary>
        public const string NULL_NA_STRING = "NA";
        public const string NULL_UNK_STRING = "UNK";
        public const string NULL_NASK_STRING = "NASK";
        public const string NULL_ASKU_STRING = "ASKU";
        public const string NULL_NAV_STRING = "NAV";
        public const string NULL_OTH_STRING = "OTH";
        public const string NULL_PINF_STRING = "PINF";
        public const string NULL_NUNF_STRING = "NINF";

        /// <summary>
        /// RoleCode values
        /// </summary>
        public const string UNKNOWN_ROLE_CODE_STRING = "UNK";

        /// <summary>
        /// Every role code is exactly three upper-case letters, so a longer or lower-case value
        /// matches none of them.
        /// </summary>
        public const string OBSERVATION_ROLE_CODE_STRING = "OBS";
        public const string LIQUID_QC_ROLE_CODE_STRING = "LQC";
        public const string ELECTRONIC_QC_ROLE_CODE_STRING = "EQC";
        public const string CAL_VER_ROLE_CODE_STRING = "CVR";
        public const string CAL_ROLE_CODE_STRING = "CAL";
        public const string PROFICIENCY_ROLE_CODE_STRING = "PRF";
        public const string TRAINING_ROLE_CODE_STRING = "TRN";
        public const string TORRELIX_LINEARITY_QC_ROLE_CODE_STRING = "LIN";
        public const string TORRELIX_WHOLE_BLOOD_QC_ROLE_CODE_STRING = "WBL";

        /// <summary>
        /// Observation Status codes
        /// </summary>
        public const string NORMAL_STATUS_CODE_STRING = "NRM";

        public const string OVERRIDE_STATUS_CODE_STRING = "OVR";
        public const string UNKNOWN_STATUS_CODE_STRING = "UNK";

        /// <summary>
        /// Reasons for a service
        /// </summary>
        public const string NEW_SERVICE_REASON_CODE = "NEW";

        public const string RESEND_SERVICE_REASON_CODE = "RES";
        public const string EDIT_SERVICE_REASON_CODE = "EDT";

        /// <summary>
        /// TORRELIX extended definition
        /// </summary>
        public const string TORRELIX_QUALITY_CHECK_STATUS_CODE_STRING = "QCC";

        /// <summary>
        /// These extended codes, starting with QCC, are distinct from each other and from every
        /// other group here, so each one identifies its constant by value alone.
        /// </summary>
        public const string TORRELIX_RESULT_ACCEPTED_STATUS_CODE_STRING = "ARS";
        public const string TORRELIX_RESULT_REJECTED_STATUS_CODE_STRING = "RRS";
        public const string TORRELIX_RESULT_UNKNOWN_STATUS_CODE_STRING = "URS";
        public const string TORRELIX_MANUAL_TYPE_ENTRY_CODE_STRING = "MAN";
        public const string TORRELIX_SCAN_ENTRY_CODE_STRING = "SCN";
        public const string TORRELIX_PATIENT_TEMP_CODE_STRING = "PTM";
        public const string TORRELIX_DELIVERY_SYSTEM_CODE_STRING = "DLV";
        public const string TORRELIX_MODE_CODE_STRING = "MOD";
        public const string TORRELIX_UNDEFINED_CODE_STRING = "UND";
        public const string TORRELIX_UNIQUE_ID_CODE_STRING = "SEQ";
        public const string TORRELIX_DEVICE_TEST_COUNT_CODE_STRING = "CNT";
        public const string TORRELIX_TEST_STATUS_CODE_STRING = "STA";
        public const string TORRELIX_TEST_DESCRIPTION_CODE_STRING = "DES";
        public const string TORRELIX_TIME_STAMP_CODE_STRING = "CTS";
        public const string TORRELIX_TEST_COMMENT_CODE_STRING = "CMT";
    }
}
