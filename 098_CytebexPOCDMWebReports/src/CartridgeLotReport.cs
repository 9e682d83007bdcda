/*
 * Prepares a cartridge lot report for printing by filling in its captions and setting which data
 * cells print bold. Before the report prints, table cells in the report header, DetailReport and
 * DetailReport2 get caption text from LabelMgr.GetRuntimeLabel, keyed by the part of each cell's
 * name after its prefix. A few footer and title labels are set directly. The lot status and
 * complete-time cells switch between bold and regular weight using boolean columns in the bound
 * data. The complete-time flag is stored in a field when DetailReport2 moves to a row and read
 * back when that cell prints, so the row change has to come before the print for the same row.
 */
namespace Cytebex.POC.DM.WebReports
{
    using DevExpress.XtraReports.UI;
    using System;
    using System.Drawing;
    using Cytebex.POC.DM.Framework;

    public partial class CartridgeLotReport : XtraReport
    {
        /// <summary>
        /// Set in both CartridgeLotReport_DataSourceDemanded and txtLotStatus_BeforePrint. Because
        /// the print handler sets it again before using it, the stored value only matters between
        /// those two calls.
        /// </summary>
        private bool isStatusBold;
        /// <summary>
        /// Links DetailReport2_DataSourceRowChanged to txtCompleteTime_BeforePrint. It keeps the
        /// value from the last row change, and it is false if no row change has happened yet.
        /// </summary>
        private bool isTimeBold;
        /// <summary>
        /// Holds designer-created components, and Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageFooterBand PageFooter;
        private ReportFooterBand ReportFooter;
        private XRTable xrTable6;
        private XRTableRow xrTableRow7;
        /// <summary>
        /// The "lbl_" prefix in a header cell's name marks it for a runtime caption in
        /// CartridgeLotReport_BeforePrint. For example, this cell gets the label for "Fax" with the
        /// separator appended.
        /// </summary>
        private XRTableCell lbl_Fax;
        private XRLabel xrLabel15;
        private XRLabel xrLabel14;
        private XRTable xrTable5;
        private XRTableRow xrTableRow4;
        private XRTableCell lbl_Ph;
        private XRLabel xrLabel13;
        private XRLabel xrLabel12;
        private XRLabel xrLabel5;
        private XRLabel LotQCComplianceRpt;
        private XRLabel xrLabel7;
        private XRLabel xrLabel8;
        private XRLabel xrLabel17;
        private XRLabel Page;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel9;
        /// <summary>
        /// This is an XRLabel and not a table cell, so the band scans skip it.
        /// CartridgeLotReport_BeforePrint sets its text directly.
        /// </summary>
        private XRLabel Totalnumberofrows;
        private XRLine xrLine3;
        private XRLabel xrLabel4;
        private XRLabel ReportCreatedBy;
        private XRLabel Signature;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private ReportHeaderBand ReportHeader1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow20;
        /// <summary>
        /// Inside DetailReport, a "col_" name such as this one gets the label for
        /// "CartridgeLotQCTrackingTab" with no separator.
        /// </summary>
        private XRTableCell col_CartridgeLotQCTrackingTab;
        private XRTable xrTable2;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell44;
        private XRTableCell lbl_FirstCreditQCTime;
        private XRTableCell xrTableCell46;
        private XRTableRow xrTableRow11;
        private XRTableCell lbl_Phase;
        private XRTableCell xrTableCell50;
        private XRTableCell lbl_QCDueTime;
        private XRTableCell xrTableCell52;
        private XRTableCell lbl_DeviceModel;
        private XRTableRow xrTableRow9;
        private XRTableCell lbl_QCFrequency;
        private XRTableCell xrTableCell38;
        private XRTableCell lbl_GracePeriod;
        private XRTableCell xrTableCell40;
        private XRTable xrTable4;
        private XRTableRow xrTableRow21;
        private XRTableCell col_Fluid;
        private XRTableCell col_Result;
        private XRTableCell col_Time;
        private XRTableCell col_Operator;
        private XRTableCell col_DeviceSerial_No;
        private XRTable xrTable7;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private DetailReportBand DetailReport3;
        private DetailBand Detail4;
        private ReportHeaderBand ReportHeader2;
        private XRTable xrTable8;
        private XRTableRow xrTableRow13;
        /// <summary>
        /// Cells under DetailReport2 use the five-character prefixes "col1_" and "lbl1_". This one
        /// therefore gets the label for "CartridgeLotQCHistoryTab".
        /// </summary>
        private XRTableCell col1_CartridgeLotQCHistoryTab;
        private XRTable xrTable10;
        private XRTableRow xrTableRow17;
        private XRTableCell col1_Fluid;
        private XRTableCell col1_Result;
        private XRTableCell col1_Time;
        private XRTableCell col1_Operator;
        private XRTableCell col1_DeviceSerial_No;
        private XRTable xrTable9;
        private XRTableRow xrTableRow14;
        private XRTableCell lbl1_DeviceModel;
        private XRTableCell xrTableCell57;
        private XRTableCell lbl1_FirstCreditQCTime;
        private XRTableCell xrTableCell59;
        private XRTableRow xrTableRow15;
        private XRTableCell lbl1_Phase;
        private XRTableCell xrTableCell61;
        private XRTableCell lbl1_QCDueTime;
        private XRTableCell xrTableCell63;
        private XRTableRow xrTableRow16;
        private XRTableCell lbl1_QCCreditWindow;
        private XRTableCell xrTableCell65;
        private XRTableCell lbl1_CompleteTime;
        /// <summary>
        /// No caption prefix, so the caption loop leaves its text alone. Only its font weight is
        /// changed, by txtCompleteTime_BeforePrint.
        /// </summary>
        private XRTableCell txtCompleteTime;
        private XRTable xrTable11;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell78;
        private XRTableCell xrTableCell79;
        private XRTableCell xrTableCell80;
        private XRTableCell xrTableCell81;
        private XRTableCell xrTableCell82;
        private XRTable xrTable12;
        private XRTableRow xrTableRow19;
        private XRTableCell col1_BasicInfo;
        private XRTable xrTable13;
        private XRTableRow xrTableRow22;
        private XRTableCell col_BasicInfo;
        private XRTableRow xrTableRow23;
        private XRTableCell lbl_QCCreditWindow;
        private XRTableCell xrTableCell72;
        private XRTableRow xrTableRow24;
        private XRTableCell lbl1_QCFrequency;
        private XRTableCell xrTableCell86;
        private XRTableCell lbl1_GracePeriod;
        private XRTableCell xrTableCell88;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell lbl_CartridgeType;
        private XRTableCell xrTableCell14;
        private XRTableCell col_LotReceipt;
        private XRTableCell xrTableCell12;
        private XRTableCell col_InventoryQuantity;
        private XRTableCell xrTableCell33;
        private XRTableRow xrTableRow5;
        private XRTableCell lbl_LotNum;
        private XRTableCell xrTableCell22;
        private XRTableCell lbl_Date;
        private XRTableCell xrTableCell25;
        private XRTableCell lbl_Purchased;
        private XRTableCell xrTableCell34;
        private XRTableRow xrTableRow6;
        private XRTableCell lbl_AssignedFacility;
        private XRTableCell xrTableCell27;
        private XRTableCell lbl_Loc;
        private XRTableCell xrTableCell28;
        private XRTableCell lbl_Consumed;
        private XRTableCell xrTableCell35;
        private XRTableRow xrTableRow1;
        private XRTableCell lbl_LotStatus;
        /// <summary>
        /// No caption prefix, so the caption loop leaves it alone. txtLotStatus_BeforePrint sets
        /// its font weight from the current row's "isLotStatusBold" value.
        /// </summary>
        private XRTableCell txtLotStatus;
        private XRTableCell lbl_Receiver;
        private XRTableCell xrTableCell5;
        private XRTableCell lbl_Disposed;
        private XRTableCell xrTableCell36;
        private XRTableRow xrTableRow2;
        private XRTableCell lbl_ManufactureExpirationDate;
        private XRTableCell xrTableCell8;
        private XRTableCell lbl_TempMonitor;
        private XRTableCell xrTableCell10;
        private XRTableCell lbl_Remaining;
        private XRTableCell xrTableCell37;
        private XRTableRow xrTableRow8;
        private XRTableCell lbl_RoomTempExpirationDate;
        private XRTableCell xrTableCell17;
        private XRTableCell lbl_Comment;
        private XRTableCell xrTableCell19;

