using System;
using System.Data.Objects;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A record key holds each part of the test time padded, so one piccolo's results at
    // 10:01:15 and 10:11:05 of one day get keys of their own (unpadded both were ..._2026121510115,
    // and 105 skipped the second as a duplicate).
    public class RecordKeyTests
    {
        public RecordKeyTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        [Fact]
        public void APiccolosResultsAtTimesOfTheSameUnpaddedDigitsAreBothStored()
        {
            string serial = "PX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int port = DeviceSessionTests.Host(DeviceSessionTests._StartASTM, "105_CytebexPOCDMASTMDeviceConnectivi");
            using (var da = new DataAccessor())
            {
                foreach (string time in new[] { "20261215100115", "20261215101105" })
                {
                    string patientId = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    DeviceSessionTests.SendASTM(port, "H|\\^&|||x^piccolo xpress^1.0^" + serial + "|||||||P|LIS2-A2|" + time, "P|1|" + patientId + "|||||19700101|M",
                        "O|1|||^^^MetLyte 8:2041234||" + time + "||||OP1", "R|1|^^^GLU|98|mg/dL|73 to 118|N||F", "L|1|N").Close();
                    DeviceSessionTests.WaitFor(() => da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == patientId));
                }
            }
        }
    }
}
