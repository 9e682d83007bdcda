/*
 * Holds the file names, directory paths and configuration key strings shared by the data
 * simulator. File names are bare names with no directory part. The two static paths are derived
 * from ConfigurationPath.Path when the class is first used, so they follow wherever that path
 * points. Each key string is the same text as its own constant name.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    internal class Constants
    {
        /// <summary>
        /// Verbatim strings such as PHYS_NAMES_FILE, CLIN_ASSESS_FILE and RACE_FILE give the same
        /// value as plain ones here, because they contain no backslashes.
        /// </summary>
        public const string FEMALE_FIRST_NAMES_FILE = "femaleFirstNames.txt";
        public const string MALE_FIRST_NAMES_FILE = "maleFirstNames.txt";
        public const string PHYS_NAMES_FILE = @"PhysicianNames.txt";
        public const string LAST_NAMES_FILE = "lastNames.txt";
        public const string BATCH_SIM_CONFIG_FILE = "batchSimulatorConfig.txt";
        public const string BATCH_SIM_LOAD_DATA_PREP_OUTPUT_FILE = "batchSimRunLoadDataPreparation.bat";
        public const string BATCH_SIM_RUN_DATA_GEN_OUTPUT_FILE = "batchSimRunDataGeneration.bat";
        public const string STATE_FILE = "stateNames.txt";
        public const string STREET_FILE = "streetNames.txt";
        public const string TOWN_FILE = "townNames.txt";
        public const string CLIN_ASSESS_FILE = @"clinicalassessment.txt";
        public const string RACE_FILE = @"races.txt";

        /// <summary>
        /// These are static fields rather than const because a const needs a compile-time value.
        /// They are computed once at type initialization from ConfigurationPath.Path and, being
        /// writable, can be reassigned later.
        /// </summary>
        public static string DB_RAW_DATA_PATH = ConfigurationPath.Path + @"\DBRawData";
        /// <summary>
        /// Replace is case-sensitive and swaps every occurrence, so C:\App\Configuration becomes
        /// C:\App\Database\SQL\schemaInstall\IVISDM. If the text Configuration is absent, the path
        /// comes back unchanged.
        /// </summary>
        public static string BATCH_SCRIPT_DIR_PATH = ConfigurationPath.Path.Replace("Configuration", @"Database\SQL\schemaInstall\IVISDM");

        //Information from the Batch file
        public const string NUM_OF_ISTAT_DEVICES = "NUM_OF_ISTAT_DEVICES";
        public const string NUM_OF_BD_DEVICES = "NUM_OF_BD_DEVICES";
        public const string NUM_OF_LOCATIONS = "NUM_OF_LOCATIONS";
        public const string NUM_OF_UNIQUE_MALE_NAMES = "NUM_OF_UNIQUE_MALE_NAMES";
        public const string NUM_OF_UNIQUE_FEMALE_NAMES = "NUM_OF_UNIQUE_FEMALE_NAMES";
        public const string NUM_OF_MALE_OPERATORS_ROLE_TYPE_USER = "NUM_OF_MALE_OPERATORS_ROLE_TYPE_USER";
        public const string NUM_OF_FEMALE_OPERATORS_ROLE_TYPE_USER = "NUM_OF_FEMALE_OPERATORS_ROLE_TYPE_USER";
        public const string NUM_OF_MALE_PHYSICIANS = "NUM_OF_MALE_PHYSICIANS";
        public const string NUM_OF_FEMALE_PHYSICIANS = "NUM_OF_FEMALE_PHYSICIANS";
        public const string NUM_OF_TEST_RECORDS_NON_ADT = "NUM_OF_TEST_RECORDS_NON_ADT";
        public const string NUM_OF_TEST_RECORDS_ADT = "NUM_OF_TEST_RECORDS_ADT";
        public const string NUM_OF_AUDIT_TRAIL_RECORDS_ADT = "NUM_OF_AUDIT_TRAIL_RECORDS_ADT";
        public const string NUM_OF_FAILED_TEST_RECORDS_NON_ADT= "NUM_OF_FAILED_TEST_RECORDS_NON_ADT";
        public const string NUM_OF_FAILED_TEST_RECORDS_ADT= "NUM_OF_FAILED_TEST_RECORDS_ADT";
        public const string NUM_OF_QCQCC_SIM_QCRECORDS = "NUM_OF_QCQCC_SIM_QCRECORDS";
        public const string NUM_OF_QC_RECORDS = "NUM_OF_QC_RECORDS";
        public const string NUM_OF_QC_RECORDS_WITH_FLAG_STATUS_FAILED = "NUM_OF_QC_RECORDS_WITH_FLAG_STATUS_FAILED"; //Used to generate QC records since the QCRecord has a flag of type FailedQC rather then just Failed
        public const string NUM_OF_REPEAT_PATIENT_TESTS ="NUM_OF_REPEAT_PATIENT_TESTS";
        public const string NUM_OF_QUALITY_CHECKRECORD_PATIENT_TESTS = "NUM_OF_QUALITY_CHECKRECORD_PATIENT_TESTS";
        public const string NUM_OF_INVALID_PATIENTID_RECORDS = "NUM_OF_INVALID_PATIENTID_RECORDS";
        /// <summary>
        /// The date range keys come in START and END pairs, for test records, birth dates,
        /// admission dates and discharge dates.
        /// </summary>
        public const string TEST_RECORD_DATE_RANGE_START = "TEST_RECORD_DATE_RANGE_START";
        public const string TEST_RECORD_DATE_RANGE_END = "TEST_RECORD_DATE_RANGE_END";
        public const string NUM_OF_MALE_ADT_PATIENTS = "NUM_OF_MALE_ADT_PATIENTS";
        public const string NUM_OF_FEMALE_ADT_PATIENTS = "NUM_OF_FEMALE_ADT_PATIENTS";
        public const string NUM_OF_MALE_NON_ADT_PATIENTS = "NUM_OF_MALE_NON_ADT_PATIENTS";
        public const string NUM_OF_FEMALE_NON_ADT_PATIENTS = "NUM_OF_FEMALE_NON_ADT_PATIENTS";
        public const string PATIENT_BIRTH_DATE_RANGE_START = "PATIENT_BIRTH_DATE_RANGE_START";
        public const string PATIENT_BIRTH_DATE_RANGE_END = "PATIENT_BIRTH_DATE_RANGE_END";
        public const string PATIENT_ADT_ADMISSION_DATE_RANGE_START = "PATIENT_ADT_ADMISSION_DATE_RANGE_START";
        public const string PATIENT_ADT_ADMISSION_DATE_RANGE_END = "PATIENT_ADT_ADMISSION_DATE_RANGE_END";
        public const string PATIENT_ADT_DISCHARGE_DATE_RANGE_START = "PATIENT_ADT_DISCHARGE_DATE_RANGE_START";
        public const string PATIENT_ADT_DISCHARGE_DATE_RANGE_END = "PATIENT_ADT_DISCHARGE_DATE_RANGE_END";
        /// <summary>
        /// Like the other keys, these are plain strings that carry no default value.
        /// </summary>
        public const string NUM_OF_SIM_ROUNDS = "NUM_OF_SIM_ROUNDS";
        public const string NUM_OF_SIM_THREADS_PER_ROUND = "NUM_OF_SIM_THREADS_PER_ROUND";
    };
}
