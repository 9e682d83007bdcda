using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.WebReports;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Part 098 (web reports): an audit entry whose text holds two '&' is shown in the
    // audit trail report and on the audit trail screen, and the LIS summary counts only the
    // results its combo filter picks.
    public class AuditTrailAndLISSummaryTests
    {
        static List<FilterDO> Filters(params string[] nameValues)
        {
            var today = new[] { "UserID", "admin", "StartDate", DateTime.Today.ConvertToDateString(), "EndDate", DateTime.Today.ConvertToDateString() };
            var all = today.Concat(nameValues).ToArray();
            return Enumerable.Range(0, all.Length / 2).Select(i => new FilterDO { Name = all[2 * i], ItemValues = all[2 * i + 1] }).ToList();
        }

        // A page reports an error whose text holds two '&': the audit trail report lists it.
        [Fact]
        public void TheAuditTrailReportShowsAnEntryWhoseTextHasTwoAmpersands()
        {
            string page = SeededReferenceRowsTests.Unique("page");
            ResponseDO logged = DispatcherTests.DispatchAs("admin", "Global", "LogClientError", "UserID", "admin", "ErrorFrom", page, "ErrorMessage", "Sales & Service & Ops list failed");
            Assert.False(logged.Error, logged.Data as string);

            Assert.Contains(AuditTrails.GetAudiTrail(Filters()), r => r.Detail.Contains(page));
        }

        // The audit trail screen opens such an entry's detail (029's CreateDetailList, the same
        // fault as 098's CommonLogicMgr had).
        [Fact]
        public void TheAuditTrailScreenOpensAnEntryWhoseTextHasTwoAmpersands()
        {
            string page = SeededReferenceRowsTests.Unique("page");
            Assert.False(DispatcherTests.DispatchAs("admin", "Global", "LogClientError", "UserID", "admin", "ErrorFrom", page, "ErrorMessage", "Sales & Service & Ops list failed").Error);
            long id = new DataAccessor().LoadQuery<AuditTrailDO>().Single(a => a.Detail.Contains(page)).ID;

            ResponseDO detail = DispatcherTests.DispatchAs("admin", "Global", "LoadDetailInforByAuditTrailEntry", "SubGridID", "1", "Rows", "10", "PageIndex", "1", "RowID", id.ToString());

            Assert.False(detail.Error, detail.Data as string);
        }

        // Two results at one location, for two patients: the LIS summary filtered on one patient
        // counts one result.
        [Fact]
        public void TheLISSummaryCountsOnlyTheResultsOfItsComboFilter()
        {
            var da = DataAccessor.GetInstance();
            long unassigned = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID;
            var device = new DeviceDO { Name = SeededReferenceRowsTests.Unique("dev"), SerialID = SeededReferenceRowsTests.Unique("sn"), DeviceModel = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "IVIS-Hem"), LocationPKID = unassigned };
            long patientType = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            string patientId = SeededReferenceRowsTests.Unique("pid");
            new PatientTestRecordMgr().Add(PatientTestRecordMgrTests.NewTest(device, patientType, patientId, DateTimeOffset.Now, 5.4m));
            new PatientTestRecordMgr().Add(PatientTestRecordMgrTests.NewTest(device, patientType, SeededReferenceRowsTests.Unique("pid"), DateTimeOffset.Now, 6.1m));

            var rows = (List<LISSummaryDTO>)Cytebex.POC.DM.ReportPlugInMgr.ReportPlugInMgr.GetInstance().GetDSObjectByID("102", Filters("LocationID", unassigned.ToString(), "PatientID", patientId));

            Assert.Equal(1, rows.Single(r => r.TotalResultsPerformed > 0).TotalResultsPerformed);
        }
    }
}
