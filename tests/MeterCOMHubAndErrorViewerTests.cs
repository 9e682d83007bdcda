using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Reflection;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A MeterCOM patient result through the hub (109) keeps the meter's patient-ID
    // validated bit and takes the factory default profile when the model has no organization
    // default; the error viewer (113) lists an exception with no annotation at its audit time.
    public class MeterCOMHubAndErrorViewerTests
    {
        public MeterCOMHubAndErrorViewerTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        // A Pegasus patient result sent by a MeterCOM server (RequestWS NewResults) with the given
        // test flag word, as stored.
        static TestRecordDO SentAndStored(int testFlags)
        {
            string serial = SeededReferenceRowsTests.Unique("MS"), patientId = "P" + serial;
            MeterCOMResultTests.Send(serial + "-1", serial, patientId, testFlags);
            return DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.PatientID == patientId);
        }

        // The patient test word's bit 0x10 is the patient ID validated bit.
        [Fact]
        public void AResultWhosePatientIDTheMeterValidatedIsStoredAsVerified()
        {
            Assert.True(SentAndStored(0x10).PatientIDVerified);
        }

        [Fact]
        public void WithNoOrganizationDefaultAResultTakesTheFactoryDefaultProfile()
        {
            var da = DataAccessor.GetInstance();
            List<ConfigProfileDO> orgDefaults = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(p => p.DeviceModel.Name == "Pegasus" && p.IsOrganizationDefault == true).ToList();
            foreach (ConfigProfileDO profile in orgDefaults)
            {
                profile.IsOrganizationDefault = false;
                profile.SetState(DOState.Updated);
                da.SaveChanges(profile);
            }
            try
            {
                string factoryDefault = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).First(p => p.DeviceModel.Name == "Pegasus" && p.IsFactoryDefault == true).Name;

                Assert.Equal(factoryDefault, SentAndStored(0).ConfigProfileName);
            }
            finally
            {
                foreach (ConfigProfileDO profile in orgDefaults)
                {
                    profile.IsOrganizationDefault = true;
                    profile.SetState(DOState.Updated);
                    da.SaveChanges(profile);
                }
            }
        }

        // The viewer's error panel polls GetErrorIncData; the program is built beside the library.
        [Fact]
        public void TheErrorViewerListsAnExceptionWithNoAnnotationAtItsAuditTime()
        {
            var created = new DateTimeOffset(2024, 3, 5, 14, 30, 0, TimeSpan.Zero);
            string name = SeededReferenceRowsTests.Unique("viewer");
            var audit = new AuditTrailDO { IsException = true, ObjectName = name, FunctionType = "Poll", EventName = "Error", CreateTime = created, Exception = new ExceptionDO { Name = name } };
            audit.SetState(DOState.New);
            DataAccessor.GetInstance().SaveChanges(audit);
            Type viewer = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out", "bin", "Cytebex.POC.DM.DiagnosticApp.exe"))
                .GetType("Cytebex.POC.DM.DiagnosticApp.NotificationProcessor");

            string shown = (string)viewer.GetMethod("GetErrorIncData").Invoke(null, null);

            Assert.Contains("ClassName: " + name + "\n ErrorTime: " + created.LocalDateTime + "\n", shown);
        }

        // With the database out of reach a poll shows nothing, as a failed read does, and the next
        // one tries again.
        [Fact]
        public void TheErrorViewerShowsNothingWhileTheDatabaseIsOutOfReach()
        {
            Type viewer = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out", "bin", "Cytebex.POC.DM.DiagnosticApp.exe"))
                .GetType("Cytebex.POC.DM.DiagnosticApp.NotificationProcessor");
            var profiles = (Dictionary<string, string>)typeof(ConnProfileMgr).GetField("DBConnProfilesDic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string reachable = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            profiles["ApplicationServices"] = new System.Data.SqlClient.SqlConnectionStringBuilder(reachable) { DataSource = "127.0.0.1," + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port }.ConnectionString;
            probe.Stop();
            (viewer.GetField("_Conn", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) as System.Data.SqlClient.SqlConnection)?.Close();
            try
            {
                Assert.Equal("", (string)viewer.GetMethod("GetErrorIncData").Invoke(null, null));
            }
            finally
            {
                profiles["ApplicationServices"] = reachable;
            }
        }
    }
}
