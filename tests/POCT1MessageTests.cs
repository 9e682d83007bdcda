using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector;
using Xunit;
using Hub = Cytebex.POC.Common.POCT1Messages;
using Meter = Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Dragonfly = Cytebex.POC.DM.DragonflyConnectivity;

namespace Cytebex.Tests
{
    // A device status message as a device sends it, read the two ways the program reads POCT1-A:
    // the hub connectors' own ReadXml, and the XmlSerializer that the meter connectors build with
    // the message's root name.
    public class POCT1MessageTests
    {
        [Fact]
        public void HubReadsDeviceStatusWithItsTimeZone()
        {
            const string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<DST.R01>\n" +
                "  <HDR><HDR.control_id V=\"10001\"/><HDR.version_id V=\"POCT1\"/>" +
                "<HDR.creation_dttm V=\"2026-12-15T08:07:09-05:00\"/></HDR>\n" +
                "  <DST><DST.status_dttm V=\"2026-12-15T08:07:09.5-05:00\"/><DST.new_observations_qty V=\"3\"/>" +
                "<DST.condition_cd V=\"R\"/></DST>\n</DST.R01>";

            var message = ReadAsTheHubDoes(xml);

            Assert.True(message.Validate());
            Assert.Equal("10001", message.Header.ControlId.V);
            Assert.Equal(new DateTimeOffset(2026, 12, 15, 8, 7, 9, TimeSpan.FromHours(-5)), message.DeviceStatus.StatusTime.NullableV);
            Assert.Equal(3, message.DeviceStatus.NewObservationsQty.V);
            Assert.Equal("R", message.DeviceStatus.ConditionCode.V);
            Assert.Throws<Exception>(() => ReadAsTheHubDoes("<?xml version=\"1.0\"?><DST.R01><DST/></DST.R01>"));
        }

        // An escape the meter and Dragonfly connectors send names the message it escapes, and reads
        // back, through the serializer and reader their ParseMessage uses, with that id as the escaped one.
        [Fact]
        public void MeterEscapeNamesTheMessageItEscapes()
        {
            string errorNote = null;
            var escape = POCT1Translator.XmlToEscape(ReadEscape(POCT1Translator.EscapeToXml(
                new EscapeDTO { MessageID = "21", TopicRequestMessageID = "17", Detail = "100" })), ref errorNote);
            Assert.Equal("21", escape.MessageID);
            Assert.Equal("17", escape.TopicRequestMessageID);

            var dragonflyEscape = Dragonfly.POCT1Translator.XmlToEscape(ReadEscape(Dragonfly.POCT1Translator.EscapeToXml(
                new Dragonfly.EscapeDTO { MessageID = "21", TopicRequestMessageID = "17", Detail = "100" })), ref errorNote);
            Assert.Equal("17", dragonflyEscape.TopicRequestMessageID);
        }

        private static object ReadEscape(string xml)
        {
            var serializer = new XmlSerializer(typeof(Meter.ESCR01Message), new XmlRootAttribute { ElementName = "ESC.R01", IsNullable = false });
            return serializer.Deserialize(new StringReader(xml.TrimStart('\uFEFF')));
        }

        // As the connectors' translator does: skip whitespace, read the declaration and the root.
        private static Hub.DSTR01Message ReadAsTheHubDoes(string xml)
        {
            var reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { IgnoreWhitespace = true });
            reader.Read();
            reader.Read();
            var message = new Hub.DSTR01Message();
            message.ReadXml(reader);
            return message;
        }

        [Fact]
        public void MeterReadsTheOperatorListCrcTheDeviceHolds()
        {
            // The DM's operator list CRC is taken over the trimmed IDs joined with no separator.
            ushort listCrc = CRC16CCITT.Calculate("OP1" + "OP2");
            string xml = "<DST.R01><HDR><HDR.control_id V=\"7\"/><HDR.version_id V=\"POCT1\"/>" +
                "<HDR.creation_dttm V=\"2026-12-15T08:07:09-05:00\"/></HDR>" +
                "<DST><DST.status_dttm V=\"2026-12-15T08:07:09-05:00\"/><DST.new_observations_qty V=\"0\"/>" +
                "<DST.condition_cd V=\"R\"/><DST.operators_update_dttm V=\"2026-12-14T23:00:00-05:00\"/>" +
                "<DST.torrelix_op_crc V=\"" + listCrc + "\"/></DST></DST.R01>";

            var serializer = new XmlSerializer(typeof(Meter.DSTR01Message),
                new XmlRootAttribute { ElementName = Meter.DSTR01Message.MessageName, IsNullable = false });
            var message = (Meter.DSTR01Message)serializer.Deserialize(new StringReader(xml));

            Assert.Equal("7", message.Header.ControlId.V);
            Assert.Equal("2026-12-14T23:00:00-05:00", message.DeviceStatus.OperatorsUpdateTime.V);
            Assert.Equal(listCrc, message.DeviceStatus.TorrelixOpCRC.V);
            Assert.NotEqual(CRC16CCITT.Calculate("OP1"), message.DeviceStatus.TorrelixOpCRC.V);
            Assert.Null(message.DeviceStatus.TorrelixPatIdCRC);
        }
    }
}
