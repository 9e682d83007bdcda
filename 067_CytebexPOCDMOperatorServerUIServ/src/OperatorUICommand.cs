/*
 * Lists the commands the operator UI service can be asked to run, from loading the grid and
 * details to certification, filter, comment and label work.
 */
using Cytebex.POC.DM.Framework;
using Framework = Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// Values are implicit and follow declaration order from 0, so Load is 0, DetailRead is 1 and
    /// RemoveLabel is 36. Inserting or reordering members changes the number of every member after
    /// that point.
    /// </summary>
    public enum OperatorUICommand : int
    {
        Load,
        DetailRead,
        DetailEdit,
        ActiveUpdate,
        CreateOperatorInitData,
        CreateOperator,
        LoadLocation,
        CertificateRead,
        DeleteOperator,
        LoadNameLocationByIDs,
        AssignWorkLocationInGroup,
        ReloadWorkLocations,
        LoadDeviceModelTreeData,
        GroupCertificationAdd,
        SearchOperator,
        SaveControlConfig,
        OperationLocationSave,
        Recertification,
        LoadOprEditDynDTOSet,
        RecertifiedToSave,
        UpdateRole,
        UpdateLockOut,
        ProcessEventFile,
        LoadCertificationInformation,
        LoadCertificationDetail,
        LoadCertificationHistory,
        LoadCertificationOprDetail,
        LoadComboFilterConfig,
        ApplyComboFilter,
        SaveComboFilter,
        ApplySavedComboFilter,
        DeleteSavedComboFilter,
        LoadCannedCommentsList,
        UpdateInsertCannedComment,
        LoadCommentsList,
        ApplyLabel,
        RemoveLabel
    }
}
