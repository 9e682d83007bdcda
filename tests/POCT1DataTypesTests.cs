using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // 101's POCT1-A data types as the hub connectors' translator (013) sends and reads
    // them: a result whose reference range has only a high limit goes out as an interval the
    // reader takes back, and a device's range is read the same under a comma-decimal culture.
    public class POCT1DataTypesTests
    {
        // HL7V3_IVLPQ's V getter read twice while writing, so "110]" became "110]110]", which has
        // no ';' and made the reader throw.
        [Fact]
        public void AResultWhoseRangeHasOnlyAHighLimitIsSentAsAnIntervalTheHubReadsBack()
        {
            var translator = new POCT1MessageTranslator(new POCT1ConnectorConfigDO());
            var errors = new List<string>();
            translator.WorkerThreadExceptionEvent += e => errors.Add(e.Message1 + ": " + e.InnerException);
            var range = new AppliedAnalyteRangeLimit { High = 110m, HighString = "110", UnitLabel = "mg/dL" };
            var record = new TestRecordDO { MeasureEndTime = DateTimeOffset.Now, Failed = false, PatientID = "P61", Device = new DeviceDO { Name = "Meter 1" },
                CriticalNotifications = new List<CriticalNotificationDO>(), TestAnnotations = new List<TestAnnotationDO>(),
                TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = "Glu" }, IsRequested = true,
                    ReportedQualityValue = "98", ReportedUnitLabel = "mg/dL", AppliedAnalyteRangeLimit = CommonXmlSerializer.SerializeToString(range) } } };
            var results = new TestRecordsISMessageDO { UniqueID = "6101", CreationTime = DateTime.Now };
            results.TestResults.Add(record);

            string sent = Write(translator.ConvertISMessageToPOCT1Message(results));
            Assert.True(errors.Count == 0, string.Join("\n", errors));

            var read = (OBSR01Message)translator.ParseMessage(sent);
            ObservationItem glucose = read.Services.Single().Patient.Observations.Single();
            Assert.Equal(110f, glucose.NormalLowHighLimit.UpperLimit);
            Assert.Equal("mg/dL", glucose.NormalLowHighLimit.U);
        }

        // HL7V3_IVLPQ parsed its limits with the current culture, so "3.5" was read as 35.
        [Fact]
        public void ADevicesReferenceRangeIsReadAsSentUnderACommaDecimalCulture()
        {
            const string observations = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<OBS.R01>" +
                "<HDR><HDR.control_id V=\"6102\"/><HDR.version_id V=\"POCT1\"/><HDR.creation_dttm V=\"2026-12-15T08:07:09-05:00\"/></HDR>" +
                "<SVC><SVC.role_cd V=\"OBS\"/><SVC.observation_dttm V=\"2026-12-15T08:05:00-05:00\"/><PT><PT.patient_id V=\"P61\"/>" +
                "<OBS><OBS.observation_id V=\"K\"/><OBS.value V=\"4.1\" U=\"mmol/L\"/><OBS.method_cd V=\"M\"/>" +
                "<OBS.normal_lo-hi_limit V=\"[3.5;5.5]\" U=\"mmol/L\"/></OBS></PT></SVC></OBS.R01>";
            var translator = new POCT1MessageTranslator(new POCT1ConnectorConfigDO());
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var read = (OBSR01Message)translator.ParseMessage(observations);
                ObservationItem potassium = read.Services.Single().Patient.Observations.Single();
                Assert.Equal(3.5f, potassium.NormalLowHighLimit.LowerLimit);
                Assert.Equal(5.5f, potassium.NormalLowHighLimit.UpperLimit);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // As the connector states send: the message's own WriteXml into UTF-8.
        private static string Write(POCT1Message message)
        {
            var stream = new MemoryStream();
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                message.WriteXml(writer);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
