using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // An IVIS-Hem device's session with 032's Bulldog connectivity (over 002's continuous
    // connector) on the device channel manager's port, as 111 makes a managed device's.
    public class BulldogSessionTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        static string Hello(string serial, string more) => POCT1SessionAndLISLinkTests.Message("HEL.R01", 1, "<DEV><DEV.serial_id V=\"" + serial + "\"/><DEV.model_id V=\"Bulldog\"/>" + more +
            "<DSC><DSC.connection_profile_cd V=\"CS\"/><DSC.topics_supported_cd V=\"D_EV\"/><DSC.directives_supported_cd V=\"START_CONTINUOUS\"/><DSC.max_message_sz V=\"40000\"/></DSC></DEV>");

        IEnumerator<string> messages;

        // The DM's next message of this type, whole.
        string Next(NetworkStream line, string type)
        {
            messages = messages ?? POCT1SessionAndLISLinkTests.Messages(line).GetEnumerator();
            do messages.MoveNext(); while (!messages.Current.StartsWith("<" + type + ">"));
            return messages.Current;
        }

        // A stored IVIS-Hem device at 127.0.0.1 and its connectivity, listening; the device's talk,
        // after which it hangs up (so that the connectivity ends with no session left to end).
        static DeviceDO Session(string serial, Action<NetworkStream> talk)
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = Unique("hem"), SerialID = serial, ComputerName = "127.0.0.1", Port = "9201", ConnectivityType = "DM.BulldogConnectivity", Active = true,
                DeviceModelPKID = da.LoadQuery<DeviceModelDO>().OrderBy(m => m.ID).First(m => m.Name == "IVIS-Hem").ID, LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            da.SaveChanges(device);
            IDeviceConnectivity connectivity = DeviceSessionTests.Connectivity(device);
            DeviceSessionTests.OnItsChannel(connectivity, device.ComputerName, line =>
            {
                talk(line);
                line.Close();
                DeviceSessionTests.WaitFor(() => connectivity.ConnectivityStatus == ConnectionStatus.Disconnected ? line : null);
            });
            return device;
        }

        // The DM asks the device for its results with ROBS, and the result the device answers
        // with is stored.
        [Fact]
        public void ABulldogDeviceIsAskedForItsResultsAndTheyAreStored()
        {
            string serial = Unique("sn"), patientId = Unique("P");
            DeviceDO device = Session(serial, line =>
            {
                DeviceSessionTests.Write(line, Hello(serial, ""));
                Next(line, "ACK.R01");
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("DST.R01", 2, "<DST><DST.new_observations_qty V=\"1\"/><DST.condition_cd V=\"R\"/></DST>"));
                Assert.Contains("<REQ.request_cd V=\"ROBS\"", Next(line, "REQ.R01"));
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("OBS.R01", 3, "<SVC><SVC.role_cd V=\"OBS\"/><SVC.observation_dttm V=\"2026-12-15T07:50:00-05:00\"/>" +
                    "<SVC.sequence_nbr V=\"1\"/><PT><PT.patient_id V=\"" + patientId + "\"/><OBS><OBS.observation_id V=\"Hgb\"/><OBS.value V=\"13.5\" U=\"g/dL\"/></OBS></PT></SVC>"));
                Assert.Contains("<ACK.ack_control_id V=\"3\"", Next(line, "ACK.R01"));
            });
            Assert.Single(new DataAccessor().LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(r => r.DevicePKID == device.ID && r.PatientID == patientId).ToList());
        }

        // An event the device sends after its results is logged with the device's computer name,
        // as the device is stored, and not with a copy that lost it.
        [Fact]
        public void AnEventIsLoggedWithTheDevicesComputerName()
        {
            string serial = Unique("sn"), what = Unique("event");
            DeviceDO device = Session(serial, line =>
            {
                DeviceSessionTests.Write(line, Hello(serial, ""));
                Next(line, "ACK.R01");
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("DST.R01", 2, "<DST><DST.new_observations_qty V=\"0\"/><DST.condition_cd V=\"R\"/></DST>"));
                Next(line, "REQ.R01");
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("EOT.R01", 3, "<EOT><EOT.topic_cd V=\"OBS\"/></EOT>"));
                Next(line, "REQ.R01");
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("EVS.R01", 4, "<EVT><EVT.description V=\"" + what + "\"/><EVT.event_dttm V=\"2026-12-15T07:55:00-05:00\"/>" +
                    "<EVT.severity_cd V=\"N\"/><OPR><OPR.operator_id V=\"OP1\"/></OPR></EVT>"));
                Assert.Contains("<ACK.ack_control_id V=\"4\"", Next(line, "ACK.R01"));
            });
            string id = device.ID.ToString();
            AuditTrailDO logged = Assert.Single(new DataAccessor().LoadQuery<AuditTrailDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(a => a.ObjectID == id && a.Detail.Contains(what)).ToList());
            Assert.Contains("Computer Name 127.0.0.1,", logged.Detail);
        }

        // A device of manufacturer CYTEBEX POINT OF CARE that says hello under another serial than
        // the stored one is registered anew, and its session ends as abnormal (ABN).
        [Fact]
        public void ANewlyRegisteredCytebexDeviceIsEndedAsAbnormal()
        {
            Session(Unique("sn"), line =>
            {
                DeviceSessionTests.Write(line, Hello(Unique("sn"), "<DEV.manufacturer_name V=\"CYTEBEX POINT OF CARE\"/>"));
                Assert.Contains("<TRM.reason_cd V=\"ABN\"", Next(line, "END.R01"));
            });
        }
    }
}
