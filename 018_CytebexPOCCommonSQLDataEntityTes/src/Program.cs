/*
 * Runs one chosen data-access test against the database as a console program. Main first calls
 * _IsDBReady, which does not return until a query succeeds, and then dispatches on a fixed test
 * index to one test routine. The routines defined here load entities through
 * DataAccessor.GetInstance() or a new DataAccessor, using MergeOption.OverwriteChanges, and print
 * what they read. New objects are marked with SetState(DOState.Created) before they are passed to
 * SaveChanges.
 */
using System;
using System.Data.Objects;
using System.Reflection;
using System.Linq;
using Cytebex.POC.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataAccess;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    class Program
    {

        static void Main(string[] args)
        {
            // CodeBase is a file URI, so UriBuilder is used to take its path, and
            // UnescapeDataString turns escapes such as %20 back into spaces; the result is the
            // assembly's own file path, not a folder.
            string path = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(path);
            string directoryName = Uri.UnescapeDataString(uri.Path);

            DateTime start = DateTime.Now;
            // Blocks before any test runs, so the selected test never starts against a database
            // that cannot yet answer a query.
            _IsDBReady();
            
            // Only the case matching this value runs; with 210, Main runs the date-format test and
            // nothing else, and a value with no case label runs no test at all.
            int testIndex = 210;
            switch (testIndex)
            {
                case 0:
                    TestConnection();
                    break;

                case 1:
                    TestRecordTest.TestRecord();
                    break;
                case 2:
                    TestRecordTest.TestRecordDeep();
                    break;
                case 3:
                    BaseDAOTest.TestLoadRecords();
                    break;
                case 4:
                    BaseDAOTest.TestLoadRecordItems();
                    break;
                case 5:
                    UnmappedObjectTest.TestUnmappedDOCreateTest();
                    break;
                case 6:
                    RecordTest.UpdatePatient();
                    break;
                case 8:
                    RecordTest.TestDeleteRecord();
                    break;
                case 10:
                    PatientTest.TestLoad();
                    break;
                case 11:
                    PatientTest.TestFind(20);
                    break;
                case 12:
                    PatientTest.TestCreate();
                    break;
                case 14:
                    PatientTest.TestUpdateAddADT();
                    break;
                case 15:
                    PatientTest.TestUpdateProfile();
                    break;

                case 16:
                    TestQueryByLamda();
                    break;

                case 17:
                    TestLoadQuery();
                    break;
                case 18:
                    TestQueryByConditionalQuery();
                    break;
                case 20:
                    TestCreateRrecord.CreatePatientRecord();
                    break;
                case 22:
                    NativeTest.TestDeviceModel();
                    break;
                case 30:
                    SearchTest.TestSearchByPatient();
                    break;
                case 31:
                    SearchTest.TestSearchByCreateDate();
                    break;
                case 32:
                    OtherDOTest.TestUserSearch();
                    break;
                case 33:
                    AnalyteTest.TestRead();
                    break;    
                case 34:
                    SearchTest.TestByMultiDevices();
                    break;
                case 35:
                    SearchTest.TestByMultiProxyDevices();
                    break;
                case 36:
                    SearchTest.TestSearchByOperator();
                    break;
                case 37:
                    SearchTest.TestSearchByLocation();
                    break;
                case 38:
                    ExceptionTest.CreateNotNullException();
                    break;  
                case 39:
                    OperatorMgrTest.TestOperatorNoteCreate();
                    break; 
                case 40:
                    DeviceReadTest.ReadAll();
                    break;
                case 41:
                    DeviceWriteTest.Create(10);
                    break;
                case 42:
                    DeviceWriteTest.TestReassignLocation();
                    break;
                case 43:
                    DeviceWriteTest.DeleteTest(4);
                    break;
                case 51:
                    NativeTest.TestRecordItem();
                    break;
                case 52:
                    NativeTest.TestUpdatePatient();
                    break;
                case 53:
                    NativeTest.TestPatientTextSearch();
                    break;
                case 60: 
                    LocationTest.TestSearchLeafNode();
                    break;
                case 70:
                    GenericMehtodForCRUD.RunSaveTest();
                    break;
                case 71:
                    GenericMehtodForCRUD.RunDeleteTest();
                    break;
                case 72:
                    OtherDOTest.TestCatridge();
                    break;
                case 73:
                    CreateConfigTest.CreateNewOrUpdateConfigValue();
                    break;
                case 74:
                    RecordTest.DBAccessPerformanceTest(1);
                    break;
                case 75:
                    RecordTest.TestADOvsEntityQuery(1);
                    break;

                case 76:
                    RecordTest.TestRecordStaging();
                    break;
                case 77:
                    RecordTest.TestRecordStagingEntity();
                    break;

                case 80:
                    TestQueryAction.TestObjectNode();
                    break;

                case 81:
                    TestQueryAction.TestInclude2();
                    break;

                case 82:
                    TestQueryAction.TestLoad();
                    break;

                case 83:
                    RecordTest.ReadRecord(1);
                    break;

                case 84:
                    DataAccessor _DA = new DataAccessor();
                    // First() on the query throws InvalidOperationException when the table has no
                    // rows, so this case needs at least one QC file definition stored.
                    QCFileDefDO qcFileDef =  _DA.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).First();
                    Console.WriteLine("testtype name: " + qcFileDef.TestType.Name);
                    break;

                case 85:
                    AppliedAnalyteRangeLimitGen.ProcessAppliedAnalyteRangeLimit4TestItem();
                    break;

                case 90:
                    RCMProfileTest.TestInsert();
                    break;

                case 200:
                    Test();
                    break;

                case 201:
                    TypeConvertor.TestConvertor();
                    break;

                case 202:
                    TestSharedDAO();
                    break;
                case 203:
                    TestTotalCount();
                    break;

                case 204:
                    ConcurrencyTest t = new ConcurrencyTest();
                    t.TestContect();
                    break;

                case 205:
                    TestSetAnalyteEncodingType();
                    break;
                case 206:
                    ConnectionPoolTest.TestNoExplicConnClosing();
                    break;
                case 207:
                    ConnectionPoolTest.TestUsingDisposalContext();
                    break;
                case 208:
                    ConnectionPoolTest.TestDataAccessorNoDisposal();
                    break;
                case 209:
                    ConnectionPoolTest.TestDataAccessorWithDisposal();
                    break;
                case 210:
                    DateTimeformatTest.TestDateFormat();
                    break;


                case 10111:
                    PatientTest.TestADTAddress();
                    break;


                case 321:
                    OtherDOTest.TestSortRecordItem();
                    break; 
                case 322:
                    OtherDOTest.TestDataDownload();
                    break;
                case 391:
                    var spsyncInfo = new SPSynchInfoDO()
                        {
                            DataType = "qc",
                            UpdateTime = DateTime.Now
                        };

                    // The object is marked Created before SaveChanges, which is the same order
                    // CreateRecord in QualityCheckRecordSource uses for its new records.
                    spsyncInfo.SetState(DOState.Created);

                    DataAccessor.GetInstance().SaveChanges(spsyncInfo);
                    break;

            }
        }





        /// <summary>
        /// Counts failed records whose ID is above 100000; Count() is applied to the query, so the
        /// count is computed from that query rather than by loading every record first.
        /// </summary>
        private static void TestTotalCount()
        {
            int count = 0;

            var records = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges);
            // Failed is nullable, so comparing with (bool?)true matches only true; a record with
            // Failed null or false is not counted, and neither is a failed record with ID 100000
            // or lower.
            count = records.Where(c => c.Failed == (bool?)true && c.ID > 100000).Count();
            Console.WriteLine("count:   " + count.ToString());
        }


        /// <summary>
        /// Prints the local time zone's description and standard name, then the current local time
        /// converted to UTC.
        /// </summary>
        public static void Test()
        {
            Console.WriteLine(TimeZone.CurrentTimeZone.ToString());
            DateTime dt = DateTime.Now;

            Console.WriteLine(string.Format("timezone name: {0}", TimeZone.CurrentTimeZone.StandardName));
            // ToShortDateString drops the time of day, so only the UTC date is printed; near
            // midnight this date can differ from the local date.
            Console.WriteLine(string.Format("UTC: {0}", TimeZone.CurrentTimeZone.ToUniversalTime(dt).ToShortDateString()));
        }

        /// <summary>
        /// Finds the first connectivity setting whose connectivity ISType equals the name of
        /// ConnectivityISType.LIS, and returns quietly when there is none.
        /// </summary>
        private static void TestSetAnalyteEncodingType()
        {
            DataAccessor da = new DataAccessor();
            var connectivities = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges)
                .FirstOrDefault(c => c.Connectivity.ISType == ConnectivityISType.LIS.ToString());
            if (connectivities == null)
                return;
            // Enum.Parse matches CodingType against the AnalyteEncodingType member names and
            // throws ArgumentException when the stored text matches none of them.
            AnalyteEncodingType encodingType = (AnalyteEncodingType)Enum.Parse(typeof(AnalyteEncodingType),
                                                                               connectivities.Connectivity.CodingType);
            
        }

        /// <summary>
        /// Goes straight to EntityContext rather than DataAccessor, then enumerates the Operators
        /// set and prints each non-null item.
        /// </summary>
        public static void TestConnection()
        {
            EntityContext em = new EntityContext();
            var ops = em.Operators;
            foreach (var item in ops)
            {
                if (item != null)
                    Console.WriteLine(item.ToString());
            }


            
        }

        public static void TestSharedDAO()
        {
            SharedDAO sDAO = new SharedDAO();
            String testS = sDAO.GetType().ToString();
        }

        /// <summary>
        /// Calls GetSoftwareUpdates on a new DiagnosticInfo before the software update query is
        /// enumerated, then prints the ID of each SoftwareUpdateDO it reads.
        /// </summary>
        public static void TestLoadQuery()
        {
            var lst = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges);

            Cytebex.POC.Common.DBInfo.DiagnosticInfo info = new Cytebex.POC.Common.DBInfo.DiagnosticInfo();
            info.GetSoftwareUpdates();
            var softList = DataAccessor.GetInstance().LoadQuery<SoftwareUpdateDO>(MergeOption.OverwriteChanges);
            foreach (SoftwareUpdateDO item in softList)
            {
                Console.WriteLine("id = {0}", item.ID);
            }
        }

        public static void TestQueryByLamda()
        {
            var ops = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
            foreach (var item in ops)
            {
                Console.WriteLine("Location name =%0" + item.Name);
            }
        }

        /// <summary>
        /// ops2 starts as the same query as ops; Process receives it and its result replaces ops2,
        /// so the loop below enumerates whatever query Process returns.
        /// </summary>
        public static void TestQueryByConditionalQuery()
        {
            var ops = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
            //create condition1
            var ops2 = ops;
            // The collection initializer adds one pair: a selector for the parent location's ID
            // and the value 1 to go with it.
            ConditionalQuery<LocationDO> query1 = new ConditionalQuery<LocationDO>
                    {
                        { q => q.LocationParent.ID, 1 }
                    };

            ops2 = query1.Process(ops2);

            foreach (var item in ops2)
            {
                Console.WriteLine("Location name =%0" + item.Name);
            }
        }

        /// <summary>
        /// Retries until the database answers. Each attempt waits five seconds, opens a new
        /// DataAccessor and reads the first analyte. First() throws when the table is empty or the
        /// database cannot be reached, and the catch then calls this method again.
        /// </summary>
        private static void _IsDBReady()
        {
            try
            {
                System.Threading.Thread.Sleep(5000);

                DataAccessor da = new DataAccessor();
                var items = da.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges);
                var ops = items.First() as AnalyteDO;
                // Dispose is only reached when the read succeeds; an attempt that throws skips it
                // and goes straight to the catch block.
                da.Dispose();
            }
            catch (Exception e)
            {
                string msg = e.Message;
                _IsDBReady();
            }
        }


    }
}
