using System;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.ZendaTia;
using Xunit;

namespace Cytebex.Tests
{
    // Issue 43: the seeded MeterCOM strips are linked to their analytes, which the hub's reagent
    // list (109 ReagentMgr) sends with each strip lot.
    public class Issue43ReagentListTests
    {
        // A lot of each strip added on the inventory screen at a served facility: the hub's
        // ReagentList answers status 0 with each lot and its strip's analyte.
        [Fact]
        public void TheReagentListSendsEachStripLotWithItsAnalyte()
        {
            var served = Issue39GeminiTests.ServedDepartment();
            string glu = "G" + Guid.NewGuid().ToString("N").Substring(0, 8), ketone = "K" + glu;
            foreach (var lot in new[] { Tuple.Create(glu, "CytebexGluStrip"), Tuple.Create(ketone, "CytebexKetoneStrip") })
            {
                string dto = new JavaScriptSerializer().Serialize(new { LotNum = lot.Item1, CartridgeType = lot.Item2, ExpirationDate = DateTime.Today.AddYears(1).ConvertToDateString(),
                    RoomTempExpirationDate = "", PurchaseVolume = "", ReceivingDate = "", AssignedFacilities = new[] { new { Name = served.Item2.LocationParent.ID.ToString() } } });
                Assert.False(DispatcherTests.DispatchAs("admin", "Inventory", "AddCartridgeLot", "CartridgeLotDTO", dto, "UserID", "admin", "ID", "0", "QC", "false", "UserName", "admin").Error);
            }

            WSResponseDTO answer = new MeterCOMService().RequestWS(served.Item1, new WSRequestDTO { RequestType = RequestID.ReagentList });

            Assert.Equal(0, answer.ResponseStatus);
            var reagents = answer.Reagents.ReagentGroups.Single(g => g.ReagentRefID == served.Item2.LocationParent.ID).Reagents;
            Assert.Equal("GLU", reagents.Single(r => r.ReagentLotID == glu).AnalyteName);
            Assert.Equal("Ketone", reagents.Single(r => r.ReagentLotID == ketone).AnalyteName);
        }
    }
}
