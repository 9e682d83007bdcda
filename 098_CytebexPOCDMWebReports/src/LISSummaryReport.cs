/*
 * Before printing, the report's fixed caption text is replaced with labels fetched from LabelMgr
 * by control name, so on-screen captions come from that lookup rather than the layout.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Cytebex.POC.DM.TemplateService;
using System.Drawing.Printing;

namespace Cytebex.POC.DM.WebReports {
	public partial class LISSummaryReport : DevExpress.XtraReports.UI.XtraReport {
		public LISSummaryReport() {
			InitializeComponent();
		}

		private void LISSummaryReport_BeforePrint(object sender, PrintEventArgs e) {
			foreach (XRTableCell cell in ReportHeader.AllControls<XRTableCell>()) {
				// Only header cells whose names start with lbl_ are relabelled, with that
				// four-character prefix removed: lbl_Fax is looked up as Fax. Data-bound cells
				// such as xrTableCell2 keep their values.
				if (cell.Name.StartsWith("lbl_")) {
					cell.Text = LabelMgr.GetRuntimeLabel(cell.Name.Substring(4)) + UserControlLabelConstants.UIColumnSeparator;
				}
			}

			foreach (XRTableCell cell in PageHeader.AllControls<XRTableCell>()) {
				// Every column-caption cell is looked up by its full name, so renaming one changes
				// the label it shows.
				cell.Text = LabelMgr.GetRuntimeLabel(cell.Name);
			}
			Signature.Text = LabelMgr.GetRuntimeLabel("Signature") + UserControlLabelConstants.UIColumnSeparator;
			ReportCreatedBy.Text = LabelMgr.GetRuntimeLabel("ReportCreatedBy")+ UserControlLabelConstants.UIColumnSeparator;
			Page.Text = LabelMgr.GetRuntimeLabel("Page");
			LISSummaryRpt.Text = ReportLabelConstants.InvalidPatientIDSummary;
		}
	}
}
