using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Cytebex.POC.Common.BulldogPOCT1Connectors;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using Xunit;

namespace Cytebex.Tests
{
    // The opening of a POCT1-A session as the hub connectors hold it: the device's HEL.R01 read
    // through the connector's translator, and the acknowledgement the device connectivity hands
    // back written out as ACK.R01.
    public class POCT1ConversationTests
    {
        private const string Hello = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<HEL.R01>" +
            "<HDR><HDR.control_id V=\"4711\"/><HDR.version_id V=\"POCT1\"/><HDR.creation_dttm V=\"2026-12-15T08:07:09-05:00\"/></HDR>" +
            "<DEV><DEV.device_id V=\"00-00-00-00-00-00-00-01\"/><DEV.model_id V=\"TX2\"/><DEV.serial_id V=\"SN123\"/><DEV.device_name V=\"Meter 1\"/>" +
            "<DSC><DSC.connection_profile_cd V=\"SA\"/><DSC.topics_supported_cd V=\"OP_LST\"/><DSC.topics_supported_cd V=\"OP_LST_I\"/>" +
            "<DSC.topics_supported_cd V=\"D_EV\"/><DSC.directives_supported_cd V=\"LOCK\"/><DSC.max_message_sz V=\"40000\"/></DSC></DEV></HEL.R01>";

        [Fact]
        public void HelloIsAcceptedOrRefusedWithTheCodeTheDeviceReads()
        {
            var translator = new POCT1MessageTranslator(new POCT1ConnectorConfigDO());

            var hello = (HelloDMLDO)translator.ConvertPOCT1MessageToISMessage(translator.ParseMessage(Hello));
            Assert.Equal("4711", hello.UniqueID);
            Assert.Equal("SN123", hello.Device.SerialID);
            Assert.Equal("TX2", hello.Device.DeviceModel.Type);
            Assert.Equal(new[] { Topic.Operators, Topic.OperatorsImmutable, Topic.DeviceEvents }, hello.DeviceSupportedTopics.ToArray());
            Assert.Equal(new[] { DeviceCommands.LockDeviceLocally }, hello.DeviceSupportedCommands.ToArray());

            // The device connectivity's answers (POCT1DeviceConnectivity._SendAckNak): an accepted
            // hello carries no error detail, a refused one the code of its error.
            var accepted = Write(translator.ConvertISMessageToPOCT1Message(new AckDMLDO
            { AckControlID = hello.UniqueID, TypeCode = AckTypeCode.Ack, ErrorDetailCode = ErrorDetailCode.NoError }));
            Assert.Equal("AA", Value(accepted, "ACK.type_cd"));
            Assert.Equal("4711", Value(accepted, "ACK.ack_control_id"));
            Assert.Null(Value(accepted, "ACK.error_detail_cd"));

            var refused = Write(translator.ConvertISMessageToPOCT1Message(new AckDMLDO
            { AckControlID = hello.UniqueID, TypeCode = AckTypeCode.Nak, ErrorDetailCode = ErrorDetailCode.ISUnadvertisedError }));
            Assert.Equal("AE", Value(refused, "ACK.type_cd"));
            Assert.Equal("202", Value(refused, "ACK.error_detail_cd"));

            // And a device's own refusal is read back to the code it names.
            string deviceAck = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ACK.R01><HDR><HDR.control_id V=\"12\"/><HDR.version_id V=\"POCT1\"/>" +
                "<HDR.creation_dttm V=\"2026-12-15T08:07:10-05:00\"/></HDR><ACK><ACK.type_cd V=\"AE\"/><ACK.ack_control_id V=\"5\"/>" +
                "<ACK.error_detail_cd V=\"100\"/></ACK></ACK.R01>";
            var ack = (AckDMLDO)translator.ConvertPOCT1MessageToISMessage(translator.ParseMessage(deviceAck));
            Assert.Equal(AckTypeCode.ERR, ack.TypeCode);
            Assert.Equal("5", ack.AckControlID);
            Assert.Equal(ErrorDetailCode.RejectRetryMessageSyntaxError, ack.ErrorDetailCode);
        }

        // A QC result sent out as OBS.R02 keeps its status: an override is sent as OVR, not NRM.
        [Fact]
        public void AQCResultsStatusIsSentWithItsOwnCode()
        {
            var translator = new POCT1MessageTranslator(new POCT1ConnectorConfigDO());
            var qc = new QCRecordDO { TestRecord = new TestRecordDO { Status = "OVERRIDE", Failed = false, MeasureEndTime = System.DateTimeOffset.Now,
                Device = new DeviceDO { Name = "M1" }, CartridgeType = new CartridgeTypeDO { Name = "CG4+" }, CartridgeLot = new CartridgeLotDO { LotNum = "L1" },
                TestItems = new System.Collections.Generic.List<TestItemDO>(), TestAnnotations = new System.Collections.Generic.List<TestAnnotationDO>() } };
            var message = new QCRecordsISMessageDO();
            message.QCList.Add(qc);

            Assert.Equal("OVR", Value(Write(translator.ConvertISMessageToPOCT1Message(message)), "SVC.status_cd"));
        }

