/*
 * Tests connectivity pieces over real loopback sockets and the test database. The session test
 * builds a POCT1 device connectivity the way DeviceConnectivityMgr does, registers its channel
 * with a TCPIPChannelMgr on a free port, and plays the device side of a whole conversation.
 * Message frames each POCT1 XML message, Exchange sends one and waits for the reply, and Read cuts
 * whole messages out of the byte stream, carrying leftover text in a shared pending buffer. The
 * other tests cover device-screen dispatch, the LIS message builder, the listener's log levels
 * (captured by swapping in RecordingLog), UTF-16 reassembly on a bare TcpTransportChannel, and the
 * mapper's handling of a single record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.TransportChannels;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.DeviceServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The connectivity manager's (111) managed POCT1 devices and LIS links: a device whose model is
    // routed to 124 (DM.POCT1DeviceConnectivity over 013's synchronous connector) on the device
    // channel manager's port, and the LIS message built from a stored record.
    public class ManagedDeviceAndLISMessageTests
    {
        /// <summary>
        /// The result is the prefix, a dash, then the first eight hex digits of a new GUID, for
        /// example "dev-3f9a1c2b".
        /// </summary>
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Single throws if there is no location named "Unassigned" or more than one.
        /// </summary>
        static long Unassigned => DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID;

        /// <summary>
        /// The message type is used both as the root element name and as HDR.message_type. The
        /// control ID is the value the other side echoes in ACK.ack_control_id. The creation time
        /// is fixed.
        /// </summary>
        static string Message(string type, int id, string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + type + "><HDR><HDR.message_type V=\"" + type + "\"/><HDR.control_id V=\"" + id +
                "\"/><HDR.version_id V=\"POCT1\"/><HDR.creation_dttm V=\"2026-12-15T08:00:00-05:00\"/></HDR>" + body + "</" + type + ">";
        }

        // The DM's next message, whole.
        static string Read(NetworkStream line, StringBuilder pending)
        {
            // The buffer is used only within this call; bytes left after a match live in pending,
            // which the caller keeps between calls.
            var buffer = new byte[65536];
            Match m;
            // The pattern looks for a root element of three capitals, ".R0" and a digit, such as
            // ACK.R01. The \1 back-reference ties it to its own closing tag, the lazy .*? stops at
            // the first such tag, and Singleline lets the match cross line breaks.
            while (!(m = Regex.Match(pending.ToString(), @"<([A-Z]{3}\.R0\d)\b.*?</\1>", RegexOptions.Singleline)).Success)
            {
                int count = line.Read(buffer, 0, buffer.Length);
                // A zero-byte read means the DM closed the connection; the assertion fails instead
                // of looping forever. A silent DM is bounded by the caller's ReadTimeout.
                Assert.NotEqual(0, count);
                pending.Append(Encoding.UTF8.GetString(buffer, 0, count));
            }
            // Everything up to the end of the match is removed, including any bytes before the
            // message, and later text is kept. So two messages arriving in one read are returned
            // by two calls, one after the other.
            pending.Remove(0, m.Index + m.Length);
            return m.Value;
        }

        static string Exchange(NetworkStream line, StringBuilder pending, string message)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            line.Write(bytes, 0, bytes.Length);
            return Read(line, pending);
        }

        // A whole session as the device holds it: HEL at once on connecting, DST, the observations
        // the DM asks for (ROBS), EOT; no events for RDEV; the lists the DM then sends (the device
        // was never sent one), each ACKed, up to the DM's END. Both results are stored.
        [Fact]
        public void AManagedPOCT1DeviceSessionIsAnsweredToItsEndAndStoresBothResults()
        {
            var da = DataAccessor.GetInstance();
            // This makes sure at least one model named IVIS-Hem exists before the session runs.
            if (!da.LoadQuery<DeviceModelDO>().Any(m => m.Name == "IVIS-Hem"))
                da.SaveChanges(new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem", Type = "Bulldog", Managed = true, Active = true, CreateTime = DateTimeOffset.Now });
            var model = new DeviceModelDO { Name = Unique("meter"), Description = "POCT1 meter", Type = "POCT1", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            // Port "9201" only goes into the connectivity config; the test connects through a
            // separate free port chosen below.
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = model, ComputerName = "127.0.0.1", Port = "9201",
                ConnectivityType = "DM.POCT1DeviceConnectivity", LocationPKID = Unassigned, Active = true };
            da.SaveChanges(device);

            // as DeviceConnectivityMgr makes a managed device's connectivity and its channel
            var connectivity = (IDeviceConnectivity)CommonObjectFactory.CreateObject(device.ConnectivityType);
            DeviceConnectivityDO config = connectivity.CreateConfigDO();
            config.Name = device.Name;
            config.HostName = device.ComputerName;
            config.Port = int.Parse(device.Port);
            config.Model = model.Name;
            config.Protocol = device.ConnectivityType;
            config.SerialNo = device.SerialID;
            // DeviceDO is set before Initialize, so the connectivity is initialized with its
            // device already attached.
            connectivity.DeviceDO = device;
            connectivity.Initialize(config);
            // Binding port 0 makes the OS pick a free port. It is read and released at once, so
            // the channel manager can listen on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var channels = new TCPIPChannelMgr { ListeningPort = port };
            channels.Initialize();
            channels.AddChannel(device.ComputerName, connectivity.Connector.TransportChannel);
            channels.StartListening();
            // There are two patient IDs, one for each observation sent below, and both must end up
            // stored.
            string[] patients = { Unique("P"), Unique("P") };
            try
            {
                var client = new TcpClient();
                for (int i = 0; !client.Connected; i++)
                {
                    // The exception filter swallows failures only while i < 50, waiting 200 ms
                    // after each. A failure with i = 50 propagates, so the retrying stops after
                    // about ten seconds.
                    try { client.Connect(IPAddress.Loopback, port); }
                    catch (SocketException) when (i < 50) { System.Threading.Thread.Sleep(200); }
                }
                NetworkStream line = client.GetStream();
                // A DM that stops answering makes Read throw after 30 seconds instead of hanging
                // the test.
                line.ReadTimeout = 30000;
                var pending = new StringBuilder();

                // HEL is sent with control ID 1; the DM's ACK must be AA and must echo 1.
                string ack = Exchange(line, pending, Message("HEL.R01", 1, "<DEV><DEV.device_id V=\"" + device.SerialID + "\"/><DEV.model_id V=\"POCT1\"/><DEV.serial_id V=\"" +
                    device.SerialID + "\"/><DEV.device_name V=\"" + device.Name + "\"/></DEV>"));
                Assert.Contains("<ACK.type_cd V=\"AA\"", ack);
                Assert.Contains("<ACK.ack_control_id V=\"1\"", ack);
                // DST announces two new observations and must be acknowledged AA.
                Assert.Contains("<ACK.type_cd V=\"AA\"", Exchange(line, pending, Message("DST.R01", 2, "<DST><DST.new_observations_qty V=\"2\"/><DST.condition_cd V=\"R\"/></DST>")));
                // The DM's ROBS request arrives unprompted, so it is read without sending
                // anything.
                Assert.Contains("<REQ.request_cd V=\"ROBS\"", Read(line, pending));
                for (int i = 0; i < 2; i++)
                {
                    // With i = 0 and then 1, the two observations carry control IDs 3 and 4, times
                    // 07:50 and 07:51, sequence numbers 7 and 8, and values 90 and 91 mg/dL.
                    ack = Exchange(line, pending, Message("OBS.R01", 3 + i, "<SVC><SVC.role_cd V=\"OBS\"/><SVC.observation_dttm V=\"2026-12-15T07:5" + i +
                        ":00-05:00\"/><SVC.sequence_nbr V=\"" + (7 + i) + "\"/><PT><PT.patient_id V=\"" + patients[i] + "\"/><OBS><OBS.observation_id V=\"Glu\"/><OBS.value V=\"9" + i +
                        "\" U=\"mg/dL\"/></OBS></PT><OPR><OPR.operator_id V=\"OP1\"/></OPR></SVC>"));
                    Assert.Contains("<ACK.type_cd V=\"AA\"", ack);
                    Assert.Contains("<ACK.ack_control_id V=\"" + (3 + i) + "\"", ack);
                }
                // Ending the OBS topic must draw the DM's RDEV request.
                Assert.Contains("<REQ.request_cd V=\"RDEV\"", Exchange(line, pending, Message("EOT.R01", 5, "<EOT><EOT.topic_cd V=\"OBS\"/></EOT>")));
                // Ending the EVS topic at once reports no events. The reply is the DM's first
                // list, or END.
                string sent = Exchange(line, pending, Message("EOT.R01", 6, "<EOT><EOT.topic_cd V=\"EVS\"/></EOT>"));
                var lists = new List<string>();
                // Device ACKs continue the control IDs from 7, after the EOT sent with 6.
                for (int id = 7; !sent.StartsWith("<END.R01"); id++)
                {
                    // Characters 1 to 7 give the root name, for example "<OPL.R02>..." gives
                    // "OPL.R02".
                    lists.Add(sent.Substring(1, 7));
                    if (sent.StartsWith("<PTL") || sent.StartsWith("<OPL"))
                    {
                        // Each PTL or OPL list is acknowledged with the control ID taken from its
                        // own header. Any other message is just read past.
                        string controlId = Regex.Match(sent, "HDR.control_id V=\"([^\"]*)\"").Groups[1].Value;
                        sent = Exchange(line, pending, Message("ACK.R01", id, "<ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"" + controlId + "\"/></ACK>"));
                    }
                    else
                    {
                        sent = Read(line, pending);
                    }
                }
                // At least one OPL.R02 list must have been sent before END.
                Assert.Contains("OPL.R02", lists);
                client.Close();
            }
            finally
            {
                // Cleanup runs even if the session fails: first the listener stops, then the
                // channel manager, then the connectivity is uninitialized.
                channels.StopListening();
                channels.UnInitialize();
                connectivity.Uninitialize();
            }

            // A fresh DataAccessor with OverwriteChanges reads what the session stored for this
            // device.
            var stored = new DataAccessor().LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(r => r.DevicePKID == device.ID).ToList();
            // Both sides are sorted, so storage order does not matter, but there must be exactly
            // the two patient IDs.
            Assert.Equal(patients.OrderBy(p => p), stored.Select(r => r.PatientID).OrderBy(p => p));
        }

        // A model made on the device screen keeps its Managed flag, and a device added to it keeps
        // the connectivity type it was given: the connectivity manager's list of managed devices
        // holds it, to be made by that type.
        [Fact]
        public void AModelAndADeviceMadeOnTheDeviceScreenAreManaged()
        {
            string modelName = Unique("meter");
            // The model JSON sets Managed to true, and the returned DTO must keep it.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "Device", "AddDeviceModel", "Model",
                "{\"Name\":\"" + modelName + "\",\"Type\":\"POCT1\",\"Description\":\"" + modelName + "\",\"Managed\":true}");
            Assert.False(response.Error, response.Data as string);
            Assert.True(Assert.IsType<DeviceModelDTO>(response.Data).Managed);

            string serial = Unique("sn");
            // The device is added to that model by name, with its connectivity type given in the
            // request.
            response = DispatcherTests.DispatchAs("admin", "Device", "Add", "Device", "{\"Name\":\"" + Unique("dev") + "\",\"SerialNumber\":\"" + serial + "\",\"Model\":\"" + modelName +
                "\",\"LocationID\":" + Unassigned + ",\"Port\":9201,\"HostName\":\"127.0.0.2\",\"ConnectivityType\":\"DM.POCT1DeviceConnectivity\"}", "User", "admin");
            Assert.False(response.Error, response.Data as string);

            // Single fails if the serial is missing from the managed list or listed twice.
            DeviceDO managed = Assert.Single(((IDeviceMgr)CommonObjectFactory.CreateObject(ObjectNames.DeviceMgr)).GetManagedDeviceList(), d => d.SerialID == serial);
            Assert.Equal("DM.POCT1DeviceConnectivity", managed.ConnectivityType);
        }

        // What the LIS link sends of a stored record: the record loads with its device (a tinyint
        // column through Entity Framework's UNION ALL), and each item carries its value for the
        // ASTM and HL7 mapping tables.
        [Fact]
        public void TheLISMessageOfAStoredRecordCarriesItsDeviceAndItsValues()
        {
            var da = DataAccessor.GetInstance();
            // Connected = 1 fills the device column that the record's query has to load.
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" }, LocationPKID = Unassigned, Connected = 1 };
            da.SaveChanges(device);
            long patientType = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            var record = new TestRecordDO { Device = device, LocationPKID = Unassigned, TestTypePKID = patientType, Operator = new OperatorDO { Code = Unique("OP") }, PatientID = Unique("P"), RecordKey = Unique("key"), MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(),
                TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = Unique("Glu") }, QuantityValue = 98m, QualityValue = "98", ReportedQuantityValue = 98m, ReportedQualityValue = "98", UnitLabel = "mg/dL" } } };
            da.SaveChanges(record);

            // The message is built from the stored record's ID alone, so the record is loaded back
            // from the database.
            TestRecordsISMessageDO message = new Cytebex.POC.DM.LISConnectivity.MessageBuilder().BuildConnectorTestResultMessage(record.ID);

            // Single checks that there is exactly one result with exactly one item.
            TestItemDO item = Assert.Single(Assert.Single(message.TestResults).TestItems);
            Assert.Equal("98", item.QualityValue);
            Assert.Equal(98m, item.ReportedQuantityValue);
        }

        // A device's port that another program holds: the listener can't bind, and says so in the
        // trace log as an error, as the service's other start failures are, not as information.
        [Fact]
        public void AListenerWhosePortIsTakenLogsItsFailureAsAnError()
        {
            // The listener stays started until the finally block, so its port remains taken while
            // the channel manager tries to bind it.
            var taken = new TcpListener(IPAddress.Any, 0);
            taken.Start();
            var log = new RecordingLog();
            // TraceLog's private static _Log field is read so the log in use can be put back
            // afterwards.
            var field = typeof(TraceLog).GetField("_Log", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object before = field.GetValue(null);
            TraceLog.SetLog(log);
            var channels = new TCPIPChannelMgr { ListeningPort = ((IPEndPoint)taken.LocalEndpoint).Port };
            try
            {
                channels.Initialize();
                channels.StartListening();
                // The test waits up to 50 × 100 ms for two TcpTransportListener entries, because
                // the listener may log after StartListening returns.
                for (int i = 0; i < 50 && log.Of("TcpTransportListener").Count < 2; i++)
                    System.Threading.Thread.Sleep(100);
            }
            finally
            {
                // The previous log is restored before cleanup, so later tests are not left with
                // the recording log.
                TraceLog.SetLog((ITraceLog)before);
                channels.UnInitialize();
                taken.Stop();
            }
            // Only the first two entries of that category are compared: INFO, then ERROR.
            Assert.Equal(new[] { "INFO", "ERROR" }, log.Of("TcpTransportListener").Take(2));
        }

        // A UTF-16 channel's message whose second read begins inside a character (its high byte,
        // 0 for the ASCII letters) arrives whole.
        [Fact]
        public void AUnicodeMessageSplitInsideACharacterArrivesWhole()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The channel is made with "Unicode", matching the UTF-16 little-endian bytes sent
            // below.
            var channel = new TcpTransportChannel("Unicode");
            channel.Initialize(new TcpIPTransportChannelConfigDO { LocalListeningDataPort = port.ToString() });
            var arrived = new List<string>();
            channel.OnMessageArrived += m => { lock (arrived) arrived.Add(m); };
            channel.StartListening();
            try
            {
                string message = "<ACK.R01><HDR><HDR.control_id V=\"1\"/></HDR></ACK.R01>";
                // The encoding is little-endian with no byte-order mark, so each ASCII character
                // becomes its letter byte followed by a zero byte.
                byte[] bytes = new UnicodeEncoding(false, false).GetBytes(message);
                var client = new TcpClient();
                for (int i = 0; !client.Connected; i++)
                {
                    try { client.Connect(IPAddress.Loopback, port); }
                    catch (SocketException) when (i < 50) { System.Threading.Thread.Sleep(200); }
                }
                NetworkStream line = client.GetStream();
                // 19 bytes is odd: the first write carries nine whole characters (18 bytes) plus
                // only the low byte of the tenth.
                line.Write(bytes, 0, 19);
                // The pause makes it likely that the channel reads the two halves separately.
                System.Threading.Thread.Sleep(500);
                // The second write starts with the tenth character's high byte, which is 0.
                line.Write(bytes, 19, bytes.Length - 19);
                for (int i = 0; i < 50 && arrived.Count == 0; i++)
                    System.Threading.Thread.Sleep(100);
                client.Close();
                // Exactly one message, equal to the whole text, must have arrived. The lock
                // matches the one in the handler, which may run on the channel's thread.
                lock (arrived) Assert.Equal(new[] { message }, arrived);
            }
            finally
            {
                channel.Disconnect();
                channel.Uninitialize();
            }
        }

        // The trace log's levels, by category.
        class RecordingLog : ITraceLog
        {
            /// <summary>
            /// The entries are kept in arrival order as (category, level) pairs.
            /// </summary>
            readonly List<KeyValuePair<string, string>> _lines = new List<KeyValuePair<string, string>>();
            public VerbosityLevel Verbosity { get; set; }
            public List<string> CategoryBlockInfo { get; set; }
            public bool SaveToDB { get; set; }
            /// <summary>
            /// Subscribing does nothing, so DataLogged handlers are never called.
            /// </summary>
            public event Action<string, string> DataLogged { add { } remove { } }
            public void Initialize(string configFile, VerbosityLevel verbosity, bool saveToDB) { }
            public void Initialize(string outputDir, string prefixFileName, string fileExt, VerbosityLevel verbosity) { }
            public void Uninitialize() { }
            public void LogInfo(string category, string info) { Add(category, "INFO"); }
            public void LogInfo(string category, System.Data.DataSet dataSet) { Add(category, "INFO"); }
            public void LogError(string category, string error) { Add(category, "ERROR"); }
            public void LogWarning(string category, string warning) { Add(category, "WARNING"); }
            /// <summary>
            /// Exceptions are not recorded, so they never show up in Of.
            /// </summary>
            public void LogException(string category, Exception ex) { }
            /// <summary>
            /// Add and Of lock the list because the listener may log from its own thread while the
            /// test is polling.
            /// </summary>
            void Add(string category, string level) { lock (_lines) _lines.Add(new KeyValuePair<string, string>(category, level)); }
            /// <summary>
            /// Of returns a copy of the levels logged for one category, in order.
            /// </summary>
            public List<string> Of(string category) { lock (_lines) return _lines.Where(l => l.Key == category).Select(l => l.Value).ToList(); }
        }

        // A single test record the device's connector hands on passes the POCT1 device's mapper
        // as itself, as a batch of records does.
        [Fact]
        public void ASingleTestRecordIsUnwrappedAsItself()
        {
            var record = new TestRecordISMessageDO();
            // Assert.Same requires the very instance passed in, not an equal copy.
            Assert.Same(record, new Cytebex.POC.DM.POCT1Device.ISAndDMLMapper().UnwrapISMessageDO(record));
        }
    }
}
