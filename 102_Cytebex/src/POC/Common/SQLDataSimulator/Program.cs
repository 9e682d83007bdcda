/*
 * Runs one simulator routine chosen by a numeric case number from the command line, optionally
 * with a record count, then prints the total elapsed time in whole seconds. Most cases hand off to
 * static or newly created simulator classes that write generated patient, operator, device, QC,
 * alert, batch or HL7 data. Several batch cases load configuration first and time each phase
 * separately. Helper methods build SqlClient performance counters named after this process and
 * print their values. One routine saves a sample email-service record through the shared data
 * accessor.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using Cytebex.POC.Common.SQLDataSimulator;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class Program
    {
        /// <summary>
        /// Member names are used verbatim as counter names in the SqlClient provider category, so
        /// each must match a counter that exists there; declaration order fixes the slot each
        /// counter takes in PerfCounters.
        /// </summary>
        private enum ADO_Net_Performance_Counters
        {
            NumberOfActiveConnectionPools,
            NumberOfReclaimedConnections,
            HardConnectsPerSecond,
            HardDisconnectsPerSecond,
            NumberOfActiveConnectionPoolGroups,
            NumberOfInactiveConnectionPoolGroups,
            NumberOfInactiveConnectionPools,
            NumberOfNonPooledConnections,
            NumberOfPooledConnections,
            NumberOfStasisConnections,
            NumberOfActiveConnections,
            NumberOfFreeConnections,
        }
        /// <summary>
        /// Holds one counter per enum member, filled in enum order by SetUpPerformanceCounters. The
        /// size 12 equals the enum's member count, so adding a member without enlarging this array
        /// makes setup throw IndexOutOfRangeException.
        /// </summary>
        static PerformanceCounter[]
            PerfCounters = new PerformanceCounter[12];


        /// <summary>
        /// Native call that supplies the process id used in the performance-counter instance name.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int GetCurrentProcessId();


        /// <summary>
        /// Two arguments set the case number and the count, and one argument sets only the case
        /// number. Any other number of arguments keeps the defaults of case 61 and count 600. For
        /// example "62 40" creates 40 random operators, while "212" runs case 212 with count 600.
        /// int.Parse throws FormatException on non-numeric input before any work starts.
        /// </summary>
        static void Main(string[] args)
        {
            int count = 600;
            int caseNo = 61;
            if( args!=null && args.Length==2)
            {
                caseNo = int.Parse(args[0]);
                count = int.Parse(args[1]);
            }
            else if( args!=null && args.Length==1)
            {
                caseNo = int.Parse(args[0]);
            }

            Console.WriteLine("TestCase:{0}/Count: {1} ", caseNo, count);
            // The stopwatch covers only the chosen case. A case number with no matching label does
            // nothing and still prints the elapsed time.
            Stopwatch w = Stopwatch.StartNew();


            switch(caseNo)
            { 
//break down the whole test such that we will end up write data to SQLServer -- kind of closer to logical / integration test
                case 1:
                    PatientSim.CreatePatient(count);
                    break;
                case 2:
                    // Case 2003 makes the same call with a null facility instead of this fixed
                    // one, and 2004 uses the variant that sets current create and update times.
                    PatientSim.CreateADT4ByFacility(count, "DT.ER");
                    break;
                case 2001:
                    PatientSim.RefreshADTOnUpdateTime(count);
                    break;
                case 2002:
                    PatientSim.GeneratePreAdmittedADT(count);
                    break;
                case 2003:
                    PatientSim.CreateADT4ByFacility(count, null);
                    break;
                case 2004:
                    PatientSim.CreateADT4ByFacility_CurrentCreateUpdateTime(count, "DT.ER");
                    break;
                case 3:
                    // Case 3 ignores count and always asks for 20 records.
                    RecordSim recordSim = new RecordSim();
                    recordSim.CreateRecord(20);
                    break;
                case 5:
                    RecordTest.ReadRecord(5);
                    break;
                case 6:
                    OperatorSim.CreateOperator(OperatorSim.DeviceModel.BullDog, count);
                    break;
                case 61:
                    // Case 61 is what runs when no arguments are given.
                    OperatorSim.CreateOperator(OperatorSim.DeviceModel.iSTAT2Model, count);
                    break;
                case 62:
                    OperatorSim.CreateRandomOperators(OperatorSim.DeviceModel.iSTAT500, count, "Downtown Hospital");
                    break;
                case 63:
                    OperatorSim.CreateRandomOperators(OperatorSim.DeviceModel.AccuChek2, count, "Downtown Hospital");
                    break;
                case 7:
                    LocationSim loc = new LocationSim();
                    loc.Create(2);
                    break;
                case 8:
                    // Passes count together with a fixed second argument of 0.
                    DeviceSim.CreateDevice(count, 0);
                    break;
                case 81:
                    DeviceSim.CreateDFDeviceByAPI(count);
                    break;
                case 9:
                    CertificationSim cert = new CertificationSim();
                    cert.CreateCertification(0);
                    break;
                case 10:
                    Program.TestEmailService();
                    break;
                case 11:
                    ADORecordSimulator recordSim1 = new ADORecordSimulator();
                    recordSim1.CreateRecords(10);
                    break;
                case 12: //Normal one~
                    SystemSim.RunUsingDemoCustNoFlag(count);
                    break;
                case 13: //Normal one~
                    // recordSim is the variable declared in case 3. All switch sections share one
                    // scope, so this line assigns that variable rather than declaring a new one,
                    // and it must be assigned here before it is used.
                    recordSim = new RecordSim();
                    recordSim.CreateRecord(20);
                    break;
                case 14: //Generating 5 QC records 
                    QCSim qcSim = new QCSim();
                    qcSim.CreateQCRecords(5, true);
                    break;
                case 15: //Generating Failed QC with control lot in Decative
                        // Cases 14 to 20 use fixed amounts or none and ignore count.
                        AlertSim.CreateFailedQC(10);
                        break;
                case 16: //Generating wholenumber for SelectedAnalytes
                        AlertSim.SetWholeNumber4SelectedAnalytes();
                        break;
                case 17: // Creating Out Of Range Results 
                        AlertSim.CreateOutOfRangeAlert(16);
                        break;
                case 18: 
                        DataPostReset.Reset();
                        break;
                case 19: // Create unknown PIDs
                        AlertSim.CreatePatientIDAlert();
                        break;
                case 20:
                        DataPostReset.SetNonAertPatientRecord2Sent();
                        break;
//beginning of performance testing
                case 100:
                        // Cases 100 and 102 use fixed sizes of 10000 and 2000; only 103 follows
                        // count.
                        SystemSim.Run(10000);
                        break;
                case 102:
                        SystemSim.RunUsingADONetLogic(2000);
                        break;
                case 103:
                        SystemSim.RunMultiThread(count);
                        break;
                case 110: //Normal one~
                    SystemSim.RunUsingDemoCust(count);
                    // The steps run in this order: demo-customer data, then out-of-range alerts,
                    // then QC records for patient tests, then the reset, then unknown-patient
                    // alerts, and finally marking non-alert patient records as sent.
                    AlertSim.CreateOutOfRangeAlert(8);
                    SystemSim.CreateQualityCheckRecord4PatientTest(25);
                    DataPostReset.Reset();
                    AlertSim.CreatePatientIDAlert();
                    DataPostReset.SetNonAertPatientRecord2Sent();
                    break;
                case 111: //*** for capacity performance testing
                    // The bool argument is setFlagStatusFailed. This case first creates count
                    // records without the failed flag, then 10 with it.
                    QCSim qcRecordSim = new QCSim();
                    qcRecordSim.CreateQCRecords(count, false); //Number is DAILY_PATIENT_RECORDS_MAX
                    qcRecordSim.CreateQCRecords(10, true); //Number is 10
                    QCQCCSim qcqcSim = new QCQCCSim();
                    qcqcSim.CreateRecords(5); //generate 5 * 16 lotcontrol records
                    AlertSim.SetWholeNumber4SelectedAnalytes(); //simulate wholenumber for the moment..
                    break;
                case 112:
                    SystemSim.CreateQualityCheckRecord4PatientTest(40); //max capacity count ~
                    break;
                case 113:
                    PatientSim.CreatePatient(count); //Performance
                    break;
//end of performance testing
                case 114:
                    AppliedAnalyteRangeLimitGen.ProcessAppliedAnalyteRangeLimit4TestItem();
                    break;
                case 115:
                        SystemSim.GenOneBulldogRecord();
                    break;
                case 116:
                        QCQCCSim qcqcSim2 = new QCQCCSim();
                        qcqcSim2.CreateRecords(20);
                    break;
                case 117:
                        SystemSim.GenQCRecordFromFlatFile();
                    break;
            // data load actions
                case 200:
                    DataLoader.LoadAnalytes();
                    break;
                case 201:
                    DataLoader.LoadAll();
                    break;
                case 202:
                    AlertSim.CreateRepeatPatientTest(5);
                    break;
                case 203:
                    RecordSim.SimulateInvalidPatientIDRecord();
                    break;
                case 205:
                    TestRecordStressSim.Init();
                    break;

                case 206: //96 test with HD3/SEED/OperatorSim=50/ControlLotCount=2
                    // Unlike 207 and 209, this case runs PrepareSimulationData between loading the
                    // configuration and creating data. Cases 207 and 209 are identical and skip
                    // that step.
                    BatchSim.LoadBatchConfigurationSettings();
                    BatchSim.PrepareSimulationData();
                    BatchSim.CreateSimulationData();
                    break;
                case 207: //96 test with HD4/SEED/OperatorSim=50/ControlLotCount=2
                    BatchSim.LoadBatchConfigurationSettings();
                    BatchSim.CreateSimulationData();
                    break;
                case 208:
                    BatchSim.ReDistributeEvenlyTestTimes();
                    break;
                case 209: //96 test with HD4/SEED/OperatorSim=50/ControlLotCount=2
                    BatchSim.LoadBatchConfigurationSettings();
                    BatchSim.CreateSimulationData();
                    break;
                case 210:
                    // LoadQuery with OverwriteChanges refreshes tracked entities with database
                    // values, and ToList forces the query to execute.
                    DataAccessor da = DataAccessor.GetInstance();
                    var parator =
                        da.LoadQuery<TablePartitionDO>(
                            System.Data.Objects.MergeOption.OverwriteChanges)
                            .ToList();
                    break;
                case 211: //96 test with HD4/SEED/OperatorSim=50/ControlLotCount=2
                    BatchSim.LoadBatchConfigurationSettings();
                    BatchSim.PrepareSimulationData();
                    break;
                case 212: //96 test with HD4/SEED/OperatorSim=50/ControlLotCount=2
                    // Each phase is bracketed by DateTime.Now readings, and subtracting
                    // neighbouring readings gives a TimeSpan per phase. For example, readings
                    // taken 2 s and 7 s after start report 00:00:02 for config loading and
                    // 00:00:05 for preparation.
                    DateTime start = DateTime.Now;
                    BatchSim.LoadBatchConfigurationSettings();
                    DateTime loaded = DateTime.Now;

                    BatchSim.PrepareSimulationData();
                    DateTime prepared = DateTime.Now;

                    BatchSim.CreateSimulationDataFromSeed();
                    DateTime simulated = DateTime.Now;

                    BatchSim.ReDistributeEvenlyTestTimesFromConfig();
                    DateTime redistributed = DateTime.Now;

                    Console.WriteLine("\nSimulation Timing Summary:\n\tConfig Loading time: {0}\n\tSimulation Prep time: {1}\n\tData Simulation time: {2}\n\tRedistribution time: {3}\n",
                            loaded - start,
                            prepared - loaded,
                            simulated - prepared,
                            redistributed - simulated);
                    break;

                case 213: 
                    // start, loaded, simulated and redistributed were declared in case 212.
                    // Because they share the switch scope, cases 213 to 216 reassign them, and
                    // each summary uses only values set within its own case.
                    start = DateTime.Now;
                    BatchSim.LoadBatchConfigurationSettings();
                    loaded = DateTime.Now;

                    // Same sequence as 212 minus the preparation phase, so the summary prints
                    // three timings.
                    BatchSim.CreateSimulationDataFromSeed();
                    simulated = DateTime.Now;

                    BatchSim.ReDistributeEvenlyTestTimesFromConfig();
                    redistributed = DateTime.Now;

                    Console.WriteLine("\nSimulation Timing Summary:\n\tConfig Loading time: {0}\n\tData Simulation time: {1}\n\tRedistribution time: {2}\n",
                            loaded - start,
                            simulated - loaded,
                            redistributed - simulated);
                    break;

                case 214:
                    start = DateTime.Now;
                    // Reloads configuration and only redistributes test times; no new data is
                    // created.
                    BatchSim.LoadBatchConfigurationSettings();
                    loaded = DateTime.Now;

                    BatchSim.ReDistributeEvenlyTestTimesFromConfig();
                    redistributed = DateTime.Now;

                    Console.WriteLine("\nSimulation Timing Summary:\n\tConfig Loading time: {0}\n\tRedistribution time: {1}\n",
                            loaded - start,
                            redistributed - loaded);
                    break;
                case 215: 
                    start = DateTime.Now;
                    BatchSim.LoadBatchConfigurationSettings();
                    loaded = DateTime.Now;

                    // Audit-trail counterpart of 213: creates audit-trail records from the seed,
                    // then spreads their creation times.
                    BatchSim.CreateAuditTrailRecordsFromSeed();
                    simulated = DateTime.Now;

                    BatchSim.ReDistributeEvenlyAuditTrailCreationTimesFromConfig();
                    redistributed = DateTime.Now;

                    Console.WriteLine("\nSimulation Timing Summary:\n\tConfig Loading time: {0}\n\tAudit Trail Simulation time: {1}\n\tAudit Trail Redistribution time: {2}\n",
                            loaded - start,
                            simulated - loaded,
                            redistributed - simulated);
                    break;

                case 216:
                    start = DateTime.Now;
                    BatchSim.LoadBatchConfigurationSettings();
                    loaded = DateTime.Now;

                    // Only redistributes audit-trail creation times after loading configuration.
                    BatchSim.ReDistributeEvenlyAuditTrailCreationTimesFromConfig();
                    redistributed = DateTime.Now;

                    Console.WriteLine("\nSimulation Timing Summary:\n\tConfig Loading time: {0}\n\tAudit Trail Redistribution time: {1}\n",
                            loaded - start,
                            redistributed - loaded);
                    break;

                case 218:
                    // Runs the same three audit-trail steps as 215 without timing them.
                    BatchSim.LoadBatchConfigurationSettings();
                    BatchSim.CreateAuditTrailRecordsFromSeed();
                    BatchSim.ReDistributeEvenlyAuditTrailCreationTimesFromConfig();
                    break;
                case 300: //HL7 message creation
                        {
                            // Writes HL7 ADT A01 messages for 100 appointments, moving between two
                            // facility names, into one named file in a fixed local folder.
                            ADTMessageCreator creator = new ADTMessageCreator();
                            string directory = @"C:\temp";
                            string fileName = "ADTA01_100.txt";
                            int appt = 100;
                            string inFacility = "Downtown Hospital";
                            string outFacility = "Uptown Hospital";

                            creator.CreateADTHL7Messages(appt, inFacility, outFacility, directory, fileName);
                        }
                    break;
                case 301: //HL7 pool  generation

                        {
                            // A01 messages are written to a subfolder, and the input profile is
                            // created on its parent folder only after they are written. The index
                            // ranges 1–20, 21–40 and 101–200 are then passed to the A02, A08 and
                            // A03 update calls.
                            ADTMessageCreator creator = new ADTMessageCreator();
                            string f = @"C:\temp\ADT_input200";
                            string a = @"C:\temp\ADT_input200\A01";
                            int appt = 200;
                            string inFacility = "Downtown Hospital";
                            string outFacility = "Uptown Hospital";

                            //generate all A01
                            creator.CreateADTA01AsOneFile(appt, a, inFacility, outFacility);

                            ADTInputProfile profile = new ADTInputProfile(f);

                            //generate A02 on A01
                            creator.ADTMsgUpdate2A02(profile, 1, 20);

                            //generate A08 on A01
                            creator.ADTMsgUpdate2A08(profile, 21, 40);

                            //generate A03 on A01
                            creator.ADTMsgUpdate2A03(profile, 101, 200);
                        }
                    break;
                case 302: //HL7 pool  generation(4k tests)

                        {
                            // Same flow as case 301 with 2000 appointments in a separate folder,
                            // wider ranges and three A03 calls.
                            ADTMessageCreator creator = new ADTMessageCreator();
                            string f = @"C:\temp\ADT_input4k";
                            string a = @"C:\temp\ADT_input4k\A01";
                            int appt = 2000;
                            string inFacility = "Downtown Hospital";
                            string outFacility = "Uptown Hospital";

                            //generate all A01
                            creator.CreateADTA01AsOneFile(appt, a, inFacility, outFacility);

                            ADTInputProfile profile = new ADTInputProfile(f);

                            //generate A02 on A01
                            creator.ADTMsgUpdate2A02(profile, 1, 300);

                            //generate A08 on A01
                            creator.ADTMsgUpdate2A08(profile, 301, 600);

                            //generate A03 on A01
                            creator.ADTMsgUpdate2A03(profile, 601, 1980);
                            creator.ADTMsgUpdate2A03(profile, 1, 280);
                            creator.ADTMsgUpdate2A03(profile, 301, 580);
                        }
                    break;
                case 303: //fh1---Injecting the inputs and ACK response outcome message
                        {
                            string srcFolder = @"Z:\Users\UI SW\testuser\ADT_sim\ADT_Input";
                            // Builds an input profile over a fixed source folder and starts an
                            // injector on it.
                            ADTInputProfile profile = new ADTInputProfile(srcFolder);

                            ADTFileInjector injector = new ADTFileInjector(profile);
                            injector.Start();
                        }
                    break;
                case 304: //just run from app default input folder
                        {
                            // Uses the simulator's default input root instead of a fixed folder;
                            // otherwise identical to case 303.
                            string srcFolder = ADTSimConstants.ADTInputRoot;
                            ADTInputProfile profile = new ADTInputProfile(srcFolder);

                            ADTFileInjector injector = new ADTFileInjector(profile);
                            injector.Start();
                        }
                    break;
                case 666: //for FH 
                        {
                        // Runs the clone simulation tests through their Execute method.
                        CloneSimTests cloneSim = new CloneSimTests();
                        cloneSim.Execute();
                        break;}
            }
            // Integer division truncates, so 1999 ms prints 1 and anything under 1000 ms prints 0.
            Console.WriteLine("Time elapsed in sec: {0}", w.ElapsedMilliseconds / 1000);
        }

        /// <summary>
        /// Creates one PerformanceCounter per enum member in the SqlClient provider category, all
        /// bound to this process's instance name. This must run before WritePerformanceCounters,
        /// which reads every slot.
        /// </summary>
        private static void SetUpPerformanceCounters()
        {
            var instanceName = GetInstanceName();
            var counters = typeof(ADO_Net_Performance_Counters);
            var idx = 0;

            // Enum.GetNames returns names in value order, which here is declaration order, so slot
            // 0 holds NumberOfActiveConnectionPools.
            foreach (var name in Enum.GetNames(counters))
            {
                PerfCounters[idx] = new PerformanceCounter();
                PerfCounters[idx].CategoryName = ".NET Data Provider for SqlServer";
                PerfCounters[idx].CounterName = name;
                PerfCounters[idx].InstanceName = instanceName;
                idx++;
            }
        }

        /// <summary>
        /// Returns the entry assembly name followed by the process id in square brackets, and
        /// prints it with a separator line. For example, an assembly named App with id 4312 gives
        /// App[4312].
        /// </summary>
        private static string GetInstanceName()
        {
            var instanceAssemblyName = Assembly.GetEntryAssembly().GetName().Name;
            var processName = AppDomain.CurrentDomain.FriendlyName.ToString().Replace('(', '[').Replace(')', ']').Replace('#', '_').Replace('/', '_').Replace('\\', '_');
            var pid = GetCurrentProcessId().ToString();
            var instanceName = instanceAssemblyName + "[" + pid + "]";

            Console.WriteLine("Instance Name: {0}", instanceName);
            Console.WriteLine("---------------------------");

            return instanceName;
        }
        /// <summary>
        /// Prints the current value of each counter. Every slot must already hold a counter, or the
        /// loop throws NullReferenceException at the first empty one.
        /// </summary>
        private static void WritePerformanceCounters()
        {
            Console.WriteLine("---------------------------");
            foreach (var counter in PerfCounters)
            {
                // NextValue on a rate counter such as HardConnectsPerSecond returns 0 on its first
                // call, because a rate needs two samples.
                Console.WriteLine("{0} = {1}", counter.CounterName, counter.NextValue());
            }
            Console.WriteLine("---------------------------");
        }

        /// <summary>
        /// Builds an email-service record with fixed settings, marks it Created, and saves it
        /// through the shared accessor.
        /// </summary>
        static void TestEmailService()
        {
            EMailServiceDO service = new EMailServiceDO();
            service.SMTPServer = "Cytebex";
            service.Port = 1221;
            service.MailFrom = "tester@example.com";
            service.Login = "testuser";
            service.Password = "<PASSWORD>";
            service.SetState(DOState.Created, true);

            DataAccessor da = DataAccessor.GetInstance();
            da.SaveChanges(service);
        }
    }

    /// <summary>
    /// Empty class with no members.
    /// </summary>
    public class ProtoTest
    {

    }

    
}
