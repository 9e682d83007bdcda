/*
 * Drives the setup screens through the same dispatcher the web pages use and then reads the
 * database back to check what each request stored. Dispatch sends every request as the admin user,
 * and Unique gives each test its own names so that rows left by earlier runs don't collide with
 * new ones. Each read uses a new DataAccessor with OverwriteChanges, so it sees the stored values
 * and not entities cached by the request's own context. The e-mail tests share the stored mail
 * server configuration, so each one saves its own settings before it sends.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DashboardServerUIService;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.EmailServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TestSetupServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The setup screens' jobs: locations, test setup, settings, e-mail, the competency
    // tracker and the dashboard's operator counts, as the signed-in admin sends them.
    public class SetupScreensTests
    {
        /// <summary>
        /// One serializer for every test: it turns anonymous objects and DTOs into the JSON strings
        /// the handlers read from their "Data" or "Location" parameters.
        /// </summary>
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        /// <summary>
        /// The arguments after command alternate between parameter names and values, for example
        /// "Type", "Method", "Data", json.
        /// </summary>
        static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues)
        {
            return DispatcherTests.DispatchAs("admin", requestType, command, namesAndValues);
        }

        /// <summary>
        /// Adds the first 10 hex digits of a new GUID, so "fac" becomes a 13-character name that no
        /// other run has used.
        /// </summary>
        static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// A new accessor each time, so a query never answers from entities already tracked by an
        /// earlier read.
        /// </summary>
        static DataAccessor Fresh() => new DataAccessor();

        // Two departments of a new type under a facility: the type is saved once, under the
        // facility's type, and both are linked to the facility with a type from under it.
        [Fact]
        public void DepartmentsAddedWithTheirTypeShareOneTypeUnderTheFacility()
        {
            string facility = Unique("fac"), type = Unique("Dept");
            // The facility goes under the parent named "Organization" and is given no type, so the
            // handler has to pick a type for it.
            ResponseDO response = Dispatch("Location", "Add", "Parent", "Organization", "Location", Json.Serialize(new { Name = facility, ID = "0" }));
            // If the request fails, the assertion message shows Data when the handler put its
            // error text there, and no message otherwise.
            Assert.False(response.Error, response.Data as string);
            LocationDO parent = Fresh().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(c => c.Name == facility);

            foreach (string name in new[] { Unique("dep"), Unique("dep") })
            {
                // Each department is addressed to its parent by SequenceNum, not by ID, and both
                // name the same new type, which is only stored by the first request.
                response = Dispatch("Location", "Add", "Parent", parent.SequenceNum.ToString(), "Location", Json.Serialize(new { Name = name, ID = "0", LocationType = type }));
                Assert.False(response.Error, response.Data as string);
            }

            // Single fails if the second department saved the type a second time.
            LocationTypeDO saved = Fresh().LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Single(c => c.Name == type);
            Assert.Equal(parent.LocationType.ID, saved.LocationTypeParent.ID);
            List<LocationDO> children = Fresh().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationParent.ID == parent.ID).ToList();
            Assert.Equal(2, children.Count);
            // Each child's type must hang under the facility's type, not merely have the same name
            // as the new type.
            Assert.All(children, c => Assert.Equal(parent.LocationType.ID, c.LocationType.LocationTypeParent.ID));

            // Checks the lookup that turns a location ID back into its name.
            response = Dispatch("Location", "FindLocationName", "ID", children[0].ID.ToString());
            Assert.Equal(children[0].Name, response.Data);
        }

        // A method, two cartridge types naming it and the same analytes, and a panel on one of
        // them: the cartridge types link the stored method and analytes, and the panel its
        // cartridge type and analytes.
        [Fact]
        public void CartridgeTypesAndAPanelLinkTheStoredMethodAndAnalytes()
        {
            string method = Unique("meth"), analyte = Unique("an"), panel = Unique("pnl");
            string[] cartridges = { Unique("ct"), Unique("ct") };

            // The method is added with an empty CartridgeTypes list, so the cartridge types added
            // after it have to find the stored method rather than create one.
            ResponseDO response = Dispatch("TestSetup", "Add", "Type", "Method", "Data", Json.Serialize(new { MethodName = method, Description = method, CartridgeTypes = new object[0] }));
            Assert.False(response.Error, response.Data as string);
            // LoadDetail must return a MethodDTO: IsType fails on any other result, including an
            // error string.
            Assert.Equal(method, Assert.IsType<MethodDTO>(Dispatch("TestSetup", "LoadDetail", "Type", "Method", "Name", method).Data).MethodName);
            response = Dispatch("TestSetup", "Add", "Type", "Analyte", "Data", Json.Serialize(new AnalyteDTO { AnalyteName = analyte, Description = analyte, ValueType = "N" }));
            Assert.False(response.Error, response.Data as string);
            foreach (string cartridge in cartridges)
            {
                // The analyte is named only through a nested AnalyteName, so the handler has to
                // match it to the analyte stored just above.
                var dto = new { CartridgeTypeName = cartridge, Method = method, Analytes = new[] { new { Analyte = new { AnalyteName = analyte }, ValueType = "N" } } };
                response = Dispatch("TestSetup", "Add", "Type", "CartridgeType", "Method", method, "Data", Json.Serialize(dto));
                Assert.False(response.Error, response.Data as string);
            }
            // The panel is tied to the first cartridge type only and is sent with an empty Model.
            response = Dispatch("TestSetup", "Add", "Type", "Panel", "Data", Json.Serialize(new { PanelName = panel, CartridgeTypes = new[] { cartridges[0] }, Analytes = new[] { new { AnalyteName = analyte, Active = true } } }), "Model", "");
            Assert.False(response.Error, response.Data as string);

            DataAccessor da = Fresh();
            // Both cartridge types name the method, yet exactly one method row must exist.
            Assert.Equal(1, da.LoadQuery<MethodDO>(MergeOption.OverwriteChanges).Count(c => c.Name == method));
            AnalyteDO stored = da.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).Single(c => c.Name == analyte);
            foreach (string cartridge in cartridges)
            {
                CartridgeTypeDO type = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Single(c => c.Name == cartridge);
                Assert.Equal(method, type.Method.Name);
                // Single both checks that there is one analyte link and returns it, so its ID can
                // be compared with the stored analyte's.
                Assert.Equal(stored.ID, Assert.Single(type.AnalyteByCartridgeTypes).Analyte.ID);
            }
            PanelDO added = da.LoadQuery<PanelDO>(MergeOption.OverwriteChanges).Single(c => c.Name == panel);
            Assert.Equal(cartridges[0], added.CartridgeType.Name);
            Assert.Equal(stored.ID, Assert.Single(added.AnalyteByPanels).Analyte.ID);
        }

        // An analyte added by one request is deleted by the next.
        [Fact]
        public void AnAnalyteAddedIsDeletedByTheNextRequest()
        {
            string analyte = Unique("an");
            ResponseDO response = Dispatch("TestSetup", "Add", "Type", "Analyte", "Data", Json.Serialize(new AnalyteDTO { AnalyteName = analyte, Description = analyte, ValueType = "N" }));
            Assert.False(response.Error, response.Data as string);
            // The ID is read back so that the delete below refers to the row by ID, as the screen
            // does.
            long id = Fresh().LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).Single(c => c.Name == analyte).ID;

            response = Dispatch("TestSetup", "Delete", "Type", "Analyte", "ID", id.ToString());
            Assert.False(response.Error, response.Data as string);
            Assert.False(Fresh().LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).Any(c => c.ID == id));
        }

        // An analyte text file: its header line, then one analyte a line; each is imported.
        [Fact]
        public void EveryAnalyteLineAfterTheHeaderIsImported()
        {
            string[] analytes = { Unique("an"), Unique("an") };
            string file = System.IO.Path.GetTempFileName();
            // Ten tab-separated columns per line, matching the header: name, nickname, empty type,
            // description, N, two empty instrument limits, status 1, empty group order, report
            // name.
            System.IO.File.WriteAllLines(file, new[] { "Name\tNickName\tType\tDescription\tValueType\tInstrumentHigh\tInstrumentLow\tStatus\tAnalyteGroupOrder\tReportName" }
                .Concat(analytes.Select(a => a + "\t" + a + "\t\t" + a + "\tN\t\t\t1\t\t" + a)));

            // The count returned is the number of analytes imported, so the header line must not
            // be counted: 2, not 3.
            Assert.Equal(2, ImportMgr.ImportAnalytesTextFile(file));
            Assert.All(analytes, a => Assert.True(Fresh().LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).Any(c => c.Name == a)));
            System.IO.File.Delete(file);
        }

        // The active device models come with their methods, read after the list is returned.
        [Fact]
        public void DeviceModelListReadsItsMethodsAfterwards()
        {
            List<DeviceModelDO> models = new DeviceManager().GetDeviceModelList();
            Assert.NotEmpty(models);
            // The ToList forces each model's method collection to be read after GetDeviceModelList
            // returns, so a failing read fails this test.
            Assert.All(models, m => Assert.NotNull(m.MethodByDeviceModels.ToList()));
        }

        // A setting is updated by its name and read back.
        [Fact]
        public void UpdateConfigStoresTheNamedSetting()
        {
            string old = Fresh().LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Single(c => c.Name == "SessionTimeOut").Value;
            // Chooses a value different from the current one: 25 becomes 26 and anything else
            // becomes 25, so the update can be seen.
            string value = old == "25" ? "26" : "25";
            try
            {
                ResponseDO response = Dispatch("SystemConfig", "UpdateConfig", "Module", "", "Name", "SessionTimeOut", "Value", value);
                Assert.False(response.Error, response.Data as string);
                Assert.Equal(value, Fresh().LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Single(c => c.Name == "SessionTimeOut").Value);
            }
            finally
            {
                // Puts the session timeout back even when an assertion above failed, because other
                // tests read the same setting.
                Dispatch("SystemConfig", "UpdateConfig", "Module", "", "Name", "SessionTimeOut", "Value", old);
            }
        }

        // A mail server without a login is saved and the send client is made without credentials.
        [Fact]
        public void EmailConfigWithoutALoginIsSaved()
        {
            DataAccessor da = Fresh();
            // Every stored mail service row is deleted, one save per row, so the Config request
            // below has to create a new row instead of finding one.
            foreach (EMailServiceDO row in da.LoadQuery<EMailServiceDO>(MergeOption.OverwriteChanges).ToList())
            {
                row.SetState(DOState.Deleted);
                da.SaveChanges(row);
            }
            string server = Unique("smtp") + ".example";
            var settings = new EmailSettingDTO { From = "dm@mail.example", MailDomain = "mail.example", SmtpServer = server, EnableSSL = "false", NumberOfRetries = "2", SmtpPort = "25" };

            ResponseDO response = Dispatch("Email", "Config", "Data", Json.Serialize(settings));

            Assert.False(response.Error, response.Data as string);
            // Retrieve must return an EmailSettingDTO, read from the row that Config has just
            // saved.
            EmailSettingDTO read = Assert.IsType<EmailSettingDTO>(Dispatch("Email", "Retrieve").Data);
            Assert.Equal(server, read.SmtpServer);
            Assert.Null(read.Login);
        }

        // With the mail's certificate check set to be skipped, it is skipped for that send only:
        // no accept-all check is left for the process's other connections once the send ends.
        [Fact]
        public void SkippedMailCertificateCheckIsNotLeftOnAfterTheSend()
        {
            DataAccessor da = Fresh();
            // Adds the setting that turns on skipping the certificate check, attached to the first
            // SysConfig row; the finally block below removes it again.
            var skip = new SysConfigValueDO { Name = "SkipSSLCertValidation", Value = "1", Description = "SkipSSLCertValidation", UIType = "Text", SysConfig = da.LoadQuery<SysConfigDO>().First() };
            da.SaveChanges(skip);
            // A login is set, so the send uses credentials; with a local address, port 1 and zero
            // retries the send is expected to fail quickly.
            var settings = new EmailSettingDTO { From = "dm@mail.example", MailDomain = "mail.example", SmtpServer = "127.0.0.1", EnableSSL = "false", NumberOfRetries = "0", SmtpPort = "1", Login = "dm" };
            Assert.False(Dispatch("Email", "Config", "Data", Json.Serialize(settings)).Error);
            try
            {
                // The send has to throw; what matters is the state it leaves behind.
                Assert.ThrowsAny<Exception>(() => new Cytebex.POC.Common.EMailService.EMailService().SendEmail("Results", "See the results.", null, "ann@mail.example"));
                // ServerCertificateValidationCallback is static for the whole process, so any
                // callback left here would apply to every later HTTPS connection.
                Assert.Null(System.Net.ServicePointManager.ServerCertificateValidationCallback);
            }
            finally
            {
                skip.SetState(DOState.Deleted);
                da.SaveChanges(skip);
            }
        }

        // A mail server saved without a number of retries: a mail it does not take fails, and is not tried again without end.
        [Fact]
        public void AMailIsNotRetriedWithoutEndWhenNoRetriesAreSet()
        {
            // NumberOfRetries is empty and not a number, which is the case being tested.
            var settings = new EmailSettingDTO { From = "dm@mail.example", MailDomain = "mail.example", SmtpServer = "127.0.0.1", EnableSSL = "false", NumberOfRetries = "", SmtpPort = "1" };
            Assert.False(Dispatch("Email", "Config", "Data", Json.Serialize(settings)).Error);

            // The send runs on a pool thread so that an endless retry loop can't block the test
            // thread.
            var send = System.Threading.Tasks.Task.Run(() => new Cytebex.POC.Common.EMailService.EMailService().SendMail(new Cytebex.POC.Common.EMailService.EMailDO { ReceivingAddresses = "ann@mail.example", Subject = "Results", Body = "See the results." }));

            // Wait throws if the task faulted but just returns false after 30 seconds, so the
            // assertion passes only if the send ends in an error before then.
            Assert.ThrowsAny<Exception>(() => send.Wait(30000));
        }

        // A mail server saved without a login gives no sender: a mail that can't be made fails, and is not tried again without end.
        [Fact]
        public void AMailThatCannotBeMadeIsNotRetriedWithoutEnd()
        {
            DataAccessor da = Fresh();
            // The rows are cleared as in the login test above, so the saved settings hold no
            // login.
            foreach (EMailServiceDO row in da.LoadQuery<EMailServiceDO>(MergeOption.OverwriteChanges).ToList())
            {
                row.SetState(DOState.Deleted);
                da.SaveChanges(row);
            }
            var settings = new EmailSettingDTO { From = "dm@mail.example", MailDomain = "mail.example", SmtpServer = "127.0.0.1", EnableSSL = "false", NumberOfRetries = "2", SmtpPort = "1" };
            Assert.False(Dispatch("Email", "Config", "Data", Json.Serialize(settings)).Error);

            // Uses SendEmail, unlike the SendMail call in the test above; it is bounded by the
            // same 30-second wait.
            var send = System.Threading.Tasks.Task.Run(() => new Cytebex.POC.Common.EMailService.EMailService().SendEmail("Results", "See the results.", null, "ann@mail.example"));

            Assert.ThrowsAny<Exception>(() => send.Wait(30000));
        }

        // A competency tracker is found by its own id.
        [Fact]
        public void CompetencyTrackerIsFoundByItsID()
        {
            // Makes sure at least one tracker exists, so that Last below has a row to return.
            CompetencyTrackerDispatchTests.AddTrackedOperator();
            string last = Fresh().Search<OCMOprCmpTrackerDDO>(new DataRequest<OCMOprCmpTrackerDDO>()).Select(c => c.TrackerID).Last();

            Assert.Equal(last, new TrackerMgr().GetOprCmpTrackerDDOById(last).TrackerID);
        }

        // The dashboard counts the operators of each certification state.
        [Fact]
        public void DashboardCountsTheOperatorsByCertificationState()
        {
            // Counts are asked for at the first location named "Unassigned", with empty start and
            // end dates.
            long unassigned = Fresh().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned").ID;

            ResponseDO response = Dispatch("Dashboard", "GetDashboardData", "FuncType", "Dashboard", "userID", "admin",
                "LocationID", unassigned.ToString(), "StartDate", "", "EndDate", "");

            Assert.False(response.Error, response.Data as string);
            // Only the number of entries is checked: one per certification state, whatever their
            // counts are.
            Assert.Equal(5, Assert.IsType<DashboardMainDTO>(response.Data).operatordatadtolist.Count);
        }
    }
}
