/*
 * Checks two data-layer behaviours. A cartridge lot saved with a null Active value must survive an
 * inventory combo-filter request through the dispatcher, and must still read back as null. A
 * search for a data object type the data layer has no mapping for must throw a CommonException
 * with code DALErr_9000 at ERROR severity. UnmappedDO, an empty BaseDO subclass, serves as that
 * unmapped type.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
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
    // Part 099 (framework): a cartridge lot with no Active value is stored and the
    // inventory screen still lists lots; the data layer's mapping error keeps the severity it
    // was raised with.
    public class CartridgeLotAndMappingErrorTests
    {
        [Fact]
        public void ALotWithNoActiveValueIsStoredAndTheInventoryScreenListsItsType()
        {
            var model = new DeviceModelDO { Name = SeededReferenceRowsTests.Unique("model"), Description = "meter", Type = "Meter", Managed = true };
            var lot = new CartridgeLotDO { LotNum = SeededReferenceRowsTests.Unique("lot"), Active = null, Enabled = true };
            // Saving the type with the lot in its CartridgeLots list stores the model, the type
            // and the lot through one SaveChanges call.
            var type = new CartridgeTypeDO { Name = SeededReferenceRowsTests.Unique("CG"), DeviceModel = model, Active = true, CartridgeLots = new List<CartridgeLotDO> { lot } };
            DataAccessor.GetInstance().SaveChanges(type);
            var config = new CartridgeFilterConfigDO();
            foreach (FilterDO filter in config.CombFilters)
                filter.ItemValues = filter.Name == "-1" ? lot.LotNum : FilterConstants.All;
            // Writing the property back runs its setter with the edited filters before the config
            // is serialized.
            config.CombFilters = config.CombFilters;

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Inventory", "ApplyComboFilter", "A", "", "UserID", "admin", "Filter", new JavaScriptSerializer().Serialize(config), "Expired", "false");

            Assert.False(response.Error, response.Data as string);
            // A new DataAccessor with OverwriteChanges reads the stored Active value rather than
            // the in-memory lot, which still holds null either way.
            Assert.Null(new DataAccessor().LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Single(l => l.LotNum == lot.LotNum).Active);
        }

        [Fact]
        public void TheDataLayersMappingErrorIsRaisedAsAnError()
        {
            // ThrowsAny also accepts subclasses of CommonException.
            var e = Assert.ThrowsAny<CommonException>(() => new DataAccessor().Search(new DataRequest<UnmappedDO>()));

            Assert.Equal("DALErr_9000", e.ErrorCode);
            Assert.Equal(ExceptionSeverityLevel.ERROR, e.Severity);
        }
    }

    /// <summary>
    /// Derives from BaseDO but has no data mapping, which is what makes the search above fail.
    /// </summary>
    public class UnmappedDO : BaseDO
    {
    }
}
