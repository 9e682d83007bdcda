/*
 * Defines display names for the ASTM, HL7 and POCT1 trace categories as public static strings.
 */
namespace Cytebex.POC.Common.Diagnostics
{
    public class ObjectName
    {
        public ObjectName() { }
        public static string ASTM_TRACE = "ASTM Trace";
		public static string HL7_TRACE = "HL7 Trace";
        public static string POCT1_TRACE = "POCT1 Trace";
    }
}
