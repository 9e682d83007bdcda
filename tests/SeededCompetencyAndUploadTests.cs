using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using ClosedXML.Excel;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.FileIODataMangement;
using Cytebex.POC.DM.FileIODataMangement.ExcelExport;
using Cytebex.POC.DM.FileIODataMangement.ExcelExport.ClosedXML;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Jobs that rest on seeded rows: the competency upload
    // (OperatorIDMaxLength) of an imported operator and the setting's save, a piccolo result's item
    // flag and its record's alert, a location file with areas (Ward) and the 305 template's competencies.
    public class SeededCompetencyAndUploadTests
    {
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        static void Upload(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Unique("up") + ".csv");
            File.WriteAllLines(path, lines);
            List<string> messages;
            bool loaded;
            Assert.Empty(new UIHandler().ParseCommaDelimitedCSVFile("upload.csv", path, new List<string>(), out messages, out loaded));
        }

        // An operator the certification upload adds (066 AddOperators) is known to the competency
        // upload, which stores its event, with the operators already cached as in a running web app.
        [Fact]
        public void TheCompetencyUploadStoresTheEventOfAnImportedOperator()
        {
            string code = Unique("OP");
            AppCacheMgr.GetInstance().GetCachedOperatorDTOList();
            new OperatorMgr().AddOperators(new List<BaseDO> { new OperatorDO { Code = code, FirstName = "Ada", LastName = "Byron", Active = "Y" } }, new DataAccessor(), "admin");
            Upload("Operator Competency Criteria", "OperatorID,FirstName,LastName,DeviceModel,SubCategory,EventCode,EventDate,Revision,Status,Comment,CreatorID",
                code + ",Ada,Byron,i-STAT500,,RGC,01/10/2026,1,Pass,,admin");

            Assert.Equal("RGC", new DataAccessor().LoadQuery<OCMOperatorEventDO>(MergeOption.OverwriteChanges).Single(e => e.OperatorID == code).CriteriaSubCategoryCode);
        }

        // The criteria export (Global GenerateExcelSpreadsheet 305) at an operator's home location lists
        // the competency event its upload stored, ready to be filled and uploaded again.
        [Fact]
        public void TheCriteriaExportListsTheUploadedEventOfTheLocationsOperator()
        {
            var op = new OperatorDO { Code = Unique("OP"), FirstName = "Noa", LastName = "Berg", Active = "Y", HomelocationPKID = new DataAccessor().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            new OperatorMgr().AddOperators(new List<BaseDO> { op }, new DataAccessor(), "admin");
            Upload("Operator Competency Criteria", "OperatorID,FirstName,LastName,DeviceModel,SubCategory,EventCode,EventDate,Revision,Status,Comment,CreatorID",
                "<" + op.Code + ">,Noa,Berg,i-STAT500,,ResultQC,01/10/2026,1,Pass,,admin");
            var request = new RequestDO { LoginName = "admin", Parameters = new List<CommandParameterDO> { new CommandParameterDO { Name = "LocationID", Value = op.HomelocationPKID.ToString() },
                new CommandParameterDO { Name = "userID", Value = "admin" }, new CommandParameterDO { Name = "StartDate", Value = "" }, new CommandParameterDO { Name = "EndDate", Value = "" } } };
            string path = Path.Combine(Path.GetTempPath(), Unique("crit") + ".csv");
            var export = new CompetencyCSVExportToExcel();
            export.CreateExcelTemplate(request);
            export.ExcelPopulate(request, path);

            Assert.Contains("\"<" + op.Code + ">\",\"Noa\",\"Berg\",\"i-STAT500\",\"OCM_ResultQC\",\"ResultQC\"", File.ReadAllText(path));
        }

        // The operator, certificate and criteria exports take a request that names only the location.
        [Fact]
        public void TheLocationExportsNeedNoUserOrDates()
        {
            string location = new DataAccessor().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID.ToString();
            var request = new RequestDO { LoginName = "admin", Parameters = new List<CommandParameterDO> { new CommandParameterDO { Name = "LocationID", Value = location } } };

            Assert.NotNull(new OperatorsCSVExportToExcel().LoadData(request));
            Assert.NotNull(new CertificatesCSVExportToExcel().LoadData(request));
            Assert.NotNull(new CompetencyCSVExportToExcel().LoadData(request));
        }

        // Saving the longest operator ID on the settings screen moves the shortest one's bound.
        [Fact]
        public void SavingOperatorIDMaxLengthMovesTheMinimumsBound()
        {
            foreach (string value in new[] { "41", "42" })
            {
                ResponseDO response = DispatcherTests.DispatchAs("admin", "SystemConfig", "UpdateConfig", "userID", "admin", "Name", "OperatorIDMaxLength", "Value", value);
                Assert.False(response.Error, response.Data as string);
                Assert.Equal(int.Parse(value), new DataAccessor().LoadQuery<ValidatorRuleDO>(MergeOption.OverwriteChanges).Single(r => r.Name == "OperatorIDMinLength").MaxInteger);
            }
        }

        // A piccolo K+ above its range (H) gets the item flag HIGH, and its record OutOfRange.
        [Fact]
        public void APiccoloResultAboveItsRangeIsFlaggedAndAlerted()
        {
            string serial = "PX" + Guid.NewGuid().ToString("N").Substring(0, 8), when = DateTime.Now.ToString("yyyyMMddHHmmss");
            string[] records = { "H|\\^&|||x^piccolo xpress^1.0^" + serial + "|||||||P|LIS2-A2|" + when, "P|1|P" + serial + "|||||19700101|M",
                "O|1|||^^^MetLyte 8:2041234||" + when + "||||OP1", "R|1|^^^K+|5.6|mmol/L|3.6 to 5.1|H||F", "L|1|N" };
            NetworkStream line = DeviceSessionTests.SendASTM(records);
            TestRecordDO stored = DeviceSessionTests.WaitFor(() => new DataAccessor().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == "P" + serial));

            Assert.Equal("HIGH", stored.TestItems.Single().TestItemFlags.Single().Flag.Name);
            Assert.Equal("OutOfRange", stored.TestRecordFlags.Single().Flag.Name);
        }

        // Each row of a location file with areas is stored, an area under its department.
        [Fact]
        public void ALocationFileWithAreasImportsEveryRow()
        {
            string facility = Unique("fac"), dept = Unique("dep");
            Upload("LocationDO", "Facility,Department,Location", facility + "," + dept + ",Bay 1", facility + "," + dept + ",Bay 2");

            var areas = new DataAccessor().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(l => l.LocationParent.Name == dept).Select(l => l.Name).ToList();
            Assert.Equal(new[] { "Bay 1", "Bay 2" }, areas.OrderBy(n => n));
        }

        // An operator file with a three-level hierarchy of new operators (ExcelOperatorLoader) stores
        // the middle manager under the top one.
        [Fact]
        public void ANewManagerWhoseManagerIsNewInTheSameFileIsStoredUnderThatManager()
        {
            string top = Unique("OP"), middle = Unique("OP"), report = Unique("OP");
            var entity = new FileEntity(Path.Combine(Path.GetTempPath(), Unique("ops") + ".csv"));
            entity.AddLine(new List<string> { "Ann", "Top", "", top, "", "", "", "Unassigned" });
            entity.AddLine(new List<string> { "Ben", "Middle", "", middle, "", "", top, "Unassigned" });
            entity.AddLine(new List<string> { "Cy", "Report", "", report, "", "", middle, "Unassigned" });

            new ExcelOperatorLoader().ExcelLoad(entity);

            var stored = new DataAccessor().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(o => o.Code == top || o.Code == middle).ToList();
            Assert.Equal(stored.Single(o => o.Code == top).ID, stored.Single(o => o.Code == middle).ManagerPKID);
        }

        // The 305 template of the i-STAT500 policy, filled in for an operator, completes the
        // competency marked 1 in a new certification's policy profile and leaves the other open.
        [Fact]
        public void AFilledCompetencyTemplateCompletesTheMarkedCompetency()
        {
            var da = new DataAccessor();
            CertPolicyDO policy = da.LoadQuery<CertPolicyDO>().Single(p => p.Name == "i-STAT500 Certification");
            var request = new RequestDO { Parameters = new List<CommandParameterDO> {
                new CommandParameterDO { Name = "CertificationPolicyID", Value = policy.ID.ToString() }, new CommandParameterDO { Name = "DeviceModel", Value = policy.DeviceModel.ID.ToString() },
                new CommandParameterDO { Name = "CertificationPhase", Value = "" }, new CommandParameterDO { Name = "ReportType", Value = "305" } } };
            XLWorkbook book = new CompetencyClosedXMLExportToExcel().CreateExcelSpreadsheet(request);
            var op = new OperatorDO { Code = Unique("op"), FirstName = "Ida", LastName = "Moss", Active = "Y", HomelocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            da.SaveChanges(op);
            IXLWorksheet sheet = book.Worksheet(1);
            string[] row = { "Ida", "Moss", op.Code, "i-STAT500", "1", "0" };
            for (int c = 0; c < row.Length; c++)
                sheet.Cell(5, c + 1).Value = row[c];
            string path = Path.Combine(Path.GetTempPath(), Unique("cmp") + ".xlsx");
            book.SaveAs(path);

            new ExcelCSVCompetencyLoader().ExcelLoad(new ExcelDataProcessor().ExcelProcess(new ExcelParser().ExcelParse(path), path));

            var items = new DataAccessor().LoadQuery<CompetencyByPolicyProfileDO>(MergeOption.OverwriteChanges).Where(i => i.CertPolicyProfile.Certification.Operator.Code == op.Code).ToList();
            Assert.Equal(new[] { sheet.Cell(1, 5).GetString(), sheet.Cell(1, 6).GetString() }, items.OrderByDescending(i => i.Complete == true).Select(i => i.CompetencyDef.code));
            Assert.Equal(1, items.Count(i => i.Complete == true));
        }
    }
}
