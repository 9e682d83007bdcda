/*
 * Queues report emails whose attachments are generated on demand. The first parameter is a JSON
 * list of ReportEmailDTO, and optional named parameters add the function type, audit details and
 * object ID to every item. EMailServiceMgr expands each item into job requests. For every job,
 * each attachment string becomes a PDF export under the EmailReports folder, whose file name is
 * appended to the body before the job is queued. When a function type is given, an audit entry
 * listing the recipients is saved afterwards.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class EmailReportAttachementCmdHandler : BaseHandler, IUIEmailServiceCmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                JavaScriptSerializer oJS = new JavaScriptSerializer();
                string requests = request.Parameters[0].Value;
                string functionType = null;
                // Optional parameters are matched by exact, case-sensitive name. If a name
                // repeats, the first one wins; a missing one leaves the value null.
                var frmType = request.Parameters.Where((c) => { return c.Name == "FunctionType"; }).FirstOrDefault();
                if (frmType != null)
                {
                    functionType = frmType.Value;
                }
                string details = null;
                var frmDetails = request.Parameters.Where((c) => { return c.Name == "Details"; }).FirstOrDefault();
                if (frmDetails != null)
                {
                    details = frmDetails.Value;
                }
                string objectID = null;
                var frmObjectID = request.Parameters.Where((c) => { return c.Name == "ObjectID"; }).FirstOrDefault();
                if (frmObjectID != null)
                {
                    objectID = frmObjectID.Value;
                }
                List<ReportEmailDTO> emailDTO = oJS.Deserialize<List<ReportEmailDTO>>(requests);
                // Every item gets the same ObjectID and FunctionType, overwriting whatever the
                // JSON held.
                foreach (var ed in emailDTO)
                {
                    ed.ObjectID = objectID;
                    ed.FunctionType = functionType;
                }

                // Jobs are queued before the audit step, so a function type that fails to parse
                // still leaves the emails queued while the response reports an error.
                GenerateReportSendMultipleEmailJobRequests(emailDTO);

                if (!string.IsNullOrEmpty(functionType))
                {
                    // Enum.Parse here is case-sensitive and throws on a name that is not an
                    // AuditTrailFunctionType member.
                    AuditTrailFunctionType functionTypeValue = (AuditTrailFunctionType)Enum.Parse(typeof(AuditTrailFunctionType), functionType);
                    IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                    // Recipients are joined with spaces into the localized details text; for
                    // example, To values A and B give "A B".
                    string sendTo = StringUtil.Concat(emailDTO.Select(a => { return a.To; }), " ");
                    details = GlobalMgr.Localize("AuditTrail_Details_2", details, sendTo);
                    auditTrailMgr.SaveAuditTrail(functionTypeValue, AuditTrailEventName.CreateRecord, false, UserRoleMgr.GetCurrentLoginUserID(), objectID, string.Empty, details);
                }

                response.Data = "QUEUED";
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                // No separator is inserted, so the message follows "ERROR" directly.
                response.Data = "ERROR" + exceptionStatusDO.Message;
            }

            return response;
        }

        public string CmdName
        {
            get
            {
                return UICommands.EmailReportAttachement;
            }
        }

        /// <summary>
        /// Report files are generated inside the per-job loop, so each job gets its own exports: a
        /// DTO that expands to three jobs with two attachments produces six PDF files.
        /// </summary>
        private void GenerateReportSendMultipleEmailJobRequests(List<ReportEmailDTO> reportEmailDTOs)
        {
            foreach (var reportEmailDTO in reportEmailDTOs)
            {                                
                var emails = EMailServiceMgr.Instance.ConvertReportEmailDTOtoJobRequest(reportEmailDTO);

                foreach (var email in emails)
                {
                    if (reportEmailDTO.Attachments.Count > 0)
                    {
                        email.APOCDMEmailAttachments = new List<EmailAttachmentDO>();
                        foreach (var att in reportEmailDTO.Attachments)
                        {
                            string reportFilter = att;
                            string pathName = GenerateAndSaveReportOnDisk(reportFilter);

                            // An empty path adds neither an attachment row nor a body line.
                            if (!string.IsNullOrEmpty(pathName))
                            {
                                EmailAttachmentDO emailAtt = new EmailAttachmentDO();
                                emailAtt.Name = string.Empty;
                                emailAtt.PathName = pathName;
                                emailAtt.CreateTime = DateTime.Now;
                                emailAtt.SequenceNum = Guid.NewGuid();
                                // The text after the last directory separator is the file name:
                                // ...EmailReports\Report_X.pdf yields Report_X.pdf. Two line
                                // breaks separate it from the existing body.
                                email.Content = email.Content + Environment.NewLine + Environment.NewLine +
                                    "Attached File: " + pathName.Substring(pathName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                email.APOCDMEmailAttachments.Add(emailAtt);
                            }
                        }
                    }

                    EMailServiceMgr.Instance.AddToEmailQueue(email);
                }
            }
        }

        /// <summary>
        /// Builds the report named by one attachment string, exports it to a uniquely named PDF and
        /// returns the full path.
        /// </summary>
        private string GenerateAndSaveReportOnDisk(string reportFilter)
        {
            string saveAttachment = string.Empty;
            string baseDirectoryPath = AppDomain.CurrentDomain.BaseDirectory;
            string localAttachmentPath = baseDirectoryPath + "EmailReports";
            object reportView = null;
            XtraReport xtraReport = null;
            string reportName = "Report";

            // The attachment string is query-string text such as reportID=7&filters=..., so values
            // are URL-decoded and a missing key yields null.
            NameValueCollection parsedFilters = HttpUtility.ParseQueryString(reportFilter);
            string reportID = parsedFilters["reportID"];
            string currentfilters = parsedFilters["filters"];
            List<FilterDO> currFilters = FilterMgr.BuildFiltersList(currentfilters);

            //Start GenerateReport
            Cytebex.POC.DM.ReportPlugInMgr.ReportPlugInMgr reportPlugInMgr = Cytebex.POC.DM.ReportPlugInMgr.ReportPlugInMgr.GetInstance();
            reportView = reportPlugInMgr.GetReportViewByID(reportID);
            // The report view must be an XtraReport; any other object makes the cast throw.
            xtraReport = (XtraReport)reportView;
            xtraReport.DataSource = reportPlugInMgr.GetDSObjectByID(reportID, currFilters);

            // The name is Report_, then the month, day, four-digit year, 12-hour time to the
            // second and an AM/PM marker, then 32 hex digits of a new Guid, which keeps two
            // exports made in the same second apart.
            var fileName = reportName + "_" + DateTime.Now.ToString("MMddyyyyhhmmsstt") + "_" + Guid.NewGuid().ToString("N") + ".pdf";
            saveAttachment = localAttachmentPath + Path.DirectorySeparatorChar + fileName;

            xtraReport.ExportToPdf(saveAttachment);
            return saveAttachment;
        }
    }
}
