/*
 * Lays out and fills a report: a header block of operator totals and averages, then one block per
 * operator with a nested table of criteria rows, each operator block kept whole on its page. The
 * constructor builds the layout and clears the department tracker. DetailReport_BeforePrint runs
 * before each operator block and starts a new page when the home department changes.
 * OCMCurrentStatusReport_BeforePrint runs before the report prints and replaces captions with
 * runtime labels, choosing cells by name prefix.
 */
using Cytebex.POC.DM.TemplateService;
using System;
using DevExpress.XtraReports.UI;

namespace Cytebex.POC.DM.WebReports
{
    public partial class OCMCurrentStatusReport : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Home department of the last operator printed; empty until the first operator prints, so
        /// the first block never gets a break.
        /// </summary>
        string CurrentHomeDept;

        public OCMCurrentStatusReport()
        {
            InitializeComponent();
            CurrentHomeDept = string.Empty;
        }

        /// <summary>
        /// For departments A, A, B the break setting goes None, None, BeforeBand. A null value
        /// leaves both the setting and the tracker as they were.
        /// </summary>
        private void DetailReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Check if the Home Department value have changed
            if (DetailReport.GetCurrentColumnValue("HomeDepartment") != null)
            {
                var HomeDeptString = DetailReport.GetCurrentColumnValue("HomeDepartment").ToString();

                if (HomeDeptString != CurrentHomeDept && CurrentHomeDept != string.Empty)
                {
                    Detail1.PageBreak = PageBreak.BeforeBand;
                }
                else
                {
                    // PageBreak persists across rows, so it must be reset here or every later
                    // block would also break.
                    Detail1.PageBreak = PageBreak.None;
                }
                CurrentHomeDept = HomeDeptString;
            }
        }

        private void OCMCurrentStatusReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            foreach (XRTableCell hdrLbl in PageHeader.AllControls<XRTableCell>())
            {
                if (hdrLbl.Name.StartsWith("Hdr"))
                {
                    // Substring(3) strips "Hdr", so HdrLoc looks up "Loc".
                    hdrLbl.Text = LabelMgr.GetRuntimeLabel(hdrLbl.Name.Substring(3));
                }
            }

            foreach (XRTableCell xrTableCell in ReportHeader.AllControls<XRTableCell>())
            {
                if (xrTableCell.Name.StartsWith("lbl_"))
                {
                    xrTableCell.Text = LabelMgr.GetRuntimeLabel(xrTableCell.Name.Substring(4)) + UserControlLabelConstants.UIColumnSeparator;
                }

                if (xrTableCell.Name.StartsWith("AVG_"))
                {
                    // Substring(5) drops "AVG_" and its digit, so all six average cells share one
                    // key.
                    xrTableCell.Text = LabelMgr.GetRuntimeLabel(xrTableCell.Name.Substring(5)) + UserControlLabelConstants.UIColumnSeparator;
                }
            }

            foreach (XRLabel col_Text in ReportHeader.AllControls<XRLabel>())
            {
                if (col_Text.Name.StartsWith("col_"))
                {
                    col_Text.Text = LabelMgr.GetRuntimeLabel(col_Text.Name.Substring(4));
                }
            }

            foreach (XRTableCell xrTableCell in Detail1.AllControls<XRTableCell>())
            {
                if (xrTableCell.Name.StartsWith("lbl_"))
                {
                    xrTableCell.Text = LabelMgr.GetRuntimeLabel(xrTableCell.Name.Substring(4)) + UserControlLabelConstants.UIColumnSeparator;
                }

                if (xrTableCell.Name.StartsWith("col_"))
                {
                    xrTableCell.Text = LabelMgr.GetRuntimeLabel(xrTableCell.Name.Substring(4));
                }
            }



            // Static label common for all reports
            Signature.Text = LabelMgr.GetRuntimeLabel("Signature") + UserControlLabelConstants.UIColumnSeparator;
            ReportCreatedBy.Text = LabelMgr.GetRuntimeLabel("ReportCreatedBy") + UserControlLabelConstants.UIColumnSeparator;
            Page.Text = LabelMgr.GetRuntimeLabel("Page");
            Totalnumberofrows.Text = LabelMgr.GetRuntimeLabel("Totalnumberofrows") + UserControlLabelConstants.UIColumnSeparator;

            #region "Demo Manager"

            // Runs after the col_ loop, so it overrides the runtime label set there for this
            // header.
            col_OperatorCurrentCompetencyStatus.Text = ReportLabelConstants.OperatorCompetencyProgressReport;

            #endregion
        }

    }
}
