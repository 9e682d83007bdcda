/*
 * Runs one end-to-end test: it saves an operator with one certification, asks the report manager
 * for data source 301's rows under two filters and checks the new operator's row. It then binds
 * those rows to report view 301, exports a PDF to a temporary file and searches its bytes for the
 * operator code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.WebReports;
using Cytebex.POC.Framework;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Cytebex.Tests
{
    // A report as 077's batch run makes it: 074's ReportPlugInMgr finds the report view and its
    // data source by id in Configuration/ReportTemplate.xml, the DS handler gives the rows from the
    // stand-in and the report exports them as PDF.
    public class WebReportsTests
    {
        [Fact]
        public void OperatorListReportExportsTheCertifiedOperator()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
            // A fresh code per run keeps this operator unique, so the single-row check still holds
            // when earlier runs left operators saved.
            string code = "op-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var model = new DeviceModelDO { Name = "m-" + code, Description = "meter", Type = "Meter", Managed = true };
            // Substring(3) drops the "op-" prefix, so "op-ab12cd34ef56" gives
            // "Reportab12cd34ef56".
            var op = new OperatorDO { Code = code, FirstName = "Ada", LastName = "Report" + code.Substring(3), Active = "Y" };
            op.Certifications = new List<CertificationDO> { new CertificationDO { Operator = op, DeviceModel = model, Name = "c-" + code, Status = "Active" } };
            DataAccessor.GetInstance().SaveChanges(op);

            var mgr = Cytebex.POC.DM.ReportPlugInMgr.ReportPlugInMgr.GetInstance();
            var filters = new List<FilterDO> { new FilterDO { Name = "UserID", ItemValues = "admin" }, new FilterDO { Name = "LocationID", ItemValues = "1" } };
            var rows = Assert.IsType<List<OperatorReportDTO>>(mgr.GetDSObjectByID("301", filters));
            OperatorReportDTO row = Assert.Single(rows, r => r.OperatorID == code);
            // The saved flag "Y" is expected back as "Yes".
            Assert.Equal("Yes", row.Active);

            var report = Assert.IsType<OperatorReport>(mgr.GetReportViewByID("301"));
            report.DataSource = rows;
            string pdf = Path.Combine(Path.GetTempPath(), code + ".pdf");
            report.ExportToPdf(pdf);
            // ISO-8859-1 maps every byte to one character, so any PDF bytes decode.
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(pdf));
            // The file is deleted before the assertions, so a failing check does not leave it
            // behind.
            File.Delete(pdf);
            Assert.StartsWith("%PDF", text);
            Assert.Contains(code, text);
        }
    }
}
