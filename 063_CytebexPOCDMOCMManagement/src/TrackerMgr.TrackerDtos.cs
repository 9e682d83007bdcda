/*
 * Builds the display objects for competency trackers and checks whether an operator is certified
 * for a device model. CreateCompetencyTrackerDTO turns flat values into a full tracker DTO,
 * computes completion from the credit and criteria counts, and formats each date as a string.
 * CreateCompetencyTrackerStatusDTO copies a tracker data row into a smaller status DTO with no
 * completion counts. IsOperatorCertified queries certification records, and the static fields
 * declared here are shared by all instances of this partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Data.Objects;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        #region Local variables area
        /// <summary>
        /// Static, so these lock objects are shared by every TrackerMgr instance and by every
        /// thread that locks on them.
        /// </summary>
        private static object _lock = new object();
        private static object _lockInit = new object();
        /// <summary>
        /// The category lists start as null and, being static, are shared by all instances rather
        /// than held per tracker manager.
        /// </summary>
        private static IList<OCMCriteriaCategoryDO> _allCategories = null;
        private static IList<OCMCriteriaSubCategoryDO> _allSubCategories = null;
        #endregion

        #region Public functions area
        /// <summary>
        /// Creates the type of the competency tracker DTO by used.
        /// </summary>
        /// <param name="TrackerId">The tracker id.</param>
        /// <param name="operatorPKID">The operator PKID.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <param name="operatorName">Name of the operator.</param>
        /// <param name="homeDepartmentID">The home department ID.</param>
        /// <param name="homeDepName">Name of the home dep.</param>
        /// <param name="profilePkId">The profile pk id.</param>
        /// <param name="profileName">Name of the profile.</param>
        /// <param name="devicePKID">The device PKID.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="dmDescription">The dm description.</param>
        /// <param name="numOfCredits">The num of credits.</param>
        /// <param name="numOfCriteria">The num of criteria.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="LastCertDate">The last cert date.</param>
        /// <param name="CertStatus">The cert status.</param>
        /// <param name="InWindow">The in window.</param>
        /// <param name="UpdateTime">The update time.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        public CompetencyTrackerDTO CreateCompetencyTrackerDTO(string TrackerId,
                                                              long operatorPKID,
                                                              string operatorID, string operatorName,
                                                              long homeDepartmentID, string homeDepName,
                                                              long profilePkId, string profileName,
                                                              long devicePKID, string deviceName,
                                                              string dmDescription, int numOfCredits,
                                                              int numOfCriteria, DateTimeOffset? startDate,
                                                              DateTimeOffset? certExpirationDate, string profileSource, string certPhase, string certifiedBy,
                                                              DateTimeOffset? OriginalCertDate, DateTimeOffset? LastCertDate, string CertStatus, int InWindow,
                                                              DateTimeOffset? UpdateTime, DateTimeOffset? endDate)
        {
            // Fills the DTO only from its arguments and makes no data access, so the result
            // depends only on the values passed in.
            CompetencyTrackerDTO dto = new CompetencyTrackerDTO();
            dto.ID = TrackerId;
            // The operator reference keeps the raw operatorID, while the OperatorID field below is
            // passed through HTMLTagEncoder.Encode, so the two can differ.
            dto.OperatorRef = RefDataUtil.CreateReferenceDTO(operatorPKID, operatorID, operatorName);

            dto.OperatorID = HTMLTagEncoder.Encode(operatorID);
            dto.OperatorName = operatorName;
            // Department and profile references reuse the name as both the second and the third
            // value, while the device model reference takes the model name and a separate
            // description.
            dto.HomeDepartment = RefDataUtil.CreateReferenceDTO(homeDepartmentID, homeDepName, homeDepName);
            dto.CompetencyProfile = RefDataUtil.CreateReferenceDTO(profilePkId, profileName, profileName);
            dto.DeviceModel = RefDataUtil.CreateReferenceDTO(devicePKID, deviceName, dmDescription);
            dto.NumOfCredits = numOfCredits;
            dto.NumOfCriteria = numOfCriteria;
            // A tracker counts as complete only when there is at least one criterion and the
            // credits equal it exactly: 3 of 3 is complete, 0 of 0 is not, and 4 of 3 is not.
            dto.IsComplete = numOfCriteria > 0 && numOfCredits == numOfCriteria;
            // A complete tracker shows the localized complete label; otherwise the text is the
            // fraction, for example "2 / 3" for 2 credits out of 3 criteria.
            dto.CompetencyComplete = dto.IsComplete
                ? CommonBusinessLabel.Status_Complete
                : string.Format("{0} / {1}", numOfCredits, numOfCriteria);

            dto.WindowStartDate = startDate;
            dto.WindowEndDate = endDate;
            dto.ExpirationDate = certExpirationDate;
            // Each missing date becomes an empty string rather than null, so callers can show the
            // string fields without a null check.
            dto.WindowStartDateStr = startDate.HasValue ? DateUtilities.ConvertToDateString(startDate) : string.Empty;
            dto.WindowEndDateStr = endDate.HasValue ? DateUtilities.ConvertToDateString(endDate) : string.Empty;
            dto.ExpirationDateStr = certExpirationDate.HasValue ? DateUtilities.ConvertToDateString(certExpirationDate) : string.Empty;
            // Profile source and certification phase are localized through GlobalMgr, while
            // certifiedBy and CertStatus are stored unchanged.
            dto.ProfileSource = GlobalMgr.Localize(profileSource);
            dto.CertficationPhase=GlobalMgr.Localize(certPhase);
            dto.LastCertifiedBy = certifiedBy;
            dto.OriginalCertifiedDate =OriginalCertDate;
            dto.OriginalCertifiedDateStr = OriginalCertDate.HasValue ? DateUtilities.ConvertToDateString(OriginalCertDate) : string.Empty;
            dto.LastCertifiedDate = LastCertDate;
            dto.LastCertifiedDateStr = LastCertDate.HasValue ? DateUtilities.ConvertToDateString(LastCertDate) : string.Empty;
            dto.CertifiedStatus = CertStatus;
            // The integer is used as a flag: 1 or more means in window, and 0 or any negative
            // value means not in window.
            dto.IsInWindow = InWindow >= 1;
            dto.UpdateTime = UpdateTime;
            dto.UpdateTimeStr = UpdateTime.HasValue ? DateUtilities.ConvertToDateString(dto.UpdateTime) : string.Empty;

            return dto;
        }

        /// <summary>
        /// Creates the competency tracker status DTO.
        /// </summary>
        /// <param name="ddo">The _ddo.</param>
        /// <returns></returns>
        public CompetencyTrackerStatusDTO CreateCompetencyTrackerStatusDTO(OCMOprCmpTrackerDDO ddo)
        {
            // A null ddo throws a NullReferenceException at the first property read; the method
            // does not check for it.
            CompetencyTrackerStatusDTO dto = new CompetencyTrackerStatusDTO();
            dto.ID = ddo.TrackerID;
            dto.OperatorID = ddo.OperatorID;
            dto.OperatorName = ddo.OperatorName;
            dto.OperatorRef = RefDataUtil.CreateReferenceDTO(ddo.OperatorPKID, ddo.OperatorID, ddo.OperatorName);
            dto.HomeDepartment = RefDataUtil.CreateReferenceDTO(ddo.LocationPKID, ddo.LocationName, ddo.LocationName);
            // ProfilePKID is nullable, and a missing profile key becomes 0 in the reference.
            dto.CompetencyProfile = RefDataUtil.CreateReferenceDTO((ddo.ProfilePKID ?? 0), ddo.ProfileName, ddo.ProfileName);
            dto.DeviceModel = RefDataUtil.CreateReferenceDTO(ddo.DeviceModelPKID, ddo.DeviceModelName, ddo.DMDescription);
            // The status DTO gets no credit or criteria counts, so completion text is left empty
            // instead of being computed.
            dto.CompetencyComplete = string.Empty;
            dto.WindowStartDate = ddo.TrackingStartDate;
            dto.WindowEndDate = ddo.TrackingEndDate;
            dto.ExpirationDate = ddo.CertExpirationDate;
            dto.WindowStartDateStr = ddo.TrackingStartDate.HasValue ? DateUtilities.ConvertToDateString(ddo.TrackingStartDate) : string.Empty;
            dto.WindowEndDateStr = ddo.TrackingEndDate.HasValue ? DateUtilities.ConvertToDateString(ddo.TrackingEndDate) : string.Empty;
            // Expiration uses ConvertToDateTimeString, while the window dates above use
            // ConvertToDateString, so the two string kinds are formatted by different helpers.
            dto.ExpirationDateStr = ddo.CertExpirationDate.HasValue ? DateUtilities.ConvertToDateTimeString(ddo.CertExpirationDate) : string.Empty;
            return dto;
        }

        /// <summary>
        /// Determines whether [is operator certified] [the specified _device model id].
        /// </summary>
        /// <param name="deviceModelId">The _device model id.</param>
        /// <param name="operatorPKID">The _operator PKID.</param>
        /// <returns></returns>
        public bool IsOperatorCertified(long deviceModelId, long operatorPKID)
        {
            // With the Entity Framework OverwriteChanges merge option, store values replace those
            // of entities already being tracked, so the check reads current data; the first record
            // matching both user and device model is taken.
            var cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges)
                .Where(n => n.UserPKID == operatorPKID && n.DeviceModelPKID == deviceModelId).FirstOrDefault();

            // The answer depends only on whether a matching record exists, since none of its
            // fields are read: no match gives false, and any match, even one of several, gives
            // true.
            if (cert == null)
                return false;

            return true;
        }
        #endregion
    }
}
