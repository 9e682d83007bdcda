using System;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryUIService;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The views as their readers use them: the inventory's facility
    // filter (DM_V_CartridgeLot) and the i-STAT/DE operator list (DM_V_OperatorCert4Instr).
    public class LotFilterAndDEOperatorListTests
    {
        // Two lots added on the inventory page, each assigned to its own facility: the facility
        // filter of the one lists its lot and not the other's.
        [Fact]
        public void TheFacilityFilterFindsTheLotsAssignedThere()
        {
            var json = new JavaScriptSerializer();
            long here = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac")).ID, elsewhere = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac")).ID;
            string lotHere = AddLot("CytebexGluStrip", here), lotElsewhere = AddLot("CytebexGluStrip", elsewhere);
            var config = new CartridgeFilterConfigDO();
            foreach (FilterDO filter in config.CombFilters)
                filter.ItemValues = filter.Name == "FacilityPKID" ? here.ToString() : FilterConstants.All;
            config.CombFilters = config.CombFilters;

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Inventory", "ApplyComboFilter", "A", "", "UserID", "admin", "Filter", json.Serialize(config), "Expired", "false");

            Assert.False(response.Error, response.Data as string);
            var rows = ((CartridgeRecordDTOandFilterConfigDTO)response.Data).testRecordDTOList;
            Assert.Contains(rows, row => row.LotNum == lotHere);
            Assert.DoesNotContain(rows, row => row.LotNum == lotElsewhere);
        }

        // A lot of the strip added on the inventory page, assigned to the facility: its lot number.
        internal static string AddLot(string cartridgeType, long facility)
        {
            string lot = SeededReferenceRowsTests.Unique("lot");
            string dto = new JavaScriptSerializer().Serialize(new { LotNum = lot, CartridgeType = cartridgeType, ExpirationDate = "12/31/2030", RoomTempExpirationDate = "", PurchaseVolume = "10",
                ReceivingDate = "", AssignedFacilities = new[] { new { Name = facility.ToString() } } });
            Assert.False(DispatcherTests.DispatchAs("admin", "Inventory", "AddCartridgeLot", "CartridgeLotDTO", dto, "Expired", "false", "A", "", "IsQC", "false", "UserID", "admin").Error);
            return lot;
        }

        // Of two operators certified on the i-STAT300, the one deleted on the operator page leaves
        // the list sent to the i-STAT/DE and the other stays.
        [Fact]
        public void ADeletedOperatorLeavesTheDEOperatorList()
        {
            var da = DataAccessor.GetInstance();
            // Other tests store devices with model rows of the same name; 066 takes one of them by name, so
            // each operator is certified on every i-STAT300 row.
            var models = da.LoadQuery<DeviceModelDO>().Where(m => m.Name == "i-STAT300").ToList();
            long facility = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(l => l.Name == "Unassigned").ID;
            Func<OperatorDO> certified = () =>
            {
                OperatorDO op = DeviceOperatorListTests.Certified(da, models[0], facility, 0);
                foreach (DeviceModelDO model in models.Skip(1))
                    da.SaveChanges(new CertificationDO { Operator = op, DeviceModel = model, StartDate = DateTimeOffset.Now, ExpirationDate = DateTimeOffset.Now.AddYears(1), GrantedExpirationDate = DateTimeOffset.Now.AddYears(1) });
                return op;
            };
            OperatorDO kept = certified(), deleted = certified();

            Assert.False(DispatcherTests.DispatchAs("admin", "Operator", "DeleteOperator", "IDs", new JavaScriptSerializer().Serialize(new[] { deleted.ID.ToString() })).Error);

            var listed = new OperatorMgr().LoadOperatorCertifcation4DE().Select(c => c.OperatorID).ToList();
            Assert.Contains(kept.Code, listed);
            Assert.DoesNotContain(deleted.Code, listed);
        }
    }
}
