/*
 * The test plays the device's side of a session over a loopback TCP channel for each connectivity
 * type and reads which operators it is sent. It first stores a facility with two departments,
 * certified operators with assorted location links, and the device. It then sends a hello, answers
 * each message the connectivity sends with a reply from the POCT1 test helpers, and collects
 * operator IDs from the list message. Finally it compares those IDs with the codes expected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The operator list a managed device is sent (124's POCT1 and 032's Bulldog
    // connectivity, each on its channel as 111 makes it) holds the operators certified on its model
    // whose link to its department stands: not one linked to another department, nor one whose link
    // was removed. An ID that matches no device has no operator IDs.
    public class DeviceOperatorListTests
    {
        /// <summary>
        /// Eight hex characters of a fresh GUID keep codes and names apart from rows of other runs
        /// in the shared database.
        /// </summary>
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        // An active operator certified on the model for a year, with a link of that change code to the location.
        internal static OperatorDO Certified(DataAccessor da, DeviceModelDO model, long location, short cudCode)
        {
            // The operator and its location link are stored only through the certification saved
            // below, which refers to them.
            var op = new OperatorDO { Code = Unique("op"), FirstName = "Ann", LastName = "Lee", Active = "Y",
                OperatorByLocations = new List<OperatorByLocationDO> { new OperatorByLocationDO { FacilityLocPKID = location, CUDCode = cudCode } } };
            da.SaveChanges(new CertificationDO { Operator = op, DeviceModel = model, StartDate = DateTimeOffset.Now, ExpirationDate = DateTimeOffset.Now.AddYears(1), GrantedExpirationDate = DateTimeOffset.Now.AddYears(1) });
            // The caller uses the returned operator's Code, which is what the device receives as
            // an operator_id.
            return op;
        }

        [Theory]
        [InlineData("DM.POCT1DeviceConnectivity")]
        [InlineData("DM.BulldogConnectivity")]
        public void AManagedDeviceIsSentTheOperatorsLinkedToItsDepartment(string connectivityType)
        {
            // The facility's SequenceNum, as a string, is the parent that AddLocation takes for
            // the two departments.
            string facility = OperatorAssignmentTests.AddLocation("Organization", Unique("fac")).SequenceNum.ToString();
            LocationDO here = OperatorAssignmentTests.AddLocation(facility, Unique("dep")), elsewhere = OperatorAssignmentTests.AddLocation(facility, Unique("dep"));
            var da = DataAccessor.GetInstance();
            var model = new DeviceModelDO { Name = Unique("meter"), Description = "meter", Type = "POCT1", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            Func<LocationDO, short, string> certified = (location, cudCode) => Certified(da, model, location.ID, cudCode).Code;
            // Only these two, with change codes 0 and 1 at this department, are expected in the
            // list; the next two operators are not.
            string[] linked = { certified(here, 0), certified(here, 1) };
            certified(elsewhere, 0);
            certified(here, 3);
            // The channel is registered for ComputerName, and the test connects from loopback, so
            // the host must be 127.0.0.1.
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = model, ComputerName = "127.0.0.1", Port = "9201", ConnectivityType = connectivityType,
                LocationPKID = here.ID, Active = true };
            da.SaveChanges(device);
            IDeviceConnectivity connectivity = DeviceSessionTests.Connectivity(device);

            var listed = new List<string>();
            DeviceSessionTests.OnItsChannel(connectivity, device.ComputerName, line =>
            {
                // OP_LST among the supported topics is what lets the connectivity send an operator
                // list in this session.
                DeviceSessionTests.Write(line, POCT1SessionAndLISLinkTests.Message("HEL.R01", 1, "<DEV><DEV.device_id V=\"" + device.SerialID + "\"/><DEV.model_id V=\"POCT1\"/><DEV.serial_id V=\"" +
                    device.SerialID + "\"/><DEV.device_name V=\"" + device.Name + "\"/><DSC><DSC.connection_profile_cd V=\"CS\"/>" +
                    "<DSC.topics_supported_cd V=\"D_EV\"/><DSC.topics_supported_cd V=\"OP_LST\"/><DSC.directives_supported_cd V=\"START_CONTINUOUS\"/><DSC.max_message_sz V=\"40000\"/></DSC></DEV>"));
                // The hello used control ID 1, so the replies start at 2 and advance only when a
                // reply is actually written.
                int id = 2;
                bool sent = false;
                // An EOT counts as the end only after the list has been seen, so an earlier
                // topic's EOT does not stop the loop.
                foreach (string message in POCT1SessionAndLISLinkTests.Messages(line).TakeWhile(m => !(sent && m.StartsWith("<EOT.R01"))))
                {
                    if (message.StartsWith("<OPL"))
                    {
                        sent = true;
                        listed.AddRange(Regex.Matches(message, "<OPR.operator_id V=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value));
                    }
                    // A null answer means this message needs no reply, so no control ID is used
                    // for it.
                    string reply = POCT1SessionAndLISLinkTests.Answer(message, id);
                    if (reply != null)
                    {
                        DeviceSessionTests.Write(line, reply);
                        id++;
                    }
                }
                line.Close();
                // Waiting until the status reads Disconnected lets the session end before
                // OnItsChannel uninitializes the connectivity; line only stands in as the non-null
                // result.
                DeviceSessionTests.WaitFor(() => connectivity.ConnectivityStatus == ConnectionStatus.Disconnected ? line : null);
            });
            // Both sides are sorted, so the order in which the list is sent does not matter.
            Assert.Equal(linked.OrderBy(c => c), listed.OrderBy(c => c));
        }

        [Fact]
        public void AnIDOfNoDeviceHasNoOperatorIDs()
        {
            Assert.Empty(new OperatorMgr().GetOperatorIDList(-1));
        }
    }
}
