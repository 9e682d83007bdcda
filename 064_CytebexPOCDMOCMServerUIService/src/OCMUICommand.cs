/*
 * Declares one enum of named UI commands whose members take implicit integer values, counted from
 * zero in declaration order.
 */
namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// OCM UI command type
    /// </summary>
    public enum OCMUICommand
    {
        /// <summary>
        /// LoadCompetencyCriteria is 0 and each later member is one more, so
        /// DeleteCompetencyCriteria is 1 and UpdateOrganizationDefault is 14.
        /// </summary>
        LoadCompetencyCriteria,
        DeleteCompetencyCriteria,
        UpdateCompetencyCriteria,
        AddCompetencyCriteria,
        LoadProfilesByCriteria,
        LoadCriteriaDetails,
        LoadCompetencyProfile,
        LoadProfileDetails,
        AddCompetencyProfile,
        UpdateCompetencyProfile,
        DeleteCompetencyProfile,
        LoadOperatorsByProfile,
        LoadProfileEditor4Add,
        LoadProfileEditor4Edit,
        UpdateOrganizationDefault,

        /// <summary>
        /// Blank lines only group members visually, so LoadCompetencyTracker continues the count at
        /// 15.
        /// </summary>
        LoadCompetencyTracker,
        LoadOprCompetencyStatus,
        LoadOprCompetencyEvents,
        LoadOprCompetencyDetails,
        LoadOprCompetencyTrackerEditor,
        UpdateOprCompetencyTracker,
        SaveOprCompetencyTracker,
        AssignCmpProfileToOperator,
        SaveCmpProfileToOperator,
        LoadGrpTrackerDataEditor,
        SaveGrpTrackerData,
        RemoveProfileFromOperator,

        LoadGrpCertifyEditor,
        SaveGrpCertifyData,
        UpdateOrgDefaultOprCmp,
        SaveControlConfig,
        LoadComboFilterConfig,
        ApplyComboFilter,
        SaveComboFilter,
        ApplySavedComboFilter,
        DeleteSavedComboFilter,
        UpdateDepDefaultOprCmp,

        LoadCannedCommentsList,
        UpdateInsertCannedComment,

        /// <summary>
        /// LoadCommentsList is 39. New members added after it leave existing values unchanged, but
        /// inserting or reordering earlier members shifts every later value.
        /// </summary>
        LoadCommentsList,
    }
}
