using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LISConnectivity;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A managed POCT1 device's observation and session end (111 over 013's synchronous
    // connector), the LIS link's send status and HL7 header, and the running-program check.
    public class POCT1SessionAndLISLinkTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        // A device's POCT1 message, with the XML declaration 013's translator reads first.
        internal static string Message(string type, int id, string body) => "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + DeviceSessionTests.Message(type, id, body);

        // A normal (NRM) observation without SVC.observation_dttm is refused: the translator keeps
        // no record of it.
        [Fact]
        public void ANormalObservationWithoutATimeIsRefused()
        {
            var translator = new POCT1MessageTranslator(new POCT1ConnectorConfigDO());
            var results = (TestRecordsISMessageDO)translator.ConvertPOCT1MessageToISMessage(translator.ParseMessage(Message("OBS.R01", 3,
                "<SVC><SVC.role_cd V=\"OBS\"/><SVC.status_cd V=\"NRM\"/><SVC.sequence_nbr V=\"7\"/><PT><PT.patient_id V=\"P1\"/>" +
                "<OBS><OBS.observation_id V=\"Glu\"/><OBS.value V=\"98\" U=\"mg/dL\"/></OBS></PT></SVC>")));
            Assert.Empty(results.TestResults);
        }

        // The DM's messages to the device, each whole, as they come.
        internal static IEnumerable<string> Messages(NetworkStream line)
        {
            var pending = new StringBuilder();
            var buffer = new byte[65536];
            for (Match m; ; )
            {
                if ((m = Regex.Match(pending.ToString(), @"<([A-Z]{3}\.R0\d)\b.*?</\1>", RegexOptions.Singleline)).Success)
                {
                    pending.Remove(0, m.Index + m.Length);
                    yield return m.Value;
                    continue;
                }
                int count = line.Read(buffer, 0, buffer.Length);
                Assert.NotEqual(0, count);
                pending.Append(Encoding.UTF8.GetString(buffer, 0, count));
            }
        }

        // A managed device's session with nothing to upload, answered as the device does, ends
        // with END.R01 giving the normal termination reason.
        [Fact]
        public void AManagedDeviceSessionEndsWithItsReason()
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), ComputerName = "127.0.0.1", Port = "9201", ConnectivityType = "DM.POCT1DeviceConnectivity",
                DeviceModel = new DeviceModelDO { Name = Unique("meter"), Description = "POCT1 meter", Type = "POCT1", Managed = true, Active = true, CreateTime = DateTimeOffset.Now },
                LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID, Active = true };
            da.SaveChanges(device);
            IDeviceConnectivity connectivity = DeviceSessionTests.Connectivity(device);
            DeviceSessionTests.OnItsChannel(connectivity, device.ComputerName, line =>
            {
                DeviceSessionTests.Write(line, Message("HEL.R01", 1, "<DEV><DEV.device_id V=\"" + device.SerialID + "\"/><DEV.model_id V=\"POCT1\"/><DEV.serial_id V=\"" +
                    device.SerialID + "\"/><DEV.device_name V=\"" + device.Name + "\"/></DEV>"));
                int id = 2;
                foreach (string sent in Messages(line))
                {
                    if (sent.StartsWith("<END.R01"))
                    {
                        Assert.Contains("<TRM.reason_cd V=\"NRM\"", sent);
                        break;
                    }
                    string reply = Answer(sent, id);
                    if (reply != null)
                    {
                        DeviceSessionTests.Write(line, reply);
                        id++;
                    }
                }
            });
        }

        // The device's answer to the DM's message in a session with nothing to upload: its status
        // after the hello's ACK, the ends of its observations and events, an ACK of each list; none
        // to the rest.
        internal static string Answer(string sent, int id)
        {
            return sent.Contains("<ACK.ack_control_id V=\"1\"") ? Message("DST.R01", id, "<DST><DST.new_observations_qty V=\"0\"/><DST.condition_cd V=\"R\"/></DST>")
                : sent.Contains("V=\"ROBS\"") ? Message("EOT.R01", id, "<EOT><EOT.topic_cd V=\"OBS\"/></EOT>")
                : sent.Contains("V=\"RDEV\"") ? Message("EOT.R01", id, "<EOT><EOT.topic_cd V=\"EVS\"/></EOT>")
                : sent.StartsWith("<PTL") || sent.StartsWith("<OPL") ? Message("ACK.R01", id, "<ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"" +
                    Regex.Match(sent, "HDR.control_id V=\"([^\"]*)\"").Groups[1].Value + "\"/></ACK>") : null;
        }

        // As the ASTM link reports a delivered record ("id^True^Success"): the record is Sent and
        // keeps its order number, which the next HL7 result message carries after MSH-2 "^~\&".
        [Fact]
        public void AnASTMSendKeepsTheOrderNumberForTheNextHL7Message()
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = Unique("model"), Description = "model" },
                CreateTime = DateTimeOffset.Now, LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            var record = new TestRecordDO { Device = device, LocationPKID = device.LocationPKID, TestTypePKID = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID,
                PatientID = Unique("P"), RecordKey = Unique("key"), OrderNumber = "ORD27", MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(), TestItems = new List<TestItemDO>() };
            da.SaveChanges(record);

            typeof(LISConnectivity).GetMethod("_OnMessageSentEventFromConnector", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new LISConnectivity(), new object[] { record.ID + "^True^Success" });

            Assert.Equal("Sent", new DataAccessor().LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Single(r => r.ID == record.ID).TransferStatus);
            string oru = HL7ItemValueTests.SentORU(record.ID);
            Assert.StartsWith("MSH|^~\\&|", oru);
            Assert.Contains("\rORC|RE|ORD27", oru);
        }

        // A Mono program (the C# shell, waiting for its input) runs under the runtime's process
        // name: it is found by the exe its command line names while it runs, and not once it ended.
        [Fact]
        public void ARunningMonoProgramIsFoundByItsExe()
        {
            using (Process shell = Process.Start(new ProcessStartInfo("csharp") { RedirectStandardInput = true, UseShellExecute = false }))
            {
                DeviceSessionTests.WaitFor(() => App.IsRunning("csharp") ? shell : null);
                shell.Kill();
                shell.WaitForExit();
                Assert.False(App.IsRunning("csharp"));
            }
        }
    }
}
