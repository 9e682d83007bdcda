using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The HL7 LIS link sends an item's value in OBX-5, as the ASTM link does in R.4, also
    // when the item keeps it as text only (piccolo, Dragonfly, MeterCOM, Accu-Chek items have no
    // reported quantity), and its abnormal flag in OBX-8, as the ASTM link does in R.7.
    public class HL7ItemValueTests
    {
        [Fact]
        public void AnItemsTextValueIsSentInOBX5()
        {
            var da = DataAccessor.GetInstance();
            string key = Guid.NewGuid().ToString("N");
            var record = new TestRecordDO { Device = new DeviceDO { Name = key, SerialID = key, CreateTime = DateTimeOffset.Now, DeviceModel = da.LoadQuery<DeviceModelDO>().Single(m => m.Name == "piccolo xpress"),
                    LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID }, TestTypePKID = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID,
                PatientID = key, RecordKey = key, MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(),
                TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = "K+" + key }, QualityValue = "5.6", ReportedQualityValue = "5.6", ReportedUnitLabel = "mmol/L", Interpretation = "H" } } };
            record.LocationPKID = record.Device.LocationPKID;
            da.SaveChanges(record);

            string oru = SentORU(record.ID);
            Assert.Contains("||5.6|mmol/L||H|", oru);
        }

        // An ACK^R33 is checked against the fields its own section of the mapping table asks for,
        // which require no MSA control id, not against those of a plain ACK.
        [Fact]
        public void AnACKR33IsValidatedByItsOwnSection()
        {
            var table = new HL7MessageParser().GetMappingTableRoot();
            var message = new HL7XmlConverter { XmlMessageTag = "HL7Message", HeaderIdentifier = "MSH", SegmentDelimiter = '\r' }
                .ConvertToXml("MSH|^~\\&|LIS|L|DM|D|20261215080000||ACK^R33^ACK|M1|P|2.6\rMSA|AA\r").Element("HL7Message");

            Assert.Equal("AA", new HL7MessageValidator(new HL7Mapper(table), table).Validate(message, message.Descendants("MSH.9").First().Value.ToUpper()).TypeCode);
        }

        // The HL7 result message (ORU^R30) that the LIS link sends for a stored record.
        internal static string SentORU(long recordID)
        {
            TestRecordsISMessageDO sent = new Cytebex.POC.DM.LISConnectivity.MessageBuilder().BuildConnectorTestResultMessage(recordID);
            return new HL7MessageBuilder().BuildMessage(new TestRecordISMessageDO { TestResult = sent.TestResults[0], MessageType = "ORUR30", UniqueID = "1" });
        }
    }
}
