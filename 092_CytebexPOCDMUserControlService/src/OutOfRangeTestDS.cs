/*
 * A result data source whose alert load keeps only the IDs of alerted test records, and which can
 * fetch a record together with its patient history.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public class OutOfRangeTestDS : ResultBaseDS
    {
        public OutOfRangeTestDS(bool reload = true)
        {
        }

        public OutOfRangeTestDS(int locationID, DateTime startTime, DateTime endTime, string flagName, string loginName, bool reload = true)
            : base(locationID, startTime, endTime, flagName, loginName)
        {
        }
        public override void LoadAllAert()
        {
            TestRecordMgr testRecordMgr = new TestRecordMgr();
            var testRecordList = testRecordMgr.TestRecordsAlerted(LocaitonID, StartTime, EndTime, FlagName, _loginName);
            // The list is cleared first so repeated loads replace entries rather than append them.
            // Each record adds one entry keyed by its ID as a string, and AlertCount equals the
            // number of entries; for example, three alerted records give AlertCount 3.
            _AlertHeaderList.Clear();
            foreach (var testRecord in testRecordList)
            {
                _AlertHeaderList.Add(new KeyValueInfoDTO
                {
                    Key = testRecord.ID + ""
                });
            }
            AlertCount = _AlertHeaderList.Count;
        }

        public List<TestRecordDO> GetRelatedRecords(TestRecordDO record)
        {
            // The cast throws InvalidCastException unless the inherited _testRecordMgr is a
            // PatientTestRecordMgr.
            return ((PatientTestRecordMgr)_testRecordMgr).LoadPatientTestRecordAndHistory(record);
        }
    }
}
