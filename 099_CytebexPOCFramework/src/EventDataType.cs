/*
 * Lists the event data type codes as strings, mostly three letters, plus two longer entries,
 * ResultQC and ResultTRN. Being static readonly rather than const, they are read at run time and
 * cannot be used as switch labels.
 */
namespace Cytebex.POC.Framework {
    public static class EventDataType {
        public static readonly string RGC = "RGC";
        public static readonly string DMO = "DMO";
        public static readonly string DPO = "DPO";
        public static readonly string LQC = "LQC";
        public static readonly string QZC = "QZC";
        public static readonly string RKC = "RKC";
        public static readonly string RPC = "RPC";
        public static readonly string AOP = "AOP";
        public static readonly string TCC = "TCC";
        public static readonly string ResultQC = "ResultQC";
        public static readonly string ResultTRN = "ResultTRN";
        public static readonly string ELS = "ELS";
    }
}
