/*
 * Runs console checks of test-record searches through the DataAccessor singleton. Most methods
 * build a DataRequest<TestRecordDO>, set SelectedType to a fresh TestRecordDO and narrow it with
 * lists of BaseDO filter objects (patients, locations, operators or devices) or a start/end date
 * pair. They then call Search<TestRecordDO> and print each returned record's ToString.
 * TestSearchParamerized is the shared path for requests that combine two filter lists.
 * LeafNodeSearch is separate: it walks a location tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Objects;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.LocationManagement;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class SearchTest
    {
        /// <summary>
        /// A single-patient filter is wrapped in a list and handed to TestByPatients, which runs
        /// the search and prints the records.
        /// </summary>
        public static void TestSearchByPatient()
        {
            List<BaseDO> patients = new List<BaseDO>();
            patients.Add(new PatientDO { ID = 31 });
            TestByPatients(patients);
            
        }

        /// <summary>
        /// The patient list and the location list end up in one request through
        /// TestSearchParamerized, so both kinds of filter apply to the same search.
        /// </summary>
        public static void TestSearchByPatientAndLoc()
        {
            List<BaseDO> patients = new List<BaseDO>();
            patients.Add(new PatientDO { ID = 2});

            List<BaseDO> locs = new List<BaseDO>();
            locs.Add(new LocationDO { ID = 18 });
            TestSearchParamerized(patients, locs);

        }

        public static void TestSearchByLocation()
        {
            List<BaseDO> locs = new List<BaseDO>();
            locs.Add(new LocationDO { ID = 4 });

            // Passing null as the first list leaves out the patient filter, because
            // TestSearchParamerized adds a list only when it is non-null and non-empty.
            TestSearchParamerized(null, locs);
        }

        public static void TestSearchByPatients()
        {
            List<BaseDO> patients = new List<BaseDO>();
            patients.Add(new PatientDO { ID = 99 });
            patients.Add(new PatientDO { ID = 9 });
        }

        public static void TestSearchByOperator()
        {
            List<BaseDO> ops = new List<BaseDO>();
            ops.Add(new OperatorDO { ID = 2 });
            TestSearchByOperator(ops);

        }

        public static void TestSearchByOperator(List<BaseDO> opList)
        {
            PatientDO p=new PatientDO();
            var request = new DataRequest<TestRecordDO>();
            request.SelectedType = new TestRecordDO();
            // The list is typed as BaseDO, so the same AddFilterValues call accepts operators,
            // patients, locations or devices; only the element type differs between these tests.
            request.AddFilterValues(opList);
            var trList = DataAccessor.GetInstance().Search<TestRecordDO>(request);
            foreach (var tr in trList)
            {
                Console.WriteLine(tr.ToString());
            }
        }

         

        /// <summary>
        /// The devices come from Load&lt;DeviceDO&gt; rather than being constructed, then are
        /// picked by ID and used as filters. TestByMultiDevices is the counterpart that builds its
        /// filter devices in memory.
        /// </summary>
        public static void TestByMultiProxyDevices()
        {
            
            var objs=DataAccessor.GetInstance().Load<DeviceDO>(new DeviceDO());
            List<BaseDO> devices = new List<BaseDO>();
            // Device IDs 3 and 4 must exist in the loaded set: FirstOrDefault yields null
            // otherwise, and reading ID on the next line throws NullReferenceException.
            var pdevice = objs.Where(c => c.ID == 3).FirstOrDefault();
            Console.WriteLine(pdevice.ID);  
            var bdevice = (DeviceDO)objs.Where(c => c.ID == 4).FirstOrDefault();
            Console.WriteLine("casted proxy to base id={0}",bdevice.ID);
            // Casting null to DeviceDO succeeds, so a missing ID would add a null entry, and
            // PrintFilters would then throw when it reads that entry's ID.
            devices.Add((DeviceDO)objs.Where(c => c.ID == 3).FirstOrDefault());
            devices.Add((DeviceDO)objs.Where(c => c.ID == 4).FirstOrDefault());
            devices.Add((DeviceDO)objs.Where(c => c.ID == 5).FirstOrDefault());
            PrintFilters(devices);
            
            var request = new DataRequest<TestRecordDO>();
            request.SelectedType = new TestRecordDO();
            request.AddFilterValues(devices);
            // The filters are printed again after the list has been handed to the request, so any
            // change the request makes to the list contents shows up in the output.
            PrintFilters(devices);
            var trList = DataAccessor.GetInstance().Search<TestRecordDO>(request);
            foreach (var tr in trList)
            {
                Console.WriteLine(tr.ToString());
            }
        }

        public void TestLeafNodeSearch()
        {
        }

        /// <summary>
        /// Collects leaves depth-first into the caller's list. A location whose LocationType.IsBase
        /// is true is added and its children are not visited; any other location recurses into each
        /// of its LocationChildren in enumeration order. Example: a top location with one middle
        /// child holding two base children adds only those two base locations, never the top or
        /// middle one.
        /// </summary>
        public void LeafNodeSearch(List<LocationDO> leafNodes, LocationDO location)
        {
            if (location.LocationType.IsBase)
            {
                leafNodes.Add(location);
                return;
            }

            foreach (var l in location.LocationChildren)
            {
                LeafNodeSearch(leafNodes, l);
            }
        }

        /// <summary>
        /// Builds the filter devices in memory with only IDs set (the first also gets a Name). The
        /// single variable is reassigned to a new DeviceDO before each Add, so the list holds three
        /// separate objects.
        /// </summary>
        public static void TestByMultiDevices()
        {
            List<BaseDO> devices = new List<BaseDO>();
            BaseDO device = new DeviceDO();
            device.ID = 3;
            device.Name = "kkkkk";
            // The ID and Name are concatenated with no separator, so this prints e.g. "3kkkkk".
            Console.WriteLine (device.ID + device.Name);
            devices.Add(device);
            device = new DeviceDO();
            device.ID = 4;
            devices.Add(device);
            device = new DeviceDO();
            device.ID = 5;
            devices.Add(device);
            var request = new DataRequest<TestRecordDO>();
            request.SelectedType = new TestRecordDO();
            request.AddFilterValues(devices);
            PrintFilters(devices);
            var trList = DataAccessor.GetInstance().Search<TestRecordDO>(request);
            foreach (var tr in trList)
            {
                Console.WriteLine(tr.ToString ());
            }
            
        }

        /// <summary>
        /// Prints each filter's ID directly followed by its Name. A null Name concatenates as an
        /// empty string, so unnamed devices print the ID alone.
        /// </summary>
        private static void PrintFilters(List<BaseDO> filters)
        {
            foreach (var device in filters)
            {
                Console.WriteLine(device.ID + device.Name);
            }
        }
              
        private static void TestByPatients (List<BaseDO> patients)
        {
            PatientDO p=new PatientDO();
            var request = new DataRequest<TestRecordDO>();
            request.SelectedType = new TestRecordDO();
            request.AddFilterValues(patients); 
            var trList = DataAccessor.GetInstance().Search<TestRecordDO>(request);
            foreach (var tr in trList)
            {
                Console.WriteLine (tr.ToString ());
            }
        }

        /// <summary>
        /// Narrows the search by the request's StartDate/EndDate pair alone, with no filter lists
        /// added.
        /// </summary>
        public static void TestSearchByCreateDate()
        {
            var request = new DataRequest<TestRecordDO>();
            request.SelectedType = new TestRecordDO();
            request.StartDate = new DateTime(2010,4,1);
            request.EndDate =new DateTime(2010,12,1);
            var trList = DataAccessor.GetInstance().Search<TestRecordDO>(request);
            foreach (var tr in trList)
            {
                Console.WriteLine(tr.ToString());
            }
        }

         public static void TestRecordSearchByMiddleLevelLoc()
         {
         }

         public static void TestRecordSearchByTopleLevelLoc()
         {
         }
         public static void TestRecordSearchByLeafLevelLoc()
         {
         }

         /// <summary>
         /// Builds one request from up to two filter lists. A list is added only when it is
         /// non-null and has items, so null and empty both mean no filter of that kind; f1 is added
         /// before f2.
         /// </summary>
         protected static void TestSearchParamerized(List<BaseDO> f1, List<BaseDO> f2)
         {
             var request = new DataRequest<TestRecordDO>();
             request.SelectedType = new TestRecordDO();
             if (f1 != null && f1.Count > 0)
                 request.AddFilterValues(f1);
             if (f2 != null && f2.Count > 0)
                 request.AddFilterValues(f2);
             var trList = DataAccessor.GetInstance().Search<TestRecordDO>(request);
             foreach (var tr in trList)
             {
                 Console.WriteLine(tr.ToString());
             }

         }
   }
}
