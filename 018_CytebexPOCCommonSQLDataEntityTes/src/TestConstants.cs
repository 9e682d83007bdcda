/*
 * Holds shared constant strings, sizes and ranges for building simulated test data, plus
 * properties that return a new random pick on each read. All random properties draw from one
 * static Random created with the default time-based seed, so the sequence of values differs from
 * run to run. The list-backed pickers read the list's Count at call time, so items added to these
 * public lists are picked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class TestConstants
    {
        public const string DeviceModel_iSTAT300 = "i-STAT300";
        public const string iSTAT300_FRIENDLY_DEVICE_NAME = "i-STAT300";
        public const string FLAGDO_FLAGTYPE_SYSTEM = "System";

        public const double PatientIDAlertRate = 0.05;

        public const string Flag_InvalidPatientID = "INVALID_PATIENTID";

        public const string Flag_RepeatTest = "REPEATED_TEST";

        public static string LOCATIONTYPE_ORGANIZATION = "Organization";
        public static string LOCATIONTYPE_FACILITY = "Facility";
        public static string LOCATIONTYPE_WARD = "Ward";

        public static string AnalyteName_PLT = "PLT";
        public static string AnalyteName_Glucose = "GLU";
        public static string AnalyteName_Na = "NA";
        public static string AnalyteName_CL = "CL";
        public static string AnalyteName_BUN = "BUN";
        public static string AnalyteName_CO2 = "TCO2";
        /// <summary>
        /// Static field initializers run in textual order, so the analyte name fields above are
        /// already set when this list is built; moving it above them would fill it with nulls.
        /// </summary>
        public static List<string> AnalyteList = new List<string> { AnalyteName_BUN, AnalyteName_CL, AnalyteName_CO2, AnalyteName_Glucose, AnalyteName_Na, AnalyteName_PLT };

        /// <summary>
        /// One instance shared by every random property below, so reads of any of them advance the
        /// same sequence.
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// Each read returns a fresh value rather than a stored one.
        /// </summary>
        public static int RandNumber
        {
            get
            {
                // The upper bound of Random.Next is exclusive, so results range from 2 to 199
                // inclusive.
                return random.Next(2, 200);
            }
        }

        public static int LOCATION_SIZE = 100;
        public static int DEVICE_SIZE = 100;
        public static int PATIENT_SIZE = 10000;
        public static int OPERATOR_SIZE = 200;
        public static int RECORD_MAX = 2000000;
        public static int MONTH_LOW = 1;
        public static int MONTH_HIGH = 10;
        public static int YEAR = 2013;
        /// <summary>
        /// A const, unlike the static ints around it, which tests can reassign at runtime.
        /// </summary>
        public const int TEST_YEAR_START = 2013;
        public static int DAY_LOW = 1;
        public static int DAY_HIGH = 28;
        public static int VALUE_LOW = 100;
        public static int VALUE_HIGH = 200;

        public static string TESTTYPE_PATIENT = "PATIENT";
        public static string TESTTYPE_ISTAT = "iSTAT";

        public static string UNITTYPE_USED = "US";

        public static string TESTITEM_VALUETYPE_NUMBER = "N";
        public static string TESTITEM_VALUETYPE_ = "S";

        public static string ANALYTERANGE_USED = "Default";

        public static string RANGETYPE_NORMAL = "Normal";
        public static string RANGETYPE_CRITICL = "Critical";
        public static string RANGETYPE_MEASUREABLE = "Measurable";

        public static double RANGELIMIT_FLAG_RATE = 0.02;
        public static string FLAG_CRITICALLOW = "CRITICALLOW";
        public static string FLAG_CRITICALHIGH = "CRITICALHIGH";
        public static string FLAG_MEASURABLELOW = "MEASURABLELOW";
        public static string FLAG_MEASURABLEHIGH = "MEASURABLEHIGH";

        public static List<string> LAST_NAMES = new List<string> { "John", "Lee", "Smith", "Long", "Martin", "Brown", "Roy", "Tremb", "McGraw", "Gagnon", "Wilson", "Clark", "Johnson", "White", "William", "Coté", "Taylor", "Anderson", "han", "ones" };
        public static List<string> FIRST_NAMES = new List<string> { "Ethan", "Michael", "Alexander", "William", "Joshua", "Daniel", "Jayden", "Noah", "Anthony", "Emma", "Olivia", "Sophia", "Ava", "Emily", "Madison", "Abigail", "Chloe", "Mia" };
        public static List<string> FUNCTYPE = new List<string> { "PatientTest", "QC","Operator","Device","SystemConfig","QC_RCM","Inventory_CartridgeType","TestRecord","Inventory_CartridgeLot","Inventory_ControlLot","Patient","PatientADT","Location","Dashboard" };

        public static List<string> USER = new List<string> { "Admin", "Sys" };
        /// <summary>
        /// The null entry means PatientDataInputType returns null on roughly half of reads, so
        /// callers must accept a missing input type.
        /// </summary>
        public static List<String> PATIENTDATAINPUTTYPE = new List<String> { "MAN", null };


        public static string FirstName
        {
            get
            {
                // Index is drawn from 0 to Count-1; with 18 first names that is 0 to 17, so every
                // entry can be chosen and none is out of range.
                return FIRST_NAMES[random.Next(0, FIRST_NAMES.Count)];
            }
        }
        public static string LastName
        {
            get
            {
                // Same pattern as FirstName; with 20 last names the index runs from 0 to 19.
                return LAST_NAMES[random.Next(0, LAST_NAMES.Count)];
            }
        }

        public static string FunctionType
        {
            get
            {
                // Picks one of the 14 function type strings uniformly.
                return FUNCTYPE[random.Next(0, FUNCTYPE.Count)];
            }
        }

        public static string User
        {
            get
            {
                // With two users, each read returns either one with about equal odds.
                return USER[random.Next(0, USER.Count)];
            }
        }

        public static string PatientDataInputType
        {
            get
            {
                // Returns null whenever index 1 is drawn.
                return PATIENTDATAINPUTTYPE[random.Next(0, PATIENTDATAINPUTTYPE.Count)];
            }
        }
    }
}
