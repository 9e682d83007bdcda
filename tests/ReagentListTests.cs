using System.Linq;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.ZendaTia;
using Xunit;

namespace Cytebex.Tests
{
    // The seeded MeterCOM strips are linked to their analytes, which the hub's reagent
    // list (109 ReagentMgr) sends with each strip lot.
    public class ReagentListTests
    {
        // A lot of each strip added on the inventory screen at a served facility: the hub's
        // ReagentList answers status 0 with each lot and its strip's analyte.
        [Fact]
        public void TheReagentListSendsEachStripLotWithItsAnalyte()
        {
            var served = GeminiMeterListTests.ServedDepartment();
            string glu = LotFilterAndDEOperatorListTests.AddLot("CytebexGluStrip", served.Item2.LocationParent.ID), ketone = LotFilterAndDEOperatorListTests.AddLot("CytebexKetoneStrip", served.Item2.LocationParent.ID);

            WSResponseDTO answer = new MeterCOMService().RequestWS(served.Item1, new WSRequestDTO { RequestType = RequestID.ReagentList });

            Assert.Equal(0, answer.ResponseStatus);
            var reagents = answer.Reagents.ReagentGroups.Single(g => g.ReagentRefID == served.Item2.LocationParent.ID).Reagents;
            Assert.Equal("GLU", reagents.Single(r => r.ReagentLotID == glu).AnalyteName);
            Assert.Equal("Ketone", reagents.Single(r => r.ReagentLotID == ketone).AnalyteName);
        }
    }
}
