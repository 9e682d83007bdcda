using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.Framework;
using DM.MeterCOMConnectivity;
using Xunit;

namespace Cytebex.Tests
{
    // Rules of the code that rest on the seeded rows: a location added under a facility takes the
    // facility type's child type (the seeded Dept), and a MeterCOM glucose result takes its ranges
    // from the Pegasus profile the organization uses (the seeded factory default).
    public class SeededDefaultsTests
    {
        [Fact]
        public void ALocationAddedUnderAFacilityIsADepartment()
        {
            LocationDO facility = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned");
            string name = "dept-" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string location = new JavaScriptSerializer().Serialize(new { Name = name, ID = "0", Description = "department", DMOcmProfiles = new object[0] });

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Location", "Add", "Parent", facility.SequenceNum.ToString(), "Location", location, "UserID", "admin");

            Assert.False(response.Error, response.Data as string);
            LocationDO added = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(c => c.Name == name);
            Assert.Equal("Dept", added.LocationType.Name);
            Assert.Equal(facility.ID, added.LocationParent.ID);
        }

        [Fact]
        public void AGlucoseResultOfAnUnknownMeterTakesTheOrganizationProfilesRanges()
        {
            var record = new TestRecordDO { Device = new DeviceDO { Name = "Pegasus" }, TestItems = new List<TestItemDO> { new TestItemDO() } };

            new DeviceRangeProcessor().Process(record, new ResultDTO { AssayType = "G", SerialNumber = "no-such-" + Guid.NewGuid().ToString("N") });

            TestItemDO item = record.TestItems.First();
            Assert.Equal(new[] { "70", "180", "40", "400" }, new[] { item.RefLow, item.RefHigh, item.RefCLow, item.RefCHigh });
        }
    }
}
