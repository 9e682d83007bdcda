using System;
using System.Data.Objects;
using System.Linq;
using System.Net.Sockets;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // On the result screen: an item's flag as the record detail (DM_V_TestItem) shows it.
    public class ResultItemFlagTests
    {
        // A piccolo record of these result records, sent by a piccolo over ASTM, as it is stored.
        internal static TestRecordDO StoredPiccoloRecord(params string[] results)
        {
            string serial = "PX" + Guid.NewGuid().ToString("N").Substring(0, 8), when = DateTime.Now.ToString("yyyyMMddHHmmss");
            string[] records = new[] { "H|\\^&|||x^piccolo xpress^1.0^" + serial + "|||||||P|LIS2-A2|" + when, "P|1|P" + serial + "|||||19700101|M",
                "O|1|||^^^MetLyte 8:2041234||" + when + "||||OP1" }.Concat(results).Concat(new[] { "L|1|N" }).ToArray();
            NetworkStream line = DeviceSessionTests.SendASTM(records);
            return DeviceSessionTests.WaitFor(() => new DataAccessor().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == "P" + serial));
        }

        // The record's detail as the result screen loads it.
        internal static DetailDataDTO Detail(TestRecordDO stored)
        {
            ResponseDO detail = DispatcherTests.DispatchAs("admin", "TestRecord", "LoadDetail", "Type", "Patient", "ID", stored.ID.ToString(), "Refresh", "false");
            Assert.False(detail.Error, detail.Data as string);
            return (DetailDataDTO)detail.Data;
        }

        // A piccolo K+ above its range (H) shows H, and a Na+ critically low (LL) that also has the
        // flag LOW shows its worst flag, CL, in the record's detail.
        [Fact]
        public void TheResultDetailShowsAnItemsWorstFlagInShortForm()
        {
            TestRecordDO stored = StoredPiccoloRecord("R|1|^^^K+|5.6|mmol/L|3.6 to 5.1|H||F", "R|2|^^^NA+|110|mmol/L|128 to 145|LL||F");
            new DataAccessor().SaveChanges(new TestItemFlagDO { FlagPKID = AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW"), TestItemPKID = stored.TestItems.Single(i => i.Interpretation == "LL").ID });

            Assert.Equal(new[] { "CL", "H" }, Detail(stored).HistoryList.First().TestItems.Select(i => i.FlagAbbr).OrderBy(f => f));
        }
    }
}
