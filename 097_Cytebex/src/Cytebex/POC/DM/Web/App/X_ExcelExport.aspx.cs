/*
 * Sends an Excel workbook to the browser as a file download, but only on the first request for the
 * page. Page_Load reads reportID and calls ExportExcel, which does its work inside
 * DMExceptionMgr.Process. There it looks up the template file name, builds the workbook for the
 * supported report, and copies it through a MemoryStream into the response before ending it. If
 * Process records failure in the shared ExceptionStatusDO, an alert script is registered instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using ClosedXML.Excel;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.FileIODataMangement.ExcelExport.ClosedXML;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.GlobalServerManagement;
namespace Cytebex.POC.DM.Web.App
{
    public partial class ExcelExport : System.Web.UI.Page
    {
        /// <summary>
        /// Empty unless the request supplies reportID; the switch in ExportExcel chooses what to
        /// build from this value.
        /// </summary>
        string reportID = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This is to disable render being called twice.
            if (Page.IsPostBack) return;

            if (Request["reportID"] != null)
            {
                reportID = Request["reportID"];
            }
            ExportExcel();
        }
        /// <summary>
        /// Export to Excel
        /// </summary>
        private void ExportExcel()
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                ReportPlugInMgr.ReportPlugInMgr.GetInstance();
                // The template name becomes the download file name; only the "305" branch rewrites
                // it.
                string excelname = ReportPlugInMgr.ReportPlugInMgr.GetInstance().GetExcelTemplateName(reportID);

                var reqDO = new RequestDO();
                List<CommandParameterDO> parmDOList = new List<CommandParameterDO>();
                // Report IDs that reach no building case keep this freshly created workbook.
                XLWorkbook wbook= new XLWorkbook();


                switch (reportID)
                {
                    case "305":
                        CompetencyClosedXMLExportToExcel competencyExportExcel = new CompetencyClosedXMLExportToExcel();
                        {
                            string csCertPolicyID = string.Empty;
                            string csDeviceModel = string.Empty;
                            string csCertificationPhase = string.Empty;
                            string csReportType = string.Empty;

                            // Each filter falls back to an empty string when the request does not
                            // carry it.
                            if (Request["CertificationPolicyID"] != null)
                            {
                                csCertPolicyID = Request["CertificationPolicyID"];
                            }
                            if (Request["DeviceModel"] != null)
                            {
                                csDeviceModel = Request["DeviceModel"];
                            }
                            if (Request["CertificationPhase"] != null)
                            {
                                csCertificationPhase = Request["CertificationPhase"];
                            }
                            if (Request["ReportType"] != null)
                            {
                                csReportType = Request["ReportType"];
                            }

                            parmDOList.Add(new CommandParameterDO { Name = "CertificationPolicyID", Value = csCertPolicyID });
                            parmDOList.Add(new CommandParameterDO { Name = "DeviceModel", Value = csDeviceModel });
                            parmDOList.Add(new CommandParameterDO { Name = "CertificationPhase", Value = csCertificationPhase });
                            parmDOList.Add(new CommandParameterDO { Name = "ReportType", Value = reportID });
                            
                            reqDO.Parameters = parmDOList;

                            // The competency exporter builds the whole workbook from the named
                            // parameters in reqDO.
                            wbook = competencyExportExcel.CreateExcelSpreadsheet(reqDO);

                            DateTime timenow = System.DateTime.Now;
                            string timeinfo = String.Format(@"{0}{1}{2}T{3}{4}{5}{6}",timenow.Year,timenow.Month,timenow.Day,timenow.Hour,timenow.Minute,timenow.Second,timenow.Millisecond);
                            // Drops the template's extension and appends the timestamp and .xlsx,
                            // so Comp.xlsx becomes Comp followed by the timestamp digits and
                            // .xlsx. A name with no dot makes LastIndexOf return -1, Substring
                            // then throws, and Process receives the exception.
                            excelname = excelname.Substring(0, excelname.LastIndexOf(".")) + timeinfo + ".xlsx";
                        }
                        break;
                    // These IDs and any other value fall through to default without building
                    // anything.
                    case "302":
                    case "303":
                    case "304":
                    case "701":
                    case "702":
                    case "1200":
                    default:
                        break;
                }

                // Clear discards output already buffered, so only the workbook bytes are sent; the
                // content-disposition header makes the browser save them as excelname.
                Response.Clear();
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=" + excelname);

                // The workbook is saved completely into memory, then copied to the response in one
                // write.
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    wbook.SaveAs(memoryStream);
                    memoryStream.WriteTo(Response.OutputStream);
                    memoryStream.Close();
                }

                // Ends the request here so that no page markup follows the file bytes.
                Response.End();
            }, status, null);
            // status is filled in by Process; on failure the user sees an alert pointing to the
            // log.
            if (!status.Success)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Script1", "javascript:alert('Error while downloading excel, Please see log file for more details');", true);
            }
        }//ExportExcel end
    }
}
