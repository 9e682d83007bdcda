/*
 * Drives screen requests through DispatcherTests.DispatchAs as the seeded "admin" user against the
 * shared seeded database. For each request it checks that Error is false and that Data has the
 * expected type or holds the expected fields. Names, logins and MRNs get a GUID suffix so that
 * rows left by earlier runs do not clash. Seeded locations are looked up by name. The tests that
 * change the ADTSupported setting put it back in finally blocks, so that later tests see the
 * seeded value.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DashboardServerUIService;
using Cytebex.POC.DM.EmailServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientServerUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The user, system configuration, patient, dashboard, e-mail and contacts screens' requests as
    // DMService hands them to the dispatcher: "<RequestType>CmdHandler" made through
    // CommonObjectFactory, then processed against the seeded database.
    public class UIServiceDispatchTests
    {
        /// <summary>
        /// namesAndValues alternate as parameter name, then value, in the order the handler reads
        /// them.
        /// </summary>
        static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues)
        {
            return DispatcherTests.DispatchAs("admin", requestType, command, namesAndValues);
        }

        /// <summary>
        /// Used where a test checks the answer for a field by substring instead of by its type.
        /// </summary>
        static string Json(object data) { return new JavaScriptSerializer().Serialize(data); }

        /// <summary>
        /// "N" formats the GUID as 32 hex digits with no hyphens, and the first 8 are kept, so
        /// NewName("u") gives a 9-character name such as "u" plus 8 hex digits.
        /// </summary>
        static string NewName(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        static long UnassignedID()
        {
            // First throws if no location is named "Unassigned", so the seeded row must exist;
            // OverwriteChanges takes the values from the store rather than those already held in
            // the context.
            return DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned").ID;
        }

        // The organization, location 1: a patient entered by hand has no facility and is listed there
        static long HomeID()
        {
            // Like UnassignedID, this throws when no "Home" row is seeded.
            return DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Home").ID;
        }

        // A new user is made with the membership store and found in the user list beside the
        // seeded administrator; a password that is empty fails the handler's complexity rule.
        [Fact]
        public void UserCreateUserIsThenListedByLoadUserAndAnEmptyPasswordIsRefused()
        {
            string login = NewName("u");
            // The Location parameter must be the numeric ID as a string, so the seeded Unassigned
            // row's ID is passed.
            ResponseDO response = Dispatch("User", "CreateUser", "LoginID", login, "Password", "Passw0rd", "FullName", "Una Tester",
                "Email", login + "@mail.example", "Role", "Administrator", "Location", UnassignedID().ToString());
            // Passing Data as the message shows the handler's error text when Error is set; when
            // Data is not a string the message is null.
            Assert.False(response.Error, response.Data as string);
            Assert.Equal("Success", response.Data);

            response = Dispatch("User", "LoadUser");
            Assert.False(response.Error, response.Data as string);
            // IsType demands exactly UserDTO[] and returns it typed, so the following Contains
            // checks can read its fields.
            var users = Assert.IsType<UserDTO[]>(response.Data);
            Assert.Contains(users, u => u.LoginID == "admin");
            Assert.Contains(users, u => u.LoginID == login && u.FullName == "Una Tester");

            // Only the password is empty here, and the answer must be the complexity label, so the
            // password rule is what rejects this request.
            response = Dispatch("User", "CreateUser", "LoginID", NewName("u"), "Password", "", "Role", "Administrator");
            Assert.True(response.Error);
            Assert.Equal(UserLabelConst.Password_Complexity, response.Data);
        }

        // The provider asks for no security question (requiresQuestionAndAnswer false): a new user keeps none.
        [Fact]
        public void UserCreateUserStoresNoSecurityQuestion()
        {
            string login = NewName("u");
            Assert.False(Dispatch("User", "CreateUser", "LoginID", login, "Password", "Passw0rd", "Role", "Administrator").Error);
            // Reads the stored user straight from the configured membership provider, not through
            // the handler.
            Assert.Null(System.Web.Security.Membership.GetUser(login).PasswordQuestion);
        }

        // The configuration screen lists the visible settings of a module.
        [Fact]
        public void SystemConfigLoadAllConfigListsTheModulesVisibleSettings()
        {
            var da = DataAccessor.GetInstance();
            string module = NewName("M");
            // The unique module name keeps this test's settings apart from any seeded module's.
            var config = new SysConfigDO { Name = module, Type = "System", ModuleName = module, Visible = true, CreateTime = DateTimeOffset.Now };
            da.SaveChanges(config);
            // The value row is attached to the parent through the SysConfig navigation property,
            // after the parent has been saved.
            da.SaveChanges(new SysConfigValueDO { Name = "RetryCount", Value = "3", Description = "RetryCount", UIType = "Text", Visible = true, Updatable = true, SysConfig = config });

            ResponseDO response = Dispatch("SystemConfig", "LoadAllConfig", "moduleName", module, "userID", "admin");

            Assert.False(response.Error, response.Data as string);
            string json = Json(response.Data);
            // In the serialized answer the module is keyed as "ID" and each setting's name appears
            // as "RowID".
            Assert.Contains("\"ID\":\"" + module + "\"", json);
            Assert.Contains("\"RowID\":\"RetryCount\"", json);
        }

        // A patient entered by hand is found by name and listed by the first load; with admission
        // feeds off the first load still answers, saying so.
        [Fact]
        public void PatientAddIsFoundBySearchAndInitialLoad()
        {
            var da = DataAccessor.GetInstance();
            // The seeded value is kept so that the second finally block can restore it after this
            // test forces the setting on and then off.
            SysConfigValueDO adt = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).First(c => c.Name == "ADTSupported");
            string seeded = adt.Value;
            adt.Value = "1";
            // The row is marked Updated before each SaveChanges so that the changed Value is
            // written.
            adt.SetState(DOState.Updated);
            da.SaveChanges(adt);
            string last = NewName("Pat");
            try
            {
                ResponseDO response = Dispatch("Patient", "Add", "FirstName", "Ada", "MiddleName", "", "LastName", last, "MRN", NewName("MRN"),
                    "Gender", "F", "BirthDate", "1970-01-02", "HomePhone", "", "CellPhone", "", "WorkPhone", "", "Street", "1 Main St",
                    "City", "Springfield", "StateProvince", "", "Country", "", "Zip", "", "Email", "");
                Assert.False(response.Error, response.Data as string);

                response = Dispatch("Patient", "SearchPatient", "Input", last, "Category", "Name");
                Assert.False(response.Error, response.Data as string);
                Assert.Contains(Assert.IsType<List<CachedPatientADTDTO>>(response.Data), p => p.LastName == last && p.FirstName == "Ada");

                // The ID is sent as a string, like every other parameter.
                response = Dispatch("Patient", "InitialLoad", "userID", "admin", "LocationID", HomeID().ToString());
                Assert.False(response.Error, response.Data as string);
                Assert.Contains(Assert.IsType<PatientADTResponse>(response.Data).gridData, p => p.LastName == last);
            }
            finally
            {
                // This runs even when an assertion above fails, so the second part always runs
                // with feeds off.
                adt.Value = "0";
                adt.SetState(DOState.Updated);
                da.SaveChanges(adt);
            }

            try
            {
                ResponseDO off = Dispatch("Patient", "InitialLoad", "userID", "admin", "LocationID", HomeID().ToString());
                Assert.False(off.Error, off.Data as string);
                // With the setting at "0", the load still succeeds and reports the feeds as off.
                Assert.False(Assert.IsType<PatientADTResponse>(off.Data).isADTSupported);
            }
            finally
            {
                // This puts back whatever value was seeded, not an assumed default.
                adt.Value = seeded;
                adt.SetState(DOState.Updated);
                da.SaveChanges(adt);
            }
        }

        // The search by name narrows to the patient named: another patient is not listed.
        [Fact]
        public void PatientSearchByNameLeavesOutOtherPatients()
        {
            var da = DataAccessor.GetInstance();
            // Instead of updating the seeded setting, this adds a new ADTSupported row under the
            // "System" configuration, which the finally block deletes.
            var adt = new SysConfigValueDO { Name = "ADTSupported", Value = "1", Updatable = true,
                SysConfig = da.LoadQuery<SysConfigDO>(MergeOption.OverwriteChanges).First(c => c.Name == "System") };
            da.SaveChanges(adt);
            // Two unique last names, so that the search for the first cannot match the second by
            // accident.
            string[] last = { NewName("Pat"), NewName("Pat") };
            try
            {
                foreach (string name in last)
                {
                    ResponseDO added = Dispatch("Patient", "Add", "FirstName", "Bo", "MiddleName", "", "LastName", name, "MRN", NewName("MRN"),
                        "Gender", "M", "BirthDate", "1980-03-04", "HomePhone", "", "CellPhone", "", "WorkPhone", "", "Street", "",
                        "City", "", "StateProvince", "", "Country", "", "Zip", "", "Email", "");
                    Assert.False(added.Error, added.Data as string);
                }

                ResponseDO response = Dispatch("Patient", "SearchPatient", "Input", last[0], "Category", "Name");

                Assert.False(response.Error, response.Data as string);
                var found = Assert.IsType<List<CachedPatientADTDTO>>(response.Data);
                Assert.Contains(found, p => p.LastName == last[0]);
                // This shows that the name search filters its results instead of listing every
                // patient.
                Assert.DoesNotContain(found, p => p.LastName == last[1]);
            }
            finally
            {
                adt.SetState(DOState.Deleted);
                da.SaveChanges(adt);
            }
        }

        // The dashboard's one load, for the seeded facility and the default date range.
        [Fact]
        public void DashboardGetDashboardDataLoadsTheSelectedFacility()
        {
            // StartDate and EndDate are empty, leaving the handler to choose the range; the test
            // checks only that the range is ordered.
            ResponseDO response = Dispatch("Dashboard", "GetDashboardData", "FuncType", "Dashboard", "userID", "admin",
                "LocationID", UnassignedID().ToString(), "StartDate", "", "EndDate", "");

            Assert.False(response.Error, response.Data as string);
            var main = Assert.IsType<DashboardMainDTO>(response.Data);
            // The selected facility comes back with the location's name as its text.
            Assert.Equal("Unassigned", main.GlobalLocation.text);
            Assert.True(main.StartDate <= main.EndDate);
        }

        // The mail server settings are saved and read back; an unknown command is the service's
        // own answer.
        [Fact]
        public void EmailConfigIsReadBackByRetrieve()
        {
            string server = NewName("smtp") + ".example";
            // Every field is a string, flags and numbers included, as the DTO holds them.
            var settings = new EmailSettingDTO { From = "dm@mail.example", MailDomain = "mail.example", SmtpServer = server, EnableSSL = "false", NumberOfRetries = "2", SmtpPort = "25", Login = "dm", Password = "pw" };
            // The whole settings object travels as one JSON string in the "Data" parameter.
            ResponseDO response = Dispatch("Email", "Config", "Data", Json(settings));
            Assert.False(response.Error, response.Data as string);

            response = Dispatch("Email", "Retrieve");
            Assert.False(response.Error, response.Data as string);
            Assert.Equal(server, Assert.IsType<EmailSettingDTO>(response.Data).SmtpServer);

            // For an unknown command only Data is checked, not Error.
            Assert.Equal("Invalid Command", Dispatch("Email", "NoSuchCommand").Data);
        }

        // A contact added for a function is listed for it, by the contacts screen and by the
        // e-mail screen's contact list.
        [Fact]
        public void ContactAddIsLoadedByFunctionType()
        {
            string last = NewName("Lee");
            // DataInput is a hand-built JSON object string; FuncType "QC" is the function that
            // both later lists are filtered by.
            ResponseDO response = Dispatch("ContactsMgrUI", "ContactAdd", "DataInput", "{\"FirstName\":\"Ann\",\"LastName\":\"" + last + "\",\"Email\":\"ann@mail.example\"}", "FuncType", "QC");
            Assert.False(response.Error, response.Data as string);

            response = Dispatch("ContactsMgrUI", "LoadContactsByFuncType", "FuncType", "QC");
            Assert.False(response.Error, response.Data as string);
            // The contact is found by substring in the serialized list, so Data's concrete type is
            // not fixed by this test.
            Assert.Contains("\"LastName\":\"" + last + "\"", Json(response.Data));

            response = Dispatch("Email", "GetContacts", "FuncType", "QC");
            Assert.False(response.Error, response.Data as string);
            // The e-mail screen's contact list, given the same FuncType, must include the same
            // contact.
            Assert.Contains("\"LastName\":\"" + last + "\"", Json(response.Data));
        }
    }
}
