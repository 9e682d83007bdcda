/*
 * Renders a report chosen by query string in a DevExpress document viewer. On the first,
 * non-postback request, Page_Load reads reportID and filters, turns the filter text into a list
 * and calls ViewReport. ViewReport asks the report plug-in manager for the report object and its
 * data source, then gives the report to DocumentViewer1. Later postbacks skip that path; the
 * viewer saves and restores the built document through Session using the two cache handlers.
 * PreRender relabels toolbar items on every request.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;


namespace Cytebex.POC.DM.Web.App
{
    public partial class ReportViewer : Page
    {
        /// <summary>
        /// Both default to empty, so a request without that query value passes an empty string on
        /// rather than null.
        /// </summary>
        private string reportID = string.Empty;
        private string filters = string.Empty;
        private List<FilterDO> filterslist;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Prevent repeated loading of data when a post-back occurs.
            if (Page.IsPostBack)
                return;

            if (Request["reportID"] != null)
            {
                reportID = Request["reportID"];
            }
            if (Request["filters"] != null) 
            {
                 filters = Request["filters"];
            }

             // Filters are parsed only on the first load. Page fields are not kept across
             // postbacks, so filterslist is null in any later request.
             filterslist = CommonLogicMgmt.FilterMgr.BuildFiltersList(filters);
            ViewReport();
        }

        private object reportInstance;
        private XtraReport report;

        private void ViewReport()
        {
            var exceptionStatusDO = new ExceptionStatusDO();
            // Process runs the lambda, and exceptionStatusDO carries its outcome, which is read
            // right after the call.
            DMExceptionMgr.Process(() =>
                                       {
                                           ReportPlugInMgr.ReportPlugInMgr reportPlugInMgr = ReportPlugInMgr.ReportPlugInMgr.GetInstance();
                                           reportInstance = reportPlugInMgr.GetReportViewByID(reportID);
                                           // The object from GetReportViewByID must be an
                                           // XtraReport, or this cast throws inside the Process
                                           // call.
                                           report = (XtraReport)reportInstance;
                                           // The same reportID and the parsed filters select the
                                           // data source, so the report layout and its data come
                                           // from one plug-in entry.
                                           report.DataSource = reportPlugInMgr.GetDSObjectByID(reportID, filterslist);
                                           DocumentViewer1.Report = report;
                                       }, exceptionStatusDO);

            if (!exceptionStatusDO.Success)
            {
                // Only a generic alert reaches the browser; error details are left to the log, as
                // the message says.
                ScriptManager.RegisterClientScriptBlock(Page, GetType(), "Script1",
                                                        "javascript:alert('Error while executing report, Please see log file for more details');",
                                                        true);
            }

        }

        protected void DocumentViewer1_CacheReportDocument(object sender, CacheReportDocumentEventArgs e)
        {
            // A fresh GUID for each cache event gives each saved document its own Session entry,
            // and the viewer hands this key back to the restore handler.
            e.Key = Guid.NewGuid().ToString();
            Page.Session[e.Key] = e.SaveDocumentToMemoryStream();
        }

        protected void DocumentViewer1_RestoreReportDocumentFromCache(object sender, 
            RestoreReportDocumentFromCacheEventArgs e)
        {
            System.IO.Stream stream = Page.Session[e.Key] as System.IO.Stream;
            // When the Session entry is gone or is not a Stream, nothing is restored.
            if (stream != null)
            {
                e.RestoreDocumentFromStream(stream);
            }   
        }

        protected void DocumentViewer1_PreRender(object sender, EventArgs e)
        {
            // Items are picked by fixed position and cast to button or label types. Changing the
            // toolbar's item order or count makes a cast fail or relabels the wrong item.
            // Positions 1, 4, 8, 10 and 13 are left unchanged.
            ReportToolbarButton searchButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[0];
            searchButton.ToolTip = ReportLabelConstants.DisplaySearchWindow;

            ReportToolbarButton printButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[2];
            printButton.ToolTip = ReportLabelConstants.PrintReport;

            ReportToolbarButton printPageButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[3];
            printPageButton.ToolTip = ReportLabelConstants.PrintTheCurrentPage;

            ReportToolbarButton firstPageButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[5];
            firstPageButton.ToolTip = ReportLabelConstants.FirstPage;

            ReportToolbarButton previousPageButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[6];
            previousPageButton.ToolTip = ReportLabelConstants.PreviousPage;

            ReportToolbarLabel pageLabel = (ReportToolbarLabel)this.DocumentViewer1.ToolbarItems[7];
            pageLabel.Text = ReportLabelConstants.PageLabel;

            ReportToolbarLabel ofLabel = (ReportToolbarLabel)this.DocumentViewer1.ToolbarItems[9];
            ofLabel.Text = ReportLabelConstants.Of;

            ReportToolbarButton nextPageButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[11];
            nextPageButton.ToolTip = ReportLabelConstants.NextPage;

            ReportToolbarButton lastPageButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[12];
            lastPageButton.ToolTip = ReportLabelConstants.LastPage;

            ReportToolbarButton exportButton = (ReportToolbarButton)this.DocumentViewer1.ToolbarItems[14];
            exportButton.ToolTip = ReportLabelConstants.ExportReportAndSaveIttoDisk;



        }
    }
}
