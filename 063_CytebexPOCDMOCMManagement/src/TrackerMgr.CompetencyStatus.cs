/*
 * Reads operator competency trackers and turns one tracker into a status summary of credited and
 * not-credited criteria. The tracker lookups filter `_allUnGroupedTrackers` when it is set;
 * otherwise they build a `DataRequest` with per-field filters and run it through `da.Search`. Both
 * `GetOprCompetencyStatusById` overloads load a tracker by id, create the DTO, and stop early when
 * the tracker has no profile. Otherwise they keep the operator's events inside the tracking window
 * and pass each profile criterion with its events to `_GetMatchingEvent`. The overloads differ
 * only in where the events come from: one queries them, the other takes a caller-supplied list so
 * a single fetch can serve many trackers.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq.Expressions;
using System.Reflection;
using System.Linq;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprTrackersByOprPKId(long oprId)
        {


            // When the ungrouped tracker cache is loaded it is filtered in memory and, like the
            // database path below, keeps one row per TrackerID.
            if (_allUnGroupedTrackers != null)
            {
                return _allUnGroupedTrackers.Where(n => n.OperatorPKID == oprId)
                    .GroupBy(n => n.TrackerID).Select(group => group.First());

            }
            else
            {
                var request = new DataRequest<OCMOprCmpTrackerDDO>();

                IList<OCMOprCmpTrackerDDO> oprTrackers = new List<OCMOprCmpTrackerDDO>();

                var oprFilter = OperatorPKIDFilter(oprId);

                request.FilterList.Add(new List<BaseDO>() { oprFilter });

                oprTrackers = da.Search<OCMOprCmpTrackerDDO>(request);

                // A search can return several rows with the same TrackerID, and only the first row
                // of each group is kept. For example, rows A(T1), B(T1), C(T2) give A and C.
                return oprTrackers.GroupBy(n => n.TrackerID)
                    .Select(group => group.First()) as IEnumerable<OCMOprCmpTrackerDDO>;
            }
        }

        /// <summary>
        /// This Return device Tracker without Profile based on device Model ID
        /// </summary>
        /// <param name="deviceModelId"></param>
        /// <returns></returns>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerWithoutProfile(long deviceModelId)
        {
            if (_allUnGroupedTrackers != null)
            {
                // The cached rows are tested with `==` against `string.Empty`, so a row whose
                // ProfileSource is null does not match here. Unlike `GetOprTrackersByOprPKId`,
                // neither path here removes duplicate TrackerIDs.
                return _allUnGroupedTrackers.Where(n => n.DeviceModelPKID == deviceModelId && n.ProfileSource == string.Empty);

            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> trackers = null;

                var request = new DataRequest<OCMOprCmpTrackerDDO>();

                var profileFilter = OprCmpPKIDFilter(string.Empty);

                var modelIdFilter = DeviceModelPKIDFilter(deviceModelId);

                // Each filter goes into `FilterList` as its own single-item list, one entry per
                // condition.
                request.FilterList.Add(new List<BaseDO>() { profileFilter });

                request.FilterList.Add(new List<BaseDO>() { modelIdFilter });

                trackers = da.Search<OCMOprCmpTrackerDDO>(request);

                return trackers;
            }


        }

        /// <summary>
        /// Return Tracker without profile for specific location and device model
        /// </summary>
        /// <param name="deviceModelId"></param>
        /// <param name="LocationId"></param>
        /// <returns></returns>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerAtLocWithoutProfile(long deviceModelId, long LocationId)
        {
            // This lookup always goes to the data access layer and never consults
            // `_allUnGroupedTrackers`.
            IEnumerable<OCMOprCmpTrackerDDO> trackers = null;

            var request = new DataRequest<OCMOprCmpTrackerDDO>();

            var profileFilter = OprCmpPKIDFilter(string.Empty);

            var modelIdFilter = DeviceModelPKIDFilter(deviceModelId);

            var locFilter = LocationPKIDFilter(LocationId);

            request.FilterList.Add(new List<BaseDO>() { profileFilter });

            request.FilterList.Add(new List<BaseDO>() { modelIdFilter });

            request.FilterList.Add(new List<BaseDO>() { locFilter });

            trackers = da.Search<OCMOprCmpTrackerDDO>(request);

            return trackers;
        }


        /// <summary>
        /// this one return full detail to see what has been done well and what is not done, called mostly for operator Module , related to Reminder
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public CompetencyTrackerStatusDTO GetOprCompetencyStatusById(string Id)
        {
            var trackeDDO = GetOprCmpTrackerDDOById(Id);

            var result = CreateCompetencyTrackerStatusDTO(trackeDDO);

            // A tracker with a null or zero profile gets the DTO exactly as
            // `CreateCompetencyTrackerStatusDTO` built it, so nothing below assigns
            // `CompetencyComplete` or `IsComplete`. Comparing a null `ProfilePKID` with 0 yields
            // false rather than throwing.
            if (trackeDDO.ProfilePKID == 0 || !trackeDDO.ProfilePKID.HasValue)
            {
                return result;
            }

            var ocmProfile = GetOcmProfileById(trackeDDO.ProfilePKID);

            // `OverwriteChanges` makes the query's store values replace any already-tracked copies
            // of these events. Both window bounds are inclusive. `ToList` runs the query once, so
            // the per-criterion filtering below happens in memory.
            var allOprEvents = da.LoadQuery<OCMOperatorEventDO>(MergeOption.OverwriteChanges).Where(n => n.OperatorPKID == trackeDDO.OperatorPKID
                && (n.EventTime >= trackeDDO.TrackingStartDate && n.EventTime <= trackeDDO.TrackingEndDate)).ToList();

            foreach (var critera in ocmProfile.OCMCriteriaByProfiles)
            {
                // Events are matched to a criterion only by sub-category. If two criteria share a
                // sub-category, both receive the same events.
                var matchingOprEvents = allOprEvents.Where(n => n.CriteriaSubCategoryPKID == critera.OCMCriteria.CriteriaSubCategoryPKID).ToList();

                var mathchingCriteria = _GetMatchingEvent(critera, matchingOprEvents);

                // `_GetMatchingEvent` returns the element to add, and its `Credit` flag decides
                // which list the element joins.
                if (mathchingCriteria.Credit)
                {
                    result.CreditElements.Add(mathchingCriteria);
                }
                else
                {
                    result.NotCreditElements.Add(mathchingCriteria);
                }
            }

            // Sorting by Group and then DisplayName gives both lists a stable display order.
            result.CreditElements = result.CreditElements.OrderBy(n => n.Group).ThenBy(n => n.DisplayName).ToList();

            result.NotCreditElements = result.NotCreditElements.OrderBy(n => n.Group).ThenBy(n => n.DisplayName).ToList();

            var crCount = result.CreditElements.Count;

            var cmpNumbe = result.NotCreditElements.Count + crCount;

            // With 3 credited and 1 not-credited criteria, the text reads "3 / 4" and `IsComplete`
            // is false.
            result.CompetencyComplete = $"{crCount} / {cmpNumbe}";

            // A profile with no criteria gives "0 / 0" and is not complete, because at least one
            // credit is required.
            result.IsComplete = result.NotCreditElements.Count == 0 && crCount > 0 ? true : false;

            return result;
        }


        /// <summary>
        /// this second one , use mainly when we show ALL Operator Competency List , so the operator events are passed in instead of being requested from the DB for every tracker
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="allOprEvents"></param>
        /// <returns></returns>
        public CompetencyTrackerStatusDTO GetOprCompetencyStatusById(string Id, IList<OCMOperatorEventDO> allOprEvents)
        {
            var trackeDDO = GetOprCmpTrackerDDOById(Id);

            var result = CreateCompetencyTrackerStatusDTO(trackeDDO);

            if (trackeDDO.ProfilePKID == 0 || !trackeDDO.ProfilePKID.HasValue)
            {
                return result;
            }

            var ocmProfile = GetOcmProfileById(trackeDDO.ProfilePKID);

            // The caller's list may hold events for many operators and any dates, so it is
            // narrowed to this tracker's operator and its inclusive tracking window. This mirrors
            // the query in the other overload.
            var oprspecificEvents = allOprEvents.Where(n => n.OperatorPKID == trackeDDO.OperatorPKID
            && (n.EventTime >= trackeDDO.TrackingStartDate && n.EventTime <= trackeDDO.TrackingEndDate)).ToList();


            foreach (var critera in ocmProfile.OCMCriteriaByProfiles)
            {
                var matchingOprEvents = oprspecificEvents.Where(n => n.CriteriaSubCategoryPKID == critera.OCMCriteria.CriteriaSubCategoryPKID).ToList();

                var mathchingCriteria = _GetMatchingEvent(critera, matchingOprEvents);

                if (mathchingCriteria.Credit)
                {
                    result.CreditElements.Add(mathchingCriteria);
                }
                else
                {
                    result.NotCreditElements.Add(mathchingCriteria);
                }
            }

            result.CreditElements = result.CreditElements.OrderBy(n => n.Group).ThenBy(n => n.DisplayName).ToList();

            result.NotCreditElements = result.NotCreditElements.OrderBy(n => n.Group).ThenBy(n => n.DisplayName).ToList();

            var crCount = result.CreditElements.Count;

            var cmpNumbe = result.NotCreditElements.Count + crCount;

            result.CompetencyComplete = $"{crCount} / {cmpNumbe}";

            result.IsComplete = result.NotCreditElements.Count == 0 && crCount > 0 ? true : false;

            return result;
        }

        /// <summary>
        /// Builds a display string from the criterion's attribute values, ordered by their
        /// sub-category attribute `DisplayOrder` and joined with
        /// `CommonBusinessLabel.Delimiter_Slash`. For example, values "A" (order 1) and "B" (order
        /// 2) give "A", the delimiter, then "B". A criterion with no attribute values gives an
        /// empty string.
        /// </summary>
        public string GetCriteriaInfo(OCMCriteriaByProfileDO criteria)
        {
            var criteriaAttValues = criteria.OCMCriteria.OCMCriteriaAttributeValues.OrderBy(n => n.OCMCriteriaSubCatAttribute.DisplayOrder);

            string result = string.Join(CommonBusinessLabel.Delimiter_Slash, criteriaAttValues.Select(n => n.Value).ToArray());

            return result;
        }

        #region private functions

        /// <summary>
        /// Returns the criteria category with the given id, or null if none exists
        /// </summary>
        /// <returns></returns>
        private OCMCriteriaCategoryDO GetCriteriaCategoryById(long id)
        {
            OCMCriteriaCategoryDO result = null;

            // `OverwriteChanges` refreshes any cached instance with the store values before it is
            // returned.
            result = da.LoadQuery<OCMCriteriaCategoryDO>(MergeOption.OverwriteChanges).Where(n => n.ID == id).FirstOrDefault();

            return result;
        }

        #endregion
    }
}
