/*
 * Finds operator competency records, OCM profiles and operator competency tracker rows for
 * TrackerMgr. Most lookups first check a cached collection (_allOperatorCmps, _allProfiles or
 * _allGroupedTrackers) and filter it in memory when it is non-null. Otherwise they query through
 * the data accessor da with OverwriteChanges, so values loaded from the store replace those
 * already held for the same entities. The department default lookups and the organization default
 * profile list always query. Tracker searches build a DataRequest with one inner filter list per
 * criterion and pass it to da.Search.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Linq.Expressions;

namespace Cytebex.POC.DM.OCMManagement
{
    /// <summary>
    /// TrackerMgr, provides a set of functions which operates batch of OCM profile operator competency DDOs.
    /// </summary>
    public partial class TrackerMgr
    {
        /// <summary>
        /// The cached competencies are used whenever they are loaded, even if an accessor is
        /// passed. A null accessor falls through to the overload that queries through the class
        /// field da.
        /// </summary>
        public OCMOperatorCompetencyDO GetOprCmpDOById(long oprCmpId, DataAccessor da)
        {
            OCMOperatorCompetencyDO item = null;
            if (_allOperatorCmps != null)
            {
                return _allOperatorCmps.Where(n=>n.ID == oprCmpId).FirstOrDefault();
            }

            if (da == null)
            {
                return GetOprCmpDOById(oprCmpId);
            }
            // Yields null when no competency has this ID.
            item = da.LoadQuery<OCMOperatorCompetencyDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.ID == oprCmpId).FirstOrDefault();
            return item;
        }

        /// <summary>
        /// Same lookup as the overload above, but queries through the class field da when there is
        /// no cache.
        /// </summary>
        public OCMOperatorCompetencyDO GetOprCmpDOById(long oprCmpId)
        {
            if (_allOperatorCmps != null)
            {
                return _allOperatorCmps.Where(n => n.ID == oprCmpId).FirstOrDefault();
            }

            return da.LoadQuery<OCMOperatorCompetencyDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.ID == oprCmpId).FirstOrDefault();
        }



        /// <summary>
        /// Both branches end in ToList, so an operator with no competencies gets an empty list
        /// rather than null.
        /// </summary>
        public IList<OCMOperatorCompetencyDO> GetOprCmpDOByOprPKID(long operatorPKID)
        {

            IList<OCMOperatorCompetencyDO> oprCmps = null;
            
            if (_allOperatorCmps != null)
            {
                oprCmps = _allOperatorCmps.Where(n => n.OperatorPKID == operatorPKID).ToList();
            }
            else
            {

                oprCmps = da.LoadQuery<OCMOperatorCompetencyDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.OperatorPKID == operatorPKID).ToList();
            }
            return oprCmps;

        }

        public OCMProfileDO GetOrgDefaultRecertProfile(long deviceModelId)
        {
            OCMProfileDO item = null;
            // The enum member's name, "Recertification", is the string both branches compare
            // against CertPhase.
            string reCert = CertificationPhase.Recertification.ToString();
            if (_allProfiles == null)
            {
                item = da.LoadQuery<OCMProfileDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.IsOrganizationDefault == true
                && n.CertPhase == reCert
                && n.DeviceModel.ID == deviceModelId).FirstOrDefault();
            }
            else
            {
                // When several cached organization defaults match, the first in cache order is
                // returned.
                item = _allProfiles.Where(n => n.IsOrganizationDefault == true
                    && n.CertPhase == reCert
                    && n.DeviceModel.ID == deviceModelId).FirstOrDefault();
            }
            return item;
        }

        /// <summary>
        /// Mirrors GetOrgDefaultRecertProfile, but matches the name of
        /// CertificationPhase.InitialCertification instead.
        /// </summary>
        public OCMProfileDO GetOrgDefaultInitProfile(long deviceModelId)
        {
            OCMProfileDO item = null;
            string initCert = CertificationPhase.InitialCertification.ToString();
            if (_allProfiles == null)
            {
                item = da.LoadQuery<OCMProfileDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.IsOrganizationDefault == true
                && n.CertPhase == initCert
                && n.DeviceModel.ID == deviceModelId).FirstOrDefault();
            }

            else
            {
                item =
                _allProfiles.Where(n => n.IsOrganizationDefault == true
                    && n.CertPhase == initCert
                    && n.DeviceModel.ID == deviceModelId).FirstOrDefault();
            }
            return item;

        }

        /// <summary>
        /// GetDepDefaultInitProfile, fetch department default initial OCM profile.
        /// </summary>
        public OCMProfileDO GetDepDefaultInitProfile(long deviceModelId, long LocationId)
        {
            OCMProfileDO item = null;
            // There is no cache path here. The per-location configuration row is matched on both
            // the location key and the device model key.
            LocationOCMProfileDO locOcmCfg =
                    da.LoadQuery<LocationOCMProfileDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.LocationPKID == LocationId
                    && n.DeviceModelPKID == deviceModelId).FirstOrDefault();

            // The result is null when no configuration row exists for the pair, and also when the
            // row has no initial profile set.
            if (locOcmCfg != null)
            {
                item = locOcmCfg.InitOCMProfile;
            }
            return item;

        }

        /// <summary>
        /// GetDepDefaultRecertProfile, fetch department default recert OCM profile.
        /// </summary>
        public OCMProfileDO GetDepDefaultRecertProfile(long deviceModelId, long LocationId)
        {
            OCMProfileDO item = null;
            // Same location and device model lookup as GetDepDefaultInitProfile, but it returns
            // the recertification profile from the row.
            LocationOCMProfileDO locOcmCfg =
                    da.LoadQuery<LocationOCMProfileDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.LocationPKID == LocationId
                    && n.DeviceModelPKID == deviceModelId).FirstOrDefault();

            if (locOcmCfg != null)
            {
                item = locOcmCfg.RecertOCMProfile;
            }
            return item;

        }
 

        /// <summary>
        /// GetOrganizationDefaultProfiles, get a list of organization default profiles
        /// by deviceModelId and certPhase.
        /// </summary>
        /// <param name="deviceModelId">device model id</param>
        /// <param name="CertPhase">cert phase</param>
        public IList<OCMProfileDO> GetOrganizationDefaultProfiles(long deviceModelId, string CertPhase)
        {
            IList<OCMProfileDO> items = null;

            // CertPhase is compared as an exact string. Passing
            // CertificationPhase.Recertification.ToString() therefore selects the same kind of
            // rows that GetOrgDefaultRecertProfile searches.
            items = da.LoadQuery<OCMProfileDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(n => n.DeviceModel.ID == deviceModelId
                    && n.IsOrganizationDefault == true
                    && n.CertPhase == CertPhase).ToList();

            return items;

        }

        /// <summary>
        /// Filters on both the operator key and the device model key. Only the first row that
        /// da.Search returns is kept.
        /// </summary>
        public OCMOprCmpTrackerDDO GetTrackersByOperatorIDAndDeviceModel(long OperatorPKID, long deviceModelId)
        {
            IList<OCMOprCmpTrackerDDO> list = null;
            DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
            FilterDO opIdFilter = OperatorPKIDFilter(OperatorPKID);
            FilterDO deviceModelIdFilter = DeviceModelPKIDFilter(deviceModelId);

            request.FilterList.Add(new List<BaseDO>() { opIdFilter });
            request.FilterList.Add(new List<BaseDO>() { deviceModelIdFilter });

            list = da.Search<OCMOprCmpTrackerDDO>(request);

            // Null when the search finds nothing.
            return list.FirstOrDefault();
        }

        /// <summary>
        /// Always searches through da, ignoring any cached trackers, and filters on profile source,
        /// device model and certification phase.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerDDOsByPS(string profileSource, long deviceModelId, CertificationPhase certPhase)
        {
            IEnumerable<OCMOprCmpTrackerDDO> trackers = new List<OCMOprCmpTrackerDDO>();
            DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
            FilterDO psFilter = ProfileSourceFilter(profileSource);
            FilterDO deviceModelIdFilter = DeviceModelPKIDFilter(deviceModelId);
            FilterDO certPhaseFilter = CertPhaseFilter(certPhase);

            request.FilterList.Add(new List<BaseDO>() { psFilter });
            request.FilterList.Add(new List<BaseDO>() { deviceModelIdFilter });
            request.FilterList.Add(new List<BaseDO>() { certPhaseFilter });
            
            trackers = da.Search<OCMOprCmpTrackerDDO>(request);
            // Rows that share a TrackerID collapse to the first one. For example, three rows with
            // TrackerID 7 and one with TrackerID 9 yield two trackers. The grouping is lazy and
            // runs each time the result is enumerated.
            return trackers.GroupBy(n => n.TrackerID).Select(group => group.First());

        }

        /// <summary>
        /// Adds a location filter to the profile source search. When _allGroupedTrackers is loaded,
        /// it is filtered in memory instead.
        /// </summary>
        public IEnumerable<OCMOprCmpTrackerDDO> GetOprCmpTrackerDDOsAtLocByPS(string profileSource, long deviceModelId,
            CertificationPhase certPhase, long locationId)
        {
            if (_allGroupedTrackers != null)
            {
                // The cached path does no TrackerID grouping of its own. The phase is matched by
                // the enum member's name. The result is a lazy Where, evaluated when the caller
                // enumerates it.
                return _allGroupedTrackers.Where(n => n.ProfileSource == profileSource
                    && n.DeviceModelPKID == deviceModelId
                    && n.CertPhase == certPhase.ToString() 
                    && n.LocationPKID == locationId);
            }

            IList<OCMOprCmpTrackerDDO> trackers = new List<OCMOprCmpTrackerDDO>();
            DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
            FilterDO psFilter = ProfileSourceFilter(profileSource);
            FilterDO deviceModelIdFilter = DeviceModelPKIDFilter(deviceModelId);
            FilterDO certPhaseFilter = CertPhaseFilter(certPhase);
            FilterDO locationIdFilter = LocationPKIDFilter(locationId);

            request.FilterList.Add(new List<BaseDO>() { psFilter });
            request.FilterList.Add(new List<BaseDO>() { deviceModelIdFilter });
            request.FilterList.Add(new List<BaseDO>() { certPhaseFilter });
            request.FilterList.Add(new List<BaseDO>() { locationIdFilter });

            // Each criterion went in as its own single-filter list above, in the same way as the
            // other tracker searches.
            trackers = da.Search<OCMOprCmpTrackerDDO>(request);
            // As in GetOprCmpTrackerDDOsByPS, only the first row for each TrackerID is kept.
            return trackers.GroupBy(n => n.TrackerID).Select(group => group.First());
        }
    }
}
