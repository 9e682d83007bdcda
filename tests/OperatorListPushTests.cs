/*
 * Checks that an operator linked to a department after a device connects reaches that device on
 * the manager's next push. The test saves a new department and a device there, then sets the
 * device's connectivity into a DeviceConnectivityMgr's private map through reflection. It then
 * plays the device's side of a session over a local channel. Each Read waits for the reply the
 * previous Write provokes, so the scripted exchange must keep its order: hello, status, an
 * end-of-topic for each of the two requests, then an acknowledgement of the directive. Operators
 * are created only once continuous mode has started, so the manual push is the first list that can
 * hold them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The operator lists that 035's DeviceConnectivityMgr pushes to a connected IVIS-Hem
    // device (032's Bulldog connectivity), as its operator update command and timers run them.
    public class OperatorListPushTests
    {
        /// <summary>
        /// Eight hex characters of a fresh GUID give each run its own department name, device name
        /// and serial.
        /// </summary>
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        // A device at a department no operator works at gets no operator on its session; an operator
        // certified on its model is then linked to that department, and the manager's next push
        // brings that operator to the device, and not one linked elsewhere.
        [Fact]
        public void APushAfterAnOperatorIsLinkedReachesADeviceWhoseFirstListWasEmpty()
        {
            var da = DataAccessor.GetInstance();
            string name = Unique("dept"), serial = Unique("sn");
            // The facility is passed as the Unassigned location's SequenceNum text, not its ID;
            // the new department is added under it.
            string facility = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").SequenceNum.ToString();
            long dept = OperatorAssignmentTests.AddLocation(facility, name).ID;
            // Ordering by ID before First picks the lowest-ID model when several share the name.
            DeviceModelDO model = da.LoadQuery<DeviceModelDO>().OrderBy(m => m.ID).First(m => m.Name == "IVIS-Hem");
            // The address and port are the ones the scripted channel answers on, and LocationPKID
            // places the device at the new department, where no operator works yet.
            var device = new DeviceDO { Name = Unique("hem"), SerialID = serial, ComputerName = "127.0.0.1", Port = "9201", ConnectivityType = "DM.BulldogConnectivity", Active = true, DeviceModelPKID = model.ID, LocationPKID = dept };
            da.SaveChanges(device);
            // The cast to the continuous interface lets the test read ContinuousModeStarted and
            // ConnectivityStatus later.
            var connectivity = (IContinuousDeviceConnectivity)DeviceSessionTests.Connectivity(device);
            var manager = new DeviceConnectivityMgr();
            // The private map is replaced through reflection and keyed by the serial, so
            // UpdateOperatorsManually finds this connectivity.
            typeof(DeviceConnectivityMgr).GetField("_deviceConnectivityMap", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, new Dictionary<string, IDeviceConnectivity> { { serial, connectivity } });

            DeviceSessionTests.OnItsChannel(connectivity, "127.0.0.1", line =>
            {
                // The hello carries the saved serial and advertises the operator-list topic and
                // the start-continuous directive.
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("HEL.R01", 1, "<DEV><DEV.serial_id V=\"" + serial + "\"/><DEV.model_id V=\"Bulldog\"/><DSC><DSC.connection_profile_cd V=\"CS\"/>" +
                    "<DSC.topics_supported_cd V=\"OP_LST\"/><DSC.directives_supported_cd V=\"START_CONTINUOUS\"/><DSC.max_message_sz V=\"40000\"/></DSC></DEV>"));
                DeviceSessionTests.Read(line, "ACK.R01");
                // A status with zero new observations; the two requests that follow are each
                // closed with an end-of-topic reply.
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("DST.R01", 2, "<DST><DST.new_observations_qty V=\"0\"/><DST.condition_cd V=\"R\"/></DST>"));
                DeviceSessionTests.Read(line, "REQ.R01");
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("EOT.R01", 3, "<EOT><EOT.topic_cd V=\"OBS\"/></EOT>"));
                DeviceSessionTests.Read(line, "REQ.R01");
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("EOT.R01", 4, "<EOT><EOT.topic_cd V=\"EVS\"/></EOT>"));
                // No operator works at the department yet, so the directive must not carry an
                // operator list.
                string directive = DeviceSessionTests.Read(line, "DTV.R01");
                Assert.DoesNotContain("OPL.R02", directive);
                // The acknowledgement echoes the directive's header control id, captured by the
                // regex group. The test then waits for continuous mode.
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("ACK.R01", 5, "<ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"" +
                    Regex.Match(directive, "<DTV.R01><HDR><HDR.control_id V=\"([^\"]*)\"").Groups[1].Value + "\"/></ACK>"));
                DeviceSessionTests.WaitFor(() => connectivity.ContinuousModeStarted ? line : null);

                OperatorDO linked = DeviceOperatorListTests.Certified(da, model, dept, 0),
                    elsewhere = DeviceOperatorListTests.Certified(da, model, da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID, 0);
                manager.UpdateOperatorsManually();
                string list = DeviceSessionTests.Read(line, "OPL.R02");
                Assert.Contains("<OPR.operator_id V=\"" + linked.Code + "\"", list);
                // The code is searched anywhere in the list, not only as an operator id.
                Assert.DoesNotContain(elsewhere.Code, list);
                // Closing the channel ends the session. The wait keeps the lambda from returning
                // before the connectivity reports Disconnected.
                line.Close();
                DeviceSessionTests.WaitFor(() => connectivity.ConnectivityStatus == ConnectionStatus.Disconnected ? line : null);
            });
        }
    }
}
