/*
 * Stores a new module's configuration with one value whose Updatable is null, then loads that
 * module through SystemConfig/LoadAllConfig. The response, serialized to JSON, must list the
 * value's row and report Updatable as "0", while the stored column stays null. A unique module
 * name keeps this run's rows apart.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Part 099 (framework): a configuration value with no Updatable flag is stored,
    // read back as null, and the settings screen still lists its module's settings.
    public class SysConfigValueTests
    {
        [Fact]
        public void AValueWithNoUpdatableFlagIsStoredAndTheSettingsScreenListsIt()
        {
            var da = DataAccessor.GetInstance();
            string module = SeededReferenceRowsTests.Unique("M");
            var config = new SysConfigDO { Name = module, Type = "System", ModuleName = module, Visible = true, CreateTime = DateTimeOffset.Now };
            da.SaveChanges(config);
            // The value is saved with a reference to the configuration saved just above.
            da.SaveChanges(new SysConfigValueDO { Name = "RetryCount", Value = "3", Description = "RetryCount", UIType = "Text", Visible = true, Updatable = null, SysConfig = config });

            ResponseDO response = DispatcherTests.DispatchAs("admin", "SystemConfig", "LoadAllConfig", "moduleName", module, "userID", "admin");

            Assert.False(response.Error, response.Data as string);
            // The check works on the serialized text, so it sees the field names and string values
            // exactly as a page would receive them.
            string json = new JavaScriptSerializer().Serialize(response.Data);
            Assert.Contains("\"RowID\":\"RetryCount\"", json);
            Assert.Contains("\"Updatable\":\"0\"", json);
            // A new accessor with OverwriteChanges reads the column from the store, showing that
            // the "0" in the response did not get written back.
            Assert.Null(new DataAccessor().LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Single(c => c.SysConfig.Name == module).Updatable);
        }
    }
}