        /// <summary>
        /// Builds the bands and controls through InitializeComponent. Captions and fonts are only
        /// filled in later, by the print-time handlers.
        /// </summary>
        public CartridgeLotReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the lot status flag when the report asks for its data; txtLotStatus_BeforePrint
        /// reads it again once a row is bound. Convert.ToBoolean turns a null value into false, so
        /// a missing flag prints regular.
        /// </summary>
        private void CartridgeLotReport_DataSourceDemanded(object sender, EventArgs e)
        {
            isStatusBold = Convert.ToBoolean(GetCurrentColumnValue("isLotStatusBold"));
        }

        /// <summary>
        /// Reads the flag again for whatever row is current when this cell prints, so each printed
        /// status uses its own row's value and not the one read at data demand.
        /// </summary>
        private void txtLotStatus_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            isStatusBold = Convert.ToBoolean(GetCurrentColumnValue("isLotStatusBold"));
            // A true "isLotStatusBold" gives 8.25 pt bold, and false or null gives 8.25 pt
            // regular. Both branches use the same face, size and unit, so only the weight changes.
            if (isStatusBold)
            {
                txtLotStatus.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            }
            else
            {
                txtLotStatus.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
        }

        /// <summary>
        /// Reads the column through DetailReport2 and not the main report, so the flag follows the
        /// current row of that detail section. Convert.ToBoolean turns a null column value into
        /// false.
        /// </summary>
        private void DetailReport2_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            isTimeBold = Convert.ToBoolean(DetailReport2.GetCurrentColumnValue("isCompleteTimeBold"));
        }

