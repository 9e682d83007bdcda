/*
 * Works out and acts on operator competency progress. UpdateTrackersCredits loads operator events
 * for a batch of trackers. It sets a tracker's Credit to 1 when a single event carries every
 * mapping-key attribute value its criteria ask for, a test done by _HasMatch. The auto-certify
 * methods certify, as "System", trackers that have auto-certification on and count as complete.
 * SaveDFEAsOperatorEvent produces the events: it turns a data-entry record into an event whose
 * contents are "Name:Value" pairs, the same keys _HasMatch compares. The remaining methods choose
 * a department or organization default profile for a tracker's certification phase and pass
 * trackers to shared save helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Objects;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        /// <summary>
        /// This method is going to update the credits saved in the tracker according operator's events
        /// </summary>
        public void UpdateTrackersCredits(IList<OCMOprCmpTrackerDDO> trackers)
        {
            #region define parameters

            // One window, from the earliest tracker start to the latest tracker end, plus the
            // distinct operator and model IDs, lets all events be fetched in a single query. Each
            // tracker narrows that set to its own window in the loop below.
            DateTimeOffset? startTime = trackers.Min(n => n.TrackingStartDate);
            DateTimeOffset? endTime = trackers.Max(n => n.TrackingEndDate);
            IList<long> cmps = trackers.Select(n => n.OperatorPKID).Distinct().ToList();
            IList<long> models = trackers.Select(n => n.DeviceModelPKID).Distinct().ToList();

            #endregion

            IList<OCMOperatorEventDO> oprEvts = GetOprEventsInTimeRange(models, cmps, startTime, endTime);
            // All criteria are loaded once with OverwriteChanges, so entities already in the
            // context take the stored values, and each tracker then looks its criteria up by ID.
            IList<OCMCriteriaDO> criterias = da.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).OrderBy(n => n.ID).ToList();
            foreach (OCMOprCmpTrackerDDO tracker in trackers) {

                #region cache tracker's criteria

                // Trackers without a profile or without both tracking dates are skipped and keep
                // their current Credit and UpdateTime.
                if (tracker.ProfilePKID != default(long) && tracker.ProfilePKID.HasValue && tracker.TrackingStartDate != null && tracker.TrackingEndDate != null) {
                    OCMCriteriaDO criteria = criterias.Where(n => n.ID == tracker.CriteriaPKID).FirstOrDefault();

                    #endregion

                    #region get tracker is credit

                    // A tracker whose CriteriaPKID matches no loaded criteria is also left
                    // unchanged.
                    if (criteria != null)
                    {
                        // An event counts for a tracker only when it belongs to the tracker's
                        // operator, has the criteria's subcategory and falls inside the tracker's
                        // window, with both ends inclusive.
                        IList<OCMOperatorEventDO> events = oprEvts.Where(n => n.OperatorPKID == tracker.OperatorPKID && n.EventTime >= tracker.TrackingStartDate
                            && n.EventTime <= tracker.TrackingEndDate && n.CriteriaSubCategoryPKID == criteria.OCMCriteriaSubCategory.ID).ToList();

                        // Credit is binary per tracker: 1 if any single event satisfies the
                        // criteria, otherwise 0. An earlier credit is therefore reset to 0 when no
                        // event matches any more.
                        tracker.Credit = _HasMatch(criteria, events) ? 1 : 0;
                        var latestUpTime = events == null || events.Count == 0 ? DateTimeOffset.MinValue : events.Max(n => n.CreateTime);
                        // UpdateTime only moves forward: it takes the newest event CreateTime when
                        // that is later, and with no events MinValue keeps the existing value.
                        // Nothing is saved here; the changes stay on the passed objects for the
                        // caller to persist.
                        tracker.UpdateTime = (tracker.UpdateTime > latestUpTime) ? tracker.UpdateTime : latestUpTime;
                    }

                    #endregion
                }
            }
        }
        /// <summary>
        /// Treats the criteria's mapping-key attribute values as a multiset of "Name:Value" keys
        /// and returns true as soon as one event's contents cover every key as often as it occurs.
        /// Example: counts {Code:A → 1, Result:P → 1}. An event with contents Code:A and Result:P
        /// brings both to 0 and matches. An event with only Code:A leaves Result:P at 1 and does
        /// not match.
        /// </summary>
        private bool _HasMatch(OCMCriteriaDO criteria, IList<OCMOperatorEventDO> events)
        {
            bool ret = false;
            // Null criteria, null events or an empty list give false before any attribute is
            // examined.
            if (criteria == null || events == null || events.Count <= 0)
            {
                return ret;
            }

            var criteriaValues = criteria.OCMCriteriaAttributeValues.OrderBy(n => n.OCMCriteriaSubCatAttribute.DisplayOrder);
            var matchingAttCounts = new Dictionary<string, int>();

            #region init matching attributes

            foreach (OCMCriteriaAttributeValueDO cValue in criteriaValues)
            {
                // Attributes whose IsMappingKey is false or null take no part in matching.
                if (cValue.OCMCriteriaSubCatAttribute.IsMappingKey == true)
                {
                    string key = cValue.OCMCriteriaSubCatAttribute.Name + ":" + cValue.Value;
                    // A key repeated on the criteria is counted, so an event then needs that
                    // content the same number of times.
                    if (matchingAttCounts.ContainsKey(key))
                    {
                        matchingAttCounts[key] += 1;
                    }
                    else
                    {
                        matchingAttCounts.Add(key, 1);
                    }
                }
            }

            #endregion

            #region loop operator events
            if (events != null && events.Count > 0)
            {
                foreach (OCMOperatorEventDO evt in events)
                {
                    // Each event starts from a fresh copy of the counts, so contents from
                    // different events are never combined to satisfy one criteria.
                    var tmpMatchingAttCounts = new Dictionary<string, int>(matchingAttCounts);
                    foreach (OCMOperatorEventContentDO evtCnt in evt.OCMOperatorEventContents)
                    {
                        #region loop operator event contents

                        string cntKey = evtCnt.Name + ":" + evtCnt.Value;
                        // Contents whose key the criteria do not ask for are ignored. Extra copies
                        // of a wanted key push its count below zero, which still counts as
                        // satisfied.
                        if (tmpMatchingAttCounts.ContainsKey(cntKey))
                        {
                            tmpMatchingAttCounts[cntKey] -= 1;
                        }

                        #endregion
                    }
                    // With no mapping-key attributes the dictionary is empty and All returns true,
                    // so the first event matches.
                    if (tmpMatchingAttCounts.Values.All(c => c <= 0))
                    {
                        ret = true;
                        break;
                    }
                }
            }
            #endregion
            return ret;
        }

        /// <summary>
        /// auto certify eligible operators when system reads PASS state
        /// </summary>
        public void AutoCertifyOperators(long deviceModelId)
        {
            // Trackers are searched with the auto-certification flag set to "1" and with the given
            // device model.
            var request = new DataRequest<OCMOprCmpTrackerDDO>();

            #region define filters

            FilterDO autoFlagFilter = new FilterDO
            {
                Name = "AutoCertEnabled",
                Description = "AutoCertEnabled",
                DataType = FilterDataType.Boolean,
                UIControlType = FilterUIControlType.YesNo,
                LoadOutboudData = false,
                ItemValues = "1"
            };
            request.FilterList.Add(new List<BaseDO> { autoFlagFilter });

            FilterDO deviceModelFilter = new FilterDO
            {
                Name = "DeviceModelPKID",
                Description = "DeviceModelPKID",
                DataType = FilterDataType.Boolean,
                UIControlType = FilterUIControlType.YesNo,
                LoadOutboudData = false,
                ItemValues = deviceModelId.ToString()
            };
            request.FilterList.Add(new List<BaseDO> { autoFlagFilter });
            request.FilterList.Add(new List<BaseDO> { deviceModelFilter });

            #endregion

            IList<OCMOprCmpTrackerDDO> trackers = da.Search(request).ToList();
            var trackerStatuses = GetTrackersWithStatus(trackers);
            // A tracker counts as complete when its credit count equals its criteria count. By
            // this test, a tracker with zero criteria and zero credits is also complete.
            var completedTrackers = trackerStatuses.Where(n=>n.NumOfCredits == n.NumOfCriteria).ToList();

            var trackerIds = completedTrackers.Select(n => n.ID);
            foreach (string trackerId in trackerIds)
            {
                this.CertifyOperatorByTracker("System", trackerId, DateTimeOffset.Now, null, OCMLabel.OCM.Tracker_AutoCertified, CertificationMethod.Automatic);
            }
        }

        /// <summary>
        /// auto certify operators according to operator competency tracker id
        /// </summary>
        public void AutoCertifySingleOperator(string trackerId)
        {
            // Completion is checked before the tracker is loaded, so an incomplete tracker returns
            // without the second lookup.
            CompetencyTrackerStatusDTO status = this.GetOprCompetencyStatusById(trackerId);

            #region verification

            if (!status.IsComplete)
            {
                return;
            }

            OCMOprCmpTrackerDDO tracker = GetOprCmpTrackerDDOById(trackerId);
            // Both conditions must hold: a complete tracker without auto-certification enabled is
            // not certified.
            if (!tracker.AutoCertEnabled)
            {
                return;
            }

            #endregion

            this.CertifyOperatorByTracker("System", trackerId, DateTimeOffset.Now, null, OCMLabel.OCM.Tracker_AutoCertified, CertificationMethod.Automatic);
        }

        /// <summary>
        /// save department default profile to trackers
        /// </summary>
        public void SaveDDProfileToOprsByTrackerIds(string userId, IList<string> trackerIds, long deviceModelId, AuditTrailEventName eventName)
        {
            // Each tracker is handled on its own and saved through SaveProfileToOprsByTrackerIds
            // with a one-item ID list.
            foreach (string trackerId in trackerIds)
            {
                OCMOprCmpTrackerDDO tracker = GetOprCmpTrackerDDOById(trackerId);
                IList<string> ids = new List<string>() { trackerId };
                // Both department defaults are looked up for the tracker's location before the
                // phase is known, and only one of them is used by the branch below.
                OCMProfileDO initFile = GetDepDefaultInitProfile(deviceModelId, tracker.LocationPKID);
                OCMProfileDO reCert = GetDepDefaultRecertProfile(deviceModelId, tracker.LocationPKID);
                string initSource = TrackerProfileSource.DepartmentDefault;
                string recertSource = TrackerProfileSource.DepartmentDefault;
                // isCertified stays true unless the phase is empty. As a result, a tracker whose
                // phase is neither empty nor InitialCertification goes to the recertification
                // branch.
                bool isCertified = true;

                // An empty phase is resolved from the operator's actual certification for the
                // model: an operator who is not certified gets the initial-certification profile.
                if (tracker.CertPhase == string.Empty)
                {
                    isCertified = IsOperatorCertified(tracker.DeviceModelPKID, tracker.OperatorPKID);
                }
                if (tracker.CertPhase == CertificationPhase.InitialCertification.ToString() || !isCertified)
                {
                    // Without a department default the organization default is used, and the
                    // source label follows whichever profile was picked.
                    if (initFile == null)
                    {
                        initFile = GetOrgDefaultInitProfile(deviceModelId);
                        initSource = TrackerProfileSource.OrganizationDefault;
                    }
                    // -1 is passed when neither default exists, and the source label still reads
                    // OrganizationDefault in that case.
                    long initId = initFile == null ? -1 : initFile.ID;
                    SaveProfileToOprsByTrackerIds(initSource, CertificationPhase.InitialCertification, userId, ids, initId, deviceModelId, eventName);
                }
                else
                {
                    if (reCert == null)
                    {
                        reCert = GetOrgDefaultRecertProfile(deviceModelId);
                        recertSource = TrackerProfileSource.OrganizationDefault;
                    }
                    long recertId = reCert == null ? -1 : reCert.ID;
                    SaveProfileToOprsByTrackerIds(recertSource, CertificationPhase.Recertification, userId, ids, recertId, deviceModelId, eventName);
                }
            }
        }

        /// <summary>
        /// Applies an organization default initial profile for the profile's model in three passes,
        /// run in order. The passes cover trackers already on the org default in the initial phase,
        /// then initial-phase trackers with no profile, then trackers with no profile at all. The
        /// last group goes to the create helper rather than the update helper.
        /// </summary>
        private void _UpdateOprCmpWithOrgDefaultInitCert(string userId, OCMProfileDO profile)
        {
            //update operators with org default profile in init phase
            IEnumerable<OCMOprCmpTrackerDDO> trackers = GetOprCmpTrackerDDOsByPS(
                TrackerProfileSource.OrganizationDefault, profile.DeviceModelPKID, CertificationPhase.InitialCertification);
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.OrganizationDefault, userId, trackers, profile);

            //update operators without profile in init phase
            trackers = GetOprCmpTrackerByPhaseWithoutProfile(profile.DeviceModelPKID, CertificationPhase.InitialCertification);
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.OrganizationDefault, userId, trackers, profile);

            //add new operator competency
            trackers = GetOprCmpTrackerWithoutProfile(profile.DeviceModelPKID);
            _CreateAndSaveOprCmpWithDefaultInitCert(TrackerProfileSource.OrganizationDefault, userId, trackers, profile);
        }

        private void _UpdateOprCmpWithOrgDefaultRecert(string userId, OCMProfileDO profile)
        {
            // The operator competency set is filled on first use, before any of the queries below
            // run.
            if (_allOperatorCmps == null)
            {
                SetAllOperatorCompetency();
            }
            //update operators with org default profile in recert phase
            IEnumerable<OCMOprCmpTrackerDDO> trackers = GetOprCmpTrackerDDOsByPS(
                TrackerProfileSource.OrganizationDefault, profile.DeviceModelPKID, CertificationPhase.Recertification);
            // Same pattern as the initial case, with five passes for the recertification profile:
            // two update the phase profile, two set the recert default and one creates records.
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.OrganizationDefault, userId, trackers, profile);

            //update operators without profile in recert phase
            trackers = GetOprCmpTrackerInRecertPhaseWithoutProfile(profile.DeviceModelPKID, CertificationPhase.Recertification);
            _UpdateAndSaveOprCmpWithDefaultProfile(TrackerProfileSource.OrganizationDefault, userId, trackers, profile);

            //update operators with recert default file in recert phase
            IEnumerable<OCMOprCmpTrackerDDO> recertTrackers = GetOprCmpTrackerDDOsByRecertPS(
                TrackerProfileSource.OrganizationDefault, profile.DeviceModelPKID);
            // These trackers are selected by the source of their recertification profile. Both
            // they and trackers lacking a recert profile get this profile as their recert default.
            _UpdateAndSaveOprCmpWithRecertAsDefault(TrackerProfileSource.OrganizationDefault, userId, recertTrackers, profile);

            //update operators without recert profile
            trackers = GetOprCmpTrackerWithoutRecert(profile.DeviceModelPKID);
            _UpdateAndSaveOprCmpWithRecertAsDefault(TrackerProfileSource.OrganizationDefault, userId, trackers, profile);

            //add new operators to recert phase with current profile as recert profile
            trackers = GetOprCmpTrackerWithoutProfile(profile.DeviceModelPKID);
            _CreateAndSaveOprCmpWithCurrentAsDefaultReCert(TrackerProfileSource.OrganizationDefault, userId, trackers, profile);
        }
        
        /// <summary>
        /// Records one data-entry result as an operator event with contents; these are the events
        /// that UpdateTrackersCredits later reads.
        /// </summary>
        public void SaveDFEAsOperatorEvent(DFEEntryDTO dfe, long deviceModelID, CachedOperatorDTO cachedOpr, OCMCriteriaCategoryDO criteriaCat)
        {
            // Without a category, or when dfe.Code names no subcategory, nothing is saved.
            if(criteriaCat == null)
            {
                return;
            }
            OCMCriteriaSubCategoryDO subCat = GetCriteriaSubCatByCode(dfe.Code);
            if (subCat == null)
            {
                return;
            }
            //create OCM operator event first
            OCMOperatorEventDO evt = new OCMOperatorEventDO();
            evt.CriteriaCategoryPKID = criteriaCat.ID;
            if (subCat != null)
            {
                evt.CriteriaSubCategoryPKID = subCat.ID;
            }
            evt.CreatorID = dfe.CreatorID;
            evt.CreatorName = dfe.CreatorName;
            if(cachedOpr != null)
            {
                // cachedOpr.ID must be a numeric string, since Int64.Parse throws on anything
                // else.
                evt.OperatorPKID = Int64.Parse(cachedOpr.ID);
            }
            // EventTime comes from the entry's own time and is what tracker windows filter on.
            // CreateTime below is the save time, which feeds tracker UpdateTime.
            evt.EventTime = dfe.CreateTime;
            evt.DeviceModelPKID = deviceModelID;
            if(cachedOpr != null)
            {
                evt.OperatorID = cachedOpr.OperatorID;
            }
            else if(dfe.OperatorInput != null)
            {
                evt.OperatorID = dfe.OperatorInput.OperatorID;
            }
            evt.CriteriaSubCategoryCode = dfe.Code;
            // Pass, Fail and Invalid map to Passed, Failed and NotApplicable; any other code
            // becomes Unknown.
            if (dfe.Status == ValidationCode.Pass)
            {
                evt.Status = OperatorEventStatus.Passed;
            }
            else if (dfe.Status == ValidationCode.Fail)
            {
                evt.Status = OperatorEventStatus.Failed;
            }
            else if (dfe.Status == ValidationCode.Invalid)
            {
                evt.Status = OperatorEventStatus.NotApplicable;
            }
            else
            {
                evt.Status = OperatorEventStatus.Unknown;
            }
            evt.CreateTime = DateTime.Now;

            //then create OCM operator event contents
            List<OCMOperatorEventContentDO> contents = new List<OCMOperatorEventContentDO>();
            //default Key-Value pair
            OCMOperatorEventContentDO dfContent = new OCMOperatorEventContentDO();
            // This default pair files the entry code under the criteria attribute name. It gives
            // _HasMatch a "Name:Code" key that a criteria's mapping-key attribute with that name
            // and value can match.
            dfContent.Name = OCMCriteriaAttribute.Name;
            dfContent.Value = dfe.Code;
            dfContent.Code = OCMCriteriaAttribute.Name;
            dfContent.CreateTime = DateTime.Now;
            dfContent.OCMOperatorEvent = evt;
            contents.Add(dfContent);
            //dfe content
            if (dfe.DFEContentList != null && dfe.DFEContentList.Count > 0)
            {
                OCMOperatorEventContentDO content;
                foreach (DFEContentDTO dto in dfe.DFEContentList)
                {
                    // Each entry input becomes one content whose Name and Value form its matching
                    // key. InputID is kept as Code, which matching does not read.
                    content = new OCMOperatorEventContentDO();
                    content.Name = dto.InputName;
                    content.Value = dto.InputValue;
                    content.Code = dto.InputID;
                    content.CreateTime = DateTime.Now;
                    contents.Add(content);
                    content.OCMOperatorEvent = evt;
                }
                // The contents list is assigned to the event only in this branch, while each
                // content also points back to the event through OCMOperatorEvent.
                evt.OCMOperatorEventContents = contents;
            }
            evt.SetState(DOState.Created);
            da.SaveChanges(evt);
        }
    }
}
