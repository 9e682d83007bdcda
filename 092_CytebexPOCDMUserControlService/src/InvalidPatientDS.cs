/*
 * Invalid-patient alert source. LoadAllAert asks TestRecordMgr for test records alerted under the
 * stored location, time window, flag name and login. It then replaces the header list with one
 * key-only entry per record ID and sets AlertCount. The constructors load nothing themselves.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestResultsManagement;
using System;
using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    public class InvalidPatientDS : ResultBaseDS
    {

        public InvalidPatientDS()
        {
        }
        public InvalidPatientDS(int locationID, DateTime startTime, DateTime endTime, string flagName, string loginName, bool reload = true)
            : base(locationID, startTime, endTime, flagName, loginName)
        {
        }
        public override void LoadAllAert()
        {
            var mgr = new TestRecordMgr();
            var recordList = mgr.TestRecordsAlerted(LocaitonID, StartTime, EndTime, FlagName, _loginName);
            _AlertHeaderList.Clear();
            foreach (PatientTestRecordIDDDO r in recordList)
            {
                _AlertHeaderList.Add(new KeyValueInfoDTO { Key = r.ID + "" });
            }
            AlertCount = _AlertHeaderList.Count;
        }
    }
}
