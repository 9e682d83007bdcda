using System;
using System.Data.Objects;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // An inbound HIS link as the connectivity manager (035) makes it: a connectivity record with
    // an InBound setting, read by ConnectivityConfigMgr, the link created by its type name,
    // initialized and connected; a HIS then sends MLLP-framed ADT messages to its port.
    public class HISAdtTests
    {
        static string Exchange(NetworkStream stream, string message)
        {
            byte[] frame = Encoding.UTF8.GetBytes("\x0b" + message + "\x1c\r");
            stream.Write(frame, 0, frame.Length);
            byte[] buffer = new byte[4096];
            return Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
        }

        // the connectivity service opens the ADT log once, at its start
        static HISAdtTests()
        {
            var logConfig = ((DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.DMLoggerconfigMgr)).LoadDMLoggerConfiguration("PatientADT.LogConfig.xml");
            var adtLog = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.DMLogger);
            adtLog.Initialize(logConfig, "PatientADT_test", DMLoggerType.CSVFile);
            adtLog.LogFileFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PatientADT"); // not tests/Bin, which MONO_IOMAP takes for tests/bin
            PatientADTLog.InitializeLogger(adtLog);
        }

        // opens an inbound link on a free port, hands talk the HIS side of it, and removes the link
        static void OverAnInboundLink(Action<NetworkStream, DataAccessor, int> talk)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            DataAccessor da = DataAccessor.GetInstance();
            var link = new ConnectivityDO { Name = "HIS " + port, ISType = "HIS", Protocol = "HL7", LinkType = "Network", Active = true };
            link.SetState(DOState.Created, true);
            da.SaveChanges(link);
            var setting = new ConnectivitySettingDO { Connectivity = link, Name = link.Name + " Setting", Channel = "InBound", Port = port, HostAddress = "127.0.0.1" };
            setting.SetState(DOState.Created, true);
            da.SaveChanges(setting);

            // read as at the manager's start, or again as its add-link event does for a later link
            Func<ConnectivityConfigDO, bool> thisLink = c => c.ConnectorDO is HL7ConnectorConfigDO && ((HL7ConnectorConfigDO)c.ConnectorDO).ServerChannelPort == port;
            ConnectivityConfigDO config = ConnectivityConfigMgr.ConnectivityConfigList.FirstOrDefault(thisLink) ?? ConnectivityConfigMgr.ReloadConnectivityConfigList.First(thisLink);
            var his = (IISConnectivity)CommonObjectFactory.CreateObject(config.TypeName);
            his.Initialize(config);
            try
            {
                Assert.True(his.Connect());
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 20000;
                    talk(stream, da, port);
                }
            }
            finally
            {
                his.Uninitialize();
                setting.SetState(DOState.Deleted, true);
                da.SaveChanges(setting);
                link.SetState(DOState.Deleted, true);
                da.SaveChanges(link);
            }
        }

        [Fact]
        public void AdmitIsStoredAndAcknowledgedAndAMessageWithoutPatientIdIsAnError()
        {
            OverAnInboundLink((stream, da, port) =>
            {
                string id = "P" + port;
                string reply = Exchange(stream, "MSH|^~\\&|HIS|H|DM|D|20240101120000||ADT^A01|A" + port + "|P|2.6\rEVN|A01|20240101120000\r" +
                    "PID|1||" + id + "||Doe^Jane||19800101|F||||||||||MRN" + port + "\rPV1|1|I|ICU^12^1^General\r");
                Assert.Contains("MSA|AA|A" + port, reply);

                PatientADTDO stored = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).First(p => p.PatientID == id);
                Assert.Equal("Doe", stored.LastName);
                Assert.Equal("General", stored.FacilityLocationName);
                Assert.Equal("MRN" + port, stored.MedicalRecordID);

                reply = Exchange(stream, "MSH|^~\\&|HIS|H|DM|D|20240101120000||ADT^A01|B" + port + "|P|2.6\rPID|1||||Roe^Jim\r");
                Assert.Contains("MSA|AE|B" + port, reply);
            });
        }

        // a transfer to another room of the facility the patient is already in (no open stay elsewhere)
        [Fact]
        public void ATransferWithinTheFacilityStoresTheNewRoom()
        {
            OverAnInboundLink((stream, da, port) =>
            {
                string id = "T" + port, msh = "MSH|^~\\&|HIS|H|DM|D|20240101120000||ADT^";
                Assert.Contains("MSA|AA|A" + port, Exchange(stream, msh + "A01|A" + port + "|P|2.6\rPID|1||" + id + "||Doe^Jane\rPV1|1|I|ICU^12^1^General\r"));
                Assert.Contains("MSA|AA|B" + port, Exchange(stream, msh + "A02|B" + port + "|P|2.6\rPID|1||" + id + "||Doe^Jane\rPV1|1|I|ICU^14^2^General\r"));

                Assert.Equal("14", da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Single(p => p.PatientID == id).Room);
            });
        }
    }
}
