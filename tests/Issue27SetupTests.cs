using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The setup and inventory jobs of issue 27 (items 6-10), as the web app's handlers run them.
    public class Issue27SetupTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        // The inventory screen's free-text item ("-1") holding a lot number lists that lot and
        // leaves out the others, as the lot-number item does.
        [Fact]
        public void TheInventoryFreeTextFindsALot()
        {
            var model = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true };
            var lot = new CartridgeLotDO { LotNum = Unique("lot"), Active = true, Enabled = true };
            var other = new CartridgeLotDO { LotNum = Unique("lot"), Active = true, Enabled = true };
            var type = new CartridgeTypeDO { Name = Unique("CG"), DeviceModel = model, Active = true, CartridgeLots = new List<CartridgeLotDO> { lot, other } };
            DataAccessor.GetInstance().SaveChanges(type);
            var config = new CartridgeFilterConfigDO();
            foreach (FilterDO filter in config.CombFilters)
                filter.ItemValues = filter.Name == "-1" ? lot.LotNum : FilterConstants.All;
            config.CombFilters = config.CombFilters;

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Inventory", "ApplyComboFilter", "A", "", "UserID", "admin", "Filter", new JavaScriptSerializer().Serialize(config), "Expired", "false");

            Assert.False(response.Error, response.Data as string);
            var rows = ((CartridgeRecordDTOandFilterConfigDTO)response.Data).testRecordDTOList;
            Assert.Contains(rows, row => row.LotNum == lot.LotNum);
            Assert.DoesNotContain(rows, row => row.LotNum == other.LotNum);
        }
    }
}
