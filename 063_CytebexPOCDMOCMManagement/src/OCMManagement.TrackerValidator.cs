/*
 * Validates operator tracker actions against a shared ValidationResult: one check queries the
 * store for the operator, one compares device models across a tracker list, and one records a
 * profile-delete error without testing anything.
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
    public static class TrackerValidator
    {
        public static void IsOprExisting(long operatorId, ValidationResult result)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                OperatorDO operatorDo = dataAccessor.LoadQuery<OperatorDO>().
                    Where(n => n.ID == operatorId).FirstOrDefault();

                if (operatorDo == null)
                {
                    result.Invalid = true;
                    result.ResultType = ValidationResultType.Error;
                    result.ValidationMessages.Add(new ValidationMessage
                    {
                        Reason = OCMLabel.OCM.Tracker_OperatorNotFound,
                        Resolution = CommonBusinessLabel.Refresh_Page
                    });
                }
            }
        }

        public static void HaveSameDeviceModel(IList<OCMOprCmpTrackerDDO> trackers, ValidationResult result)
        {
            // Grouping by DeviceModelPKID counts the distinct models: trackers with models 4, 4
            // and 6 form 2 groups and fail, while an empty list forms 0 groups and passes.
            int count = trackers.GroupBy(n => n.DeviceModelPKID).Count();

            // Invalid is assigned on both outcomes, so a pass here sets it to false whatever it
            // held before; no message is added when the check fails.
            result.Invalid = (count > 1) ? true : false;
            if (result.Invalid)
            {
                result.ResultType = ValidationResultType.Error;
            }
        }

        /// <summary>
        /// Marks the result as failed unconditionally, so the caller decides when a profile delete
        /// has failed.
        /// </summary>
        public static void SetDeleteProfileErrorResult(ValidationResult result)
        {
            result.Invalid = true;
            result.ResultType = ValidationResultType.Error;
            result.ValidationMessages.Add(new ValidationMessage
            {
                Reason = OCMLabel.OCM.Tracker_DeleteProfileError,
                Resolution = CommonBusinessLabel.Try_Again_Later
            });
        }
    }
}
