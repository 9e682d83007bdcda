/*
 * Names five data types as read-only static strings, each returning a literal equal to its
 * property name.
 */
namespace Cytebex.POC.DM.Framework
{
    public class POCTDataTypes
    {
        public static string Patient
        {
            // Each getter returns the same literal on every call, so these values cannot change at
            // run time.
            get { return "Patient"; }
        }

        public static string Operator
        {
            get { return "Operator"; }
        }

        public static string Events
        {
            get { return "Events"; }
        }
        public static string TorrelixDFE
        {
            get { return "TorrelixDFE"; }
        }
        public static string TorrelixLotList
        {
            get { return "TorrelixLotList"; }
        }
    }
}
