/*
 * Holds default counts for simulated facilities, wards, locations, devices, operators and patients
 * as public static fields. They are not readonly, so any code may change them at run time.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class SimConstant
    {
        public static int LOC_FACILITY_COUNT = 8;
        public static int LOC_WARD_COUNT = 30;
        public static int LOC_LOCATION_COUNT = 60;

        public static int DEVICE_ISTAT_COUNT = 5;
        public static int DEVICE_BD_COUNT = 50;

        public static int OPERATOR_COUNT = 30;

        public static int PATIENT_COUNT = 20;
        public SimConstant() { }
    }
}
