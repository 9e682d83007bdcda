/*
 * Names the commands the global UI service handles; the audit trail handler compares a request's
 * command text to a member's name, so renaming a member changes that string.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public enum GlobalUICommand
    {
        culture,
        AllAlertCount,
        GlobalDateFilter,
        GlobalComboFilter,
        LoadSystemAuditTrail,
        RefineSystemAuditTrail,
        LoadAuditTrail,
        LoadDetailInforByAuditTrailEntry,
        GetGlobalDates,
        GenerateExcelSpreadsheet,
        LogClientError,
        LoadFacilities,
        GeneratePatientTestPVReport,
        GenerateQCPVReport
    }
}
