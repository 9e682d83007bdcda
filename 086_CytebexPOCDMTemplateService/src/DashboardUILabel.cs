/*
 * Holds dashboard label text as static readonly strings, each filled by passing a resource key to
 * GlobalMgr.Localize. The lookups run once, in textual order, when the class is first used. Every
 * later read returns that same stored string and does not call Localize again.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class DashboardUILabel
    {
        /// <summary>
        /// Field name and key can differ, as here and at OutofRange. The lookup uses only the key
        /// literal, so renaming a field leaves its text unchanged.
        /// </summary>
        public static readonly string RejectedByLIS = GlobalMgr.Localize("RejectedTestsByLIS");
        public static readonly string PendingToLIS = GlobalMgr.Localize("PendingTestsToLIS");
        public static readonly string Successful = GlobalMgr.Localize("Successful");
        public static readonly string InvalidPatientID = GlobalMgr.Localize("InvalidPatientID");
        public static readonly string FailedTest = GlobalMgr.Localize("FailedTest");
        public static readonly string RepeatTest = GlobalMgr.Localize("RepeatTest");
        public static readonly string OutofRange = GlobalMgr.Localize("OutOfRange");
        public static readonly string Other = GlobalMgr.Localize("Other");
        public static readonly string FailedQC = GlobalMgr.Localize("FailedQC");
        public static readonly string SuccessfulQC = GlobalMgr.Localize("SuccessfulQC");
        public static readonly string AllTests = GlobalMgr.Localize("AllTests");

        /// <summary>
        /// This second group is looked up the same way. Being readonly, these fields cannot be
        /// reassigned after initialization.
        /// </summary>
        public static readonly string SuccessfulPatientTests = GlobalMgr.Localize("SuccessfulPatientTests");
        public static readonly string AlertedPatientTests = GlobalMgr.Localize("AlertedPatientTests");
        public static readonly string IncompletePatientTests = GlobalMgr.Localize("IncompletePatientTests");
        public static readonly string PassedQCTests = GlobalMgr.Localize("PassedQCTests");
        public static readonly string FailedQCTests = GlobalMgr.Localize("FailedQCTests");
        public static readonly string AcknowlegedFailedQCTests = GlobalMgr.Localize("AcknowlegedFailedQCTests");
        public static readonly string IncompleteQCTests = GlobalMgr.Localize("IncompleteQCTests");

    }
}
