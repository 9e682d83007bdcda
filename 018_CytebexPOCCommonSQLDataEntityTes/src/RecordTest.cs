/*
 * Console test routines that exercise the DataAccessor data layer against test records, patients,
 * flags and staging rows, mostly timing each run with a Stopwatch. Each routine either takes the
 * shared accessor from DataAccessor.GetInstance() or creates and disposes its own. They follow the
 * same pattern: LoadQuery or Load to read entities, change fields, mark each entity with SetState,
 * then pass one entity or a list of BaseDO to SaveChanges. The staging tests use _ReadXMLFile to
 * get one XML payload that they write repeatedly. Read-back steps open a fresh accessor after the
 * save.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataAccess;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class RecordTest
    {
        public static void ReadRecord(int count)
        {
            Stopwatch sw = Stopwatch.StartNew();
            TestRecordDO r = new TestRecordDO();
            DataAccessor da = DataAccessor.GetInstance();
            var q = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges);

            // Enumerates the whole query and prints the count of each record's TestItems
            // collection before the printing loop runs over the same query again.
            foreach (var rd in q)
            {
                Console.WriteLine(rd.TestItems.Count);
            }

            int cnt_tmp = 0;
            foreach (BaseDO p in q)
            {
                r = (TestRecordDO)p;
                Console.WriteLine(r.ToString());
                // Post-increment compares the old value, so with count = 3 the checks see 0, 1, 2,
                // 3 and 4, and the loop breaks only after printing the fifth record; count + 2
                // records are printed when enough exist.
                if (cnt_tmp++ > count)
                {
                    break;
                }
            }

            // The elapsed time covers both passes over the query.
            string sElapse = string.Format("RecordReadCount={0} in ms={1}", count, sw.ElapsedMilliseconds);
        }

        public static void DBAccessPerformanceTest(int method)
        {
            int times = 100;
            // Method 1 opens, saves and disposes one accessor per record. Method 2 loads and saves
            // all records in one batch on one accessor. Any other value does the same batch work
            // but starts timing after the load.
            if (method == 1)
            {
                Stopwatch sw = Stopwatch.StartNew();
                for (int i = 1; i <= times; i++)
                {
                    DataAccessor da = new DataAccessor();
                    // The lambda captures the loop variable i, but First() runs the query at once,
                    // so each pass filters on the current i. First() throws if no record has that
                    // ID.
                    var q = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID == i).First();

                    q.RecordKey = i.ToString();
                    // Setting the state to Modified before SaveChanges is what marks the new
                    // RecordKey for saving.
                    q.SetState(DOState.Modified, true);
                    da.SaveChanges(q);
                    da.Dispose();
                }
                sw.Stop();
                Console.WriteLine("ms = {0}", sw.ElapsedMilliseconds);
            }
            else if (method == 2)
            {
                Stopwatch sw = Stopwatch.StartNew();
                DataAccessor da = new DataAccessor();
                // IDs below 101 are all loaded into memory before any change, so the loop below
                // issues no further reads.
                var q = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID < 101).ToList();
                List<BaseDO> tmpModifyUpdates = new List<BaseDO>();

                Int32 j = 100;
                foreach (var c in q)
                {
                    // Keys are numbered from 100 upward in load order. For example, the third
                    // record loaded gets "102".
                    c.RecordKey = j++.ToString();
                    c.SetState(DOState.Modified, true);
                    tmpModifyUpdates.Add(c);
                }
                // A single SaveChanges call receives every modified record.
                da.SaveChanges(tmpModifyUpdates);
                da.Dispose();
                sw.Stop();
                Console.WriteLine("ms = {0}", sw.ElapsedMilliseconds);
            }
            else
            {
                DataAccessor da = new DataAccessor();
                var q = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID < 101).ToList();
                // Starting the stopwatch after ToList leaves the load out of the reported time, so
                // only the edits and the batch save are measured.
                Stopwatch sw = Stopwatch.StartNew();
                List<BaseDO> tmpModifyUpdates = new List<BaseDO>();
                Int32 j = 100;
                foreach (var c in q)
                {
                    c.RecordKey = j++.ToString();
                    c.SetState(DOState.Modified, true);
                    tmpModifyUpdates.Add(c);
                }
                da.SaveChanges(tmpModifyUpdates);
                da.Dispose();
                sw.Stop();
                Console.WriteLine("ms = {0}", sw.ElapsedMilliseconds);
            }
        }

        public static void TestADOvsEntityQuery(int method)
        {
            // One accessor is shared by both searches in whichever branch runs.
            DataAccessor da = new DataAccessor();
            
            DateTime startDTT = new DateTime(2013, 4, 5);
            DateTime endDTT = new DateTime(2013, 4, 6);
            if (method == 1)
            {
                Stopwatch sw = Stopwatch.StartNew();
                // Method 1 goes through Search with a DataRequest carrying only a start and end
                // date. The other branch builds an equivalent result by hand from LoadQuery.
                DataRequest<DM.Framework.TestRecordDDO> dr = new DataRequest<DM.Framework.TestRecordDDO>();                
                dr.StartDate = startDTT;
                dr.EndDate = endDTT;

                List<DM.Framework.TestRecordDDO> result2 = da.Search<DM.Framework.TestRecordDDO>(dr);
                sw.Stop();
                Console.WriteLine("1st time row with content returned = {0} with ms={1}",
                    result2.Count,
                    sw.ElapsedMilliseconds);

                sw = Stopwatch.StartNew();
                startDTT = new DateTime(2013, 4, 8);
                endDTT = new DateTime(2013, 4, 10);
                // The same request object is reused with a new window, so only the dates differ
                // between the two timed searches.
                dr.StartDate = startDTT;
                dr.EndDate = endDTT;

                result2 = da.Search<DM.Framework.TestRecordDDO>(dr);
                sw.Stop();
                Console.WriteLine("2nd time after cache row with content returned = {0} with ms={1}",
                    result2.Count,
                    sw.ElapsedMilliseconds);
                
            }
            else
            {
                
                Stopwatch sw = Stopwatch.StartNew();
                startDTT = new DateTime(2013, 4, 3);
                endDTT = new DateTime(2013, 4, 5);

                // Keeps records that did not fail, have test type key 1, and whose measure end
                // time lies within the window, including both ends.
                var q = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.Failed == false && c.TestTypePKID == 1 &&
                    c.MeasureEndTime >= startDTT && c.MeasureEndTime <= endDTT).ToList();
                List<DM.Framework.TestRecordDDO> result = new List<DM.Framework.TestRecordDDO>();
                
                foreach (var q1 in q)
                {
                   DM.Framework.TestRecordDDO recordDDO = new DM.Framework.TestRecordDDO();
                    recordDDO.ID = q1.ID;                
                    recordDDO.PatientID = q1.PatientID;
                    // Each loaded entity is copied into a flat TestRecordDDO, reading through the
                    // Device, DeviceModel and Operator navigations.
                    recordDDO.PatientName = q1.PatientFullName;
                    recordDDO.PatientGender = q1.PatientGender;
                    recordDDO.PatientDOB = q1.PatientDOB;
                    recordDDO.SerialID = q1.Device.SerialID;
                    recordDDO.DeviceModelName = q1.Device.DeviceModel.Name;
                    // A record with no cartridge lot gets the literal "None" rather than null.
                    recordDDO.CartridgeLotNum = q1.CartridgeLot == null ? "None" : q1.CartridgeLot.LotNum;
                    recordDDO.OperatorID = q1.Operator.Code;
                    // First and last names are joined with no separator. For example, "Ann" and
                    // "Lee" give "AnnLee".
                    recordDDO.OperatorName = q1.Operator.FirstName + q1.Operator.LastName;
                    result.Add(recordDDO);
                }
                sw.Stop();
                Console.WriteLine("first time row with content returned = {0} with ms={1}",
                    result.Count,
                    sw.ElapsedMilliseconds);

                startDTT = new DateTime(2013, 4, 8);
                endDTT = new DateTime(2013, 4, 10);
                sw = Stopwatch.StartNew();
                
                var q10 = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges);
                {
                    // The closure reads startDTT and endDTT, which were reassigned above before
                    // ToList runs the query, so the second window is used.
                    var q1 = q10.Where(c => c.Failed == false && c.TestTypePKID == 1 &&
                    c.MeasureEndTime >= startDTT && c.MeasureEndTime <= endDTT).ToList();

                    result = new List<DM.Framework.TestRecordDDO>();
                    foreach (var q2 in q1)
                    {
                        DM.Framework.TestRecordDDO recordDDO = new DM.Framework.TestRecordDDO();
                        recordDDO.ID = q2.ID;
                        recordDDO.PatientID = q2.PatientID;
                        recordDDO.PatientName = q2.PatientFullName;
                        recordDDO.PatientGender = q2.PatientGender;
                        recordDDO.PatientDOB = q2.PatientDOB;
                        recordDDO.SerialID = q2.Device.SerialID;
                        recordDDO.DeviceModelName = q2.Device.DeviceModel.Name;
                        recordDDO.CartridgeLotNum = q2.CartridgeLot == null ? "None" : q2.CartridgeLot.LotNum;
                        recordDDO.OperatorID = q2.Operator.Code;
                        recordDDO.OperatorName = q2.Operator.FirstName + q2.Operator.LastName;
                        result.Add(recordDDO);
                    }
                }
                sw.Stop();
                Console.WriteLine("first time row with content returned = {0} with ms={1}",
                    result.Count,
                    sw.ElapsedMilliseconds);
            }
        }

        public static void TestDeleteRecord()
        {
            var q = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges);
            // First() throws if no record with ID 99 exists.
            var r = q.Where(c => c.ID == 99).First();
            Console.WriteLine(r.ID);
            r.SetState(DOState.Deleted);
            // The Deleted state set above is what makes this save remove the record.
            DataAccessor.GetInstance().SaveChanges(r);
        }

        public static void CreateItemFlag()
        {
            // Find receives a new empty instance of the type and the key value, here 7 for the
            // flag and 22 for the test item.
            FlagDO fg = DataAccessor.GetInstance().Find<FlagDO>(new FlagDO(), 7);
            TestItemDO item = DataAccessor.GetInstance().Find<TestItemDO>(new TestItemDO(), 22);
            
            var tif = new TestItemFlagDO();
            tif.TestItem = item;
            tif.Flag = fg;
            // Added marks the new link row to be inserted when saved.
            tif.SetState(DOState.Added, true);

            DataAccessor.GetInstance().SaveChanges(tif);
        }

        public static void CreateItemFlag2()
        {
            var q1 = DataAccessor.GetInstance().LoadQuery<FlagDO>(MergeOption.OverwriteChanges);
            var q2 = DataAccessor.GetInstance().LoadQuery<TestItemDO>(MergeOption.OverwriteChanges);

            List<BaseDO> tmp = new List<BaseDO>();
            // Each test item gets its own new link to flag 7, and each link is saved as soon as it
            // is built.
            foreach (var c in q2)
            {
                TestItemFlagDO tif = new TestItemFlagDO();
                tif.TestItem = c;
                // q1 is a deferred query, so the flag lookup runs again on every pass of the loop.
                FlagDO fg  = q1.Where(i => i.ID == 7).First();
                tif.Flag =fg;
                tif.SetState(DOState.Added, true);
                tmp.Add(tif);
                DataAccessor.GetInstance().SaveChanges(tif);
            }
        }
        
        public static void CreateRecord()
        {

        }

        public static void UpdatePatient()
        {
            // Load returns full lists, so all records and all patients are read and then filtered
            // in memory. Either First() throws if its list is empty.
            List<TestRecordDO> records = DataAccessor.GetInstance().Load<TestRecordDO>(new TestRecordDO());
            TestRecordDO record = records.First();
            List<PatientDO> patients = DataAccessor.GetInstance().Load<PatientDO>(new PatientDO());
            PatientDO patient = patients.Where(c => c.ID == 1).First();
            // The first record loaded is pointed at patient 1, then marked Modified so SaveChanges
            // writes the change.
            record.Patient = patient;
            record.SetState(DOState.Modified, true);
            DataAccessor.GetInstance().SaveChanges(record);
        }
        public static void TestRecordStaging()
        {
            DataAccessor da = new DataAccessor();
            List<BaseDO> tmpModifyUpdates = new List<BaseDO>();

            string xmlfile = _ReadXMLFile();
            Stopwatch sw = Stopwatch.StartNew();
            DateTime tn = DateTime.Now;
            Int32 recordnc = 100;
            // 100 new staging rows are built, each holding the same XML text, and none is saved
            // until the batch call after the loop.
            for (Int32 i = 0; i < recordnc; i++)
            {
                TestRecordStagingDO r1 = new TestRecordStagingDO();
                r1.ResultData = xmlfile;
                tmpModifyUpdates.Add(r1);                
            }
            da.SaveChanges(tmpModifyUpdates);
            // Integer division truncates to whole seconds. For example, 2999 ms prints as "2".
            string sdiff = (sw.ElapsedMilliseconds / 1000).ToString();
            Console.WriteLine("Duration in saving {0}: {1} seconds", recordnc, sdiff);

            da.Dispose();
            
            // A new accessor does the read-back instead of the one that just saved.
            da = new DataAccessor();            
            // The read loads every staging row in the table, so the count includes rows from
            // earlier runs as well as the 100 just written.
            List<TestRecordStagingDO> records = da.LoadQuery<TestRecordStagingDO>(MergeOption.OverwriteChanges).ToList();            
            Console.WriteLine("total count read from db={0}", records.Count);            
            da.Dispose();
            

        }
        public static void TestRecordStagingEntity()
        {
            DataAccessor da = new DataAccessor();
            List<BaseDO> tmpModifyUpdates = new List<BaseDO>();

            string xmlfile = _ReadXMLFile();
            Stopwatch sw = Stopwatch.StartNew();
            DateTime tn = DateTime.Now;
            Int32 recordnc = 500;
            for (Int32 i = 0; i < recordnc; i++)
            {
                TestRecordStagingDO r1 = new TestRecordStagingDO();
                r1.ResultData = xmlfile;
                // Here each of the 500 rows goes through its own SaveChanges call, unlike the
                // single batch in TestRecordStaging.
                da.SaveChanges(r1);
            }
            string sdiff = (sw.ElapsedMilliseconds / 1000).ToString();
            Console.WriteLine("Duration in saving {0}: {1} seconds", recordnc, sdiff);
            da.Dispose();
            da = new DataAccessor();
            // The timer restarts so that only the read-back is measured.
            sw = Stopwatch.StartNew();

            List<TestRecordStagingDO> records = da.LoadQuery<TestRecordStagingDO>(MergeOption.OverwriteChanges).ToList();
            foreach (TestRecordStagingDO c in records)
            {
                // Reading ResultData from every row keeps access to the payload inside the timed
                // read.
                string tmp = c.ResultData;
            }
            Console.WriteLine("total count read from db={0}, duration ={1}", records.Count, sw.ElapsedMilliseconds / 1000);
            da.Dispose();
        }
        private static string _ReadXMLFile()
        {
            string templatePath = "C:\\Workspace\\DM\\dev\\Frontend\\Projects\\DM.DragonflyConnectivityClientApp\\Templates\\OBS.R01.2.xml";
            // ReadAllText throws if the file at this fixed absolute path is missing or unreadable,
            // which stops either staging test before any save.
            string result = System.IO.File.ReadAllText(templatePath);
            return result;
        }
    }
}
