/*
 * Turns a report request into a spreadsheet export: Process reads the reportID parameter, picks
 * the exporter for that ID in a switch, gets a timestamped CSV path under the application's
 * BatchReports folder from a path helper, then has the exporter build its Excel template from the
 * request and populate it using that path. The field _excelTemplateName links the steps: the path
 * helpers fill it with the template name from ReportPlugInMgr, and each case then replaces it with
 * the full CSV path, whose file name becomes the response data. Failures come back as a localized
 * error message. GenerateConnectionString separately copies a template into BatchReports and
 * builds an OLE DB connection string.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.FileIODataMangement;
using Cytebex.POC.DM.FileIODataMangement.ExcelExport;
using Cytebex.POC.DM.TemplateService;
using System.Data.OleDb;
using System.IO;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.ReportPlugInMgr;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    /// <summary>
    /// The single field is instance state that outlives a call: each Process run first reads the
    /// value an earlier run on the same instance left behind (see IsBlank) and then replaces it.
    /// </summary>
    class GenerateExcelSpreadsheetHandler : BaseHandler
    {
        /// <summary>
        /// Holds, at different moments, the bare template file name from ReportPlugInMgr or the
        /// full CSV output path; starts empty.
        /// </summary>
        private string _excelTemplateName = string.Empty;

        /// <summary>
        /// Process all reports that are in PlugIn Directory to generate its Excel spreadsheet
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            // The reply echoes RequestType, RequestGuid and Command from the request; only Data
            // and Error are set later.
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            // Takes the first parameter whose Name equals "reportID" exactly (case-sensitive); any
            // later parameters with that name are ignored. This lookup runs before and outside the
            // DMExceptionMgr.Process call below.
            string reportID = (from c in request.Parameters
                               where c.Name == "reportID"
                               select c).FirstOrDefault().Value;

            // expStatus is handed to DMExceptionMgr.Process together with the work; after that
            // call returns, its Success and Message choose between the file-name reply and the
            // error reply.
            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {             
                string fileName = string.Empty;

                #region exists template?
                // IsBlank tests the field as an earlier call on this instance left it, not the
                // template for this reportID; on a fresh instance the field is empty, so the
                // export runs.
                if (!IsBlank())
                {
                    string csvPath, templatePath;

                    ExportMgr exMgr = new ExportMgr();

                    // Template metadata is loaded for every ID that reaches this point, including
                    // IDs the switch below does not handle.
                    exMgr.LoadTemplateMetaData(reportID);

                    // An unknown report ID does no export and is reported as a failure.
                    switch (reportID)
                    {
                        // Cases 302 and 303 use the same OperatorsCSVExportToExcel class and
                        // differ only in the third ExcelPopulate argument (true here, false for
                        // 303); 701 and 702 pair the same way with DevicesCSVExportToExcel. Every
                        // case keeps one order: compute paths, create the template, populate,
                        // record csvPath.
                        case "302":
                            OperatorsCSVExportToExcel operatorsReport = new OperatorsCSVExportToExcel();
                            // Also sets _excelTemplateName to this report's template name; csvPath
                            // comes back empty when that name is empty or not .xls/.xlsx, and is
                            // still passed on below.
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            // Population runs only after CreateExcelTemplate returns true; a false
                            // result skips it without throwing.
                            if (operatorsReport.CreateExcelTemplate(request))
                            {
                                operatorsReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                // Only Success is cleared here; Message is not set, so the error
                                // reply is built from whatever Message expStatus already holds.
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            // Replaces the template name with the full CSV path whether or not the
                            // template was created; Process later reduces it to a file name for
                            // the reply.
                            _excelTemplateName = csvPath;
                            break;
                        case "303":
                            OperatorsCSVExportToExcel oprsReport = new OperatorsCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (oprsReport.CreateExcelTemplate(request))
                            {
                                oprsReport.ExcelPopulate(request, csvPath, false);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "304":
                            CertificatesCSVExportToExcel certReport = new CertificatesCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (certReport.CreateExcelTemplate(request))
                            {
                                certReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "305":
                            CompetencyCSVExportToExcel cmptReport = new CompetencyCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (cmptReport.CreateExcelTemplate(request))
                            {
                                cmptReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "306":
                            WorkFacilityCSVExportToExcel wrkFactReport = new WorkFacilityCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (wrkFactReport.CreateExcelTemplate(request))
                            {
                                wrkFactReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "701":
                            DevicesCSVExportToExcel dvReport = new DevicesCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (dvReport.CreateExcelTemplate(request))
                            {
                                dvReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        // Same exporter class as 701, with false as the third ExcelPopulate
                        // argument.
                        case "702":
                            DevicesCSVExportToExcel devsReport = new DevicesCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (devsReport.CreateExcelTemplate(request))
                            {
                                devsReport.ExcelPopulate(request, csvPath, false);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "1200":
                            LocationsCSVExportToExcel locsReport = new LocationsCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (locsReport.CreateExcelTemplate(request))
                            {
                                locsReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "202":
                            EQCCSVExportToExcel eqcReport = new EQCCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (eqcReport.CreateExcelTemplate(request))
                            {
                                eqcReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "801": //Send new analyte result extract to excel
                            AnalyteResultCSVExportToExcel anaReport = new AnalyteResultCSVExportToExcel();
                            // Uses the analyte-specific path helper, whose CSV suffix stops at
                            // seconds instead of milliseconds; otherwise this case matches the
                            // others.
                            GetTxtReportFilePath4AnalyteResultExtract(reportID, out templatePath, out csvPath);
                            if (anaReport.CreateExcelTemplate(request))
                            {
                                anaReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;
                        case "666":
                            MeterConfigProfileCSVExportToExcel mcprofileReport = new MeterConfigProfileCSVExportToExcel();
                            GetTxtReportFilePath(reportID, out templatePath, out csvPath);
                            if (mcprofileReport.CreateExcelTemplate(request))
                            {
                                mcprofileReport.ExcelPopulate(request, csvPath, true);
                            }
                            else
                            {
                                expStatus.Success = false;
                                TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "Failed to create spreadsheet template " + csvPath);
                            }
                            _excelTemplateName = csvPath;
                            break;  
                        default:
                            expStatus.Success = false;
                            TraceLog.LogInfo("GenerateExcelSpreadSheetHandler", "No spreadsheet export for report " + reportID);
                            // Clearing the field means the next call's IsBlank check sees an empty
                            // name.
                            _excelTemplateName = string.Empty;
                            break;
                    }
                }
                #endregion
            }, expStatus, null);

            // On success only the file name is returned, with the BatchReports directory stripped:
            // ...\BatchReports\Ops95742.csv gives Ops95742.csv, and an empty path gives an empty
            // string.
            if (expStatus.Success)
            {
                string modifyFilePath = Path.GetFileName(_excelTemplateName); 

                response.Data = modifyFilePath;
            }
            else
            {
                response.Error = true;
                // Error replies set Error and put the localized Msg_FailedException_1 text, filled
                // with expStatus.Message, in Data.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, expStatus.Message);
            }

            return response;
        }        

        /// <summary>
        /// Generate the OLeDB connection string
        /// </summary>
        /// <param name="reportID"></param>
        /// <returns></returns>
        private string GenerateConnectionString(string reportID)
        {
            // Like the path helpers, this overwrites _excelTemplateName with the template name
            // configured for reportID; an empty name skips all file work and yields an empty
            // connection string.
            _excelTemplateName = ReportPlugInMgr.ReportPlugInMgr.GetInstance().GetExcelTemplateName(reportID);

            string connectionString = @"";
            string extension = "";
            string batchReportsPath = "";
            string templateDirPath = "";
            string destPath = "";
            string templatePath = "";

            if (!string.IsNullOrEmpty(_excelTemplateName))
            {
                extension = Path.GetExtension(_excelTemplateName);

                // Both folders hang off the application base directory: templates are read from
                // UploadTemplates and copied into BatchReports under the same file name.
                string serverBasePath = AppDomain.CurrentDomain.BaseDirectory;
                batchReportsPath = Path.Combine(serverBasePath, "BatchReports");
                TraceLog.LogInfo("GenerateConnectionString", "batchReportsPath: " + batchReportsPath);

                if (serverBasePath.IndexOf("Projects") > 0)
                {
                    templateDirPath = Path.Combine(serverBasePath, @"UploadTemplates");
                }
                else
                {
                    templateDirPath = Path.Combine(serverBasePath, @"UploadTemplates");
                }
                TraceLog.LogInfo("GenerateConnectionString", "templateDirPath: " + templateDirPath);

                destPath = Path.Combine(batchReportsPath, _excelTemplateName);
                templatePath = Path.Combine(templateDirPath, _excelTemplateName);

                // A read-only template is made writable, keeping every other attribute; a missing
                // template is not touched here.
                if (File.Exists(templatePath))
                {
                    FileAttributes templateAttributes = File.GetAttributes(templatePath);

                    if ((templateAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        templateAttributes = RemoveAttribute(templateAttributes, FileAttributes.ReadOnly);
                        File.SetAttributes(templatePath, templateAttributes);
                        Console.WriteLine("The {0} file is no longer RO.", templatePath);
                    }
                }

                // A read-only destination is made writable first, because File.Copy with overwrite
                // set refuses to replace a read-only file.
                if (File.Exists(destPath))
                {
                    FileAttributes attributes = File.GetAttributes(destPath);

                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                        File.SetAttributes(destPath, attributes);
                        Console.WriteLine("The {0} file is no longer RO.", destPath);
                    }
                }
                // Overwrites any earlier copy in BatchReports; File.Copy throws if the template is
                // missing from UploadTemplates, since the checks above only guard the attribute
                // changes.
                File.Copy(Path.Combine(templateDirPath, _excelTemplateName), destPath, true);

                // The provider follows the extension, compared case-sensitively: .xls uses Jet 4.0
                // with Excel 8.0, .xlsx uses ACE 12.0 with Excel 12.0, and any other extension,
                // ".XLSX" included, leaves the string empty even though the file has already been
                // copied.
                if (extension == ".xls")
                {
                    connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; data source={0}; Extended Properties=Excel 8.0;", destPath);
                }
                else if (extension == ".xlsx")
                {
                    connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0}; Extended Properties=Excel 12.0;", destPath);
                }

            }

            return connectionString;

        }

        /// <summary>
        /// Clears only the given bits: ReadOnly|Archive (1|32 = 33) &amp; ~ReadOnly gives 32,
        /// Archive alone; removing a flag that is not set returns the value unchanged.
        /// </summary>
        private static FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
        {
            return attributes & ~attributesToRemove;
        }

        /// <summary>
        /// True only when the current field value ends with "Blank", using the default
        /// culture-sensitive, case-sensitive string.EndsWith; an empty field gives false.
        /// </summary>
        private bool IsBlank()
        {
            return _excelTemplateName.EndsWith("Blank");
        }

        /// <summary>
        /// Computes where a report's output goes: templatePath is BatchReports\&lt;template
        /// name&gt; and csvPath is BatchReports\&lt;template base name&gt;&lt;timestamp&gt;.csv,
        /// both under the application base directory. Both come back empty unless ReportPlugInMgr
        /// returns a name ending in .xls or .xlsx; as a side effect that name is stored in
        /// _excelTemplateName.
        /// </summary>
        private void GetTxtReportFilePath(string reportID, out string templatePath, out string csvPath)
        {
            templatePath = "";
            csvPath = "";

            // DateTime.Now is read once, so every part of the suffix comes from the same
            // local-time instant.
            DateTime currDateTime = DateTime.Now;


            _excelTemplateName = ReportPlugInMgr.ReportPlugInMgr.GetInstance().GetExcelTemplateName(reportID);

            string batchReportsPath = string.Empty;
            string extension = string.Empty;

            if (!string.IsNullOrEmpty(_excelTemplateName))
            {
                extension = Path.GetExtension(_excelTemplateName);

                // The extension test is case-sensitive, so a name such as "Report.XLSX" leaves
                // both outputs empty.
                if (extension == ".xls" || extension == ".xlsx")
                {
                    string serverBasePath = AppDomain.CurrentDomain.BaseDirectory;
                    TraceLog.LogInfo("GetTxtReportFilePath", "serverBasePath: " + serverBasePath);

                    if (serverBasePath.IndexOf("Projects") > 0)
                    {
                        batchReportsPath = Path.Combine(serverBasePath, @"BatchReports");
                    }
                    else
                    {
                        batchReportsPath = Path.Combine(serverBasePath, @"BatchReports");
                    }
                    TraceLog.LogInfo("GetTxtReportFilePath", "templateDirPath: " + batchReportsPath);

                    // No part is zero-padded, so the suffix length varies: at 9:05:07.042 the time
                    // part is "T95742". Milliseconds separate repeated calls within the same
                    // second.
                    string datetimeSuffix = String.Format("{0}{1}{2}T{3}{4}{5}{6}", currDateTime.Year, currDateTime.Month, currDateTime.Day,
                        currDateTime.Hour, currDateTime.Minute, currDateTime.Second, currDateTime.Millisecond);

                    // Replaces the extension, so "Rep.xlsx" becomes "Rep<suffix>.csv".
                    csvPath = (Path.GetFileNameWithoutExtension(_excelTemplateName) + datetimeSuffix + ".csv");

                    // templatePath points into BatchReports, the folder GenerateConnectionString
                    // copies templates into; the CSV is placed in the same folder.
                    templatePath = Path.Combine(batchReportsPath, this._excelTemplateName);
                    csvPath = Path.Combine(batchReportsPath, csvPath);
                }
            }
        }

        /// <summary>
        /// Same paths and side effect as GetTxtReportFilePath, but the timestamp ends at seconds,
        /// so two calls for the same report within one second produce the same csvPath.
        /// </summary>
        private void GetTxtReportFilePath4AnalyteResultExtract(string reportID, out string templatePath, out string csvPath)
        {
            templatePath = "";
            csvPath = "";

            DateTime currDateTime = DateTime.Now;

            _excelTemplateName = ReportPlugInMgr.ReportPlugInMgr.GetInstance().GetExcelTemplateName(reportID);

            string batchReportsPath = string.Empty;
            string extension = string.Empty;

            if (!string.IsNullOrEmpty(_excelTemplateName))
            {
                extension = Path.GetExtension(_excelTemplateName);

                if (extension == ".xls" || extension == ".xlsx")
                {
                    string serverBasePath = AppDomain.CurrentDomain.BaseDirectory;
                    TraceLog.LogInfo("GetTxtReportFilePath", "serverBasePath: " + serverBasePath);                    

                    if (serverBasePath.IndexOf("Projects") > 0)
                    {
                        batchReportsPath = Path.Combine(serverBasePath, @"BatchReports");
                    }
                    else
                    {
                        batchReportsPath = Path.Combine(serverBasePath, @"BatchReports");
                    }
                    TraceLog.LogInfo("GetTxtReportFilePath", "templateDirPath: " + batchReportsPath);

                    // Seconds precision, unpadded: at 9:05:07 the time part is "T957".
                    string datetimeSuffix = String.Format("{0}{1}{2}T{3}{4}{5}", currDateTime.Year, currDateTime.Month, currDateTime.Day,
                        currDateTime.Hour, currDateTime.Minute, currDateTime.Second);

                    csvPath = (Path.GetFileNameWithoutExtension(_excelTemplateName) + datetimeSuffix + ".csv");

                    templatePath = Path.Combine(batchReportsPath, this._excelTemplateName);
                    csvPath = Path.Combine(batchReportsPath, csvPath);
                }
            }
        }
    }
}
