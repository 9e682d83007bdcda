/*
 * Checks whether an OCM profile may be deleted or saved, and writes any failure into a
 * ValidationResult supplied by the caller. Each failing check sets Invalid, sets ResultType to
 * Error and appends a reason and resolution message. None of these checks clears an earlier
 * failure, so a caller can run several of them against one result and read all messages
 * afterwards. The delete checks cover the organization-default flag, assigned operator
 * competencies and location assignments, while the save checks cover name clashes and whether the
 * profile still exists. Checks that need stored data open their own DataAccessor and dispose it
 * before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMManagement
{
    public static class ProfileValidator
    {
        public static void CheckIfOrganizationDefaultForDelete(OCMProfileDO ocmProfileDo, ValidationResult result) 
        {

            // Only an explicit true value blocks the delete.
            if(ocmProfileDo.IsOrganizationDefault == true)
            {
                result.Invalid = true;
                result.ResultType = ValidationResultType.Error;
                result.ValidationMessages.Add(new ValidationMessage
                                                  {
                                                      Reason = OCMLabel.OCM.Profile_DeleteErr_OrgDflt,
                                                      Resolution = OCMLabel.OCM.Profile_DeleteErr_OrgDflt_help
                                                  });
                return;
            }
            
        }

        public static void CheckProfileInuse(OCMProfileDO ocmProfileDo, ValidationResult result)
        {
            // A single assigned operator competency is enough to mark the profile as in use; the
            // check reads the collection held on the passed object rather than querying the store.
            if (ocmProfileDo.OperatorCompetencies.Count > 0)
            {
                result.Invalid = true;
                result.ResultType = ValidationResultType.Error;
                result.ValidationMessages.Add(new ValidationMessage
                                                  {
                                                      Reason = OCMLabel.OCM.Profile_DeleteErr_OpeAssigned,
                                                      Resolution = OCMLabel.OCM.Profile_DeleteErr_OpeAssigned_help
                                                  });
                return;
            }
        }

        public static void CheckProfileInuseByLocation(OCMProfileDO ocmProfileDo, ValidationResult result)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                // A location uses the profile if it references it as either its initial or its
                // recertification profile; for profile 7, a row with InitOCMProfilePKID 3 and
                // RecertOCMProfilePKID 7 still blocks the delete.
                List<LocationOCMProfileDO> list = dataAccessor.LoadQuery<LocationOCMProfileDO>()
                    .Where(n => n.InitOCMProfilePKID == ocmProfileDo.ID ||
                    n.RecertOCMProfilePKID == ocmProfileDo.ID).ToList<LocationOCMProfileDO>();
                if(list.Count>0)
                {
                    result.Invalid = true;
                    result.ResultType = ValidationResultType.Error;
                    result.ValidationMessages.Add(new ValidationMessage
                    {
                        Reason = OCMLabel.OCM.Profile_DeleteErr_LocAssigned,
                        Resolution = OCMLabel.OCM.Profile_DeleteErr_LocAssigned_help
                    });
                    return;
                }
                    
            }
        }

        public static void IsDuplicate(long profileId, string newName, ValidationResult result)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                // Names are compared case-insensitively by upper-casing both sides, and the
                // profile's own ID is excluded so that saving a profile under its current name
                // passes; saving profile 5 as "alpha" fails if profile 9 is named "Alpha", but not
                // if only profile 5 has that name.
                int count = dataAccessor.LoadQuery<OCMProfileDO>().
                    Where(n => n.Name.ToUpper() == newName.ToUpper() && n.ID !=profileId).Count();
                if (count>0)
                {
                    result.Invalid = true;
                    result.ResultType = ValidationResultType.Error;
                    result.ValidationMessages.Add(new ValidationMessage
                    {
                        Reason = OCMLabel.OCM.Profile_SaveErr_Duplicate,
                        Resolution = OCMLabel.OCM.Profile_SaveErr_Duplicate_help
                    });
                }
            }
        }

        public static void IsExisting(long profileId, ValidationResult result)
        {
            // An ID of -1 returns at once with no lookup and no error, so such a call always
            // passes.
            if (profileId == -1) return;
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                OCMProfileDO profile = dataAccessor.LoadQuery<OCMProfileDO>().
                    Where(n => n.ID == profileId).FirstOrDefault();

                if (profile == null)
                {
                    result.Invalid = true;
                    result.ResultType = ValidationResultType.Error;
                    result.ValidationMessages.Add(new ValidationMessage
                    {
                        Reason = OCMLabel.OCM.Profile_ProfileNotFound,
                        Resolution = CommonBusinessLabel.Refresh_Page
                    });
                }
            }
        }
        /// <summary>
        /// Records the same failure as the ID overload, but for a profile the caller has already
        /// loaded, so no query is made and a null reference is the only failing case.
        /// </summary>
        public static void IsExisting(OCMProfileDO profile, ValidationResult result)
        {
            if (profile == null)
            {
                result.Invalid = true;
                result.ResultType = ValidationResultType.Error;
                result.ValidationMessages.Add(new ValidationMessage
                {
                    Reason = OCMLabel.OCM.Profile_ProfileNotFound,
                    Resolution = CommonBusinessLabel.Refresh_Page
                });
            }
        }
    }
}
