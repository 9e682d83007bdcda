/*
 * Reads and caches tracker, profile and operator competency data through one data accessor, and
 * writes audit entries for trackers that changed. Both constructors open a DataAccessor and load
 * every profile. The constructor that takes a request also searches trackers;
 * SetTrackersByTrackerIDs replaces those tracker caches later. The operator competency cache is
 * filled only on demand, and ReinitDB clears it while opening a new accessor. The audit method
 * compares snapshots taken before an update with the same trackers read again by TrackerID.
 */
namespace Cytebex.POC.DM.OCMManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cytebex.POC.Common.DataProvider;
    using System.Transactions;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.GlobalServerManagement;
    using System.Linq.Expressions;
    using Cytebex.POC.DM.AudiTrailMgmt;


    public partial class TrackerMgr
    {
        /// <summary>
        /// Each old tracker is a snapshot taken before the update; its current state is fetched by
        /// TrackerID and compared field by field, and only changed fields become detail entries.
        /// </summary>
        private void _SaveAuditTrailForUpdateTrackers(AuditTrailEventName eventName, string userId, IList<OCMOprCmpTrackerDDO> oldTrackers)
        {
            // A null or empty list returns before SaveAuditTrail is called.
            if (oldTrackers == null || oldTrackers.Count <= 0)
            {
                return;
            }

            List<AuditTrailDTO> record = new List<AuditTrailDTO>();
            foreach (OCMOprCmpTrackerDDO ddo in oldTrackers)
            {
                List<DetailInfoDTO> detailInfoList = new List<DetailInfoDTO>();
                // If the tracker can no longer be found, the snapshot produces no entry.
                OCMOprCmpTrackerDDO tracker = GetOprCmpTrackerDDOById(ddo.TrackerID);
                if (tracker != null)
                {
                    if (this._auditMgr.HasUpdateOldToNew(ddo.ProfileName, tracker.ProfileName))
                    {
                        detailInfoList.Add(this._auditMgr.ConstructDetailDTO(OCMLabel.OCM.OCM_CompetencyProfile, ddo.ProfileName, tracker.ProfileName));
                    }
                    if (this._auditMgr.HasUpdateOldToNew(ddo.ProfileSource, tracker.ProfileSource))
                    {
                        detailInfoList.Add(this._auditMgr.ConstructDetailDTO(OCMLabel.OCM.OCM_ProfileSource, GlobalMgr.Localize(ddo.ProfileSource), GlobalMgr.Localize(tracker.ProfileSource)));
                    }
                    // A null recert profile ID becomes 0, and the IDs are compared as strings, so
                    // null to null is "0" to "0" and counts as unchanged; 5 to null gives "5" to
                    // "0", which is a change.
                    long profileId = ddo.RecertProfilePKID ?? 0;
                    long recertProfileId = tracker.RecertProfilePKID ?? 0;
                    if (this._auditMgr.HasUpdateOldToNew(profileId.ToString(), recertProfileId.ToString()))
                    {
                        OCMProfileDO ocmProfile = GetOcmProfileById(profileId);
                        OCMProfileDO recertProfile = GetOcmProfileById(recertProfileId);
                        // A profile that is not found is logged with an empty name.
                        string profileName = ocmProfile != null ? ocmProfile.Name : string.Empty;
                        string recertProfileName = recertProfile != null ? recertProfile.Name : string.Empty;
                        detailInfoList.Add(this._auditMgr.ConstructDetailDTO(OCMLabel.OCM.RecertProfile, profileName, recertProfileName));
                    }
                    if (this._auditMgr.HasUpdateOldToNew(ddo.RecertProfileSource, tracker.RecertProfileSource))
                    {
                        detailInfoList.Add(this._auditMgr.ConstructDetailDTO(OCMLabel.OCM.OCM_RecertProfileSource, GlobalMgr.Localize(ddo.RecertProfileSource), GlobalMgr.Localize(tracker.RecertProfileSource)));
                    }
                    // ObjectName is the operator ID followed by a slash and an empty string, so
                    // operator "OP1" gives "OP1/".
                    AuditTrailDTO detailDto = new AuditTrailDTO
                    {
                        FunctionType = AuditTrailFunctionType.OCM.ToString(),
                        EventName = eventName.ToString(),
                        ObjectName = string.Format("{0}/{1}", tracker.OperatorID, string.Empty),
                        ObjectID = tracker.TrackerID,
                        LogInformationList = detailInfoList,
                        Updator = userId
                    };
                    // A tracker with no changed fields adds nothing, but SaveAuditTrail below is
                    // still called, even when the list is empty.
                    if (detailInfoList.Count > 0)
                    {
                        record.Add(detailDto);
                    }
                }
            }
            this._auditMgr.SaveAuditTrail(record, userId);
        }

        /// <summary>
        /// Item1 is the base date plus DEFAULT_CRITERIA_CREDIT_RETREAT_DAYS and Item2 is the base
        /// date plus DEFAULT_CRITERIA_CREDIT_WINDOW. A null certExpDate or any past date moves the
        /// base to the current time. For example, a date 30 days ahead stays as the base, and
        /// yesterday's date becomes now.
        /// </summary>
        public Tuple<DateTimeOffset, DateTimeOffset> GetCriteriaWindowDates(DateTimeOffset? certExpDate)
        {
            DateTimeOffset windowStart = certExpDate ?? DateTimeOffset.Now;
            // A date equal to the date of DateTimeOffset.MinValue counts as no date. The midnight
            // set here is then raised to the current time by the next check, except at the exact
            // instant of midnight.
            if (windowStart.Date == DateTimeOffset.MinValue.Date)
            {
                windowStart = DateTimeOffset.Now.Date;
            }
            if (windowStart < DateTimeOffset.Now)
            {
                windowStart = DateTimeOffset.Now;
            }
            var creationWindowStartDate = windowStart.AddDays(OCMDefaultConfig.DEFAULT_CRITERIA_CREDIT_RETREAT_DAYS);
            var creationWindowEndDate = windowStart.AddDays(OCMDefaultConfig.DEFAULT_CRITERIA_CREDIT_WINDOW);

            return new Tuple<DateTimeOffset, DateTimeOffset>(creationWindowStartDate, creationWindowEndDate);
        }

        /// <summary>
        /// Loads profiles only; the tracker caches stay as they are until SetTrackersByTrackerIDs
        /// fills them.
        /// </summary>
        public TrackerMgr()
        {
            this._auditMgr = new AuditTrailMgr();
            da = new DataAccessor();
            _allProfiles = da.LoadQuery<OCMProfileDO>().ToList();
        }

        public TrackerMgr(DataRequest<OCMOprCmpTrackerDDO> reRequest)
        {
            this._auditMgr = new AuditTrailMgr();
            da = new DataAccessor();
            // The search can return several rows with the same TrackerID, and this list keeps all
            // of them.
            _allUnGroupedTrackers = da.Search<OCMOprCmpTrackerDDO>(reRequest).ToList();
            // Keeps the first row of each TrackerID, in search order, so there is one row per
            // tracker.
            _allGroupedTrackers = _allUnGroupedTrackers.GroupBy(n => n.TrackerID)
                  .Select(group => group.First())
                  .ToList();


            _allProfiles = da.LoadQuery<OCMProfileDO>().ToList();
        }

        public IList<OCMOprCmpTrackerDDO> SelectedUnGroupedTrackers
        {
            get { return _allUnGroupedTrackers; }
            // The empty setter discards any assigned value; the list changes only through the
            // backing field.
            private set { }
        }

        /// <summary>
        /// The field still refers to the disposed accessor afterwards, and only ReinitDB replaces
        /// it.
        /// </summary>
        public void CloseDb()
        {
            if (da != null)
            {
                da.Dispose();
            }
        }

        /// <summary>
        /// Marks the operator-location links as changed (CUD code 2) so that the devices download
        /// them again. Links that are still to be inserted (1) or are deleted (3) keep their code.
        /// The caller saves the links.
        /// </summary>
        public void UpdateCUDCode(List<OperatorByLocationDO> locMappings)
        {
            foreach (OperatorByLocationDO locMapping in locMappings)
            {
                // A null or 0 code is set to 2. Codes 1, 2 and 3 are left as they are, so a link
                // already at 2 keeps its old UpdateTime.
                if (locMapping.CUDCode == null || locMapping.CUDCode == 0)
                {
                    locMapping.CUDCode = 2;
                    locMapping.UpdateTime = DateTimeOffset.Now;
                    // Without the Modified state, the caller's save would not write the changed
                    // code.
                    locMapping.SetState(DOState.Modified);
                }
            }
        }

        /// <summary>
        /// Drops the data accessor and opens a new one, so that rows saved through another
        /// accessor are read afresh; the profiles are reloaded as the constructor loads them.
        /// </summary>
        public void ReinitDB()
        {
            CloseDb();
            da = new DataAccessor();
            _allProfiles = da.LoadQuery<OCMProfileDO>().ToList();
            // Clearing the competency cache makes the next SetAllOperatorCompetency reload it
            // through the new accessor; the tracker caches are kept.
            _allOperatorCmps = null;
        }

        public IList<OCMOprCmpTrackerDDO> SelectedGroupedTrackers
        {
            get { return _allGroupedTrackers; }
            private set { }
        }


        public void RefreshAllOperatorCompetency()
        {
            // Always reloads, while SetAllOperatorCompetency loads only when the cache is null.
            this._allOperatorCmps = da.LoadQuery<OCMOperatorCompetencyDO>().ToList();
        }

        public void SetAllOperatorCompetency()
        {
            if (this._allOperatorCmps == null)
            {
                this._allOperatorCmps = da.LoadQuery<OCMOperatorCompetencyDO>().ToList();

            }
        }

        /// <summary>
        /// Loads only the given IDs when the cache is empty and IDs are supplied, and loads
        /// everything when the cache is empty and no IDs are given. An existing cache is kept as it
        /// is, so a cache filtered to {1,2} stays that way when {3} is requested later.
        /// </summary>
        public void SetAllOperatorCompetency(IList<long> cmpOprIds)
        {
            if (this._allOperatorCmps == null && cmpOprIds != null && cmpOprIds.Count > 0)
            {
                this._allOperatorCmps = da.LoadQuery<OCMOperatorCompetencyDO>().Where(n => cmpOprIds.Contains(n.ID)).ToList();
            }
            else
            {
                if (this._allOperatorCmps == null)
                {
                    this.SetAllOperatorCompetency();
                }
            }
        }

        /// <summary>
        /// The IDs are joined with "~" into a Range filter, so ["A","B"] becomes "A~B". Both
        /// tracker caches are replaced by the result.
        /// </summary>
        public IList<OCMOprCmpTrackerDDO> SetTrackersByTrackerIDs(IList<string> trackerIds)
        {
            IList<OCMOprCmpTrackerDDO> records = new List<OCMOprCmpTrackerDDO>();
            var dataRequest = new DataRequest<OCMOprCmpTrackerDDO>();
            string trackerItemValues = string.Join("~", trackerIds);
            var trackerIdFilter = new FilterDO
            {
                Name = "TrackerID",
                Description = "TrackerID",
                DataType = FilterDataType.String,
                UIControlType = FilterUIControlType.Range,
                LoadOutboudData = false,
                ItemValues = trackerItemValues
            };
            dataRequest.FilterList.Add(new List<BaseDO> { trackerIdFilter });
            records = da.Search<OCMOprCmpTrackerDDO>(dataRequest);
            this._allUnGroupedTrackers = records;

            this._allGroupedTrackers = records.GroupBy(n => n.TrackerID)
                  .Select(group => group.First())
                  .ToList();
            return records;
        }

        /// <summary>
        /// Rows that agree on every key field merge into one DTO. Credit and HasCriteria are
        /// summed, UpdateTime takes the latest value, and results are ordered by operator ID,
        /// device model name and profile name. Rows that differ in any key field, such as Status or
        /// InWindow, stay separate.
        /// </summary>
        public List<CompetencyTrackerDTO> GroupCmpTrackers(IList<OCMOprCmpTrackerDDO> records)
        {
            var query = records.GroupBy(
                 re => new
                 {
                     re.OperatorPKID,
                     re.OperatorName,
                     re.OperatorID,
                     re.FirstName,
                     re.LastName,
                     re.LocationPKID,
                     re.LocationName,
                     re.DeviceModelPKID,
                     re.DMDescription,
                     re.DeviceModelName,
                     re.ProfilePKID,
                     re.ProfileName,
                     re.TrackingStartDate,
                     re.CertExpirationDate,
                     re.ProfileSource,
                     re.CertPhase,
                     re.CertifiedBy,
                     re.OriginalCertDate,
                     re.LastCertifiedDate,
                     re.Status,
                     re.InWindow,
                     re.TrackingEndDate

                 }).OrderBy(gs => gs.Key.OperatorID).ThenBy(gs => gs.Key.DeviceModelName).ThenBy(gs => gs.Key.ProfileName)
                   .Select(gs =>
                   {
                       // The smallest TrackerID in the group identifies the merged DTO.
                       var minTrackerId = gs.Min(re => re.TrackerID);

                       long operatorPKID = gs.Key.OperatorPKID;
                       string operatorID = gs.Key.OperatorID;
                       string operatorName = gs.Key.OperatorName;
                       long locationPKID = gs.Key.LocationPKID;
                       string locationName = CommonLabelConstants.OutputLocationDisplay(gs.Key.LocationName);

                       // A null profile ID is passed on as 0.
                       long profilePKID = gs.Key.ProfilePKID ?? 0;

                       return CreateCompetencyTrackerDTO(minTrackerId, operatorPKID, operatorID, operatorName, locationPKID, locationName, profilePKID,
                           gs.Key.ProfileName, gs.Key.DeviceModelPKID, gs.Key.DeviceModelName, gs.Key.DMDescription, gs.Sum(re => re.Credit), gs.Sum(re => re.HasCriteria),
                           gs.Key.TrackingStartDate, gs.Key.CertExpirationDate, gs.Key.ProfileSource, gs.Key.CertPhase,
                           gs.Key.CertifiedBy, gs.Key.OriginalCertDate, gs.Key.LastCertifiedDate, LabelMgr.GetRuntimeLabel(gs.Key.Status), gs.Key.InWindow,
                           gs.Max(re => re.UpdateTime), gs.Key.TrackingEndDate);
                   });
            return query.ToList();
        }
        /// <summary>
        /// For each record from GetOprCmpTrackerWithoutProfile for this device model, creates one
        /// operator competency with every profile field null and saves the set as "System". Callers
        /// that hold the same _lockInit run one at a time.
        /// </summary>
        private void _InitializeOprCmp(long deviceModelId)
        {
            lock (_lockInit)
            {
                IEnumerable<OCMOprCmpTrackerDDO> records = this.GetOprCmpTrackerWithoutProfile(deviceModelId);
                // The records are enumerated here and again in the loop; when none are found,
                // nothing is saved.
                if (records.ToList().Count == 0)
                {
                    return;
                }
                List<BaseDO> oprCmpList = new List<BaseDO>();
                foreach (OCMOprCmpTrackerDDO record in records)
                {
                    OCMOperatorCompetencyDO oprCmp = new OCMOperatorCompetencyDO();
                    oprCmp.CreateTime = DateTimeOffset.Now;
                    oprCmp.OperatorPKID = record.OperatorPKID;
                    oprCmp.DeviceModelPKID = deviceModelId;
                    oprCmp.ProfilePKID = null;
                    oprCmp.ProfileSource = null;
                    oprCmp.RecertProfilePKID = null;
                    oprCmp.RecertProfileSource = null;
                    oprCmp.SetState(DOState.Created);
                    oprCmpList.Add(oprCmp);
                }
                this._SaveUpdatedOprCmpProfile(oprCmpList, "System", null);
            }
        }
    }
}
