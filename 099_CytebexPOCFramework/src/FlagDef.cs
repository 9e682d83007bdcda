namespace Cytebex.POC.Framework {
    /// <summary>
    /// FlagDef is used to define the currently supported flags.
    /// This predominantly lists the flags returned by the Foundation3Manager and
    /// predominantly includes out-of-range flags.
    /// </summary>
    public class FlagDef
    {
        /// <summary>
        /// MICROCYTIC_RBC flag.
        /// </summary>
        public static string MICROCYTICRBC = "MICROCYTICRBC";
    
        /// <summary>
        /// SCHISTOCYTE flag.
        /// </summary>
        public static string SCHISTOCYTE = "SCHISTOCYTE";

        /// <summary>
        /// GIANT_PLT flag.
        /// </summary>
        public static string GIANTPLT = "GIANTPLT";

        /// <summary>
        /// SICKLECELL flag.
        /// </summary>
        public static string SICKLECELL = "SICKLECELL";

        /// <summary>
        /// PLT_CLUMP flag.
        /// </summary>
        public static string PLTCLUMP = "PLTCLUMP";

        /// <summary>
        /// ABNORMAL flag.
        /// </summary>
        public static string ABNORMAL = "ABNORMAL";

        /// <summary>
        /// LOW flag.
        /// </summary>
        public static string LOW = "LOW";

        /// <summary>
        /// HIGH flag.
        /// </summary>
        public static string HIGH = "HIGH";
        
        /// <summary>
        /// CRITICAL_LOW flag.
        /// </summary>
        public static string CRITICALLOW = "CRITICALLOW";

        /// <summary>
        /// CRITICAL_HIGH flag.
        /// </summary>
        public static string CRITICALHIGH = "CRITICALHIGH";

        /// <summary>
        /// MEASURABLE_LOW flag.
        /// </summary>
        public static string MEASURABLELOW = "MEASURABLELOW";

        /// <summary>
        /// MEASURABLE_HIGH flag.
        /// </summary>
        public static string MEASURABLEHIGH = "MEASURABLEHIGH";

        /// <summary>
        /// INSTRUMENT_LOW flag.
        /// </summary>
        public static string INSTRUMENTLOW = "INSTRUMENTLOW";

        /// <summary>
        /// INSTRUMENT_HIGH flag.
        /// </summary>
        public static string INSTRUMENTHIGH = "INSTRUMENTHIGH";

        /// <summary>
        /// OUTSIDE_RANGE flag.
        /// </summary>
        public static string OUTSIDERANGE = "OUTSIDERANGE";

        /// <summary>
        /// OutOfRange flag.
        /// </summary>
        public static string OUTOFRANGE = "OutOfRange";
       
        /// <summary>
        /// OutOfCriticalRange flag.
        /// </summary>
        public static string OUTOFCRITICALRANGE = "OutOfCriticalRange";

        /// <summary>
        /// OUTSIDELINEARRANGE flag.
        /// </summary>
        public static string OUTSIDELINEARRANGE = "OUTSIDELINEARRANGE";

        /// <summary>
        /// DEBRIS flag.
        /// </summary>
        public static string DEBRIS = "DEBRIS";
        
        /// <summary>
        /// INSUFF_SAMPLE flag.
        /// </summary>
        public static string INSUFFSAMPLE = "INSUFFSAMPLE";

        /// <summary>
        /// HEMOLYZED flag.
        /// </summary>
        public static string HEMOLYZED = "HEMOLYZED";

        /// <summary>
        /// COAGULATED flag.
        /// </summary>
        public static string COAGULATED = "COAGULATED";

        /// <summary>
        /// EXPIRED_SAMPLE flag.
        /// </summary>
        public static string EXPIREDSAMPLE = "EXPIREDSAMPLE";

        /// <summary>
        /// TURBID flag.
        /// </summary>
        public static string TURBID = "TURBID";

        /// <summary>
        /// AIR_BUBBLES flag.
        /// </summary>
        public static string AIRBUBBLES = "AIRBUBBLES";

        /// <summary>
        /// CARTRIDGE_EXPIRED flag.
        /// </summary>
        public static string CARTRIDGEEXPIRED = "CARTRIDGEEXPIRED";

        /// <summary>
        /// CARTRIDGE_READ_ERROR flag.
        /// </summary>
        public static string CARTRIDGEREADERROR = "CARTRIDGEREADERROR";

        /// <summary>
        /// CARTRIDGE_LOAD_ERROR flag.
        /// </summary>
        public static string CARTRIDGELOADERROR = "CARTRIDGELOADERROR";

        /// <summary>
        /// CARRTRIDGE_RECALL flag.
        /// </summary>
        public static string CARTRIDGERECALL = "CARTRIDGERECALL";

        /// <summary>
        /// CARTRIDGE_REUSED flag.
        /// </summary>
        public static string CARTRIDGEREUSED = "CARTRIDGEREUSED";

        /// <summary>
        /// Intersystem_FAILURE FLAG.
        /// </summary>
        public static string INTERNALSIMFAILURE = "INTERNALSIMFAILURE";

        /// <summary>
        /// External_Intersystem_failure flag.
        /// </summary>
        public static string EXTERNALSIMFAILURE = "EXTERNALSIMFAILURE";

        /// <summary>
        /// QC_EXPIRED flag.
        /// </summary>
        public static string QCEXPIRED = "QCEXPIRED";

        /// <summary>
        /// WESTGARD_FAIL flag.
        /// </summary>
        public static string WESTGARDFAIL = "WESTGARDFAIL";

        /// <summary>
        /// System_ERROR flag.
        /// </summary>
        public static string SYSERROR = "SYSERROR";
        /// <summary>
        /// Operating Temp Error flag
        /// </summary>
        public static string TEMPERROR = "TEMPERROR";
        /// <summary>
        /// INDETERMINATE flag.
        /// </summary>
        public static string INDETERMINATE = "INDETERMINATE";

        /// <summary>
        /// TEST_ABORT flag.
        /// </summary>
        public static string TESTABORT = "TESTABORT";

        /// <summary>
        /// QC_FAILED flag.
        /// </summary>
        public static string QCFAILED = "QCFAILED";
        /// <summary>
        /// QC_FAILED_LOW flag.
        /// </summary>
        public static string QCFAILEDLOW = "QCFAILEDLOW";
        /// <summary>
        /// QC_FAILED_HIGH flag.
        /// </summary>
        public static string QCFAILEDHIGH = "QCFAILEDHIGH";

        /// <summary>
        /// DELTA_CHECK_NO_MATCH (Has Previous results, but no match) flag.
        /// </summary>
        public static string DELTACHECKNOMATCH = "DELTACHECKNOMATCH";

        /// <summary>
        /// DELTA_CHECK_FAILED flag.
        /// </summary>
        public static string DELTACHECKFAILED = "DELTACHECKFAILED";

        /// <summary>
        /// DELTACHECK_FAILED_HIGH flag.
        /// </summary>
        public static string DELTACHECKFAILEDHIGH = "DELTACHECKFAILEDHIGH";
        /// <summary>
        /// DELTACHECK_FAILED_LOW flag.
        /// </summary>
        public static string DELTACHECKFAILEDLOW = "DELTACHECKFAILEDLOW";
        /// <summary>
        /// DELTA_CHECK_PASS
        /// </summary>
        public static string DELTACHECKPASS = "DELTACHECKPASS";
        
        /// <summary>
        /// DELTACHECK_ERROR flag, when delta check not done due to error.
        /// </summary>
        public static string DELTACHECKERROR = "DELTACHECKERROR";

        /// <summary>
        /// For LIS RQC Delta Checking
        /// </summary>
        public static string INVALID_PATIENTID = "INVALID_PATIENTID";


        /// <summary>
        /// OPERATOR_ID_NOT_FOUND flag.
        /// </summary>
        public static string INVALID_OPERATORID = "INVALID_OPERATORID";

        /// <summary>
        /// OPERATOR_CERT_EXPIRED flag.
        /// </summary>
        public static string OPERATOR_CERT_EXPIRED = "OPERATOR_CERT_EXPIRED";

        /// <summary>
        ///  CARTRIDGE_EXPIRED flag conform to DCN104 requirement, LIS receives s 2 alarm message
        /// </summary>
        public static string CARTRIDGE_EXPIRED = "CARTRIDGE-EXPIRED";

        /// <summary>
        /// LIS_SEND_FAILED flag. Used for Flagging record that failed to be transmitted to LIS
        /// </summary>
        public static string LIS_SEND_FAILED = "LIS-SEND_FAILED";

        /// <summary>
        /// REPEATED_TEST flag. Used for flagging repeated tests.
        /// </summary>
        public static string REPEATED_TEST = "REPEATED_TEST";
    }
}
