using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.ZendaTia;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A meter's result sent again (103/104 NewResults) is the record stored before.
    // A meter's result goes to an HL7 LIS with its unit in OBX-6.
    public class MeterCOMResultTests
    {
        public MeterCOMResultTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        internal static WSResponseDTO Send(string resultId, string serial, string patientId, int testFlags = 0) => new MeterCOMService().RequestWS(26, new WSRequestDTO { RequestType = RequestID.NewResults,
            TestResults = new TestResultWSDTO { Results = new List<ResultDTO> { new ResultDTO { ResultID = resultId, InstrumentType = "Pegasus", SerialNumber = serial,
                TestType = "P", TestDTT = DateTime.Now, OperatorID = "OP1", PatientID = patientId, Gender = 'F', AssayType = "G", UnitofMM = "mg/dL", Result = "95", TestFlags = testFlags } } } });

        // The translator's device is not stored: the record sent before is found under the stored
        // device of the meter's serial number, and the resend is acknowledged.
        [Fact]
        public void AResultSentAgainIsStoredOnceAndAcknowledged()
        {
            string serial = "MS" + Guid.NewGuid().ToString("N").Substring(0, 8), patientId = "P" + serial;
            Send(serial + "-1", serial, patientId);
            Assert.Single(Send(serial + "-1", serial, patientId).ResultAcks.ResultAcks);
            Send(serial + "-2", serial, patientId);
            var keys = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(r => r.PatientID == patientId).Select(r => r.RecordKey).ToList();
            Assert.Equal(new[] { serial + "-1", serial + "-2" }, keys.OrderBy(k => k));
        }

        // The HL7 table fills OBX-6 from the item's reported unit.
        [Fact]
        public void AResultIsSentToAnHL7LISWithItsUnit()
        {
            string serial = "MU" + Guid.NewGuid().ToString("N").Substring(0, 8), patientId = "P" + serial;
            Send(serial + "-1", serial, patientId);
            var id = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.PatientID == patientId).ID;
            string oru = HL7ItemValueTests.SentORU(id);
            Assert.Contains("||95|mg/dL|", oru);
        }
    }
}
