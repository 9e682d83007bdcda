/*
 * Exercises two write paths of the test setup and checks what lands in the store: JSON requests
 * serialized here and sent through DispatcherTests.DispatchAs, and a tab-separated settings file
 * parsed by TextDataProcessor and loaded by the entity's own handler. Every check reloads the row
 * through a new DataAccessor with OverwriteChanges, so the values come from the store rather than
 * from an object already in memory. Names get a GUID suffix so the Single lookups find only this
 * run's rows in a shared database.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.FileIODataMangement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A panel added through the test setup keeps the description it was given (091
    // PanelConverter), and a cartridge type's measured analyte is stored as measured (091
    // CartridgeTypeConverter, the inverse of AnalyteConverter's IsCalculated). A cartridge type
    // settings file (048 CartridgeTypeUpdater) with an empty number cell stores no number.
    public class PanelAndCartridgeTypeSetupTests
    {
        /// <summary>
        /// One serializer is shared by the tests; it is only used to turn anonymous objects into
        /// the Data strings.
        /// </summary>
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        /// <summary>
        /// Prefix plus the first 10 hex digits of a GUID with no hyphens, for example "pnl"
        /// followed by ten digits.
        /// </summary>
        static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        [Fact]
        public void APanelKeepsItsDescription()
        {
            string panel = Unique("pnl");

            // The panel refers to a cartridge type by its name and sends an empty analyte array.
            ResponseDO response = DispatcherTests.DispatchAs(null, "TestSetup", "Add", "Type", "Panel", "Data", Json.Serialize(new { PanelName = panel, Description = "Ketone panel", CartridgeTypes = new[] { "CytebexKetoneStrip" }, Analytes = new object[0] }), "Model", "");
            // On failure the response's Data, when it is a string, becomes the assertion message;
            // otherwise the message is null.
            Assert.False(response.Error, response.Data as string);

            PanelDO added = new DataAccessor().LoadQuery<PanelDO>(MergeOption.OverwriteChanges).Single(c => c.Name == panel);
            Assert.Equal("Ketone panel", added.Description);
        }

        [Fact]
        public void AMeasuredAnalyteIsStoredAsMeasured()
        {
            string method = Unique("meth"), analyte = Unique("an"), cartridge = Unique("ct");

            // The method and the analyte are added first because the cartridge type's data refers
            // to both by name.
            ResponseDO response = DispatcherTests.DispatchAs(null, "TestSetup", "Add", "Type", "Method", "Data", Json.Serialize(new { MethodName = method, Description = method, CartridgeTypes = new object[0] }));
            Assert.False(response.Error, response.Data as string);
            response = DispatcherTests.DispatchAs(null, "TestSetup", "Add", "Type", "Analyte", "Data", Json.Serialize(new { AnalyteName = analyte, Description = analyte, ValueType = "N" }));
            Assert.False(response.Error, response.Data as string);
            // The analyte goes in with IsCalculated false; the test expects the stored link to
            // read IsMeasured true.
            var dto = new { CartridgeTypeName = cartridge, Method = method, Analytes = new[] { new { Analyte = new { AnalyteName = analyte }, ValueType = "N", IsCalculated = false } } };
            response = DispatcherTests.DispatchAs(null, "TestSetup", "Add", "Type", "CartridgeType", "Method", method, "Data", Json.Serialize(dto));
            Assert.False(response.Error, response.Data as string);

            CartridgeTypeDO type = new DataAccessor().LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Single(c => c.Name == cartridge);
            // Assert.Single also requires exactly one analyte link before its flag is read.
            Assert.True(Assert.Single(type.AnalyteByCartridgeTypes).IsMeasured);
        }

        [Fact]
        public void AnEmptyNumberCellInACartridgeTypeFileStoresNoNumber()
        {
            string name = Unique("ct");
            // The row starts with GracePeriodHours 5, so a null afterwards shows that the load
            // cleared it.
            DataAccessor.GetInstance().SaveChanges(new CartridgeTypeDO { Name = name, DeviceModel = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true }, Active = true, GracePeriodHours = 5 });
            // Three lines: the entity and updater line, the tab-separated column headers, then the
            // data row, whose fourth cell (GracePeriodHours) is empty between the two tabs after
            // "12".
            string[] lines = { "CartridgeTypeDO\t1\tCartridgeTypeUpdater", "Name\tInitialQCTimeWindow\tQCDueWarning\tGracePeriodHours\tAfterInitPassOption\tTestingDueTime\tRCMInitialCriteriaSetupActive\tRCMPeriodicCriteriaSetupActive\tRCMSchedule",
                name + "\t24\t12\t\tNone\t08:00\t1\t0\tDaily" };
            FileEntity entity = new TextDataProcessor().Process(lines, "CartridgeTypes.txt");

            // The test expects Load to report 1 for the single data row.
            Assert.Equal(1, entity.Handler.Load(entity));

            CartridgeTypeDO type = new DataAccessor().LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Single(c => c.Name == name);
            Assert.Null(type.GracePeriodHours);
            // InitialQCTimeWindow reading 24 shows that the row itself was applied, so the null
            // above comes from the empty cell.
            Assert.Equal(24, type.InitialQCTimeWindow);
        }
    }
}
