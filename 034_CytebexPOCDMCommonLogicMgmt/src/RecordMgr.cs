/*
 * Fetches test records for one location and date span by building a filtered data request and
 * running it through a DataAccessor search. The alerted-record query and the shared quality-check
 * query work the same way: each adds one single-item filter group per criterion and tags the
 * request with the caller's login name. The patient and QC wrappers differ only in the test-type
 * value they pass on. One shared instance is built by the static field initialiser and is exposed
 * through Instance.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.UserManagement;

namespace Cytebex.POC.DM.CommonLogicMgmt { 
    public class RecordMgr
    {
        /// <summary>
        /// The setter ignores any assigned value, so Instance keeps returning the object built by
        /// the static field.
        /// </summary>
        public static RecordMgr Instance
        {
            get { return _RecordMgr; }
            set { }
        }
        private RecordMgr()
        {
            _Init();
        }

        /// <summary>
        /// The filters are location, the converted start and end range, and fixed Alert and
        /// AlertStatus codes. Each one goes into FilterList as its own one-element list, and the
        /// data layer's Search does the matching.
        /// </summary>
        public List<TestRecordDDO> GetAlertedPatientTestsRecord(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            DataAccessor dataAccessor = new DataAccessor();
            var request = new DataRequest<TestRecordDDO>();
            PatientTestRecordFilterDef filterDef = new PatientTestRecordFilterDef();
            // The location key is sent as its decimal text, so 42 becomes "42".
            filterDef.LocationPKID.ItemValues = LocationPKID.ToString();
            request.FilterList.Add(new List<BaseDO>{ filterDef.LocationPKID});
            filterDef.TestDateRange.StartDate = DateUtilities.ConvertToDateTime(StartDate);
            filterDef.TestDateRange.EndDate = DateUtilities.ConvertToDateTime(EndDate);
            request.FilterList.Add(new List<BaseDO> { filterDef.TestDateRange });
            filterDef.Alert.ItemValues = "100";
            request.FilterList.Add(new List<BaseDO> { filterDef.Alert });
            filterDef.AlertStatus.ItemValues = "2";
            request.FilterList.Add(new List<BaseDO> { filterDef.AlertStatus });
            request.LoginName = userId;
            // get records.
            var records = dataAccessor.Search<TestRecordDDO>(request);
            return records;
        }

        public List<FailedTestRecordDDO> GetIncompletePatientTestsRecord(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            return GetQCCRecord(userId, LocationPKID, StartDate, EndDate, "PATIENT");
        }

        public List<FailedTestRecordDDO> GetIncompleteQCTestsRecord(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            return GetQCCRecord(userId, LocationPKID, StartDate, EndDate, "QC");
        }

        /// <summary>
        /// Shared by the two wrappers above. testType goes unchanged into the Test_Type filter, and
        /// the wrappers pass "PATIENT" or "QC". Unlike the alerted query, no alert filters are
        /// added here.
        /// </summary>
        public List<FailedTestRecordDDO> GetQCCRecord(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, string testType)
        {
            var request = new DataRequest<FailedTestRecordDDO>();
            QualityCheckRecordFilterDef filterDef = new QualityCheckRecordFilterDef();
            filterDef.LocationPKID.ItemValues = LocationPKID.ToString();
            request.FilterList.Add(new List<BaseDO> { filterDef.LocationPKID });
            filterDef.Test_Type.ItemValues = testType;
            request.FilterList.Add(new List<BaseDO> { filterDef.Test_Type });
            
            // Both bounds go through DateUtilities.ConvertToDateTime before being set on the range
            // filter, as in the alerted query.
            filterDef.TestDateRange.StartDate = DateUtilities.ConvertToDateTime(StartDate);
            filterDef.TestDateRange.EndDate = DateUtilities.ConvertToDateTime(EndDate);
            request.FilterList.Add(new List<BaseDO> { filterDef.TestDateRange });

            request.LoginName = userId;
            // A new accessor is created per call rather than shared across calls.
            var dataAccessor = new DataAccessor();
            var records = dataAccessor.Search<FailedTestRecordDDO>(request);
            return records;
        }
        static void _Init()
        {
            
        }

        static RecordMgr _RecordMgr = new RecordMgr();
    }
}