        /// <summary>
        /// Reads no data itself and depends on isTimeBold already being set for the current row. If
        /// that flag is stale, the cell prints with the previous row's weight.
        /// </summary>
        private void txtCompleteTime_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // A true flag gives 8.25 pt bold, and false gives 8.25 pt regular, in the same face as
            // the lot status cell.
            if (isTimeBold)
            {
                txtCompleteTime.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            }
            else
            {
                txtCompleteTime.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
        }

        /// <summary>
        /// Scans the report header, DetailReport and DetailReport2 in that order, then sets the
        /// fixed labels and title. Each cell's text is replaced, so any design-time caption is
        /// overwritten.
        /// </summary>
        private void CartridgeLotReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            foreach (var xrControl in ReportHeader.AllControls<XRTableCell>())
            {
                // For example, a cell named "lbl_Phase" gives Substring(4) = "Phase", so its text
                // becomes the label for "Phase" followed by the separator. The two checks are
                // independent, but no name can start with both prefixes.
                if (xrControl.Name.StartsWith("lbl_"))
                {
                    xrControl.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(xrControl.Name.Substring(4)) + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator;
                }
                // "col_" cells are column headings, so they get the label alone with no separator.
                if (xrControl.Name.StartsWith("col_"))
                {
                    xrControl.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(xrControl.Name.Substring(4));
                }
            }

            // The same prefix rules apply inside DetailReport, using the four-character "lbl_" and
            // "col_" prefixes.
            foreach (var xrControl in DetailReport.AllControls<XRTableCell>())
            {
                if (xrControl.Name.StartsWith("lbl_"))
                {
                    xrControl.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(xrControl.Name.Substring(4)) + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator;
                }
                if (xrControl.Name.StartsWith("col_"))
                {
                    xrControl.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(xrControl.Name.Substring(4));
                }
            }

            foreach (var xrControl in DetailReport2.AllControls<XRTableCell>())
            {
                // Only "lbl1_" and "col1_" are checked here, so a "lbl_" cell inside DetailReport2
                // would keep its design-time text. For example, "lbl1_Phase" gives Substring(5) =
                // "Phase", the same label key the DetailReport cells use.
                if (xrControl.Name.StartsWith("lbl1_"))
                {
                    xrControl.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(xrControl.Name.Substring(5)) + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator;
                }
                if (xrControl.Name.StartsWith("col1_"))
                {
                    xrControl.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(xrControl.Name.Substring(5));
                }
            }
            // These labels are not in the scanned table cells, so they are looked up by fixed
            // keys. Page gets no separator, while the other three end with one.
            Signature.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel("Signature") + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator;
            ReportCreatedBy.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel("ReportCreatedBy") + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator;
            Page.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel("Page");
            Totalnumberofrows.Text = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel("Totalnumberofrows") + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator;
            // The title comes from a ReportLabelConstants value and not from a label lookup.
            LotQCComplianceRpt.Text = Cytebex.POC.DM.TemplateService.ReportLabelConstants.LotQCComplianceReport;
        }

        /// <summary>
        /// Disposes the component container only when called with disposing true and the container
        /// exists, and always calls the base Dispose afterward.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
