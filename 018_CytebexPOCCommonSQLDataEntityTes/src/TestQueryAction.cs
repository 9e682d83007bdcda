/*
 * Runs Entity Framework location queries that print names and touch the TestRecords navigation,
 * both with and without eager loading through Include. Each query is deferred and runs only when
 * First or a foreach enumerates it.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class TestQueryAction
    {


        public static void TestObjectNode()
        {
            // OverwriteChanges makes the values read from the store replace those of entities the
            // context already tracks.
            var dataRecords = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
            var ld = from c in dataRecords where c.ID > 10 select c;

            foreach (var location in ld)
            {
                Console.WriteLine("loc name={0}, desc={1}", location.Name, location.Deleting);
                // No Include was used here, so whether TestRecords holds data depends on how the
                // context loads related entities.
                var record = location.TestRecords;
            }
        }

        public static void TestInclude()
        {
            var dataRecords = new EntityContext();
            // Include("TestRecords") loads each location's test records in the same query as the
            // locations.
            ObjectQuery<LocationDO> query = dataRecords.Locations.Include("TestRecords");

            var config = from c in query
                         where c.ID < 7
                         select c;

            // Both First calls throw if no location has ID below 7 or the first one has no test
            // records.
            var tr = config.First().TestRecords.First();
        }

        public static void TestInclude2()
        {

            // The cast throws InvalidCastException unless LoadQuery returns an ObjectQuery, which
            // Include requires.
            var records = ((ObjectQuery<LocationDO>)DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges)).Include("TestRecords");
            var config = from c in records
                         where c.LocationType.IsBase == true && c.ID > 7
                         select c;

            foreach (var location in config)
            {
                Console.WriteLine(location.Name);

                // FirstOrDefault returns null for a location without test records instead of
                // throwing.
                var tecord = location.TestRecords.FirstOrDefault();
            }
        }

        public static void TestLoad()
        {

        }
    }
}
