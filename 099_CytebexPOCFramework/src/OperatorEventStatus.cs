/*
 * Holds the operator event status texts. NotApplicable is stored as "N/A", and each of the others
 * equals its field name.
 */
namespace Cytebex.POC.Framework {
    public static class OperatorEventStatus {
        public static readonly string Completed = "Completed";
        public static readonly string Passed = "Passed";
        public static readonly string Failed = "Failed";
        public static readonly string Unknown = "Unknown";
        public static readonly string NotApplicable = "N/A";
    }
}
