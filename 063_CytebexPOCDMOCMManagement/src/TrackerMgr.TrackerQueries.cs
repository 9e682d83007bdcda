/*
 * Looks up operator-component tracker records by profile source, device model, location,
 * certification phase, operator or tracker ID. Each query first checks a cached collection:
 * _allGroupedTrackers for most methods, _allUnGroupedTrackers for the operator and ungrouped-ID
 * lookups. When that cache is set, the query filters it in memory. When it is null, the query
 * builds a DataRequest from filter helpers, runs it through da.Search, and in most cases reduces
 * the rows to one per TrackerID. The two paths express "no profile source" differently: the cache
 * tests for null, while the query passes String.Empty to the filter helper.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        /// <summary>
        /// Matches trackers on recertification profile source, device model and location, either
        /// from the grouped cache or from a search. The cached result is a deferred Where over the
        /// cache, so it reflects the cache's contents at the time it is enumerated.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerDDOsAtLocByRecertPS(string profileSource, long deviceModelId, long locationId)
        {
            if (_allGroupedTrackers != null)
            {
                return _allGroupedTrackers.Where(n => n.RecertProfileSource == profileSource && n.DeviceModelPKID == deviceModelId && n.LocationPKID == locationId);
            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> OCMOprCmpTrackerDDOs = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                FilterDO RecertProfileSourceDO = RecertProfileSourceFilter(profileSource);
                FilterDO DeviceModelIdDO = DeviceModelPKIDFilter(deviceModelId);
                FilterDO LocationDO = LocationPKIDFilter(locationId);
                // Each filter goes into its own inner list within FilterList rather than sharing a
                // single list.
                request.FilterList.Add(new List<BaseDO> { RecertProfileSourceDO });
                request.FilterList.Add(new List<BaseDO> { DeviceModelIdDO });
                request.FilterList.Add(new List<BaseDO> { LocationDO });

                OCMOprCmpTrackerDDOs = da.Search<OCMOprCmpTrackerDDO>(request);
                // Keeps the first row for each TrackerID, in order of first appearance. For
                // example, rows with TrackerIDs A, A, B give two results: the first A row and the
                // B row. The cached branch has no such step and returns the cached rows as they
                // are.
                return OCMOprCmpTrackerDDOs.GroupBy(n => n.TrackerID).Select(group => group.First());
            }
        }

        /// <summary>
        /// Same lookup as the location-scoped version, but without a location filter, so it spans
        /// every location for the device model.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerDDOsByRecertPS(string profileSource, long deviceModelId)
        {
            if (_allGroupedTrackers != null)
            {
                return _allGroupedTrackers.Where(n => n.RecertProfileSource == profileSource && n.DeviceModelPKID == deviceModelId);
            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> OCMOprCmpTrackerDDOs = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                FilterDO RecertProfileSourceDO = RecertProfileSourceFilter(profileSource);
                FilterDO DeviceModelIdDO = DeviceModelPKIDFilter(deviceModelId);
                request.FilterList.Add(new List<BaseDO> { RecertProfileSourceDO });
                request.FilterList.Add(new List<BaseDO> { DeviceModelIdDO });

                OCMOprCmpTrackerDDOs = da.Search<OCMOprCmpTrackerDDO>(request);
                return OCMOprCmpTrackerDDOs.GroupBy(n => n.TrackerID).Select(group => group.First());
            }
        }

        /// <summary>
        /// Finds trackers at a location that have no recertification profile source. The cache test
        /// uses == null, while the search passes String.Empty to RecertProfileSourceFilter.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerWithoutRecertByLoc(long deviceModelId, long locationId)
        {
            if (_allGroupedTrackers != null)
            {
                return _allGroupedTrackers.Where(n => n.RecertProfileSource == null && n.DeviceModelPKID == deviceModelId && n.LocationPKID == locationId);
            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> OCMOprCmpTrackerDDOs = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                // An empty string, not null, stands for "no recertification profile source" in the
                // database filter.
                FilterDO RecertProfileSourceDO = RecertProfileSourceFilter(String.Empty);
                FilterDO DeviceModelIdDO = DeviceModelPKIDFilter(deviceModelId);
                FilterDO LocationDO = LocationPKIDFilter(locationId);
                request.FilterList.Add(new List<BaseDO> { RecertProfileSourceDO });
                request.FilterList.Add(new List<BaseDO> { DeviceModelIdDO });
                request.FilterList.Add(new List<BaseDO> { LocationDO });

                OCMOprCmpTrackerDDOs = da.Search<OCMOprCmpTrackerDDO>(request);
                return OCMOprCmpTrackerDDOs.GroupBy(n => n.TrackerID).Select(group => group.First());
            }
        }

        /// <summary>
        /// Device-model-wide variant of the lookup for trackers without a recertification profile
        /// source.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerWithoutRecert(long deviceModelId)
        {
            if (_allGroupedTrackers != null)
            {
                return _allGroupedTrackers.Where(n => n.RecertProfileSource == null && n.DeviceModelPKID == deviceModelId);
            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> OCMOprCmpTrackerDDOs = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                FilterDO RecertProfileSourceDO = RecertProfileSourceFilter(String.Empty);
                FilterDO DeviceModelIdDO = DeviceModelPKIDFilter(deviceModelId);
                request.FilterList.Add(new List<BaseDO> { RecertProfileSourceDO });
                request.FilterList.Add(new List<BaseDO> { DeviceModelIdDO });

                OCMOprCmpTrackerDDOs = da.Search<OCMOprCmpTrackerDDO>(request);
                // Only this search branch drops rows whose OprCmpPKID has no value, and it does so
                // before grouping. A tracker whose rows all lack OprCmpPKID therefore disappears
                // completely. The cached branch keeps such rows.
                return OCMOprCmpTrackerDDOs
                    .Where(n => n.OprCmpPKID.HasValue)
                    .GroupBy(n => n.TrackerID).Select(group => group.First());
            }
        }

        /// <summary>
        /// Selects trackers with no recertification profile source in a given certification phase.
        /// The cache compares CertPhase against the enum's ToString() name, while the search hands
        /// the enum itself to CertPhaseFilter.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerInRecertPhaseWithoutProfile(long deviceModelId, CertificationPhase certPhase)
        {
            if (_allGroupedTrackers != null)
            {
                // The phase match depends on CertPhase holding exactly the enum member name. Any
                // other spelling or casing fails the string equality.
                return _allGroupedTrackers.Where(n => n.RecertProfileSource == null && n.DeviceModelPKID == deviceModelId && n.CertPhase == (certPhase.ToString()));
            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> OCMOprCmpTrackerDDOs = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                FilterDO RecertProfileSourceDO = RecertProfileSourceFilter(String.Empty);
                FilterDO DeviceModelIdDO = DeviceModelPKIDFilter(deviceModelId);
                FilterDO CertPhaseDO = CertPhaseFilter(certPhase);
                request.FilterList.Add(new List<BaseDO> { RecertProfileSourceDO });
                request.FilterList.Add(new List<BaseDO> { DeviceModelIdDO });
                request.FilterList.Add(new List<BaseDO> { CertPhaseDO });

                OCMOprCmpTrackerDDOs = da.Search<OCMOprCmpTrackerDDO>(request);
                return OCMOprCmpTrackerDDOs
                    .GroupBy(n => n.TrackerID).Select(group => group.First());
            }
        }

        /// <summary>
        /// Finds trackers that have no current profile source and are in the given phase. The
        /// cached branch filters on the current ProfileSource.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerByPhaseWithoutProfile(long deviceModelId, CertificationPhase certPhase)
        {
            if (_allGroupedTrackers != null)
            {
                return _allGroupedTrackers.Where(n => n.ProfileSource == null && n.DeviceModelPKID == deviceModelId && n.CertPhase == (certPhase.ToString()));
            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> OCMOprCmpTrackerDDOs = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                // Filters on the current profile source, through ProfileSourceFilter, rather than
                // on the recertification profile source used by the methods above.
                FilterDO ProfileSourceDO = ProfileSourceFilter(String.Empty);
                FilterDO DeviceModelIdDO = DeviceModelPKIDFilter(deviceModelId);
                FilterDO CertPhaseDO = CertPhaseFilter(certPhase);
                request.FilterList.Add(new List<BaseDO> { ProfileSourceDO });
                request.FilterList.Add(new List<BaseDO> { DeviceModelIdDO });
                request.FilterList.Add(new List<BaseDO> { CertPhaseDO });

                OCMOprCmpTrackerDDOs = da.Search<OCMOprCmpTrackerDDO>(request);
                return OCMOprCmpTrackerDDOs
                    .GroupBy(n => n.TrackerID).Select(group => group.First());
            }
        }

        /// <summary>
        /// Finds trackers at a location with no current profile source.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerWithoutCurrentProfileByLoc(long deviceModelId, long locationId)
        {
            if (_allGroupedTrackers != null)
            {
                return _allGroupedTrackers.Where(n => n.ProfileSource == null && n.DeviceModelPKID == deviceModelId && n.LocationPKID == locationId);
            }
            else
            {
                IEnumerable<OCMOprCmpTrackerDDO> OCMOprCmpTrackerDDOs = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                // The variable name mentions the recertification profile source, but the helper
                // called is ProfileSourceFilter, which filters on the current profile source.
                FilterDO RecertProfileSourceDO = ProfileSourceFilter(String.Empty);
                FilterDO DeviceModelIdDO = DeviceModelPKIDFilter(deviceModelId);
                FilterDO LocationDO = LocationPKIDFilter(locationId);
                request.FilterList.Add(new List<BaseDO> { RecertProfileSourceDO });
                request.FilterList.Add(new List<BaseDO> { DeviceModelIdDO });
                request.FilterList.Add(new List<BaseDO> { LocationDO });

                OCMOprCmpTrackerDDOs = da.Search<OCMOprCmpTrackerDDO>(request);
                return OCMOprCmpTrackerDDOs.GroupBy(n => n.TrackerID).Select(group => group.First());
            }
        }

        /// <summary>
        /// Returns a single tracker by TrackerID, or null when no row matches, in both branches.
        /// </summary>
        public OCMOprCmpTrackerDDO GetOprCmpTrackerDDOById(string ddoId)
        {
            if (_allGroupedTrackers != null)
            {
                return _allGroupedTrackers.Where(n => n.TrackerID == ddoId).FirstOrDefault();
            }
            else
            {
                // This placeholder instance is always replaced by the FirstOrDefault result, so a
                // miss yields null rather than an empty object.
                OCMOprCmpTrackerDDO result = new OCMOprCmpTrackerDDO();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                FilterDO trackerFilter = TrackerIDFilter(ddoId);
                request.FilterList.Add(new List<BaseDO> { trackerFilter });

                // No grouping step here. When several rows share the ID, the first row returned by
                // the search is used.
                result = da.Search<OCMOprCmpTrackerDDO>(request).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// Lists every tracker row for an operator. Both branches use the ungrouped cache or the
        /// raw search rows, so duplicate TrackerIDs are kept.
        /// </summary>
        public IList<OCMOprCmpTrackerDDO> GetOprCmpTrackerDDOByOperatorPkId(long operatorPKID)
        {
            if (_allUnGroupedTrackers != null)
            {
                // ToList materialises the match, so the caller receives a snapshot rather than a
                // deferred query over the cache.
                return _allUnGroupedTrackers.Where(n => n.OperatorPKID == operatorPKID).ToList(); 
            }
            else
            {
                IList<OCMOprCmpTrackerDDO> result = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                FilterDO operatorFilter = OperatorPKIDFilter(operatorPKID);
                request.FilterList.Add(new List<BaseDO> { operatorFilter });

                result = da.Search<OCMOprCmpTrackerDDO>(request).ToList();
                return result;
            }
        }

        /// <summary>
        /// Returns every row that shares a TrackerID, without the one-per-TrackerID reduction
        /// applied in the methods above. A tracker with three rows yields all three.
        /// </summary>
        public IList<OCMOprCmpTrackerDDO> GetUnGroupedOprCmpTrackerDDOsWithId(string ddoId)
        {
            if (_allUnGroupedTrackers != null)
            {
                return _allUnGroupedTrackers.Where(n => n.TrackerID == ddoId).ToList();
            }
            else
            {
                IList<OCMOprCmpTrackerDDO> result = new List<OCMOprCmpTrackerDDO>();
                DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
                FilterDO trackerFilter = TrackerIDFilter(ddoId);
                request.FilterList.Add(new List<BaseDO> { trackerFilter });
                
                // Unlike the operator lookup, this branch returns the search result directly,
                // without calling ToList.
                result = da.Search<OCMOprCmpTrackerDDO>(request);
                return result;
            }
        }
    }
}
