/*
 * Runs the test setup, operator, competency, alert and device configuration request types end to
 * end against the shared database. Each test builds its payload with JavaScriptSerializer and
 * sends it through DispatcherTests.Dispatch as alternating parameter names and values. It then
 * checks the returned ResponseDO's Error flag, its Data and, for the configuration page, its
 * DetailItem. Names get a random suffix from NewName, so repeated runs against the same database
 * do not collide with rows that earlier runs left behind. Within each test the order of requests
 * matters: a row is added before it is loaded, and the duplicate add comes last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceConfigUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMServerUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestSetupServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The RequestTypes of the test setup, operator, competency, alert and device configuration
    // pages, each through ClientCommandDispatcher's way in (DispatcherTests.Dispatch).
    public class SetupAndConfigDispatchTests
    {
        /// <summary>
        /// Appends the first 10 hex digits of a new GUID in "N" format (32 digits, no hyphens) to
        /// the prefix. For example, "an-" with digits 3f2a9c0b1d... gives "an-3f2a9c0b1d", and
        /// 16^10 possible suffixes make a clash between runs unlikely.
        /// </summary>
        static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        // The first parameter picks the executer; a name already stored comes back as its error.
        [Fact]
        public void TestSetupAddsAnAnalyteThatLoadListsAndADuplicateIsAnError()
        {
            string name = NewName("an-");
            // The same json string is sent again at the duplicate add, so the two Add requests are
            // identical in content.
            string json = new JavaScriptSerializer().Serialize(new AnalyteDTO { AnalyteName = name, Description = "test analyte", ValueType = "Numeric", ApplicableUnits = new List<string> { "mg/dL" } });

            ResponseDO response = DispatcherTests.Dispatch("TestSetup", "Add", "Type", "Analyte", "Data", json);
            // Passing "response.Data as string" as the message shows the handler's error text when
            // the assertion fails; the cast yields null when Data is not a string.
            Assert.False(response.Error, response.Data as string);

            response = DispatcherTests.Dispatch("TestSetup", "Load", "Type", "Analyte");
            Assert.False(response.Error, response.Data as string);
            // Load returns every stored analyte, including those from earlier runs, so the check
            // is Contains on this run's name rather than an exact list.
            Assert.Contains(Assert.IsType<List<AnalyteDTO>>(response.Data), a => a.AnalyteName == name);

            response = DispatcherTests.Dispatch("TestSetup", "Add", "Type", "Analyte", "Data", json);
            Assert.True(response.Error);
            // Only part of the error text is checked: it must include the duplicated analyte name.
            Assert.Contains(name, (string)response.Data);
        }

        // A new operator is stored under its ID; the same ID again is refused by the validator.
        [Fact]
        public void OperatorCreateStoresTheOperatorAndRefusesItsIDTwice()
        {
            string code = NewName("op");
            // The seeded "Unassigned" location must exist; First throws otherwise, and the test
            // fails before any request is sent.
            LocationDO home = DataAccessor.GetInstance().LoadQuery<LocationDO>().First(c => c.Name == "Unassigned");
            // The operator form goes as a list of {controlName, name, id} items. Every text field
            // is empty except LastName, which carries the code, so reading back stored.LastName ==
            // code shows which control fed which column. Ids are 0 except HomeLocation, which
            // carries the seeded location's ID.
            var items = new[] { "FirstName", "MiddleName", "LastName", "HomePhone", "CellPhone", "WorkPhone", "Email", "Password", "InterfaceID", "WorkLocation" }
                .Select(c => new { controlName = c, name = c == "LastName" ? code : "", id = 0L })
                .Concat(new[] { new { controlName = "NewOperatorID", name = code, id = 0L }, new { controlName = "IsManager", name = "False", id = 0L },
                                new { controlName = "HomeLocation", name = "", id = home.ID }, new { controlName = "OperatorManager", name = "", id = 0L },
                                new { controlName = "Role", name = "", id = 0L }, new { controlName = "CertificateInfo", name = "", id = 0L } });
            string json = new JavaScriptSerializer().Serialize(items);

            ResponseDO response = DispatcherTests.Dispatch("Operator", "CreateOperator", "Data", json);
            Assert.False(response.Error, response.Data as string);
            // Single also requires that exactly one operator row holds this code after the first
            // request.
            OperatorDO stored = DataAccessor.GetInstance().LoadQuery<OperatorDO>().Single(c => c.Code == code);
            Assert.Equal(code, stored.LastName);
            Assert.Equal(home.ID, stored.HomeLocation.ID);

            response = DispatcherTests.Dispatch("Operator", "CreateOperator", "Data", json);
            Assert.True(response.Error);
            // The expected message is built through the same LabelMgr call, with the code as its
            // one parameter, so the assertion does not depend on the label's wording.
            Assert.Equal(LabelMgr.GetParameterizedLabel("Msg_ExistingOperatorID_1", new[] { code }), response.Data);
        }

        // With no model sent, the profile and criteria grids show those of the default model (i-STAT500).
        [Fact]
        public void CompetencyPagesListTheDefaultModelsProfilesAndCriteria()
        {
            DataAccessor da = DataAccessor.GetInstance();
            // Reuses a stored model with this name if there is one; otherwise a new model object
            // is created and referenced by the profile and criterion below.
            DeviceModelDO model = da.LoadQuery<DeviceModelDO>().FirstOrDefault(c => c.Name == "i-STAT500")
                ?? new DeviceModelDO { Name = "i-STAT500", Description = "i-STAT", Type = "Meter", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            // CertPhase is stored as the enum member's name string, not its number.
            var profile = new OCMProfileDO { Name = NewName("cp-"), DeviceModel = model, CertPhase = CertificationPhase.InitialCertification.ToString(), CertInterval = 12, UpdateTime = DateTimeOffset.Now, CreateTime = DateTimeOffset.Now };
            da.SaveChanges(profile);
            // The criterion's category and subcategory are new objects tied to the same model as
            // the criterion, so all three belong to the model the pages default to.
            var criterion = new OCMCriteriaDO { Name = NewName("cr-"), Version = "1", DeviceModel = model, UpdateTime = DateTimeOffset.Now,
                OCMCriteriaCategory = new OCMCriteriaCategoryDO { Name = NewName("cat-"), DeviceModel = model, Active = true },
                OCMCriteriaSubCategory = new OCMCriteriaSubCategoryDO { Name = NewName("sub-"), DeviceModel = model } };
            da.SaveChanges(criterion);

            ResponseDO response = DispatcherTests.Dispatch("OCMCompetency", "LoadCompetencyProfile", "UserId", "admin");
            Assert.False(response.Error, response.Data as string);
            // The grid may hold many profiles, so only the presence of this run's uniquely named
            // profile is checked.
            Assert.Contains(Assert.IsType<ProfileContentData>(response.Data).GridData, p => p.Name == profile.Name);

            response = DispatcherTests.Dispatch("OCMCompetency", "LoadCompetencyCriteria", "UserId", "admin");
            Assert.False(response.Error, response.Data as string);
            Assert.Contains(Assert.IsType<CriteriaContentData>(response.Data).GridData, c => c.Name == criterion.Name);
        }

        // The alert page's request reaches AlertCmdHandler, which answers with the request's own
        // guid and command (its handlers add no data, as written).
        [Fact]
        public void AlertRequestIsAnsweredByItsHandler()
        {
            // Only the request type and command are sent, with no further parameters.
            ResponseDO response = DispatcherTests.Dispatch("Alert", "LoadAllAlertStatData");

            Assert.False(response.Error);
            Assert.Equal("LoadAllAlertStatData", response.Command);
            // Command and RequestGuid are compared with what the shared Dispatch helper put on the
            // request, so the handler has to echo them rather than leave them empty.
            Assert.Equal("d15c", response.RequestGuid);
        }

        // The management page lists the stored profiles with their model and opens the first one's
        // detail (the model filter, a Combo, narrows the list to that model).
        [Fact]
        public void DeviceConfigManagementPageListsTheProfilesWithTheirModel()
        {
            // A fresh model per run means the Combo filter on its ID below can only match profiles
            // made for this run.
            var model = new DeviceModelDO { Name = NewName("model-"), Description = "meter", Type = "Meter", Managed = true, Active = true, SupportConfig = true, CreateTime = DateTimeOffset.Now };
            var profile = new ConfigProfileDO { Name = NewName("cfg-"), DeviceModel = model, User = "System", Version = 1, UpdateTime = DateTimeOffset.Now };
            DataAccessor.GetInstance().SaveChanges(profile);
            // model.ID is read after SaveChanges, so it holds the stored key. The filter goes as
            // an object whose CombFilters array carries that key as a string in ItemValues.
            var filter = new { CombFilters = new[] { new FilterDO { Name = "DeviceModelPKID", DataType = FilterDataType.Combo, ItemValues = model.ID.ToString(), Display = true } } };

            ResponseDO response = DispatcherTests.Dispatch("DeviceConfig", "LoadMgmtPage", "UserID", "admin", "FilterDO", new JavaScriptSerializer().Serialize(filter));

            Assert.False(response.Error, response.Data as string);
            var rows = Assert.IsType<ProfileMgmtPageDTO>(response.Data).testRecordDTOList;
            // Each row's DeviceModel is compared by its Label, which must equal the model's Name.
            Assert.Contains(rows, r => r.Name == profile.Name && r.DeviceModel.Label == model.Name);
            // The detail sent with the page belongs to whichever row comes first in the grid; the
            // assertion only ties the two together.
            Assert.Equal(rows[0].ID, Assert.IsType<ProfilePageDetailDTO>(response.DetailItem).FullDetail.ID);
        }
    }
}
