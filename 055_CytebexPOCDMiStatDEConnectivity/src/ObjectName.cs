/*
 * Fixed names and values shared by the DE connectivity code: record-type labels, the trace-log
 * category, a data-set name, a default location label and a few integer settings. Each is a
 * get-only static property that returns a constant, so every caller reads the same value.
 */
namespace Cytebex.POC.DM.iStatDEConnectivity
{
    class ObjectName
    {
        public static string iStatElectronicSimulator   { get { return "ELECTRONIC SIMULATOR";  } }
        public static string iStatQualityCheckCode      { get { return "QUALITY CHECK CODE"; } }
        public static string iStatTestResult            { get { return "TEST RESULT"; } }
        public static string iStatProficiencyResult     { get { return "PROFICIENCY RESULT";   } }
        public static string iStatControlResult         { get { return "CONTROL RESULT";     }   }
        public static string iStatCalVerResult          { get { return "CAL/VER RESULT";      }  }
        /// <summary>
        /// LogIfRecording writes under this category, as do the patient-sync trace lines in
        /// PatientOperation.
        /// </summary>
        public static string DECategory                 { get { return "iStatDEConnectivity"; } }
        public static string iSTATDEDataSets            { get { return "iSTATDEDataSets"; } }
        public static string UnknownLocation            { get { return "Unassigned"; } }
        public static int    iStatMethod                { get { return 0;            } }
        public static int    iPrecisionPCx              { get { return 2;           } }
        /// <summary>
        /// OM Facility: - HqFacility = 0, SiteFacility = 1, HospitalFacility = 2
        /// </summary>
        public static int  HospitalFacility               { get {return 2;}}
    }
}
