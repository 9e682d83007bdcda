using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataAccess;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The generic data access (122) deletes a record that another accessor loaded
    // (BaseDAO), a search keeps its accessor's own context (DataSearch), and a result search by
    // several locations within a date range filters on every location (LocationFilterProcessor)
    // and takes the date range in any zone, UTC too, and on summer time (DateRangeFilterProcessor).
    public class GenericDataAccessTests
    {
        // A device loaded by one accessor and marked Delete is deleted through another.
        [Fact]
        public void ARecordLoadedByOneAccessorIsDeletedThroughAnother()
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = SeededReferenceRowsTests.Unique("dev"), SerialID = SeededReferenceRowsTests.Unique("sn"), DeviceModelPKID = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "Pegasus").ID,
                LocationPKID = da.LoadQuery<LocationDO>().First(c => c.Name == "Unassigned").ID };
            da.SaveChanges(device);
            DeviceDO loaded = new DataAccessor().LoadQuery<DeviceDO>().Single(d => d.ID == device.ID);

            loaded.SetState(DOState.Delete, true);
            new DataAccessor().SaveChanges(loaded);

            Assert.Empty(new DataAccessor().LoadQuery<DeviceDO>().Where(d => d.ID == device.ID));
        }

        // Two facilities hold a result each, stored today: a result search by both facilities from
        // yesterday to the day after tomorrow finds both results.
        [Fact]
        public void AResultSearchBySeveralLocationsWithinADateRangeFindsTheResultsOfEach()
        {
            var da = DataAccessor.GetInstance();
            LocationTypeDO facilityType = da.LoadQuery<LocationTypeDO>().First(t => t.Name == "Facility");
            var facilities = new[] { new LocationDO { Name = SeededReferenceRowsTests.Unique("fac"), LocationType = facilityType }, new LocationDO { Name = SeededReferenceRowsTests.Unique("fac"), LocationType = facilityType } };
            da.SaveChanges(facilities.Cast<BaseDO>().ToList());
            var device = new DeviceDO { Name = SeededReferenceRowsTests.Unique("dev"), SerialID = SeededReferenceRowsTests.Unique("sn"), DeviceModelPKID = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "Pegasus").ID, LocationPKID = facilities[0].ID };
            da.SaveChanges(device);
            var records = facilities.Select(f => new TestRecordDO { DevicePKID = device.ID, LocationPKID = f.ID, RecordKey = SeededReferenceRowsTests.Unique("key"), MeasureEndTime = DateTimeOffset.Now }).ToList();
            da.SaveChanges(records.Cast<BaseDO>().ToList());

            var request = new DataRequest<TestRecordDO> { SelectedType = new TestRecordDO(), StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(2) };
            request.AddFilterValues(facilities.Select(f => (BaseDO)new LocationDO { ID = f.ID }).ToList());
            List<TestRecordDO> found = new DataAccessor().Search(request);

            Assert.Equal(records.Select(r => r.ID).OrderBy(id => id), found.Select(r => r.ID).OrderBy(id => id));
        }

        // One screen's accessor searches results; another searches and is disposed: the first one
        // searches again on its own context.
        [Fact]
        public void AResultSearchKeepsItsOwnContextWhenAnotherAccessorIsDisposed()
        {
            var request = new DataRequest<TestRecordDO> { SelectedType = new TestRecordDO(), StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) };
            var first = new DataAccessor();
            first.Search(request);
            using (var second = new DataAccessor())
                second.Search(request);

            first.Search(request);
        }

        // A date bound is written with the zone's offset of the moment, summer time included.
        [Fact]
        public void ADateBoundTakesTheZonesCurrentOffset()
        {
            Assert.EndsWith(" " + DateTimeOffset.Now.ToString("zzz") + "'", DateRangeFilterProcessor.FormatDateTimeOffset(DateTime.Today));
        }
    }
}
