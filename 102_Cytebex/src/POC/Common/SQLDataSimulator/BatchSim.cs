using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.iStatDEConnectivity;
using Convert = System.Convert;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.QCTestResultsManagement;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    class BatchSim
    {
        //A Device (i-STAT) clubbed with a panel (Can have more than 1 panel) constitutes a Station
        private static Dictionary<string, List<string>> deviceToPanelMapping = new Dictionary<string, List<string>>()
        {
            {"IVIS-Hem", new List<string>() {"CBC"}}
        };

        private static Dictionary<string, int> _config = new Dictionary<string, int>();

        private static DateTime _dateTimeStart = DateTime.MinValue;
        private static DateTime _dateTimeEnd = DateTime.MinValue;
        private static DateTime _dtBirthDateStartRange = DateTime.MinValue;
        private static DateTime _dtBirthDateEndRange = DateTime.MinValue;
        private static DateTime _dtADTAdmissionDateStartRange = DateTime.MinValue;
        private static DateTime _dtADTAdmissionDateEndRange = DateTime.MinValue;
        private static DateTime _dtADTDischargeDateStartRange = DateTime.MinValue;
        private static DateTime _dtADTDischargeDateEndRange = DateTime.MinValue;

        public static void ReDistributeEvenlyTestTimes(DateTime startDateTime, DateTime endTime)
        {
            ConnMgr connMgr = new ConnMgr();
            SqlConnection sqlConnection = connMgr.GetConnection();

            // Open the connection
            sqlConnection.Open();

            SqlCommand sqlCommand = new SqlCommand("dbo.UpdateTestTimeForTestRecords", sqlConnection);

            // A timeout of 0 lets the stored procedure run as long as it needs over large tables.
            sqlCommand.CommandTimeout = 0; //Set to 0 for infinite wait.

            // This time, the command holds a stored procedure instead
            // of a literal SQL command
            sqlCommand.CommandType = CommandType.StoredProcedure;

            // Add parameters to the command's Parameters collection
            sqlCommand.Parameters.Add
                        (new SqlParameter("@StartDateTime", startDateTime));
            // The dates are passed as typed values, so the machine's locale does not affect how
            // the stored procedure receives them.
            sqlCommand.Parameters.Add(new SqlParameter("@EndDateTime", endTime));

            // Run the command
            sqlCommand.ExecuteNonQuery();

            // all done
            sqlConnection.Close();
        }

        public static void ReDistributeEvenlyTestTimes()
        {
            ConnMgr connMgr = new ConnMgr();
            SqlConnection sqlConnection = connMgr.GetConnection();

            // Open the connection
            sqlConnection.Open();

            DateTime startTime = DateTime.MinValue;

            DateTime endTime = DateTime.MinValue;

            // Both bounds come from one aggregate row: the earliest and latest measureEndTime
            // currently in the table.
            SqlCommand cmd = new SqlCommand("select cast(min(measureEndTime) as DateTime) , cast(max(measureEndTime) as Datetime) from ivisdm.dbo.apoctestrecord ", sqlConnection);

            cmd.CommandTimeout = 0; //Set to 0 for infinite wait.

            // CloseConnection closes the connection when the reader is closed. The overload called
            // below opens its own connection.
            SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            if (rdr.HasRows)
            {
                while (rdr.Read())
                {
                    if (rdr.IsDBNull(0) || rdr.IsDBNull(1))
                    {
                        //Nothing found and hence nothing to update.
                        rdr.Close();
                        return;
                    }
                    startTime = Convert.ToDateTime(rdr[0]);
                    endTime = Convert.ToDateTime(rdr[1]);
                }
            }
            else
            {
                //Nothing found and hence nothing to update.
                return;
            }

            // Redistributes over the span the data already covers, so the overall range of test
            // times stays the same.
            ReDistributeEvenlyTestTimes(startTime, endTime);
        }

        public static void ReDistributeEvenlyTestTimesFromConfig()
        {
            // Uses the range loaded from the settings file. If a date failed to parse, MinValue is
            // passed.
            ReDistributeEvenlyTestTimes(_dateTimeStart, _dateTimeEnd);
        }

        public static void ReDistributeEvenlyAuditTrailCreationTimesFromConfig()
        {
            ConnMgr connMgr = new ConnMgr();
            SqlConnection sqlConnection = connMgr.GetConnection();

            // Open the connection
            sqlConnection.Open();

            SqlCommand sqlCommand = new SqlCommand("dbo.UpdateCreateTimeForAuditTrailRecords", sqlConnection);

            sqlCommand.CommandTimeout = 0; //Set to 0 for infinite wait.

            // This time, the command holds a stored procedure instead
            // of a literal SQL command
            sqlCommand.CommandType = CommandType.StoredProcedure;

            // Add parameters to the command's Parameters collection
            sqlCommand.Parameters.Add
                        (new SqlParameter("@StartDateTime", _dateTimeStart));
            // This uses the same configured range as the test records, so audit creation times
            // fall in the same window.
            sqlCommand.Parameters.Add(new SqlParameter("@EndDateTime", _dateTimeEnd));

            // Run the command
            sqlCommand.ExecuteNonQuery();

            // all done
            sqlConnection.Close();
        }

        /// <summary>
        /// This must run before PrepareSimulationData, CreateSimulationData and the FromSeed
        /// methods. They index _config directly and throw KeyNotFoundException for any count key
        /// the file did not supply.
        /// </summary>
        public static void LoadBatchConfigurationSettings()
        {
            string file = Constants.BATCH_SCRIPT_DIR_PATH + Path.DirectorySeparatorChar + "batchSimulatorConfig.txt";
            List<string> lines = Utility.ReadFile(file);

            foreach(string line in lines)
            {
                // Every line must contain '='. A line without one, including a blank line, has no
                // pair[1] and throws.
                string[] pair = line.Split('=');

                // The key is upper-cased but not trimmed, so a space before '=' makes it match
                // none of the names below.
                string key = pair[0].ToUpper();

                string value = pair[1].Trim();

                if (String.Compare(key, "TEST_RECORD_DATE_RANGE_START") == 0)
                {
                    // If the value does not parse, TryParse sets the field to DateTime.MinValue. A
                    // bad date therefore silently becomes MinValue rather than keeping an earlier
                    // value.
                    DateTime.TryParse(value, out _dateTimeStart);
                    continue;
                }

                if (String.Compare(key, "TEST_RECORD_DATE_RANGE_END") == 0)
                {
                    DateTime.TryParse(value, out _dateTimeEnd);
                    continue;
                }

                if (String.Compare(key, "PATIENT_BIRTH_DATE_RANGE_START") == 0)
                {
                    DateTime.TryParse(value, out _dtBirthDateStartRange);
                    continue;
                }

                if (String.Compare(key, "PATIENT_BIRTH_DATE_RANGE_END") == 0)
                {
                    DateTime.TryParse(value, out _dtBirthDateEndRange);
                    continue;
                }

                if (String.Compare(key, "PATIENT_ADT_ADMISSION_DATE_RANGE_START") == 0)
                {
                    DateTime.TryParse(value, out _dtADTAdmissionDateStartRange);
                    continue;
                }

                if (String.Compare(key, "PATIENT_ADT_ADMISSION_DATE_RANGE_END") == 0)
                {
                    DateTime.TryParse(value, out _dtADTAdmissionDateEndRange);
                    continue;
                }

                if (String.Compare(key, "PATIENT_ADT_DISCHARGE_DATE_RANGE_START") == 0)
                {
                    DateTime.TryParse(value, out _dtADTDischargeDateStartRange);
                    continue;
                }

                if (String.Compare(key, "PATIENT_ADT_DISCHARGE_DATE_RANGE_END") == 0)
                {
                    DateTime.TryParse(value, out _dtADTDischargeDateEndRange);
                    continue;
                }

                // Any key that is not one of the date keys is treated as a count. A value that
                // does not parse as Int32 is stored as 0.
                int parameterCount = 0;
                Int32.TryParse(value, out parameterCount);

                // A key that appears more than once keeps its last value.
                if (_config.ContainsKey(key))
                {
                    _config[key] = parameterCount;
                }
                else
                {
                    _config.Add(key, parameterCount);
                }
            }
        }

        /// <summary>
        /// Prepares the simulation data. Devices, Locations, Operators, Physicians, Patients and ADTPatients. 
        /// For rare cases (with default configuration the number of patients need to be 300), Ensure that the 
        /// min value of the patient+ADTPatient count is 100+ . The patient birthdate for both male and female combined should be always less than 200
        /// as the same seed is used for both the gender. If under normal cases (with default configuration, the number of patients need to be 150), 
        /// the min value on the patient+ADTPatient count is 50.
        /// 
        /// As of now this is for testing and not for patient count of 1500 (verified w/ the devs)
        /// 
        /// </summary>
        public static void PrepareSimulationData()
        {
            LocationSim locationSim = new LocationSim();

            //*****************
            //Create Device
            //*****************
            DeviceSim.CreateDevice(_config["NUM_OF_ISTAT_DEVICES"], _config["NUM_OF_BD_DEVICES"]);

            //*****************
            //Create Locations
            //*****************
            locationSim.Create(_config["NUM_OF_LOCATIONS"]);

            ////*****************
            ////Create Operators
            ////*****************

            int maleRecordsCount = _config["NUM_OF_MALE_OPERATORS_ROLE_TYPE_USER"] +
                                   _config["NUM_OF_MALE_PHYSICIANS"] +
                                   _config["NUM_OF_MALE_ADT_PATIENTS"] +
                                   _config["NUM_OF_MALE_NON_ADT_PATIENTS"];

            int femaleRecordsCount = _config["NUM_OF_FEMALE_OPERATORS_ROLE_TYPE_USER"] +
                                     _config["NUM_OF_FEMALE_PHYSICIANS"] +
                                     _config["NUM_OF_FEMALE_ADT_PATIENTS"] +
                                     _config["NUM_OF_FEMALE_NON_ADT_PATIENTS"];

            //This would ensure the Init of Male and Female Randomizer Singletons.
            Randomizer.Instance.InitSeed(femaleRecordsCount, maleRecordsCount);

            MultiThreadProcessor.Execute(
               new CreateNewOperator(CreateNewOperator.OperatorSex.F, "USER") {Count = _config["NUM_OF_FEMALE_OPERATORS_ROLE_TYPE_USER"]},
               new CreateNewOperator(CreateNewOperator.OperatorSex.M, "USER") {Count = _config["NUM_OF_MALE_OPERATORS_ROLE_TYPE_USER"]},
               new CreateNewPhysician(CreateNewPhysician.PhysicianSex.F) {Count = _config["NUM_OF_FEMALE_PHYSICIANS"]},
               new CreateNewPhysician(CreateNewPhysician.PhysicianSex.M) {Count = _config["NUM_OF_MALE_PHYSICIANS"]}
            );

            ////*****************
            ////Create Patients
            ////*****************

            MultiThreadProcessor.Execute(
                new CreateNewPatient(CreateNewPatient.PatientSex.M, _dtBirthDateStartRange, _dtBirthDateEndRange) {Count = _config["NUM_OF_MALE_NON_ADT_PATIENTS"]},
                new CreateNewPatient(CreateNewPatient.PatientSex.F, _dtBirthDateStartRange, _dtBirthDateEndRange) {Count = _config["NUM_OF_FEMALE_NON_ADT_PATIENTS"]},

                new CreateNewADTPatient(CreateNewADTPatient.ADTPatientSex.M,
                                        _dtBirthDateStartRange, _dtBirthDateEndRange,
                                        _dtADTAdmissionDateStartRange, _dtADTAdmissionDateEndRange,
                                        _dtADTDischargeDateStartRange, _dtADTDischargeDateEndRange) {Count = _config["NUM_OF_MALE_ADT_PATIENTS"]},

                new CreateNewADTPatient(CreateNewADTPatient.ADTPatientSex.F,
                                        _dtBirthDateStartRange, _dtBirthDateEndRange,
                                        _dtADTAdmissionDateStartRange, _dtADTAdmissionDateEndRange,
                                        _dtADTDischargeDateStartRange, _dtADTDischargeDateEndRange) {Count = _config["NUM_OF_FEMALE_ADT_PATIENTS"]}
                   );
        }

        /// <summary>
        /// Creates the simulation data. Tests (both patient and non patient tests), repeat tests, qc and pcr tests.
        /// If there tends to be any datetime overflow or other overflow, ensure that the simulation of a single record takes a max of 15ms, has been set as 10ms since it has all the 50,000 records
        /// as of now all the records were executed in a single thread. In future if we need more no of records, it needs to be increased.
        /// as a general thumb rule, the simulation of a single record needs to have max of 10ms. It is not considering stations/patients etc.
        /// this is used for 10,000 records. 
        /// 
        /// multi threading in simulation also needs to be analyzed. 
        /// 
        /// procedure to clear the master data :
        /// select * from dbo.apoctestrecord
        /// delete from dbo.AssessmentRecord
        /// delete from dbo.apoctestrecord
        /// update CountGenerator set Count = 10000 where CountId = 'TestRecord'
        /// go
        /// </summary>
        public static void CreateSimulationData()
        {
            MultiThreadProcessor.Execute(
                new CreateSingleTestRecord(_dateTimeStart, _dateTimeEnd, false, true, deviceToPanelMapping) {Count = _config["NUM_OF_TEST_RECORDS_ADT"]},
                new CreateSingleTestRecord(_dateTimeStart, _dateTimeEnd, false, false, deviceToPanelMapping) {Count = _config["NUM_OF_TEST_RECORDS_NON_ADT"]},
                new CreateSingleTestRecord(_dateTimeStart, _dateTimeEnd, true, true, deviceToPanelMapping) {Count = _config["NUM_OF_FAILED_TEST_RECORDS_ADT"]},
                new CreateSingleTestRecord(_dateTimeStart, _dateTimeEnd, true, false, deviceToPanelMapping) {Count = _config["NUM_OF_FAILED_TEST_RECORDS_NON_ADT"]},

                new QCQCCSimCreateQCRecord() {Count = _config["NUM_OF_QCQCC_SIM_QCRECORDS"]},
                new QCSimCreateQCRecord(false) {Count = _config["NUM_OF_QC_RECORDS"]},
                new QCSimCreateQCRecord(true) { Count = _config["NUM_OF_QC_RECORDS_WITH_FLAG_STATUS_FAILED"] }

                );

            // Repeat tests, quality-check record tests and invalid patient ID records are run as a
            // second batch after the first batch of test and QC records.
            MultiThreadProcessor.Execute(
                new CreateRepeatPatientTest() { Count = _config["NUM_OF_REPEAT_PATIENT_TESTS"] },
                new CreateQualityCheckRecordPatientTest() { Count = _config["NUM_OF_QUALITY_CHECKRECORD_PATIENT_TESTS"] },
                new SimulateInvalidPatientIDRecord() { Count = _config["NUM_OF_INVALID_PATIENTID_RECORDS"] }

                );

            ////distribute evenly the test time
            ReDistributeEvenlyTestTimes(_dateTimeStart, _dateTimeEnd);
        }

        /// <summary>
        /// Creates the simulation data. Tests (both patient and non patient tests), repeat tests, qc and pcr tests.
        /// If there tends to be any datetime overflow or other overflow, ensure that the simulation of a single record takes a max of 15ms, has been set as 10ms since it has all the 50,000 records
        /// as of now all the records were executed in a single thread. In future if we need more no of records, it needs to be increased.
        /// as a general thumb rule, the simulation of a single record needs to have max of 10ms. It is not considering stations/patients etc.
        /// this is used for 10,000 records. 
        /// 
        /// multi threading in simulation also needs to be analyzed. 
        /// 
        /// procedure to clear the master data :
        /// select * from dbo.apoctestrecord
        /// delete from dbo.AssessmentRecord
        /// delete from dbo.apoctestrecord
        /// update CountGenerator set Count = 10000 where CountId = 'TestRecord'
        /// go
        /// </summary>
        public static void CreateSimulationDataFromSeed()
        {
            var totalTestCount = _config["NUM_OF_TEST_RECORDS_ADT"];
            var threadPerRound = _config["NUM_OF_SIM_THREADS_PER_ROUND"];
            var roundCount = _config["NUM_OF_SIM_ROUNDS"];

            // Values below 1 are forced to 1. This keeps the divisions below from dividing by
            // zero, including when the key parsed to 0.
            if (threadPerRound < 1) threadPerRound = 1;
            if (roundCount < 1) roundCount = 1;
            
            // Both divisions are integer divisions, so remainders are dropped. With 1000 records,
            // 3 rounds and 4 threads this gives 333 per round and 83 per thread, which produces 3
            // * 4 * 83 = 996 records in total.
            var testPerRound = (long)totalTestCount / roundCount;
            // If the configured record count is smaller than rounds times threads, this is 0 and
            // the tasks generate nothing.
            var testPerThread = testPerRound / threadPerRound;

            System.Console.WriteLine("#Records = {0} #Rounds = {1} #ThreadsPerRound = {2} #RecordsPerThread = {3}\n",
                totalTestCount, roundCount, threadPerRound, testPerThread);
            List<ISimulationTask> simulationTaskGroup = new List<ISimulationTask>();

            for(int roundCountName= 0; roundCountName<roundCount; roundCountName ++)
            {
               // One task per round. Count makes the task run threadPerRound times, and each run
               // generates testPerThread records.
               simulationTaskGroup.Add(new GenerateISTATTestRecordFromSeed(testPerThread) { Count = threadPerRound });
            }

            //Code should ariund 14-15 ms per transaction
            MultiThreadProcessor.Execute(simulationTaskGroup.ToArray());
        }

        public static void CreateAuditTrailRecordsFromSeed()
        {
            var totalTestCount = _config["NUM_OF_AUDIT_TRAIL_RECORDS_ADT"];
            var threadPerRound = _config["NUM_OF_SIM_THREADS_PER_ROUND"];
            var roundCount = _config["NUM_OF_SIM_ROUNDS"];

            // Forcing the values to at least 1 keeps the divisions below from dividing by zero.
            if (threadPerRound < 1) threadPerRound = 1;
            if (roundCount < 1) roundCount = 1;

            // Integer division drops remainders here too. 1000 audit records over 3 rounds and 4
            // threads gives 83 per thread, 996 in total.
            var testPerRound = (long)totalTestCount / roundCount;
            var testPerThread = testPerRound / threadPerRound;

            System.Console.WriteLine("#Audit-Trail-Records = {0} #Rounds = {1} #ThreadsPerRound = {2} #RecordsPerThread = {3}\n",
                totalTestCount, roundCount, threadPerRound, testPerThread);
            List<ISimulationTask> simulationTaskGroup = new List<ISimulationTask>();

            for (int roundCountName = 0; roundCountName < roundCount; roundCountName++)
            {
                simulationTaskGroup.Add(new GenerateAuditTrailRecordFromSeed(testPerThread) { Count = threadPerRound });
            }

            //Code should ariund 14-15 ms per transaction
            MultiThreadProcessor.Execute(simulationTaskGroup.ToArray());
        }
    }

    public class CloneSimTests
    {
        //single thread for this 200,000 its about 52 mins
        //to allow more processes to execute by not blocking the cpu for 100%
        //set _MultiThreading to true
        static bool _MultiThreading = true;

        static bool _Initialized = false;

        static DateTime _StartTime = default(DateTime);

        static DateTime _EndTime = default(DateTime);

        static BaseDO[] _RecordDicSeed1;

        static BaseDO[] _RecordDicSeed2;

        static BaseDO[] _RecordDicSeed3;

        static BaseDO[] _RecordDicSeed4;

        static BaseDO[] _RecordDicSeed5;

        static string[] _DeviceSerialIDList;

        static string[] _OperatorIDList;

        static PADTDTO[] _PatientADTDTOList;

        /// <summary>
        /// Random is not thread-safe, so each thread gets its own instance. Each instance is seeded
        /// from the system clock, so threads started very close together can produce the same
        /// sequence.
        /// </summary>
        static readonly ThreadLocal<Random> _AppRandom = new ThreadLocal<Random>(() => new Random());


        public CloneSimTests()
        {

        }

        public void Execute()
        {
            _Init();
            SimulateTests();
        }

        static void _Init()
        {
            if(!_Initialized)
            {
                // StartDate and EndDate must be present and parseable. Convert.ToDateTime throws
                // on text it cannot parse. A missing setting gives DateTime.MinValue.
                _StartTime = Convert.ToDateTime(System.Configuration.ConfigurationManager.AppSettings["StartDate"]);
                _EndTime = Convert.ToDateTime(System.Configuration.ConfigurationManager.AppSettings["EndDate"]);

                DataAccessor db = new DataAccessor();
                List<string> deviceSerialIDList = new List<string>();
                List<string> operatorIDList = new List<string>();
                List<PADTDTO> patientADTDTOList = new List<PADTDTO>();

                // Devices whose model is named "i-STATDL" are excluded, so they are never picked
                // as the device for a cloned record.
                var deviceDOList = db.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.Name != "i-STATDL").ToList();

                foreach (var item in deviceDOList)
                {
                    // Serial IDs are de-duplicated so that a device listed more than once is not
                    // drawn more often.
                    if (!deviceSerialIDList.Contains(item.SerialID))
                    {
                        deviceSerialIDList.Add(item.SerialID);
                    }
                }

                var operatorDOList = db.Load<OperatorDO>(new OperatorDO { });

                foreach (var item in operatorDOList)
                {
                    if (!operatorIDList.Contains(item.Code))
                    {
                        operatorIDList.Add(item.Code);
                    }
                }

                var patientADTDOList = db.Load<PatientADTDO>(new PatientADTDO { });

                foreach (var item in patientADTDOList)
                {
                    PADTDTO padtdto = new PADTDTO 
                    {
                        PID = item.PatientID,
                        LName = item.LastName,
                        MName = item.MiddleName,
                        FName = item.FirstName,
                        BirthDate = item.BirthDate
                    };

                    if (!patientADTDTOList.Contains(padtdto))
                    {
                        patientADTDTOList.Add(padtdto);
                    }
                }

                _DeviceSerialIDList = deviceSerialIDList.ToArray();
                _OperatorIDList = operatorIDList.ToArray();
                _PatientADTDTOList = patientADTDTOList.ToArray();

            }
        }

        public static void SimulateTests()
        {
            string TestsCountstr = System.Configuration.ConfigurationManager.AppSettings["TestsCount"];
            // With no TestsCount setting nothing is simulated, and the seed files are not read.
            if (String.IsNullOrWhiteSpace(TestsCountstr))
                return;

            int TestsCount = Convert.ToInt32(TestsCountstr);

            //This is VHS data preparation in multiple threads
            _PrepareVHSSeed();

            if (!_MultiThreading)
            {
                //This is simulation in single thread
                int threadTotalTest = TestsCount;
                int threadInitialKeyCount = 1;
                // The single-threaded path uses only the first seed file.
                _SimulateTests(threadTotalTest, threadInitialKeyCount, _RecordDicSeed1);
            }
            else
            {
                //total test we plan to generate

                int firstThreadTotalTest = TestsCount/5;
                int secondThreadTotalTest = TestsCount/5;
                int thirdThreadTotalTest = TestsCount/5;
                int fourthThreadTotalTest = TestsCount/5;
                // The fifth thread takes the remainder of the integer division. With TestsCount =
                // 12 the split is 2, 2, 2, 2 and 4, so the total always equals TestsCount.
                int fifthThreadTotalTest = TestsCount - firstThreadTotalTest -  secondThreadTotalTest - thirdThreadTotalTest - fourthThreadTotalTest;

                int ThreadInitialKeyCount1 = 1;
                int ThreadInitialKeyCount2 = 1 + firstThreadTotalTest;
                // Each later thread starts one key further along than the previous thread's last
                // key, so the five key ranges never overlap. With TestsCount = 10 the threads get
                // 2 tests each, starting at keys 1, 3, 6, 9 and 12. Keys 5, 8 and 11 are never
                // used.
                int ThreadInitialKeyCount3 = 2 + firstThreadTotalTest + secondThreadTotalTest;
                int ThreadInitialKeyCount4 = 3 + firstThreadTotalTest + secondThreadTotalTest + thirdThreadTotalTest;
                int ThreadInitialKeyCount5 = 4 + firstThreadTotalTest + secondThreadTotalTest + thirdThreadTotalTest + fourthThreadTotalTest;

                //this is simulation using multiple threads
                var options = new ParallelOptions() { MaxDegreeOfParallelism = -1 };
                Parallel.Invoke(options,
                      () => { _SimulateTests(firstThreadTotalTest, ThreadInitialKeyCount1, _RecordDicSeed1); },
                      () => { _SimulateTests(secondThreadTotalTest, ThreadInitialKeyCount2, _RecordDicSeed2); },
                      () => { _SimulateTests(thirdThreadTotalTest, ThreadInitialKeyCount3, _RecordDicSeed3); },
                      () => { _SimulateTests(fourthThreadTotalTest, ThreadInitialKeyCount4, _RecordDicSeed4); },
                      () => { _SimulateTests(fifthThreadTotalTest, ThreadInitialKeyCount5, _RecordDicSeed5); });
                
            }
        }

        /// <summary>
        /// SImulate the tests using VHS data
        /// </summary>
        /// <param name="ThreadTotalTests"></param>
        /// <param name="RecordKeyCount"></param>
        /// <param name="dic"></param>
        static void _SimulateTests(int ThreadTotalTests, int RecordKeyCount, BaseDO[] dic)
        {
            for (int i = 0; i < ThreadTotalTests; i++)
            {
                //1. Load the base data into memory and cache.
                BaseDO recordDO = _RandomValue(dic);  //This gets a irnf and a qc record - totally 5 records (as read in from the file)

                //2. Based on data, create test records (estimated 5 min)
                if (recordDO is TestRecordDO)
                {
                    TestRecordDO testDO = (TestRecordDO)recordDO;

                    string deviceSerialID = _RandomValue(_DeviceSerialIDList);
                    string operatorCodeID = _RandomValue(_OperatorIDList);

                    //3. Prepare new operator, device, patient, time frame data. 
                    PADTDTO padtdto = _RandomValue(_PatientADTDTOList);

                    //4. Export the entity to db (10 ms * Total Records) - usually by insert (execute in single thread or limited threads)
                    testDO.Device.SerialID = deviceSerialID;
                    // A new OperatorDO holding only the code replaces the seed's operator.
                    testDO.Operator = new OperatorDO { Code = operatorCodeID };
                    testDO.OriginalOperatorID = operatorCodeID;

                    testDO.PatientFN = padtdto.FName;
                    testDO.PatientMN = padtdto.MName;
                    testDO.PatientLN = padtdto.LName;
                    testDO.PatientDOB = padtdto.BirthDate;
                    testDO.PatientID = padtdto.PID;

                    // Every generated record in one call takes a key from the consecutive range
                    // that starts at the value passed in.
                    testDO.RecordKey = RecordKeyCount.ToString();
                    // The measure end time is chosen at random within the StartDate to EndDate
                    // window from the app settings.
                    testDO.MeasureEndTime = new DateTimeOffset(_GetRandomDateTime(_StartTime, _EndTime));

                    PatientTestRecordMgr _PatientTestRecordMgr = new PatientTestRecordMgr();
                    _PatientTestRecordMgr.Add(testDO);
                }
                else if (recordDO is QCRecordDO)
                {
                    QCRecordDO qcDO = (QCRecordDO)recordDO;
                    string deviceSerialID = _RandomValue(_DeviceSerialIDList);
                    string operatorCodeID = _RandomValue(_OperatorIDList);
                    PADTDTO padtdto = _RandomValue(_PatientADTDTOList);

                    //4. Export the entity to db (10 ms * Total Records) - usually by insert (execute in single thread or limited threads)
                    qcDO.TestRecord.Device.SerialID = deviceSerialID;
                    qcDO.TestRecord.Operator = new OperatorDO { Code = operatorCodeID };
                    qcDO.TestRecord.OriginalOperatorID = operatorCodeID;
                    qcDO.TestRecord.RecordKey = RecordKeyCount.ToString();
                    qcDO.TestRecord.MeasureEndTime = new DateTimeOffset(_GetRandomDateTime(_StartTime, _EndTime));
                    
                    QCTestRecordMgr _QCTestRecordMgr = new QCTestRecordMgr();
                    _QCTestRecordMgr.Add(qcDO);
                }

                // The key advances on every iteration, including for a seed record that is neither
                // a test record nor a QC record.
                RecordKeyCount++;
            }
        }

        /// <summary>
        /// Prepare the VHS testrecords/QC records with Device serial, operator, patient and measure end time
        /// </summary>
        private static void _PrepareVHSSeed()
        {
            //This gets the string of "DM.iStatDEConnectivity" which has the .xml files needed for processing
            String rootpath = Directory.GetParent(Directory.GetParent(Directory.GetCurrentDirectory()).ToString()).ToString();
            rootpath = Path.Combine(Path.Combine(Path.Combine(rootpath, "Projects"), "DM.iStatDEConnectivity"), "SimFiles");

            ParallelOptions options = new ParallelOptions();
            // The five files are read in parallel. Each one fills a different field, so the
            // actions do not write to a shared target.
            Parallel.Invoke(options,
                  () => { _RecordDicSeed1 = _ConvertVHSToDoctionary(rootpath, @"vhs1"); },
                  () => { _RecordDicSeed2 = _ConvertVHSToDoctionary(rootpath, @"vhs2"); },
                  () => { _RecordDicSeed3 = _ConvertVHSToDoctionary(rootpath, @"vhs3"); },
                  () => { _RecordDicSeed4 = _ConvertVHSToDoctionary(rootpath, @"vhs4"); },
                  () => { _RecordDicSeed5 = _ConvertVHSToDoctionary(rootpath, @"vhs5"); });

        }

        /// <summary>
        /// Prepare the VHS testrecords/QC records with Device serial, operator, patient and measure end time (read in the .xml files from (""vhs1.xml")
        /// </summary>
        /// <returns></returns>
        private static BaseDO[] _ConvertVHSToDoctionary(String rootpath, String vhsfilename)
        {
            String filename = vhsfilename + @".xml";
            DataSet ds = new DataSet("TestRecords");

            String filepath = Path.Combine(rootpath, filename);
            // A missing seed file stops the whole run. Parallel.Invoke then surfaces the exception
            // as an AggregateException.
            if (!File.Exists(filepath))
            {
                throw new Exception("Missing SimulationFile");
            }
            ds.ReadXml(filepath);

            DETranslator deTranslator = new DETranslator();
            // Only the translated records are kept; their dictionary keys are dropped. Each thread
            // draws from this array at random.
            return deTranslator.TranslateTestRecords(ds).Values.ToArray();
        }

        private static DateTime _GetRandomDateTime(DateTime from, DateTime to)
        {
            TimeSpan range = to - from;

            // NextDouble is in [0, 1), so the result lies in [from, to). When to is earlier than
            // from, the span is negative and the result moves back from 'from'.
            TimeSpan randTimeSpan = new TimeSpan((long)(_AppRandom.Value.NextDouble() * range.Ticks));

            return from + randTimeSpan;
        }

        private static string _RandomValue(string[] set)
        {
            // Random.Next treats its upper bound as exclusive, so every index of the array can be
            // drawn. An empty array gives index 0, which throws.
            int rand = _AppRandom.Value.Next(0, set.Length);
            return set[rand];
        }

        private static PADTDTO _RandomValue(PADTDTO[] set)
        {
            int rand = _AppRandom.Value.Next(0, set.Length);
            return set[rand];
        }

        private static BaseDO _RandomValue(BaseDO[] set)
        {
            int rand = _AppRandom.Value.Next(0, set.Length);
            return set[rand];
        }
    }

    /// <summary>
    /// Holds the patient fields copied onto each simulated test record.
    /// </summary>
    class PADTDTO
    {
        public String FName { get; set; }
        public String MName { get; set; }
        public String LName { get; set; }
        public String PID { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
