using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMManagement
{
    /// <summary>
    /// Checks on competency criteria before they are saved or deleted. Like ProfileValidator, each
    /// check only sets Invalid on the shared result and adds its message.
    /// </summary>
    public static class CriteriaValidator
    {
        /// <summary>
        /// A criteria clashes with another (not itself) of the same device model, category,
        /// subcategory, name and version; names compare case-insensitively.
        /// </summary>
        public static void CheckCriteriaDuplication(OCMCriteriaDO ocmCriteriaDo, ValidationResult result)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                string name = (ocmCriteriaDo.Name ?? string.Empty).ToUpper();
                int count = dataAccessor.LoadQuery<OCMCriteriaDO>()
                    .Where(n => n.ID != ocmCriteriaDo.ID
                        && n.DeviceModelPKID == ocmCriteriaDo.DeviceModelPKID
                        && n.CriteriaCategoryPKID == ocmCriteriaDo.CriteriaCategoryPKID
                        && n.CriteriaSubCategoryPKID == ocmCriteriaDo.CriteriaSubCategoryPKID
                        && n.Name.ToUpper() == name
                        && n.Version == ocmCriteriaDo.Version).Count();
                if (count > 0)
                {
                    result.Invalid = true;
                    result.ResultType = ValidationResultType.Error;
                    result.ValidationMessages.Add(new ValidationMessage
                    {
                        Reason = OCMLabel.OCM.Criteria_AddErr_Duplicate,
                        Resolution = OCMLabel.OCM.Criteria_AddErr_Duplicate_help
                    });
                }
            }
        }

        /// <summary>
        /// A criteria that a profile holds cannot be deleted.
        /// </summary>
        public static void CheckCriteriaInuse(OCMCriteriaDO ocmCriteriaDo, ValidationResult result)
        {
            if (ocmCriteriaDo.OCMCriteriaByProfiles != null && ocmCriteriaDo.OCMCriteriaByProfiles.Count > 0)
            {
                result.Invalid = true;
                result.ResultType = ValidationResultType.Error;
                result.ValidationMessages.Add(new ValidationMessage
                {
                    Reason = OCMLabel.OCM.Criteria_DeleteErr_ProfileAssigned,
                    Resolution = OCMLabel.OCM.Criteria_DeleteErr_ProfileAssigned_help
                });
            }
        }
    }
}
