/*
 * Lists the commands a patient UI request can carry. Handlers compare request.Command with a
 * member's ToString(), so renaming a member changes the command string that is expected.
 */
namespace Cytebex.POC.DM.PatientServerUIService
{
    public enum PatientUICommand
    {
        InitialLoad,
        Load,
        GetContacts,
        GetADT,
        Language,
        Edit,
        Add,
        Update,
        SearchPatient,
        LoadControlConfig,
        LoadDetails,
        SaveControlConfig,
        GetSearchCategory,
        TextSearch,
        LoadComboFilterConfig,
        ApplyComboFilter,
        SaveComboFilter,
        ApplySavedComboFilter,
        DeleteSavedComboFilter,
        IsADTSupported
    }
}
