/*
 * Holds the text keys that the dashboard UI shows and turns a key into display text through the
 * global server manager's localization. When that lookup yields nothing, the key itself is shown.
 */
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public class UILabel
    {
        /// <summary>
        /// Passes the key to GlobalMgr.Localize. For example, Localize("Expired") returns the
        /// localized text, or "Expired" itself if the lookup returns null or empty.
        /// </summary>
        public static string Localize(string label)
        {
            string localizedText = Cytebex.POC.DM.GlobalServerManagement.GlobalMgr.Localize(label);
            if (string.IsNullOrEmpty (localizedText))
                localizedText = label;
            
            return localizedText;

        }

        /// <summary>
        /// Each field holds a lookup key, not final display text, so pass it through Localize
        /// before showing it.
        /// </summary>
        public static string Certified="Certified";
        public static string New="New";
        /// <summary>
        /// The key can differ from the field name. This one is "Awaiting", and RejectedByLIS holds
        /// "RejectedTestsByLIS", so any localization entries must match these values.
        /// </summary>
        public static string AwaitingCertification="Awaiting";
        public static string Expiring30Days="Expiring30Days";
        public static string Expired="Expired";
        public static string Expiring="Expiring";
        public static string TotalDevices="TotalDevices";
        public static string NotDownloaded="NotDownloaded";
        public static string ForRepair="ForRepair";
        public static string RejectedByLIS="RejectedTestsByLIS";
        public static string PendingToLIS="PendingTestsToLIS";
        public static string PatientTests="PatientTests";
        public static string Operators="Operators"; 
        public static string Devices="Devices";
        public static string QCTests="QCTests";
        public static string Successful="Successful";
        public static string InvalidPatientID="InvalidPatientID";
        public static string FailedTest="FailedTest";
        public static string RepeatTest="RepeatTest";
        public static string OutofRange="OutOfRange";
        public static string Other="Other";
        public static string AllQC="AllQC";
        public static string FailedQC="FailedQC";
        public static string SuccessfulQC="SuccessfulQC";
        /// <summary>
        /// These keys name patient-test and QC-test status groups, and their values match their
        /// field names.
        /// </summary>
        public static string AllTests = "AllTests";
        public static string SuccessfulPatientTests = "SuccessfulPatientTests";
        public static string AlertedPatientTests = "AlertedPatientTests";
        public static string IncompletePatientTests = "IncompletePatientTests";
        public static string PassedQCTests = "PassedQCTests";
        public static string FailedQCTests = "FailedQCTests";
        public static string AcknowlegedFailedQCTests = "AcknowlegedFailedQCTests";
        public static string IncompleteQCTests = "IncompleteQCTests";
        
    }
}
