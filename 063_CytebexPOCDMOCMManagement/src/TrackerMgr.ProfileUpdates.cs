/*
 * Reads operator events and reassigns initial and recert profiles on OCMOperatorCompetencyDO
 * records, either when a location's default profiles change or when profiles are set for chosen
 * trackers. UpdateDepDefaultOprCmp takes each changed device-model profile at a location and
 * passes its initial and recert profiles to two phase helpers. Each helper gathers several groups
 * of trackers and updates or creates their records in turn. SaveProfileToOprsByTrackerIds decides,
 * tracker by tracker, which profile fields change from the current and the new certification
 * phase, then fills recert defaults and tracking window dates. The update paths shown gather
 * changed records into a List<BaseDO> and finish in _SaveUpdatedOprCmpProfile, which saves,
 * refreshes, writes the audit trail and can auto-certify.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        #region Event
        /// <summary>
        /// Returns only events whose device model and operator are in the given lists and whose
        /// status matches Completed or Passed, comparing upper-cased strings so case differences
        /// don't matter. EventTime must lie within the range, inclusive at both ends. A null
        /// OperatorPKID is compared as 0L, so such events are kept only if oprIds contains 0.
        /// Results are grouped by operator and are in time order within each operator.
        /// </summary>
        public IList<OCMOperatorEventDO> GetOprEventsInTimeRange(IList<long> deviceModelIds, IList<long> oprIds,
            DateTimeOffset? rangeStart, DateTimeOffset? rangeEnd)
        {

            var eventsList = da.LoadQuery<OCMOperatorEventDO>(MergeOption.OverwriteChanges).
                Where(n => (deviceModelIds.Contains(n.DeviceModelPKID)) &&
                ((n.Status.ToUpper() == (OperatorEventStatus.Completed.ToUpper())) ||
                    (n.Status.ToUpper()) == (OperatorEventStatus.Passed.ToUpper())) &&
                    oprIds.Contains(n.OperatorPKID ?? 0L) && (n.EventTime >= rangeStart) &&
                    (n.EventTime <= rangeEnd)).OrderBy(k => k.OperatorPKID).ThenBy(n => n.EventTime);

            // Materializing here gives the caller a finished list instead of a query that would
            // run again each time it is enumerated.
            var resultEvents = eventsList.ToList();
            return resultEvents;


        }
        #endregion Event

        #region UpdateDefaults


        /// <summary>
        /// Returns without doing anything when no LocationDO has the given ID. The location's
        /// profile rows are loaded once and reused for every update item. Items with neither flag
        /// set are skipped. For an item, the initial-phase work runs before the recert-phase work.
        /// </summary>
        public void UpdateDepDefaultOprCmp(string userId, Cytebex.POC.DM.Framework.LocationUpdateResultDDO ddUpdateDto)
        {
            // The location is only checked for existence; nothing else in this method reads it.
            LocationDO location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).
                         Where((n) => (n.ID == ddUpdateDto.LocationId)).FirstOrDefault();
            if (location == null) return;
            var profiles = da.LoadQuery<LocationOCMProfileDO>(MergeOption.OverwriteChanges)
                            .Where(n => n.LocationPKID == ddUpdateDto.LocationId).ToList();
            foreach (LocOCMProfileUpdateDDO item in ddUpdateDto.DMProfileUpdates)
            {
                if (item.InitProfileChanged || item.RecertProfileChanged)
                {
                    // Takes the first profile row for this location whose device model equals the
                    // item's device model.
                    LocationOCMProfileDO updatedProfile =
                        profiles.Where(
                        pr =>
                            pr.LocationPKID == ddUpdateDto.LocationId &&
                            pr.DeviceModelPKID == item.DeviceModelId).FirstOrDefault();
                    if (item.InitProfileChanged)
                    {
                        if (updatedProfile.InitOCMProfile != null)
                        {
                            // _InitializeOprCmp receives the device model of the new initial
                            // profile and runs before the trackers are reassigned. It is skipped
                            // when InitOCMProfile is null, and in that case the helper below also
                            // returns at once.
                            _InitializeOprCmp(updatedProfile.InitOCMProfile.DeviceModelPKID);
                        }
                        _UpdateDepDefaultInitOprCmp(userId, updatedProfile.InitOCMProfile, ddUpdateDto.LocationId);
                    }
                    if (item.RecertProfileChanged)
                    {
                        if (updatedProfile.RecertOCMProfile != null)
                        {
                            // Same step for the recert side: it runs only for a non-null
                            // RecertOCMProfile, before _UpdateDepDefaultRecertOprCmp.
                            _InitializeOprCmp(updatedProfile.RecertOCMProfile.DeviceModelPKID);
                        }
                        _UpdateDepDefaultRecertOprCmp(userId, updatedProfile.RecertOCMProfile, ddUpdateDto.LocationId);
                    }
                }
            }
        }


        /// <summary>
        /// Handles four groups of initial-certification trackers at the location, in order. The
        /// first three are those on the department default, those on the organization default, and
        /// those without a current profile; their existing records are updated. The fourth group,
        /// trackers with no profile at all, goes to a create helper. Each update call saves its own
        /// batch, so refresh, audit and auto-certify can run up to three times here. In every call
        /// the source passed is DepartmentDefault.
        /// </summary>
        private void _UpdateDepDefaultInitOprCmp(string userId, OCMProfileDO profile, long locationId)
        {
            if (profile == null) return;
            #region Update Trackers with this Location's OCM default profile
            //OCM Trackers at this location with current default department OCM profile
            var trackerDOs = GetOprCmpTrackerDDOsAtLocByPS(TrackerProfileSource.DepartmentDefault,
                    profile.DeviceModel.ID, CertificationPhase.InitialCertification, locationId);
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            //OCM Trackers at this location with current default organization OCM profile
            trackerDOs = GetOprCmpTrackerDDOsAtLocByPS(TrackerProfileSource.OrganizationDefault,
                    profile.DeviceModel.ID, CertificationPhase.InitialCertification, locationId);
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            //OCM Trackers at this location without assigned profile for some recert CertExpiration 
            trackerDOs = GetOprCmpTrackerWithoutCurrentProfileByLoc(profile.DeviceModel.ID, locationId);
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            //OCM Tracker without Prrofile at this location, 
            trackerDOs = GetOprCmpTrackerAtLocWithoutProfile(profile.DeviceModel.ID, locationId);
            _CreateAndSaveOprCmpWithDefaultInitCert(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            #endregion Update Trackers with this Location's OCM default profile
        }


        /// <summary>
        /// Recert counterpart. Trackers already on the department default for recertification get
        /// the profile as their main profile. Trackers with no profile go through
        /// _CreateAndSaveOprCmpWithCurrentAsDefaultReCert. Three more groups go through
        /// _UpdateAndSaveOprCmpWithRecertAsDefault: trackers whose recert profile is the department
        /// default, those whose recert profile is the organization default, and those with no
        /// recert profile. Each call is passed DepartmentDefault as the source.
        /// </summary>
        private void _UpdateDepDefaultRecertOprCmp(string userId, OCMProfileDO profile, long locationId)
        {
            if (profile == null) return;
            #region Update Trackers with this Location's OCM default profile
            //OCM Trackers at this location with current default department OCM profile
            var trackerDOs = GetOprCmpTrackerDDOsAtLocByPS(TrackerProfileSource.DepartmentDefault,
                profile.DeviceModel.ID, CertificationPhase.Recertification, locationId);
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            //OCM Tracker without Profile at this location, 
            trackerDOs = GetOprCmpTrackerAtLocWithoutProfile(profile.DeviceModel.ID, locationId);
            _CreateAndSaveOprCmpWithCurrentAsDefaultReCert(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            //OCM Trackers at this location with current default ReCert profile
            trackerDOs = GetOprCmpTrackerDDOsAtLocByRecertPS(TrackerProfileSource.DepartmentDefault,
                profile.DeviceModel.ID, locationId);
            _UpdateAndSaveOprCmpWithRecertAsDefault(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            //OCM Trackers at this location with current default organization OCM profile
            trackerDOs = GetOprCmpTrackerDDOsAtLocByRecertPS(TrackerProfileSource.OrganizationDefault,
                profile.DeviceModel.ID, locationId);
            _UpdateAndSaveOprCmpWithRecertAsDefault(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            //OCM Trackers at this location without recert profile
            trackerDOs = GetOprCmpTrackerWithoutRecertByLoc(profile.DeviceModel.ID, locationId);
            _UpdateAndSaveOprCmpWithRecertAsDefault(TrackerProfileSource.DepartmentDefault, userId, trackerDOs, profile);
            #endregion Update Trackers with this Location's OCM default profile
        }

        #endregion UpdateDefaults

        #region General Profile Based Update/Save Methods

        /// <summary>
        /// With an empty container it returns before SaveChanges, so refresh, audit and
        /// auto-certify are skipped as well. Otherwise the order is: save,
        /// RefreshAllOperatorCompetency, an audit entry built from the trackers as they were before
        /// the change, then AutoCertifyOperators for the device model when autoCertify is true.
        /// </summary>
        private void _SaveUpdatedOprCmpProfile(List<BaseDO> container, long deviceModelId,
            string userId, IList<OCMOprCmpTrackerDDO> oldTrackers,
            bool autoCertify, Framework.AuditTrailEventName eventName = AuditTrailEventName.TrackerCertificationUpdated)
        {
            if (container.Count == 0) return;
            da.SaveChanges(container);
            RefreshAllOperatorCompetency();
            _SaveAuditTrailForUpdateTrackers(eventName, userId, oldTrackers);
            if (autoCertify)
                AutoCertifyOperators(deviceModelId);
        }

        /// <summary>
        /// Same as the overload above, except it never auto-certifies and always logs
        /// TrackerCertificationUpdated.
        /// </summary>
        private void _SaveUpdatedOprCmpProfile(List<BaseDO> container, string userId, IList<OCMOprCmpTrackerDDO> oldTrackers)
        {
            if (container.Count == 0) return;
            da.SaveChanges(container);
            RefreshAllOperatorCompetency();
            _SaveAuditTrailForUpdateTrackers(AuditTrailEventName.TrackerCertificationUpdated, userId, oldTrackers);
        }


        /// <summary>
        /// Has no empty-container guard and writes no audit entry or refresh. After saving, it
        /// auto-certifies each tracker id separately instead of the whole device model.
        /// </summary>
        private void _SaveUpdatedSingleOprCmpProfile(List<BaseDO> container, IList<string> trackerIds, string userId)
        {
            da.SaveChanges(container);
            foreach (string id in trackerIds)
            {
                AutoCertifySingleOperator(id);
            }
        }


        /// <summary>
        /// Attach a certain type of profile to tracker(s) identified by trackerId(s) by creating 
        /// new tracker or updating existing trackers if the tracker is with the right certification phase.
        /// </summary>
        public void SaveProfileToOprsByTrackerIds(string profileSource, CertificationPhase certPhase,
            string userId, IList<string> trackerIds, long profileId, long deviceModelId, Framework.AuditTrailEventName eventName = AuditTrailEventName.TrackerCertificationUpdated)
        {
            // Records from every tracker go into one container, so all of them are saved together
            // by a single call at the end.
            var container = new List<BaseDO>();
            List<OCMOprCmpTrackerDDO> oldTrackers = new List<OCMOprCmpTrackerDDO>();
            foreach (string id in trackerIds)
            {
                bool skipOrg = false;
                // Ids that don't resolve to a tracker are skipped; nothing is created or saved for
                // them.
                var oldTracker = GetOprCmpTrackerDDOById(id);
                if (oldTracker != null)
                {

                    // A tracker without OprCmpPKID is looked up with 0. When no record comes back,
                    // oprCmp is null and the last branch below builds a new one.
                    OCMOperatorCompetencyDO oprCmp = GetOprCmpDOById(oldTracker.OprCmpPKID ?? 0);
                    var profile = GetOcmProfileById(profileId);
                    // Reset on tracker
                    if ((profileId == -1 || profile == null) && oprCmp != null)
                    {
                        // A profileId of -1, or an id with no matching profile, clears only the
                        // initial profile. Recert fields are left as they are, and because
                        // ProfilePKID is now null, the tracking dates are cleared further down.
                        oprCmp.ProfilePKID = null;
                        oprCmp.ProfileSource = profileSource;
                        oprCmp.SetState(DOState.Modified);
                    }
                    else
                        if (oprCmp != null && oprCmp.OCMProfile != null)
                        {
                            // Compares the phase of the record's current profile with the phase of
                            // the new profile, as enum names. Initial to Initial replaces the main
                            // profile. Initial to Recert sets only the recert fields. Recert to
                            // Recert sets both. Recert to Initial sets skipOrg, which keeps the
                            // record out of the save.
                            if (oprCmp.OCMProfile.CertPhase == CertificationPhase.InitialCertification.ToString() &&
                                profile.CertPhase == CertificationPhase.InitialCertification.ToString())
                            {
                                oprCmp.ProfilePKID = profileId;
                                oprCmp.ProfileSource = profileSource;
                            }
                            else if (oprCmp.OCMProfile.CertPhase == CertificationPhase.InitialCertification.ToString() &&
                                profile.CertPhase == CertificationPhase.Recertification.ToString())
                            {
                                oprCmp.RecertProfilePKID = profileId;
                                oprCmp.RecertProfileSource = profileSource;
                            }
                            else if (oprCmp.OCMProfile.CertPhase == CertificationPhase.Recertification.ToString() &&
                                profile.CertPhase == CertificationPhase.Recertification.ToString())
                            {
                                oprCmp.ProfilePKID = profileId;
                                oprCmp.ProfileSource = profileSource;
                                oprCmp.RecertProfilePKID = profileId;
                                oprCmp.RecertProfileSource = profileSource;
                            }
                            else if (oprCmp.OCMProfile.CertPhase == CertificationPhase.Recertification.ToString() &&
                                profile.CertPhase == CertificationPhase.InitialCertification.ToString())
                            {
                                skipOrg = true;
                            }
                            oprCmp.SetState(DOState.Modified);
                        }
                        else
                            if (oprCmp != null)
                            {
                                // With no current profile, the presence of a CertificationDO for
                                // this operator and device model takes the place of the current
                                // phase. It follows the same four-way rule as above, and being
                                // certified acts like being in recertification.
                                var certification = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).
                                    Where(n => n.UserPKID == oprCmp.OperatorPKID &&
                                       n.DeviceModelPKID == oprCmp.DeviceModelPKID).FirstOrDefault();
                                if ((certification == null) && (profile.CertPhase == CertificationPhase.InitialCertification.ToString()))
                                {
                                    oprCmp.ProfilePKID = profileId;
                                    oprCmp.ProfileSource = profileSource;
                                }
                                else
                                    if ((certification == null) && (profile.CertPhase == CertificationPhase.Recertification.ToString()))
                                    {
                                        oprCmp.RecertProfilePKID = profileId;
                                        oprCmp.RecertProfileSource = profileSource;
                                    }
                                    else
                                        if ((certification != null) && (profile.CertPhase == CertificationPhase.Recertification.ToString()))
                                        {
                                            oprCmp.ProfilePKID = profileId;
                                            oprCmp.ProfileSource = profileSource;
                                            oprCmp.RecertProfilePKID = profileId;
                                            oprCmp.RecertProfileSource = profileSource;
                                        }
                                        else
                                            if ((certification != null) && (profile.CertPhase == CertificationPhase.InitialCertification.ToString()))
                                            {
                                                skipOrg = true;
                                            }
                                oprCmp.SetState(DOState.Modified);
                            }
                            else
                            {
                                // A new record's fields depend on the certPhase argument and on
                                // IsOperatorCertified. For example, Recertification with a
                                // certified operator sets both the main and the recert fields to
                                // profileId. InitialCertification with a certified operator
                                // matches no branch, so only the recert defaults and dates below
                                // apply.
                                oprCmp = new OCMOperatorCompetencyDO();
                                oprCmp.CreateTime = DateTimeOffset.Now;
                                oprCmp.OperatorPKID = oldTracker.OperatorPKID;
                                bool certified = IsOperatorCertified(oldTracker.DeviceModelPKID, oprCmp.OperatorPKID);
                                if (certPhase == CertificationPhase.InitialCertification && !certified)
                                {
                                    // Only in this branch is -1 turned into a null ProfilePKID.
                                    if (profileId == -1)
                                    {
                                        oprCmp.ProfilePKID = null;
                                    }
                                    else
                                    {
                                        oprCmp.ProfilePKID = profileId;
                                    }
                                    oprCmp.ProfileSource = profileSource;
                                }
                                else
                                    if (certPhase == CertificationPhase.Recertification && certified)
                                    {
                                        oprCmp.ProfilePKID = profileId;
                                        oprCmp.ProfileSource = profileSource;
                                        oprCmp.RecertProfilePKID = profileId;
                                        oprCmp.RecertProfileSource = profileSource;
                                    }
                                    else
                                        if (certPhase == CertificationPhase.Recertification && !certified)
                                        {
                                            oprCmp.RecertProfilePKID = profileId;
                                            oprCmp.RecertProfileSource = profileSource;
                                        }
                                oprCmp.SetState(DOState.Created);
                            }

                    // Unless the recert profile was UserAssigned, it is overwritten here. The
                    // department default for the tracker's device model and location wins first,
                    // then the organization default. If neither exists, the value chosen above
                    // stays.
                    if (oprCmp.RecertProfileSource != TrackerProfileSource.UserAssigned)
                    {
                        var depRecertProfile = GetDepDefaultRecertProfile(oldTracker.DeviceModelPKID, oldTracker.LocationPKID);
                        if (depRecertProfile != null)
                        {
                            oprCmp.RecertProfilePKID = depRecertProfile.ID;
                            oprCmp.RecertProfileSource = TrackerProfileSource.DepartmentDefault;
                        }
                        else
                        {
                            var orgRecertProfile = GetOrgDefaultRecertProfile(oldTracker.DeviceModelPKID);
                            if (orgRecertProfile != null)
                            {
                                oprCmp.RecertProfilePKID = orgRecertProfile.ID;
                                oprCmp.RecertProfileSource = TrackerProfileSource.OrganizationDefault;
                            }
                        }
                    }
                    // DeviceModelPKID is taken from the argument, not from the tracker, on every
                    // path including new records.
                    oprCmp.DeviceModelPKID = deviceModelId;
                    oprCmp.Updater = userId;
                    oprCmp.UpdateTime = DateTimeOffset.Now;
                    // The window dates come from the tracker's CertExpirationDate, with Item1 as
                    // the start and Item2 as the end. They are set only when a real profile id was
                    // given and the record ends up with an initial profile; otherwise both dates
                    // are cleared.
                    if (profileId != -1 && oprCmp.ProfilePKID != null)
                    {
                        oprCmp.TrackingStartDate = GetCriteriaWindowDates(oldTracker.CertExpirationDate).Item1;
                        oprCmp.TrackingEndDate = GetCriteriaWindowDates(oldTracker.CertExpirationDate).Item2;
                    }
                    else
                    {
                        oprCmp.TrackingStartDate = null;
                        oprCmp.TrackingEndDate = null;
                    }
                    // A skipped record leaves out both its audit snapshot and its changes, so a
                    // Recert-to-Initial request leaves that tracker unchanged.
                    if (!skipOrg)
                    {
                        oldTrackers.Add(oldTracker);
                        container.Add(oprCmp);
                    }
                }
            }
            // Saves everything in one batch and auto-certifies the device model when at least one
            // record changed.
            _SaveUpdatedOprCmpProfile(container, deviceModelId, userId, oldTrackers, true, eventName);
        }
    
        /// <summary>
        /// Moves every given tracker's existing record to this profile and source, sets the updater
        /// and time, and recomputes tracking window dates from that tracker's CertExpirationDate.
        /// Trackers without a record are added to the audit list but produce no saved change. It
        /// ends with a single save that auto-certifies the profile's device model.
        /// </summary>
        private void _UpdateAndSaveOprCmpWithDefaultProfile(String defaultProfileSource, string userId,
            IEnumerable<OCMOprCmpTrackerDDO> trackersWithOD, OCMProfileDO profile)
        {
            // ToList enumerates the trackers once just to count them, and the loop enumerates them
            // again.
            if (trackersWithOD.ToList().Count == 0) return;
            var container = new List<BaseDO>();
            IList<OCMOprCmpTrackerDDO> oldTrackers = new List<OCMOprCmpTrackerDDO>();
            String dps = defaultProfileSource;
            long deviceModelId = profile.DeviceModelPKID;
            // SetAllOperatorCompetency runs once per non-empty group, before any record is looked
            // up or changed.
            SetAllOperatorCompetency();
            if (profile == null) return;
            long profileId = profile.ID;
            foreach (OCMOprCmpTrackerDDO od in trackersWithOD)
            {
                oldTrackers.Add(od);
                OCMOperatorCompetencyDO oprCmp = GetOprCmpDOById(od.OprCmpPKID ?? 0);
                if (oprCmp != null)
                {
                    oprCmp.ProfilePKID = profileId;
                    oprCmp.ProfileSource = dps;
                    oprCmp.DeviceModelPKID = deviceModelId;
                    oprCmp.Updater = userId;
                    oprCmp.UpdateTime = DateTimeOffset.Now;
                    oprCmp.TrackingStartDate = GetCriteriaWindowDates(od.CertExpirationDate).Item1;
                    oprCmp.TrackingEndDate = GetCriteriaWindowDates(od.CertExpirationDate).Item2;
                    oprCmp.SetState(DOState.Modified);
                    container.Add(oprCmp);
                }
            }
            // Uses the default audit event name, and autoCertify is true, so the device model is
            // auto-certified after the save.
            _SaveUpdatedOprCmpProfile(container, deviceModelId, userId, oldTrackers, true);
        }       

        #endregion General Profile Based Update Methods
    }
}
