/*
 * Data source for repeated patient tests, built on ResultBaseDS and its shared record manager. The
 * query methods cast that manager to PatientTestRecordMgr and forward to it. LoadAllAert rebuilds
 * the alert header list and the record map from the manager's repeated test records, keeping one
 * description per record ID.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.OperatorManagement;
using System.Diagnostics;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.UserControlService
{
    public class RepeatedTestDS: ResultBaseDS
    {
        public RepeatedTestDS(bool reload = true):base()
        {
            // Creates a PatientTestRecordMgr only if the base constructor left the manager null,
            // so the casts below succeed for objects built this way.
            if(_testRecordMgr == null)
            {
                _testRecordMgr = new PatientTestRecordMgr();
            }
        }

        /// <summary>
        /// Relies on the base constructor to set the manager. The casts below throw if it holds a
        /// different manager type.
        /// </summary>
        public RepeatedTestDS(int locationID, DateTime startTime, DateTime endTime, string flagName, string loginName, bool reload = true)
            :base(locationID, startTime, endTime, flagName, loginName)
        {
        }

        public List<TestRecordDO> GetRelatedRecords(TestRecordDO record)
        {
            return ((PatientTestRecordMgr)_testRecordMgr).LoadRecordAndRepeats(record);
        }

        public bool IsLISSent(TestRecordDO record)
        {
            return ((PatientTestRecordMgr)_testRecordMgr).IsLISSent(record);
        }

        public bool IsLISSent(List<TestRecordDO> records)
        {
            // The assertion runs only in debug builds, so a release build passes null straight to
            // the manager.
            Debug.Assert(records != null);

            return ((PatientTestRecordMgr)_testRecordMgr).IsLISSent(records);
        }

        public TestRecordDO GetLISSentTest(TestRecordDO record)
        {
            return ((PatientTestRecordMgr)_testRecordMgr).GetLISSentTest(record);
        }

        #region Functions for History Panel

        /// <summary>
        /// Function for adding a review comment on the records of current alert groups
        /// </summary>
        /// <param name="id">The record id</param>
        /// <param name="comment">Comment for the record</param>
        public override void AddReviewComment(int id, string comment, string userName)
        {
            _testRecordMgr.AddReviewComment(id, comment, userName);
        }

        public override void LoadAllAert()
        {
            List<TestRecordDO> allLatestRecords = ((PatientTestRecordMgr)_testRecordMgr).LoadRepeatedTestRecords();//actual patient related records

            // Both collections are cleared before refilling, so repeated calls replace the alerts
            // rather than append to them.
            _AlertHeaderList.Clear();
            _CurrentRecordsMap.Clear();

            int i = -1;

            string changedString;
            foreach (var testRecord in allLatestRecords)
            {
                ++i;

                //Each test result is added to the alert list only once
                if (_CurrentRecordsMap.ContainsKey((int)testRecord.ID) == false)
                {
                    // A description is computed only for the first record seen with a given ID.
                    // Later duplicates are skipped without being described.
                    changedString = _GetTestDescription(testRecord);
                    _CurrentRecordsMap.Add((int)testRecord.ID, changedString);

                    _AlertHeaderList.Add(new KeyValueInfoDTO() { Key = testRecord.ID + "", Value = changedString });
                }

            }

            // The map and header list are filled together, so the count equals the number of
            // distinct IDs; for example, IDs 5, 7, 5 give two headers with keys "5" and "7".
            AlertCount = _AlertHeaderList.Count;
        }

        #endregion
    }

}