        // A form entry without contents, as the Bulldog translator reads one from a device (its
        // content list left null), goes out as DFE.R01 instead of failing on the missing list.
        [Fact]
        public void ABulldogFormEntryWithoutContentsIsSentOut()
        {
            var translator = new BulldogPOCT1MessageTranslator(new POCT1ConnectorConfigDO());
            var form = new DfeISMessageDO { UniqueID = "6701", CreationTime = System.DateTime.Now };
            form.DataFormBlockList.Add(new DataFormBlock { SequenceNumber = "1" });
            form.DataFormBlockList[0].DataFormEntryDataList.Add(new DataFormEntryDataDO { Code = "E1", Status = "DONE" });

            Assert.Equal("E1", Value(Write(translator.ConvertISMessageToPOCT1Message(form)), "ENT.code"));
        }

        // A session the DM ends: the connectivity answers the hello by ending the session, the
        // device acknowledges the END.R01, and the connector waits in Start for the next hello
        // without the END's response timer still running to time out there.
        [Fact]
        public void ASessionTheDMEndsLeavesNoResponseTimerRunning()
        {
            Socket accepted;
            TcpClient device = Connect(out accepted);
            var config = new POCT1ConnectorConfigDO();
            var connector = new DMtoDevSynchronousConnector();
            Assert.True(connector.Initialize(config));
            connector.ReceivedMessageEvent += message =>
            {
                if (message is HelloDMLDO) connector.SendMessage(new TerminateDMLDO { TerminateReason = TerminateReason.Normal });
            };
            ((ITCPIPTransportChannel)connector.TransportChannel).HookToRemoteSocket("127.0.0.1", accepted);

            NetworkStream line = device.GetStream();
            line.ReadTimeout = 5000;
            Send(line, Hello);
            Assert.Contains("</END.R01>", ReadUntil(line, "</END.R01>"));
            Send(line, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ACK.R01><HDR><HDR.control_id V=\"4712\"/><HDR.version_id V=\"POCT1\"/>" +
                "<HDR.creation_dttm V=\"2026-12-15T08:07:10-05:00\"/></HDR><ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"1\"/></ACK></ACK.R01>");

            Thread.Sleep(config.SendResponseTimeout + 1000);
            Assert.IsType<Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States.StartState>(connector._newStateObject);
            Assert.False(connector._timeoutEvent.WaitOne(0));

            connector.Uninitialize();
            device.Close();
        }

        // A message the device connectivity queues before the device's hello (here the
        // acknowledgement of a message that came first) waits in the queue; its send event no
        // longer stays signalled, which made every wait of the Start state return at once.
        [Fact]
        public void AMessageQueuedBeforeTheHelloLeavesTheStartStateWaiting()
        {
            Socket accepted;
            TcpClient device = Connect(out accepted);
            var connector = new DMtoDevSynchronousConnector();
            Assert.True(connector.Initialize(new POCT1ConnectorConfigDO()));
            ((ITCPIPTransportChannel)connector.TransportChannel).HookToRemoteSocket("127.0.0.1", accepted);

            Assert.True(connector.SendMessage(new AckDMLDO { AckControlID = "12", TypeCode = AckTypeCode.Ack, ErrorDetailCode = ErrorDetailCode.NoError }));
            Thread.Sleep(500);
            Assert.IsType<Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States.StartState>(connector._newStateObject);
            Assert.False(connector._sendMessageEvent.WaitOne(0));

            connector.Uninitialize();
            device.Close();
        }

        // The same in the Terminate state, while the DM's END.R01 waits for the device's reply.
        [Fact]
        public void AMessageQueuedWhileTheEndWaitsForItsReplyLeavesTheTerminateStateWaiting()
        {
            Socket accepted;
            TcpClient device = Connect(out accepted);
            var connector = new DMtoDevSynchronousConnector();
            Assert.True(connector.Initialize(new POCT1ConnectorConfigDO()));
            connector.ReceivedMessageEvent += message =>
            {
                if (message is HelloDMLDO) connector.SendMessage(new TerminateDMLDO { TerminateReason = TerminateReason.Normal });
            };
            ((ITCPIPTransportChannel)connector.TransportChannel).HookToRemoteSocket("127.0.0.1", accepted);

            NetworkStream line = device.GetStream();
            line.ReadTimeout = 5000;
            Send(line, Hello);
            Assert.Contains("</END.R01>", ReadUntil(line, "</END.R01>"));
            Assert.True(connector.SendMessage(new AckDMLDO { AckControlID = "12", TypeCode = AckTypeCode.Ack, ErrorDetailCode = ErrorDetailCode.NoError }));
            Thread.Sleep(500);
            Assert.IsType<Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States.TerminateState>(connector._newStateObject);
            Assert.False(connector._sendMessageEvent.WaitOne(0));

            connector.Uninitialize();
            device.Close();
        }

        // As the connector states send: the message's own WriteXml into UTF-8.
        private static XDocument Write(POCT1Message message)
        {
            var stream = new MemoryStream();
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                message.WriteXml(writer);
            }
            return XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray()));
        }

        internal static TcpClient Connect(out Socket accepted)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var device = new TcpClient();
            device.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            accepted = listener.AcceptSocket();
            listener.Stop();
            return device;
        }

        private static void Send(NetworkStream line, string message)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(message);
            line.Write(bytes, 0, bytes.Length);
        }

        private static string ReadUntil(NetworkStream line, string end)
        {
            var text = new StringBuilder();
            var buffer = new byte[4096];
            while (!text.ToString().Contains(end))
            {
                int read = line.Read(buffer, 0, buffer.Length);
                if (read == 0) break;
                text.Append(Encoding.UTF8.GetString(buffer, 0, read));
            }
            return text.ToString();
        }

        private static string Value(XDocument message, string element)
        {
            var found = message.Descendants(element).FirstOrDefault();
            return found == null ? null : (string)found.Attribute("V");
        }
    }
}
