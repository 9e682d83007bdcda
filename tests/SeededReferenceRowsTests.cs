/*
 * Runs upload handlers, dispatcher commands, filters and exports against a database that already
 * holds seeded reference rows, and checks what they store or return. The shared seeded rows the
 * tests rely on include the "Unassigned" location, the named flags, device models and the
 * i-STAT500 policy. Each test first makes its own rows, with names from Unique, through
 * DataAccessor. It then calls the code under test and reloads with MergeOption.OverwriteChanges so
 * the checked values come from the store rather than from entities already tracked. The database
 * is the only state the tests share, so a test that must see an exact count picks names or dates
 * no other test uses.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.FileIODataMangement;
using Cytebex.POC.DM.FileIODataMangement.ExcelExport.ClosedXML;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMServerUIService;
using Cytebex.POC.DM.PatientServerUIService;
using Cytebex.POC.DM.SysInfoUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Jobs that rest on the seeded reference rows: the operator (CDS) and location uploads as the
    // upload pages run them, the result screens' alert filter, the patient list, the first recent comment
    // of a type, the registration form's countries, a competency criterion made as the criteria page
    // makes it (and one edited into another's name, refused with its values kept) and the competency
    // template export (305) of the seeded i-STAT500 policy.
    public class SeededReferenceRowsTests
    {
        /// <summary>
        /// Appends the first 10 hex digits of a new GUID, so "fac" becomes something like
        /// "fac3f2a9c0b1d". It is internal so other test classes in the assembly can call it.
        /// </summary>
        internal static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// Gives each file its own new temp folder, so the file can carry the exact name a handler
        /// expects while tests writing the same name never overwrite each other; returns the full
        /// path.
        /// </summary>
        static string CsvFile(string name, params string[] lines)
        {
            string folder = Path.Combine(Path.GetTempPath(), Unique("up"));
            // File.WriteAllLines does not create folders, so the folder must exist first.
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Each string becomes one line; the upload files here start with marker and header
            // lines before the data rows.
            File.WriteAllLines(path, lines);
            return path;
        }

        // the operator file the upload page takes (097 UserControlTestPage: i-STAT CDS export)
        const string CDSFile = "CDS_OPERATOR_IMPORT.CSV";

        [Fact]
        public void TheCDSOperatorUploadCreatesTheOperatorWithAnIStat300Certification()
        {
            // Next's upper bound is exclusive, so the code always has nine digits.
            string code = new Random().Next(100000000, 999999999).ToString();   // the loader reads a numeric ID as a number
            string path = CsvFile(CDSFile, "Unassigned," + code + ",Lee,Ann,,,,,01/01/2026,12/31/2027");

            List<string> added;
            // The returned list holds error messages; an empty list is the success case checked
            // below.
            List<string> errors = new UIHandler().ParseCDSFile(CDSFile, path, new List<string>(), out added);

            Assert.Empty(errors);
            // Single throws on zero or several matches, so exactly one operator with the new code
            // must exist.
            OperatorDO op = DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Single(o => o.Code == code);
            // The certification is matched through its operator's ID and must name the i-STAT300
            // model.
            Assert.Contains(DataAccessor.GetInstance().LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.Operator.ID == op.ID), c => c.DeviceModel.Name == "i-STAT300");
        }

        // the result screens' alert filter (the flags 034 CountMgr counts the dashboard's alerts by)
        [Fact]
        public void TheResultAlertFilterListsTheRecordFlags()
        {
            DataElement[] flags = FilterOutboundData.GetPatientTestFlagDataElements();

            // Keys the seeded flags by name; indexing a missing name throws, and two flags sharing
            // a name would make ToDictionary throw.
            var ids = DataAccessor.GetInstance().LoadQuery<FlagDO>().ToDictionary(f => f.Name, f => f.ID.ToString());
            // IDs are kept as strings to compare with DataElement.ID; REPEATED_TEST must be
            // offered and QCFAILED must not.
            Assert.Contains(flags, f => f.ID == ids["REPEATED_TEST"]);
            Assert.DoesNotContain(flags, f => f.ID == ids["QCFAILED"]);
        }

        // the dashboard's alert counts (Global AllAlertCount) count each record flag apart
        [Fact]
        public void TheAlertCountsCountEachFlagApart()
        {
            var da = DataAccessor.GetInstance();
            // Next(300) adds 0 to 299 days, so the day falls between 1 March and 25 December 2002.
            // The counts below must see only this record's flag on that day, so the day is picked
            // at random from an old range.
            var day = new DateTime(2002, 3, 1).AddDays(new Random().Next(300));
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModelPKID = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "IVIS-Hem").ID,
                LocationPKID = da.LoadQuery<LocationDO>().First(c => c.Name == "Unassigned").ID };
            da.SaveChanges(device);
            // The record is measured at 10:00 of that day, so it falls inside the day-to-day
            // window counted below. The empty operator, cartridge and list objects only fill the
            // fields Add reads.
            var record = new Cytebex.POC.DM.PatientTestResultsManagement.PatientTestRecordMgr().Add(new TestRecordDO { Device = device, TestTypePKID = da.LoadQuery<TestTypeDO>().First(t => t.Name == "PATIENT").ID,
                RecordKey = Unique("key"), PatientID = Unique("pid"), MeasureEndTime = new DateTimeOffset(day.AddHours(10)), TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(),
                CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(), TestItems = new List<TestItemDO>() });
            // Adds the single flag the counts should see, neither acknowledged nor corrected.
            da.SaveChanges(new TestRecordFlagDO { TestRecordPKID = record.ID, FlagPKID = da.LoadQuery<FlagDO>().First(f => f.Name == "OutOfRange").ID, Acknowledged = false, Corrected = false });

            // Start and end are both the same day at the device's location; counts are keyed by
            // name.
            var counts = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetAllAlertCounts("admin", (int)record.LocationPKID, day, day).ToDictionary(c => c.Name, c => c.Count);
            // The OutOfRange flag counts once under OOR, while REPEAT_TEST stays 0 because no
            // repeat flag was added.
            Assert.Equal(1, counts["OOR"]);
            Assert.Equal(0, counts["REPEAT_TEST"]);
        }

        [Fact]
        public void ThePatientListListsTheFacilitysAdmittedPatient()
        {
            var da = new DataAccessor();
            // A fresh facility, so the patient list below can only hold this test's patient.
            var facility = new LocationDO { Name = Unique("fac"), LocationType = da.LoadQuery<LocationTypeDO>().First(t => t.Name == "Facility") };
            da.SaveChanges(facility);
            // A01 is the HL7 admit message type; the patient is tied to the facility through
            // FacilityPKID.
            var patient = new PatientADTDO { PatientID = Unique("p"), FirstName = "Ann", LastName = "Smith", Gender = "F", FacilityPKID = facility.ID, MsgType = "A01", CreateTime = DateTimeOffset.Now };
            da.SaveChanges(patient);

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Patient", "InitialLoad", "userID", "admin", "LocationID", facility.ID.ToString());

            Assert.False(response.Error, response.Data as string);
            var page = Assert.IsType<PatientADTResponse>(response.Data);
            // An empty Msg is the response for a load with rows.
            Assert.Equal("", page.Msg);
            // Assert.Single requires exactly one grid row, and it must be the admitted patient.
            Assert.Equal(patient.PatientID, Assert.Single(page.gridData).PatientID);
        }

        // the sub-category list of one model lists its sub-categories, not its categories
        [Fact]
        public void TheSubCategoryListOfAModelListsItsSubCategories()
        {
            long model = DataAccessor.GetInstance().LoadQuery<DeviceModelDO>().First(m => m.Name == "i-STAT500").ID;

            // The method is private, so it is found by reflection as the static overload taking a
            // long. If that signature changes, GetMethod returns null and Invoke throws.
            var list = (DataElement[])typeof(FilterOutboundData).GetMethod("GetCriteriaSubCategory", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(long) }, null).Invoke(null, new object[] { model });

            Assert.Contains(list, e => e.Label == "OCM_ResultQC");
            Assert.DoesNotContain(list, e => e.Label == "OCM_InstEvt");
        }

        [Fact]
        public void TheFirstRecentCommentOfATypeIsKept()
        {
            // The device carries a new model object named i-STAT500 rather than the seeded one.
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "i-STAT500" },
                LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().First(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            string comment = Unique("checked ");

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Device", "UpdateInsertCannedComment", "Command", "UpdateInsertCannedComment", "Type", "Device",
                "Comment", comment, "ID", device.ID.ToString(), "User", "admin");

            Assert.False(response.Error, response.Data as string);
            // The new canned comment must be among the recent comments the response returns.
            Assert.Contains(Assert.IsType<CommentDTO>(response.Data).RecentCommentList, c => c.Name == comment);
        }

        [Fact]
        public void TheRegistrationFormListsCountriesWithTheirStates()
        {
            ResponseDO response = DispatcherTests.DispatchAs("admin", "SysInfo", "LoadRegistrationInfo");

            Assert.False(response.Error, response.Data as string);
            var page = Assert.IsType<RegistrationPageDTO>(response.Data);
            Assert.NotEmpty(page.CountryList);
            // At least one country must map to a non-empty state list.
            Assert.Contains(page.CountryStateMappingList, c => c.StateList.Count > 0);
        }

        // the analyte code edit screen (SysInfo Load4EditAnalyteLOINC, then SaveEditAnalyteLOINC with the list it got)
        [Fact]
        public void AnAnalyteCodeEditKeepsTheCodesTheScreenDoesNotShow()
        {
            var da = DataAccessor.GetInstance();
            var analyte = new AnalyteDO { Name = Unique("an"), NickName = Unique("an"), Active = true };
            // One specimen type is enabled and one disabled, so that only the enabled one appears
            // on the edit screen.
            SpecimenTypeDO shown = new SpecimenTypeDO { Name = Unique("sp"), Enable = true }, disabled = new SpecimenTypeDO { Name = Unique("sp"), Enable = false };
            da.SaveChanges(analyte);
            da.SaveChanges(shown);
            da.SaveChanges(disabled);
            Func<SpecimenTypeDO, string, string, AnalyteUniversalCodeDO> code = (s, type, value) => new AnalyteUniversalCodeDO { Analyte = analyte, SpecimenType = s, SpecimenTypeID = s.ID, Type = type, Code = value, Enable = true };
            // Three codes: LOINC on the shown specimen, LOINC on the disabled one and SNOMED on
            // the shown one. Only the first is editable in a LOINC edit.
            da.SaveChanges(new List<BaseDO> { code(shown, "LOINC", "1-1"), code(disabled, "LOINC", "2-2"), code(shown, "SNOMED", "3-3") });

            var page = (DataCodeDS.DataCodeContainer)DispatcherTests.DispatchAs("admin", "SysInfo", "Load4EditAnalyteLOINC", "analyteID", analyte.ID.ToString()).Data;
            // Specimen IDs on the page are strings; only the shown row's value is changed, from
            // 1-1 to 1-9.
            page.SpecimenList.Single(s => s.ID == shown.ID.ToString()).Value = "1-9";
            // Sends the whole page back as the screen would, with LOINC as the code type being
            // saved.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "SysInfo", "SaveEditAnalyteLOINC", "DTO", new JavaScriptSerializer().Serialize(page), "CodeType", "LOINC", "userID", "admin");

            Assert.False(response.Error, response.Data as string);
            // Rows with an empty code are left out of the comparison.
            var codes = new DataAccessor().LoadQuery<AnalyteUniversalCodeDO>(MergeOption.OverwriteChanges).Where(c => c.Analyte.ID == analyte.ID && c.Code != "").Select(c => c.Code).ToList();
            // Sorting makes storage order irrelevant: the edit must give 1-9 while the hidden 2-2
            // and the SNOMED 3-3 survive.
            Assert.Equal(new[] { "1-9", "2-2", "3-3" }, codes.OrderBy(c => c));
        }

        // the analyte code edit screen's row edit (SysInfo UpdateDataCodeInformation) of the default code, sent with flag 0
        [Fact]
        public void AnAnalyteCodeRowEditAuditsTheDefaultItKeeps()
        {
            var da = DataAccessor.GetInstance();
            var analyte = new AnalyteDO { Name = Unique("an"), NickName = Unique("an"), Active = true };
            var specimen = new SpecimenTypeDO { Name = Unique("sp"), Enable = true };
            da.SaveChanges(new List<BaseDO> { analyte, specimen });
            // The only row for this analyte is the default one, so an edit clearing the flag must
            // still keep it as default.
            var row = new AnalyteUniversalCodeDO { Analyte = analyte, SpecimenType = specimen, SpecimenTypeID = specimen.ID, Type = "LOINC", Code = "1-1", Enable = true, ISDefault = true };
            da.SaveChanges(row);

            // IsDefault "0" asks to clear the default flag of that row.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "SysInfo", "UpdateDataCodeInformation", "ID", row.ID.ToString(), "Code", "1-1", "Property", "mass", "IsDefault", "0");

            Assert.False(response.Error, response.Data as string);
            Assert.True(new DataAccessor().LoadQuery<AnalyteUniversalCodeDO>(MergeOption.OverwriteChanges).Single(c => c.ID == row.ID).ISDefault);
            string analyteID = analyte.ID.ToString();
            // Single requires exactly one audit row of this event for the analyte; its Detail is
            // split into '&'-separated parts.
            string[] detail = new DataAccessor().LoadQuery<AuditTrailDO>(MergeOption.OverwriteChanges).Single(a => a.ObjectID == analyteID && a.EventName == "MEDICAL_REASON_FLOW_PROPERTY").Detail.Split('&');
            // Drops the first two characters of parts two and three and requires the rest to
            // match, so the audit records the default as unchanged.
            Assert.Equal(detail[1].Substring(2), detail[2].Substring(2));
        }

        // the device model specimen name screen (SysInfo LoadDeviceModelSpecimenType, then SaveDeviceModelSpecimenType with what it got)
        [Fact]
        public void ADeviceModelSpecimenNameSaveKeepsTheNamesTheScreenDoesNotShow()
        {
            var da = DataAccessor.GetInstance();
            var disabled = new SpecimenTypeDO { Name = Unique("sp"), Enable = false };
            da.SaveChanges(disabled);
            // Any active model other than i-STATDL will do.
            DeviceModelDO model = da.LoadQuery<DeviceModelDO>().First(m => m.Active == true && m.Name != "i-STATDL");
            // A name mapping on a disabled specimen type, which the screen does not show.
            da.SaveChanges(new SpecimenTypeByDevicemodelDO { DeviceModelPKID = model.ID, SpecimenTypePKID = disabled.ID, SpecimenTypeName = "kept", CreateTime = DateTimeOffset.Now });

            // The loaded screen data is serialized and sent back unchanged.
            string page = new JavaScriptSerializer().Serialize(DispatcherTests.DispatchAs("admin", "SysInfo", "LoadDeviceModelSpecimenType").Data);
            ResponseDO response = DispatcherTests.DispatchAs("admin", "SysInfo", "SaveDeviceModelSpecimenType", "DTO", page, "userID", "admin");

            Assert.False(response.Error, response.Data as string);
            // The hidden "kept" mapping must still exist, once.
            Assert.Single(new DataAccessor().LoadQuery<SpecimenTypeByDevicemodelDO>(MergeOption.OverwriteChanges).Where(c => c.SpecimenType.ID == disabled.ID && c.SpecimenTypeName == "kept"));
        }

        [Fact]
        public void ALocationUploadCreatesTheFacilityAndItsDepartment()
        {
            string facility = Unique("fac"), dept = Unique("dep");
            // One row with a facility, a department and an empty location column.
            string path = CsvFile("locations.csv", "LocationDO", "Facility,Department,Location", facility + "," + dept + ",");

            List<string> messages;
            bool loaded;
            List<string> errors = new UIHandler().ParseCommaDelimitedCSVFile("locations.csv", path, new List<string>(), out messages, out loaded);

            Assert.Empty(errors);
            LocationDO added = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Single(l => l.Name == dept);
            // The department is stored under the facility named in the same row.
            Assert.Equal(facility, added.LocationParent.Name);
        }

        [Fact]
        public void ACriterionMadeOnTheCriteriaPageIsListed()
        {
            var page = (CriteriaContentData)DispatcherTests.DispatchAs("admin", "OCMCompetency", "LoadCompetencyCriteria", "UserID", "admin").Data;
            CriteriaEditorContentData editor = page.CriteriaEditorContentData;
            // First throws if no category has a sub-category, so the seeded categories must
            // provide one.
            CompetencyCriteriaCategoryDTO category = editor.Categories.First(c => c.SubCategories.Count > 0);
            CompetencyCriteriaSubcategoryDTO sub = category.SubCategories.First();
            string name = Unique("cr");
            // Fills every data item of the sub-category: Name gets the unique name, Revision gets
            // "1", all others blank.
            var elements = sub.DataItems.Select(a => new { a.AttributeID, a.Name, Value = a.Name == "Name" ? name : a.Name == "Revision" ? "1" : "" });
            string dto = new JavaScriptSerializer().Serialize(new { ID = 0, Description = "criterion", Updater = "admin", Category = new { category.ID }, SubCategory = new { sub.ID },
                DeviceModel = new { editor.DeviceModel.ID }, Elements = elements });

            ResponseDO response = DispatcherTests.DispatchAs("admin", "OCMCompetency", "AddCompetencyCriteria", "UserID", "admin", "CriteriaDTO", dto);

            Assert.False(response.Error, response.Data as string);
            // The grid returned by the add must list the criterion with its revision shown as
            // version "1".
            Assert.Contains(((ActionValidationContentData<CompetencyCriteriaDTO>)response.Data).GridData, c => c.Name == name && c.Version == "1");
        }

        [Fact]
        public void ACriterionEditedIntoAnotherKeepsItsValues()
        {
            CriteriaEditorContentData editor = ((CriteriaContentData)DispatcherTests.DispatchAs("admin", "OCMCompetency", "LoadCompetencyCriteria", "UserID", "admin").Data).CriteriaEditorContentData;
            CompetencyCriteriaCategoryDTO category = editor.Categories.First(c => c.SubCategories.Count > 0);
            CompetencyCriteriaSubcategoryDTO sub = category.SubCategories.First();
            // Sends a criterion to an add or update command of the criteria page.
            Func<string, string, ResponseDO> save = (command, dto) => DispatcherTests.DispatchAs("admin", "OCMCompetency", command, "UserID", "admin", "CriteriaDTO", dto);
            // Builds the criterion DTO as the page does, with the given ID (0 for a new one) and
            // name.
            Func<long, string, string> criterion = (id, name) => new JavaScriptSerializer().Serialize(new { ID = id, Description = "criterion", Updater = "admin", Category = new { category.ID },
                SubCategory = new { sub.ID }, DeviceModel = new { editor.DeviceModel.ID }, Elements = sub.DataItems.Select(a => new { a.AttributeID, a.Name, Value = a.Name == "Name" ? name : a.Name == "Revision" ? "1" : "" }) });
            string taken = Unique("cr"), own = Unique("cr");
            // The first criterion's name is the one the edit will try to take.
            save("AddCompetencyCriteria", criterion(0, taken));
            // The second criterion's ID is read from the grid the add returns.
            long ownID = ((ActionValidationContentData<CompetencyCriteriaDTO>)save("AddCompetencyCriteria", criterion(0, own)).Data).GridData.Single(c => c.Name == own).ID;

            // Renaming the second criterion to the first one's name must be refused.
            var refused = (ActionValidationContentData<CompetencyCriteriaDTO>)save("UpdateCompetencyCriteria", criterion(ownID, taken)).Data;

            Assert.True(refused.ValidationResult.Invalid);
            // The refused edit must leave one stored attribute value per data item of the
            // sub-category.
            Assert.Equal(sub.DataItems.Count, new DataAccessor().LoadQuery<OCMCriteriaAttributeValueDO>(MergeOption.OverwriteChanges).Count(v => v.CriteriaPKID == ownID));
        }

        [Fact]
        public void TheCompetencyTemplateOfTheIStat500PolicyExports()
        {
            // The first policy whose model is named i-STAT500.
            CertPolicyDO policy = DataAccessor.GetInstance().LoadQuery<CertPolicyDO>().First(p => p.DeviceModel.Name == "i-STAT500");
            // ReportType 305 selects the competency template; the phase is left blank.
            var request = new RequestDO { Parameters = new List<CommandParameterDO> {
                new CommandParameterDO { Name = "CertificationPolicyID", Value = policy.ID.ToString() }, new CommandParameterDO { Name = "DeviceModel", Value = policy.DeviceModel.ID.ToString() },
                new CommandParameterDO { Name = "CertificationPhase", Value = "" }, new CommandParameterDO { Name = "ReportType", Value = "305" } } };

            var book = new CompetencyClosedXMLExportToExcel().CreateExcelSpreadsheet(request);

            // The workbook must hold at least one worksheet.
            Assert.NotEmpty(book.Worksheets);
        }
    }
}
