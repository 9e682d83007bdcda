using System;
using System.Data.Objects;
using System.Linq;
using System.Net.Sockets;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Issue 56: a grouped result's items keep their critical flag in the record's detail (049
    // TestItemDTO's copy), and e-mails sent without a function type are answered as queued (046).
    public class Issue56ResultAndEmailTests
    {
        // A piccolo record's items are grouped and then copied into the flat list: a K+ marked
        // critical is shown critical there.
        [Fact]
        public void ACriticalItemStaysCriticalInTheResultDetail()
        {
            string serial = "PX" + Guid.NewGuid().ToString("N").Substring(0, 8), when = DateTime.Now.ToString("yyyyMMddHHmmss");
            string[] records = { "H|\\^&|||x^piccolo xpress^1.0^" + serial + "|||||||P|LIS2-A2|" + when, "P|1|P" + serial + "|||||19700101|M",
                "O|1|||^^^MetLyte 8:2041234||" + when + "||||OP1", "R|1|^^^K+|7.1|mmol/L|3.6 to 5.1|H||F", "L|1|N" };
            NetworkStream line = DeviceSessionTests.SendASTM(records);
            TestRecordDO stored = DeviceSessionTests.WaitFor(() => new DataAccessor().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == "P" + serial));
            TestItemDO item = stored.TestItems.Single();
            item.CriticalTest = true;
            item.SetState(DOState.Modified, true);
            new DataAccessor().SaveChanges(item);

            ResponseDO detail = DispatcherTests.DispatchAs("admin", "TestRecord", "LoadDetail", "Type", "Patient", "ID", stored.ID.ToString(), "Refresh", "false");

            Assert.False(detail.Error, detail.Data as string);
            Assert.True(((DetailDataDTO)detail.Data).HistoryList.First().TestItems.Single().CriticalTest);
        }

        [Fact]
        public void EmailsSentWithoutAFunctionTypeAreAnsweredAsQueued()
        {
            ResponseDO response = DispatcherTests.DispatchAs("admin", "Email", "SendMultiple", "Data", "[{\"To\":\"ann@mail.example\",\"Subject\":\"Results\",\"Content\":\"See the results.\"}]");

            Assert.False(response.Error, response.Data as string);
            Assert.Equal("QUEUED", response.Data);
        }
    }
}
