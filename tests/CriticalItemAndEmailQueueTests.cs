using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A grouped result's items keep their critical flag in the record's detail (049
    // TestItemDTO's copy), and e-mails sent without a function type are answered as queued (046).
    public class CriticalItemAndEmailQueueTests
    {
        // A piccolo record's items are grouped and then copied into the flat list: a K+ marked
        // critical is shown critical there.
        [Fact]
        public void ACriticalItemStaysCriticalInTheResultDetail()
        {
            TestRecordDO stored = ResultItemFlagTests.StoredPiccoloRecord("R|1|^^^K+|7.1|mmol/L|3.6 to 5.1|H||F");
            TestItemDO item = stored.TestItems.Single();
            item.CriticalTest = true;
            item.SetState(DOState.Modified, true);
            new DataAccessor().SaveChanges(item);

            Assert.True(ResultItemFlagTests.Detail(stored).HistoryList.First().TestItems.Single().CriticalTest);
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
