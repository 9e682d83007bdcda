/*
 * Failed-QC alert source. The constructor only stores the location, time window, flag name and
 * login in the base class, and nothing is loaded until LoadAllAert runs. That call asks
 * QCTestRecordMgr for alerted QC records, rebuilds the header list with one entry per record and
 * sets AlertCount.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.TestResultsManagement;
using System;
using System.Collections.Generic;
using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    public class FailedQCDS : ResultBaseDS
    {
        public FailedQCDS()
        {
        }
        public FailedQCDS(int locationID, DateTime startTime, DateTime endTime, string flagName, string loginname, bool reload = true)
            : base(locationID, startTime, endTime, flagName, loginname)
        {
        }

        public override void LoadAllAert()
        {
            var mgr = new QCTestRecordMgr();
            var recordList = mgr.QCRecordsAlerted(LocaitonID, StartTime, EndTime, FlagName, _loginName);
            // Cleared first so repeated loads replace the entries instead of adding to them.
            _AlertHeaderList.Clear();
            foreach (QCRecordIDDDO r in recordList)
            {
                // Only Key is filled, with the record ID as text; Value stays null.
                _AlertHeaderList.Add(new KeyValueInfoDTO { Key = r.ID + "" });
            }
            AlertCount = _AlertHeaderList.Count;
        }

        public virtual List<GroupedTestItemsDTO> GetGroupedTestItems(QCTestRecordDDO record)
        {
            TestRecordProcessor trp = new TestRecordProcessor();
            return trp.GetGroupedTestItems(record);
        }

    }
}
