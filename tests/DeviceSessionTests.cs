using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cytebex.POC.Common.ASTMDeviceBaseConnector;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.DragonflyConnectivity;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A device's whole session with the listener its connectivity program (105, 112) opens, started
    // as the program's Main starts it (log, application cache, culture, the manager) in an
    // application domain of its own, as the communicator client it makes runs Mono's WCF (see
    // CommunicatorTests); the result is then looked for in the database.
    public class DeviceSessionTests
    {
        private const string STX = "\x02", ETX = "\x03", EOT = "\x04", ENQ = "\x05";

        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        public DeviceSessionTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        [Fact]
        public void AnASTMResultSessionIsAcknowledgedFrameByFrameAndStored()
        {
            string serial = Unique("PX"), patientId = Unique("P");
            NetworkStream line = Connect(Host(_StartASTM, "105_CytebexPOCDMASTMDeviceConnectivi"));
            Assert.Equal(0x06, Exchange(line, ENQ));
            string[] records =
            {
                "H|\\^&|||x^piccolo xpress^1.0^" + serial + "|||||||P|LIS2-A2|20261215080000",
                "P|1|" + patientId + "|||||19700101|M",
                "O|1|||^^^MetLyte 8:2041234||20261215075500||||OP1",
                "R|1|^^^GLU|98|mg/dL|73 to 118|N||F",
                "L|1|N"
            };
            for (int i = 0; i < records.Length; i++)
            {
                string body = ((i + 1) % 8) + records[i] + "\r" + ETX;
                int sum = body.Sum(c => (int)c) % 256;
                Assert.Equal(0x06, Exchange(line, STX + body + sum.ToString("X2") + "\r\n"));
            }
            Write(line, EOT);

            using (var da = new DataAccessor())
            {
                TestRecordDO stored = WaitFor(() => da.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == patientId));
                Assert.Equal(serial, da.LoadQuery<DeviceDO>().Single(d => d.ID == stored.DevicePKID).SerialID);
                Assert.Equal("98", Assert.Single(da.LoadQuery<TestItemDO>().Where(t => t.TestRecordPKID == stored.ID).ToList()).QualityValue);
            }
        }

        // Analyzers that close their lines as soon as their EOTs are sent, one and then ten at once:
        // each transfer that its EOT ended is stored, not taken for a line lost before any transfer
        // ended. (The first runs alone, as EF fills its cache of each entity's SQL on first use, which
        // is not safe from several threads at once.)
        [Fact]
        public void ASTMTransfersAreStoredWhenTheirLinesCloseRightAfterTheirEOTs()
        {
            int port = Host(_StartASTM, "105_CytebexPOCDMASTMDeviceConnectivi");
            string[] patientIds = Enumerable.Range(0, 11).Select(i => Unique("P")).ToArray();
            Action<string> session = patientId => SendASTM(port, "H|\\^&|||x^piccolo xpress^1.0^" + Unique("PX") + "|||||||P|LIS2-A2|20261215080000",
                "P|1|" + patientId + "|||||19700101|M", "O|1|||^^^MetLyte 8:2041234||20261215075500||||OP1", "R|1|^^^GLU|98|mg/dL|73 to 118|N||F", "L|1|N").Close();

            using (var da = new DataAccessor())
            {
                Func<string, TestRecordDO> stored = patientId => WaitFor(() => da.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == patientId));
                session(patientIds[0]);
                stored(patientIds[0]);
                Task.WaitAll(patientIds.Skip(1).Select(patientId => Task.Run(() => session(patientId))).ToArray());
                foreach (string patientId in patientIds.Skip(1))
                {
                    stored(patientId);
                }
            }
        }

        [Fact]
        public void APOCT1ObservationConversationIsAcknowledgedAndStored()
        {
            // the trial begins behind the licence check, as on the first visit to the login page
            Assert.True(Cytebex.POC.DM.CommonLogicMgmt.LicenseMgr.GetInstance("UICaller").Licensed());
            string serial = Unique("DF"), patientId = Unique("P");
            NetworkStream line = Connect(Host(_StartDF, "112_CytebexPOCDMDFConnectivityManage"));
            Assert.Contains("<ACK.type_cd V=\"AA\"", Exchange(line, Message("HEL.R01", 1, "<DEV><DEV.device_id V=\"00-01\"/><DEV.serial_id V=\"" + serial + "\"/>" +
                "<DCP><DCP.application_timeout V=\"30\"/></DCP><DSC><DSC.connection_profile_cd V=\"SA\"/><DSC.topics_supported_cd V=\"OBS\"/>" +
                "<DSC.directives_supported_cd V=\"START\"/><DSC.max_message_sz V=\"40000\"/></DSC></DEV>"), "ACK.R01"));
            Assert.Contains("<ACK.type_cd V=\"AA\"", Exchange(line, Message("DST.R01", 2, "<DST><DST.status_dttm V=\"2026-12-15T08:00:00-05:00\"/>" +
                "<DST.new_observations_qty V=\"1\"/><DST.condition_cd V=\"R\"/></DST>"), "ACK.R01"));
            Assert.Contains("ROBS", Read(line, "REQ.R01"));
            Assert.Contains("<ACK.type_cd V=\"AA\"", Exchange(line, Message("OBS.R01", 3, "<SVC><SVC.role_cd V=\"OBS\"/>" +
                "<SVC.observation_dttm V=\"2026-12-15T07:55:00-05:00\"/><SVC.sequence_nbr V=\"7\"/><SVC.torrelix_starcode V=\"NO\"/>" +
                "<PT><PT.patient_id V=\"" + patientId + "\"/><OBS><OBS.observation_id V=\"Glu\"/><OBS.value V=\"98\" U=\"mg/dL\"/><OBS.method_cd V=\"M\"/></OBS></PT>" +
                "<OPR><OPR.operator_id V=\"OP1\"/></OPR><RGT><RGT.name V=\"CHEM8+\"/><RGT.lot_number V=\"L123\"/></RGT></SVC>"), "ACK.R01"));
            Assert.Contains("END.R01", Exchange(line, Message("EOT.R01", 4, "<EOT><EOT.topic_cd V=\"OBS\"/></EOT>"), "END.R01"));
            Write(line, Message("ACK.R01", 5, "<ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"1\"/></ACK>"));

            using (var da = new DataAccessor())
            {
                TestRecordDO stored = WaitFor(() => da.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == patientId));
                Assert.Equal(serial, da.LoadQuery<DeviceDO>().Single(d => d.ID == stored.DevicePKID).SerialID);
                Assert.Equal("98", Assert.Single(da.LoadQuery<TestItemDO>().Where(t => t.TestRecordPKID == stored.ID).ToList()).QualityValue);
            }
        }

        // A port that another program holds: 112 and 105 can't listen there, and their logs say why.
        [Fact]
        public void AListenerWhosePortIsTakenLogsWhy()
        {
            Assert.True(Cytebex.POC.DM.CommonLogicMgmt.LicenseMgr.GetInstance("UICaller").Licensed());
            ListenerWhosePortIsTakenLogsWhy(_StartDF, "112_CytebexPOCDMDFConnectivityManage");
            ListenerWhosePortIsTakenLogsWhy(_StartASTM, "105_CytebexPOCDMASTMDeviceConnectivi");
        }

        private static void ListenerWhosePortIsTakenLogsWhy(CrossAppDomainDelegate start, string program)
        {
            var taken = new TcpListener(IPAddress.Any, 0);
            taken.Start();
            try
            {
                AppDomain domain = ProgramDomain(program, ((IPEndPoint)taken.LocalEndpoint).Port);
                domain.DoCallBack(start);
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("log", Path.Combine(DMLoggerSingleton.Instance.LogFileFolder, DMLoggerSingleton.Instance.LogFileName + ".txt")));
                string path = (string)domain.GetData("log"), text;
                using (var log = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    text = log.ReadToEnd();
                }
                // the log's name comes again in a later run, which must not find this one's lines
                File.Delete(path);
                Assert.Contains(new SocketException((int)SocketError.AddressAlreadyInUse).Message, text);
            }
            finally
            {
                taken.Stop();
            }
        }

        internal static string Message(string type, int id, string body)
        {
            return "<" + type + "><HDR><HDR.message_type V=\"" + type + "\"/><HDR.control_id V=\"" + id + "\"/><HDR.version_id V=\"POCT1\"/>" +
                "<HDR.creation_dttm V=\"2026-12-15T08:00:00-05:00\"/></HDR>" + body + "</" + type + ">";
        }

        internal static string Exchange(NetworkStream line, string message, string answer)
        {
            Write(line, message);
            return Read(line, answer);
        }

        // A DM message, up to its root's end tag.
        internal static string Read(NetworkStream line, string root)
        {
            var text = new StringBuilder();
            var buffer = new byte[65536];
            while (!text.ToString().Contains("</" + root + ">"))
            {
                int count = line.Read(buffer, 0, buffer.Length);
                Assert.NotEqual(0, count);
                text.Append(Encoding.UTF8.GetString(buffer, 0, count));
            }
            return text.ToString();
        }

        // as 112's Main, which puts its staging setting back after Mono's first EF load drops it
        internal static void _StartDF()
        {
            string stagingThreads = System.Configuration.ConfigurationManager.AppSettings["numberOfStagingThreads"];
            _StartProgram("DFConnectivity.logConfig.xml");
            System.Configuration.ConfigurationManager.AppSettings.Set("numberOfStagingThreads", stagingThreads);
            // its worker thread keeps the program running; here it must let the test runner end
            ((Thread)typeof(DFPersistenceService).GetField("_procStagingRecordsThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).IsBackground = true;
            DFPersistenceService.Instance.Initialize();
            DFConnectivityMgr.Instance.Initialize((int)AppDomain.CurrentDomain.GetData("port"));
        }

        internal static void _StartASTM()
        {
            _StartProgram("ASTMDeviceConnectivity.logConfig.xml");
            ASTMConnectivityMgr.Instance.Initialize((int)AppDomain.CurrentDomain.GetData("port"));
        }

        // Main's first steps: the program log (one file for each program started, as several run
        // in this process), then the application cache and the culture.
        private static void _StartProgram(string logConfig)
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
            var logConfigMgr = (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.Config);
            DMLoggerSingleton.Instance.Initialize(logConfigMgr.LoadDMLoggerConfiguration(logConfig), "DeviceSessionTests" + AppDomain.CurrentDomain.Id, DMLoggerType.SrvcApplication);
            DMLoggerSingleton.Instance.Open();
            AppCacheMgr.GetInstance();
            GlobalMgr.InitializeCulture("en-US");
        }

        // Runs the program's start, with its App.config, on a thread of its own (the managers block
        // in it) and gives the port.
        internal static int Host(CrossAppDomainDelegate start, string program)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            AppDomain domain = ProgramDomain(program, port);
            new Thread(() => { try { domain.DoCallBack(start); } catch (AppDomainUnloadedException) { } }) { IsBackground = true }.Start();
            return port;
        }

        // An application domain with the program's App.config, given the port to listen on.
        private static AppDomain ProgramDomain(string program, int port)
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", program, "App.config") };
            AppDomain domain = AppDomain.CreateDomain(program, null, setup);
            domain.SetData("port", port);
            return domain;
        }

        // An analyzer's session with a hosted 105 (a new one, or the one on port): ENQ, each record
        // in its frame, each acknowledged, then EOT; the line is left open for the caller.
        internal static NetworkStream SendASTM(params string[] records)
        {
            return SendASTM(Host(_StartASTM, "105_CytebexPOCDMASTMDeviceConnectivi"), records);
        }

        internal static NetworkStream SendASTM(int port, params string[] records)
        {
            NetworkStream line = Connect(port);
            Assert.Equal(0x06, Exchange(line, "\x05"));
            for (int i = 0; i < records.Length; i++)
            {
                string body = ((i + 1) % 8) + records[i] + "\r\x03";
                Assert.Equal(0x06, Exchange(line, "\x02" + body + (body.Sum(c => (int)c) % 256).ToString("X2") + "\r\n"));
            }
            Write(line, "\x04");
            return line;
        }

        internal static NetworkStream Connect(int port)
        {
            var device = new TcpClient();
            WaitFor(() => { try { device.Connect(IPAddress.Loopback, port); return device; } catch (SocketException) { return null; } });
            NetworkStream line = device.GetStream();
            line.ReadTimeout = 30000;
            return line;
        }

        // A stored device's connectivity as the device channel manager makes it: its config named by
        // the device, with its serial and host, the device handed to it.
        internal static IDeviceConnectivity Connectivity(DeviceDO device)
        {
            var connectivity = (IDeviceConnectivity)CommonObjectFactory.CreateObject(device.ConnectivityType);
            DeviceConnectivityDO config = connectivity.CreateConfigDO();
            config.Name = device.Name;
            config.SerialNo = device.SerialID;
            config.HostName = device.ComputerName;
            connectivity.DeviceDO = device;
            connectivity.Initialize(config);
            return connectivity;
        }

        // The device channel manager, as 111 runs it, on a free port with the connectivity's channel
        // for the host; the device's talk over a line to it, then all of it stopped.
        internal static void OnItsChannel(IDeviceConnectivity connectivity, string host, Action<NetworkStream> talk)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var channels = new TCPIPChannelMgr { ListeningPort = ((IPEndPoint)probe.LocalEndpoint).Port };
            probe.Stop();
            channels.Initialize();
            channels.AddChannel(host, connectivity.Connector.TransportChannel);
            channels.StartListening();
            try
            {
                talk(Connect(channels.ListeningPort));
            }
            finally
            {
                channels.StopListening();
                channels.UnInitialize();
                connectivity.Uninitialize();
            }
        }

        internal static T WaitFor<T>(Func<T> found) where T : class
        {
            for (int i = 0; i < 60; i++)
            {
                T value = found();
                if (value != null)
                {
                    return value;
                }
                Thread.Sleep(1000);
            }
            throw new System.TimeoutException();
        }

        internal static int Exchange(NetworkStream line, string text)
        {
            Write(line, text);
            return line.ReadByte();
        }

        internal static void Write(NetworkStream line, string text)
        {
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
            line.Write(bytes, 0, bytes.Length);
        }
    }
}
