/*
 * Builds operator competency records, which tie an operator on a device model to an
 * initial-certification profile and a recertification profile, and passes them to shared save
 * routines with the trackers they came from. Three private routines apply one chosen profile to a
 * batch of trackers: two create new records and one modifies records loaded by id.
 * _CreateDefaultOprCmpForSingleOprPerDM picks department default profiles by the operator's home
 * location, falls back to organization defaults, and fills lists that the caller supplies. The
 * caller then saves those lists. The certify overloads work out an expiration date, save the
 * certification and then update the competency record with that same date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        #region Save/Update operator certification profile
        /// <summary>
        /// Create and save the Operator competency profile's information which include:
        /// First time to create operator's operator competency information in system;
        /// First time to set operator's certification criteria as certified/non-certified)
        /// First time to set default certification profile for operator
        /// </summary>
        private void _CreateAndSaveOprCmpWithDefaultInitCert(string defaultProfileSource, string userId, IEnumerable<OCMOprCmpTrackerDDO> trackersWithOD, OCMProfileDO profile)
        {
            // container receives one new record per tracker, and trackerList passes the same
            // trackers on to the save call.
            List<BaseDO> container = new List<BaseDO>();
            List<OCMOprCmpTrackerDDO> trackerList = new List<OCMOprCmpTrackerDDO>();
            string profileSource = defaultProfileSource;
            long deviceModelId = profile == null ? 0 : profile.DeviceModelPKID;
            // A null profile ends the method before any tracker is read, so nothing is created or
            // saved.
            if (profile == null)
                return;
            long profileId = profile.ID;
            // Every tracker yields a new record whether or not the operator is certified, and a
            // certified operator's record carries only its OperatorPKID.
            foreach (var tracker in trackersWithOD)
            {
                trackerList.Add(tracker);

                OCMOperatorCompetencyDO dataObject = new OCMOperatorCompetencyDO();
                dataObject.OperatorPKID = tracker.OperatorPKID;

                //Set Certification criteria as non-certified(operator is not certified)
                bool isCertified = IsOperatorCertified(tracker.DeviceModelPKID, tracker.OperatorPKID);
                // Only uncertified operators get the profile, source, device model, updater and
                // tracking window filled in.
                if (!isCertified)
                {
                    dataObject.ProfilePKID = profileId;
                    dataObject.ProfileSource = profileSource;

                    dataObject.DeviceModelPKID = deviceModelId;

                    dataObject.Updater = userId;
                    dataObject.UpdateTime = DateTimeOffset.Now;

                    // The tracking window comes from the tracker's certification expiration date:
                    // Item1 is used as the start and Item2 as the end, and each comes from its own
                    // call with the same argument.
                    dataObject.TrackingStartDate = GetCriteriaWindowDates(tracker.CertExpirationDate).Item1;
                    dataObject.TrackingEndDate = GetCriteriaWindowDates(tracker.CertExpirationDate).Item2;
                }
                // The state is set to Created in both branches.
                dataObject.SetState(DOState.Created);
                container.Add(dataObject);
            }
            // The fourth argument is true in both create paths and false in the update path below.
            _SaveUpdatedOprCmpProfile(container, deviceModelId, userId, trackerList, true, AuditTrailEventName.SetOperatorCertificationProfile);
        }

        /// <summary>
        /// Update and save the operator competency profile's information which include:
        /// Inital certification profile of operator is null
        /// Initial certification profile of operator is not null
        /// Set recertification profile as default profile for operator
        /// </summary> 
        private void _UpdateAndSaveOprCmpWithRecertAsDefault(string defaultProfileSource, string userId, IEnumerable<OCMOprCmpTrackerDDO> trackersWithOD, OCMProfileDO profile)
        {
            // An empty tracker list returns before SetAllOperatorCompetency is reached.
            if (trackersWithOD.ToList().Count == 0)
                return;
            List<BaseDO> container = new List<BaseDO>();
            IList<OCMOprCmpTrackerDDO> trackerList = new List<OCMOprCmpTrackerDDO>();
            string profileSource = defaultProfileSource;
            long deviceModelId = profile == null ? 0 : profile.DeviceModelPKID;
            // This runs before the null-profile check, so it runs for any non-empty tracker list
            // even when the method then returns without saving.
            SetAllOperatorCompetency();
            if (profile == null)
                return;
            long profileId = profile.ID;

            foreach (var tracker in trackersWithOD)
            {
                trackerList.Add(tracker);

                // The result is used directly, so each tracker must reference an existing
                // competency record. A null OprCmpPKID is looked up as 0.
                OCMOperatorCompetencyDO dataObject = GetOprCmpDOById(tracker.OprCmpPKID ?? 0);
                // Only trackers in the initial-certification phase have their current profile and
                // tracking window replaced. Trackers in any other phase keep theirs.
                if (tracker.CertPhase == CertificationPhase.InitialCertification.ToString())
                {
                    dataObject.ProfilePKID = profileId;
                    dataObject.ProfileSource = profileSource;
                    bool isCertified = IsOperatorCertified(tracker.DeviceModelPKID, tracker.OperatorPKID);
                    dataObject.TrackingStartDate = GetCriteriaWindowDates(tracker.CertExpirationDate).Item1;
                    dataObject.TrackingEndDate = GetCriteriaWindowDates(tracker.CertExpirationDate).Item2;
                }                
                // The recertification profile, device model and updater are set for every tracker,
                // whatever its phase.
                dataObject.RecertProfilePKID = profileId;
                dataObject.RecertProfileSource = profileSource;

                dataObject.DeviceModelPKID = deviceModelId;

                dataObject.Updater = userId;
                dataObject.UpdateTime = DateTimeOffset.Now;               

                // Loaded records are marked Modified, which separates this path from the two
                // create paths.
                dataObject.SetState(DOState.Modified);
                container.Add(dataObject);
            }
            _SaveUpdatedOprCmpProfile(container, deviceModelId, userId, trackerList, false, AuditTrailEventName.SetOperatorCertificationProfile);
        }

        /// <summary>
        /// Set reCertification as default OCM for operator and save result to database.
        /// This apply to the case that set reCertification profile as default OCM and current OCM is null,
        /// Can't call method "_UpdateAndSaveOprCmpWithRecertAsDefault", because current profile is null
        /// </summary>
        private void _CreateAndSaveOprCmpWithCurrentAsDefaultReCert(string defaultProfileSource, string userId, IEnumerable<OCMOprCmpTrackerDDO> trackersWithOD, OCMProfileDO profile)
        {
            // An empty tracker list returns before any list is built or any profile is read.
            if (trackersWithOD.ToList().Count == 0)
                return;
             List<BaseDO> container = new List<BaseDO>();
            List<OCMOprCmpTrackerDDO> trackerList = new List<OCMOprCmpTrackerDDO>();

            string profileSource = defaultProfileSource;
            long deviceModelId = profile == null ? 0 : profile.DeviceModelPKID;

            if (profile == null)
                return;
            long profileId = profile.ID;

            foreach (var tracker in trackersWithOD)
            {
                trackerList.Add(tracker);

                OCMOperatorCompetencyDO dataObject = new OCMOperatorCompetencyDO();
                dataObject.OperatorPKID = tracker.OperatorPKID;
                 
                // This is the reverse of the initial-certification create path: here only
                // certified operators get profile fields, and uncertified ones are created with
                // just their OperatorPKID.
                bool isCertified = IsOperatorCertified(tracker.DeviceModelPKID, tracker.OperatorPKID);
                // Recertification change to current OCM only when operator is certified 
                if (isCertified)
                {
                    dataObject.ProfilePKID = profileId;
                    dataObject.ProfileSource = profileSource;

                    dataObject.DeviceModelPKID = deviceModelId;

                    // The same profile and source serve as both the current and the
                    // recertification profile.
                    dataObject.RecertProfilePKID = profileId;
                    dataObject.RecertProfileSource = profileSource;
                    dataObject.Updater = userId;
                    dataObject.UpdateTime = DateTimeOffset.Now;

                    dataObject.TrackingStartDate = GetCriteriaWindowDates(tracker.CertExpirationDate).Item1;
                    dataObject.TrackingEndDate = GetCriteriaWindowDates(tracker.CertExpirationDate).Item2;
                }
                // Created is set for every tracker, filled in or not.
                dataObject.SetState(DOState.Created);
                container.Add(dataObject);

            }
            _SaveUpdatedOprCmpProfile(container, deviceModelId, userId, trackerList, true, AuditTrailEventName.SetOperatorCertificationProfile);
        }

        /// <summary>
        /// Create OCM which inherits default depOCM and default orgOCM by one operator per device model.
        /// If DeviceModelCount is 3, then the number of OperatorCompetency recordes will be three
        /// </summary>
        private void _CreateDefaultOprCmpForSingleOprPerDM(List<BaseDO> container, IList<string> trackerIds, IList<AuditTrailDTO> audittrails, string userId, long operatorID)
        {
            // Each tracker returned for the operator produces one record in container and one
            // entry in trackerIds.
            var trackersWithODInfo = GetOprTrackersByOprPKId(operatorID);

            // The operator's HomelocationPKID is the department key for the default-profile
            // lookups, and a null value becomes 0.
            OperatorDO currentOpr = GetOprDOById(operatorID);

            // These sources are reset to DepartmentDefault for each device model in the loop, and
            // fall back to OrganizationDefault only for a device model without a department default.
            string currentProfileSource = TrackerProfileSource.DepartmentDefault;
            string currentRecertProfileSource = TrackerProfileSource.DepartmentDefault;

            // A null argument is replaced by a local list, and additions to it stay inside this
            // method. Callers therefore pass their own lists to receive records, ids and audit
            // entries.
            if (trackerIds == null)
                trackerIds = new List<string>();
            if (container == null)
                container = new List<BaseDO>();
            if (audittrails == null)
                audittrails = new List<AuditTrailDTO>();


            OCMProfileDO currentProfile = null;
            OCMProfileDO recertProfile = null;

            // An empty or null userId falls back to the current login user, who is then recorded
            // as updater on every record.
            userId = string.IsNullOrEmpty(userId) ? UserRoleMgr.GetCurrentLoginUserID() : userId;

            foreach (var outerTracker in trackersWithODInfo)
            {
                // The sources are reset for each tracker, so a fallback used for one device model
                // does not carry over to the next.
                currentProfileSource = TrackerProfileSource.DepartmentDefault;
                currentRecertProfileSource = TrackerProfileSource.DepartmentDefault;
                currentProfile = GetDepDefaultInitProfile(outerTracker.DeviceModelPKID, currentOpr.HomelocationPKID ?? 0);
                recertProfile = GetDepDefaultRecertProfile(outerTracker.DeviceModelPKID, currentOpr.HomelocationPKID ?? 0);

                // The fallbacks for the two profiles are independent. If a department has an
                // initial default but no recertification default, the sources end up as
                // DepartmentDefault and OrganizationDefault.
                if (currentProfile == null)
                {
                    currentProfile = GetOrgDefaultInitProfile(outerTracker.DeviceModelPKID);
                    currentProfileSource = TrackerProfileSource.OrganizationDefault;
                }
                if (recertProfile == null)
                {
                    recertProfile = GetOrgDefaultRecertProfile(outerTracker.DeviceModelPKID);
                    currentRecertProfileSource = TrackerProfileSource.OrganizationDefault;
                }

                // A null result selects the create branch, and isNewRecord keeps that choice for
                // the CreateTime step below.
                OCMOperatorCompetencyDO dataObject = GetOprCmpDOById(outerTracker.OprCmpPKID ?? 0);
                bool isNewRecord = dataObject == null;

                if (dataObject == null)
                {
                    dataObject = new OCMOperatorCompetencyDO();
                    dataObject.OperatorPKID = currentOpr.ID;

                    // The organization default can be null as well. Then no profile id is set, but
                    // the source is still recorded as OrganizationDefault.
                    if (currentProfile != null)
                    {
                        dataObject.ProfilePKID = currentProfile.ID;
                        dataObject.OCMProfile = currentProfile;
                    }

                    if (recertProfile != null)
                    {
                        dataObject.RecertProfilePKID = recertProfile.ID;
                        dataObject.OCMRecertProfile = recertProfile;
                    }

                    dataObject.DeviceModelPKID = outerTracker.DeviceModelPKID;
                    dataObject.ProfileSource = currentProfileSource;
                    dataObject.RecertProfileSource = currentRecertProfileSource;
                    dataObject.SetState(DOState.Created);
                }
                else
                {
                    #region Add update information for DefaultProfile operator
                    // Old names and sources are captured before anything is overwritten so the
                    // audit can compare them. A missing profile counts as an empty name.
                    string oldCurrentProfile = dataObject.OCMProfile == null ? string.Empty : dataObject.OCMProfile.Name;
                    string oldRecertProfile = dataObject.OCMRecertProfile == null ? string.Empty : dataObject.OCMRecertProfile.Name;
                    string oldCurrentProfileSource = dataObject.ProfileSource;
                    string oldRecertProfileSource = dataObject.RecertProfileSource;
                    // A profile whose source is UserAssigned is kept. Only default-sourced
                    // profiles are replaced with the newly resolved defaults.
                    if (dataObject.ProfileSource != TrackerProfileSource.UserAssigned)
                    {
                        dataObject.OCMProfile = currentProfile;
                        dataObject.ProfileSource = currentProfileSource;
                    }

                    if (dataObject.RecertProfileSource != TrackerProfileSource.UserAssigned)
                    {
                        dataObject.OCMRecertProfile = recertProfile;
                        dataObject.RecertProfileSource = currentRecertProfileSource;
                    }

                    dataObject.SetState(DOState.Modified);

                    // The new values are read back after the overwrite, so a kept UserAssigned
                    // profile compares equal to its old value and is not logged.
                    string newCurrentProfile = dataObject.OCMProfile == null ? string.Empty : dataObject.OCMProfile.Name;
                    string newRecertProfile = dataObject.OCMRecertProfile == null ? string.Empty : dataObject.OCMRecertProfile.Name;
                    string newCurrentProfileSource = dataObject.ProfileSource;
                    string newRecertProfileSource = dataObject.RecertProfileSource;

                    List<DetailInfoDTO> dtoList = new List<DetailInfoDTO>();

                    // Each changed pair adds one detail entry. Source values are localized before
                    // they are logged, and profile names are logged as they are.
                    if (_auditMgr.HasUpdateOldToNew(oldCurrentProfile, newCurrentProfile))
                    {
                        dtoList.Add(_auditMgr.ConstructDetailDTO(OCMLabel.OCM.OCM_CurrentProfile, oldCurrentProfile, newCurrentProfile));
                    }
                    if (_auditMgr.HasUpdateOldToNew(oldRecertProfile, newRecertProfile))
                    {
                        dtoList.Add(_auditMgr.ConstructDetailDTO(OCMLabel.OCM.RecertProfile, oldRecertProfile, newRecertProfile));
                    }
                    if (_auditMgr.HasUpdateOldToNew(oldCurrentProfileSource, newCurrentProfileSource))
                    {
                        dtoList.Add(_auditMgr.ConstructDetailDTO(OCMLabel.OCM.OCM_ProfileSource, GlobalMgr.Localize(oldCurrentProfileSource), GlobalMgr.Localize(newCurrentProfileSource)));
                    }
                    if (_auditMgr.HasUpdateOldToNew(oldRecertProfileSource, newRecertProfileSource))
                    {
                        dtoList.Add(_auditMgr.ConstructDetailDTO(OCMLabel.OCM.OCM_RecertProfileSource, GlobalMgr.Localize(oldRecertProfileSource), GlobalMgr.Localize(newRecertProfileSource)));
                    }

                    AuditTrailDTO auditDTO = new AuditTrailDTO();
                    auditDTO.FunctionType = AuditTrailFunctionType.OperatorCompetencyManagement.ToString();
                    auditDTO.EventName = AuditTrailEventName.InheritDefaultTracker.ToString();
                    // The object name joins the operator code and the new current profile name
                    // with a slash, so dataObject.Operator must be populated.
                    auditDTO.ObjectName = string.Format("{0}/{1}", dataObject.Operator.Code, newCurrentProfile);
                    auditDTO.ObjectID = outerTracker.TrackerID;
                    auditDTO.LogInformationList = dtoList;
                    auditDTO.Updator = userId;

                    // An audit entry is queued only when at least one detail changed. An unchanged
                    // existing record still goes into container.
                    if (dtoList.Count > 0)
                    {
                        audittrails.Add(auditDTO);
                    }
                    #endregion
                }
                // The device model is set after both branches, so new and existing records both
                // end up on the tracker's model.
                dataObject.DeviceModelPKID = outerTracker.DeviceModelPKID;

                // The tracking window is recomputed only when a current profile is attached.
                // Otherwise the dates are left as they are.
                if (dataObject.OCMProfile != null)
                {
                    dataObject.TrackingStartDate = GetCriteriaWindowDates(outerTracker.CertExpirationDate).Item1;
                    dataObject.TrackingEndDate = GetCriteriaWindowDates(outerTracker.CertExpirationDate).Item2;
                }

                dataObject.UpdateTime = DateTimeOffset.Now;
                // CreateTime is set only for new records; existing records keep their original value.
                if (isNewRecord)
                    dataObject.CreateTime = DateTimeOffset.Now;
                dataObject.Updater = userId;

                // The record and its tracker id are added in the same iteration, so container and
                // trackerIds stay aligned by position for the callers that passed them in.
                container.Add(dataObject);
                trackerIds.Add(outerTracker.TrackerID);
            }
        }

        public void UpdateDefaultOprCmpForSingleOperator(string userId, long operatorID)
        {
            List<BaseDO> container = new List<BaseDO>();
            IList<string> trackerIds = new List<string>();
            IList<AuditTrailDTO> audittrails = new List<AuditTrailDTO>();

            // The helper fills the three local lists for this one operator.
            _CreateDefaultOprCmpForSingleOprPerDM(container, trackerIds, audittrails, userId, operatorID);

            // Records are saved first, and the audit entries gathered by the helper are saved
            // after them.
            _SaveUpdatedSingleOprCmpProfile(container, trackerIds, userId);
            _auditMgr.SaveAuditTrail(audittrails, userId);
        }

        public void CreateOprCmpForImportedOperators(string userId, IList<BaseDO> operators)
        {
            List<BaseDO> container = new List<BaseDO>();
            IList<string> trackerIds = new List<string>();
            IList<AuditTrailDTO> audittrails = new List<AuditTrailDTO>();

            foreach (OperatorDO op in operators)
            {
                // container accumulates the records of every imported operator, so all of them go
                // to one save call after the loop.
                _CreateDefaultOprCmpForSingleOprPerDM(container, trackerIds, audittrails, userId, op.ID);
            }
            // The cast gives the null argument the type IList<OCMOprCmpTrackerDDO>, which fixes
            // the save overload that receives it.
            _SaveUpdatedOprCmpProfile(container, userId, (IList<OCMOprCmpTrackerDDO>)null);
        }
        #endregion

        #region Certify/Recertification operators
        /// <summary>
        /// Certify a operator manually (with pending request of course)
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="trackerId">OCM tracker id</param>
        /// <param name="certifyDate">Certation date</param>
        /// <param name="expirationDate">Expiration date</param>
        /// <param name="comment">Comment</param>
        /// <returns>True if certify operator successfully</returns>
        public bool CertifyOperatorByTracker(string userId, string trackerId, DateTimeOffset certifyDate, DateTimeOffset? expirationDate, string comment, CertificationMethod certMethod)
        {
            // success becomes true only after both save steps return, and any exception
            // propagates, so the method returns true whenever it returns.
            bool success = false;

            // The tracker's OprCmpPKID leads to the competency record, whose profile supplies
            // CertInterval.
            OCMOprCmpTrackerDDO tracker = GetOprCmpTrackerDDOById(trackerId);
            OCMOperatorCompetencyDO opercCmp
                = GetOprCmpDOById(tracker.OprCmpPKID ?? 0);

            // A supplied expiration date wins. Otherwise it is now plus CertInterval months, so
            // with a CertInterval of 12 a null date gives now plus 12 months.
            DateTimeOffset CertExpirationDate = expirationDate ?? DateTimeOffset.Now.AddMonths(opercCmp.OCMProfile.CertInterval);
            // AutoCreate always uses now plus CertInterval months, even if an expiration date was
            // supplied.
            if (certMethod == CertificationMethod.AutoCreate)
            {
                CertExpirationDate = DateTimeOffset.Now.AddMonths(opercCmp.OCMProfile.CertInterval);
            }

            // The certification is saved before the competency record is updated, and both steps
            // get the same expiration date. This overload passes null as the original
            // certification date.
            _SaveCertification(userId, tracker, certifyDate, CertExpirationDate, comment, certMethod, null);

            _UpdateOprCmpAfterCertification(userId, opercCmp, CertExpirationDate);
          
            success = true;

            return success;
        }

        /// <summary>
        /// Same steps as the overload above, except that originalCertDate is passed through to
        /// _SaveCertification.
        /// </summary>
        public bool CertifyOperatorByTracker(string userId, string trackerId, DateTimeOffset certifyDate, DateTimeOffset? expirationDate, string comment, CertificationMethod certMethod, DateTimeOffset? originalCertDate)
        {
            bool success = false;

            OCMOprCmpTrackerDDO tracker = GetOprCmpTrackerDDOById(trackerId);
            OCMOperatorCompetencyDO opercCmp
                = GetOprCmpDOById(tracker.OprCmpPKID ?? 0);

            // The date is resolved exactly as in the first overload: a supplied date, else now
            // plus CertInterval months.
            DateTimeOffset CertExpirationDate = expirationDate ?? DateTimeOffset.Now.AddMonths(opercCmp.OCMProfile.CertInterval);
            if (certMethod == CertificationMethod.AutoCreate)
            {
                CertExpirationDate = DateTimeOffset.Now.AddMonths(opercCmp.OCMProfile.CertInterval);
            }

            // The caller's originalCertDate goes only to the certification save. The record update
            // still receives just the computed expiration date.
            _SaveCertification(userId, tracker, certifyDate, CertExpirationDate, comment, certMethod, originalCertDate);
            _UpdateOprCmpAfterCertification(userId, opercCmp, CertExpirationDate);

            success = true;

            return success;
        }
        #endregion
    }
}
