/*
 * Lays out a DevExpress report for invalid patient LIS records, bound by field name to
 * InvalidPatientLISDTO through a BindingSource. The report header shows company details, location
 * and date range. The group header sorts and groups records by Facility, Department and Ward, and
 * repeats on every page. Each record prints as one detail row, and the page and report footers add
 * page info, a total count and signature lines. The constructor builds all of this, and a
 * BeforePrint handler then overwrites caption texts with runtime labels.
 */
namespace Cytebex.POC.DM.WebReports
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using DevExpress.XtraReports.UI;
    using Cytebex.POC.DM.TemplateService;

    /// <summary>
    /// InvalidPatientLIS:This Report for to provide invalid patient LIS records.
    /// </summary>
    public class InvalidPatientLISReport : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Owns the BindingSource created in InitializeComponent and is disposed with the report.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        /// <summary>
        /// Groups rows by Facility, Department and Ward, each ascending, and repeats on every page
        /// so headings stay above rows.
        /// </summary>
        private GroupHeaderBand GroupHeader1;
        private PageFooterBand PageFooter;
        private XRLabel InvalidPatientLISRept;
        private XRLine xrLine1;
        private XRTable xrTable4;
        private XRTableRow xrTableRow6;
        /// <summary>
        /// The "lbl_" and "col_" name prefixes are significant: the BeforePrint handler uses the
        /// rest of the name as a label key, so renaming a cell changes the text it shows.
        /// </summary>
        private XRTableCell lbl_Facility;
        private XRTableCell xrTableCell2;
        private XRTableCell lbl_Department;
        private XRTableCell xrTableCell4;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTable xrTable2;
        private XRTableRow xrTableRow3;
        private XRTableCell col_TestDate_Time;
        private XRTableCell col_OperatorName;
        private XRTableCell col_IncorrectPatientID;
        private XRTableCell col_DeviceModel;
        private XRTableCell col_Serial_No;
        private XRTableCell col_ReviewComments;
        private XRLabel Page;
        private XRLabel xrLabel16;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel5;
        /// <summary>
        /// Its DataSource is the InvalidPatientLISDTO type, so every binding field name must match
        /// a member of that type.
        /// </summary>
        private System.Windows.Forms.BindingSource InvalidPatientLIS;
        private XRLabel xrLabel2;
        private ReportHeaderBand ReportHeader;
        private XRTableCell lbl_Area;
        private XRTableCell xrTableCell20;
        private XRTable xrTable5;
        private XRTableRow xrTableRow2;
        private XRTableCell lbl_Loc;
        private XRTableCell xrTableCell11;
        private XRTable xrTable3;
        private XRTableRow xrTableRow5;
        private XRTableCell lbl_DateRange;
        private XRTableCell xrTableCell26;
        private XRTableCell lbl_To;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell14;
        private XRTableCell col_CorrectPatienID;
        private XRTableCell col_LISStatus;
        private ReportFooterBand ReportFooter;
        private XRLine xrLine3;
        private XRLabel xrLabel7;
        private XRLabel ReportCreatedBy;
        private XRLabel Signature;
        private XRTable xrTable7;
        private XRTableRow xrTableRow7;
        private XRTableCell lbl_Fax;
        private XRLabel xrLabel15;
        private XRLabel xrLabel14;
        private XRTable xrTable6;
        private XRTableRow xrTableRow4;
        private XRTableCell lbl_Ph;
        private XRLabel xrLabel13;
        private XRLabel xrLabel12;
        private XRLabel xrLabel8;
        private XRLabel xrLabel10;
        private XRLabel Totalnumberofrows;

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidPatientLISReport"/> class.
        /// </summary>
        public InvalidPatientLISReport()
        {
            // Creates the bands, sets the data bindings and subscribes the BeforePrint handler, so
            // the report cannot print correctly without it.
            this.InitializeComponent();
        }

        /// <summary>
        /// Invalids the patient LIS report_ before print.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintEventArgs"/> instance containing the event data.</param>
        private void InvalidPatientLISReport_BeforePrint(object sender, PrintEventArgs e)
        {
            // Covers both the grouping captions and the column headings, because both tables sit
            // in the group header band.
            foreach (XRTableCell xrTableCell in this.GroupHeader1.AllControls<XRTableCell>())
            {
                // Strips the four-character prefix, so "lbl_Facility" looks up "Facility" and the
                // caption gets the column separator appended.
                if (xrTableCell.Name.StartsWith("lbl_"))
                {
                    xrTableCell.Text = LabelMgr.GetRuntimeLabel(xrTableCell.Name.Substring(4)) + UserControlLabelConstants.UIColumnSeparator;
                }

                // Column headings get no separator; "col_Serial_No", for example, looks up
                // "Serial_No". Data-bound cells match neither prefix and keep their bound values.
                if (xrTableCell.Name.StartsWith("col_"))
                {
                    xrTableCell.Text = LabelMgr.GetRuntimeLabel(xrTableCell.Name.Substring(4));
                }
            }

            // The report header has only "lbl_" cells to translate: Fax, Ph, Loc, DateRange and
            // To.
            foreach (XRTableCell xrTableCell in this.ReportHeader.AllControls<XRTableCell>())
            {
                if (xrTableCell.Name.StartsWith("lbl_"))
                {
                    xrTableCell.Text = LabelMgr.GetRuntimeLabel(xrTableCell.Name.Substring(4)) + UserControlLabelConstants.UIColumnSeparator;
                }
            }

            // These footer captions are labels, not table cells, so the loops skip them and each
            // is set here by name.
            this.Signature.Text = LabelMgr.GetRuntimeLabel("Signature") + UserControlLabelConstants.UIColumnSeparator;
            this.ReportCreatedBy.Text = LabelMgr.GetRuntimeLabel("ReportCreatedBy") + UserControlLabelConstants.UIColumnSeparator;
            this.Page.Text = LabelMgr.GetRuntimeLabel("Page");
            this.Totalnumberofrows.Text = LabelMgr.GetRuntimeLabel("Totalnumberofrows") + UserControlLabelConstants.UIColumnSeparator;
            // The title comes from a constant, not from LabelMgr.
            this.InvalidPatientLISRept.Text = ReportLabelConstants.InvalidPatientLISReport;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not when disposing
            // is false.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base report disposes its bands and controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bands, tables and labels of the report.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DetailBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.PageHeader = new PageHeaderBand();
            this.xrLine1 = new XRLine();
            this.InvalidPatientLISRept = new XRLabel();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow3 = new XRTableRow();
            this.col_TestDate_Time = new XRTableCell();
            this.col_OperatorName = new XRTableCell();
            this.col_IncorrectPatientID = new XRTableCell();
            this.col_CorrectPatienID = new XRTableCell();
            this.col_DeviceModel = new XRTableCell();
            this.col_Serial_No = new XRTableCell();
            this.col_ReviewComments = new XRTableCell();
            this.col_LISStatus = new XRTableCell();
            this.xrTable4 = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.lbl_Facility = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.lbl_Department = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.lbl_Area = new XRTableCell();
            this.xrTableCell20 = new XRTableCell();
            this.PageFooter = new PageFooterBand();
            this.xrLabel2 = new XRLabel();
            this.Page = new XRLabel();
            this.xrLabel16 = new XRLabel();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrLabel5 = new XRLabel();
            this.ReportHeader = new ReportHeaderBand();
            this.xrTable7 = new XRTable();
            this.xrTableRow7 = new XRTableRow();
            this.lbl_Fax = new XRTableCell();
            this.xrLabel15 = new XRLabel();
            this.xrLabel14 = new XRLabel();
            this.xrTable6 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.lbl_Ph = new XRTableCell();
            this.xrLabel13 = new XRLabel();
            this.xrLabel12 = new XRLabel();
            this.xrLabel8 = new XRLabel();
            this.xrTable5 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.lbl_Loc = new XRTableCell();
            this.xrTableCell11 = new XRTableCell();
            this.xrTable3 = new XRTable();
            this.xrTableRow5 = new XRTableRow();
            this.lbl_DateRange = new XRTableCell();
            this.xrTableCell26 = new XRTableCell();
            this.lbl_To = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.ReportFooter = new ReportFooterBand();
            this.xrLabel10 = new XRLabel();
            this.Totalnumberofrows = new XRLabel();
            this.xrLine3 = new XRLine();
            this.xrLabel7 = new XRLabel();
            this.ReportCreatedBy = new XRLabel();
            this.Signature = new XRLabel();
            this.InvalidPatientLIS = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)this.xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.InvalidPatientLIS).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            // Detail
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTable1 });
            this.Detail.HeightF = 25F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // xrTable1
            this.xrTable1.BackColor = Color.Transparent;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(5.000051F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow1 });
            this.xrTable1.SizeF = new SizeF(813.9999F, 25F);
            this.xrTable1.StylePriority.UseBackColor = false;
            this.xrTable1.StylePriority.UseTextAlignment = false;
            this.xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow1
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] { this.xrTableCell7, this.xrTableCell8, this.xrTableCell9, this.xrTableCell24, this.xrTableCell12, this.xrTableCell21, this.xrTableCell22, this.xrTableCell14 });
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;

            // xrTableCell7
            this.xrTableCell7.BackColor = Color.Transparent;
            this.xrTableCell7.BorderColor = Color.LightGray;
            this.xrTableCell7.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell7.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "TestTime", "{0:MM/dd/yyyy hh:mm tt}") });
            this.xrTableCell7.Font = new Font("Calibri", 10.5F);
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.StylePriority.UseBackColor = false;
            this.xrTableCell7.StylePriority.UseBorderColor = false;
            this.xrTableCell7.StylePriority.UseBorders = false;
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = "xrTableCell7";
            this.xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell7.Weight = 0.6659722242469989D;

            // xrTableCell8
            this.xrTableCell8.BackColor = Color.Transparent;
            this.xrTableCell8.BorderColor = Color.LightGray;
            this.xrTableCell8.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell8.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "OperatorName") });
            this.xrTableCell8.Font = new Font("Calibri", 10.5F);
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.StylePriority.UseBackColor = false;
            this.xrTableCell8.StylePriority.UseBorderColor = false;
            this.xrTableCell8.StylePriority.UseBorders = false;
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.Text = "xrTableCell8";
            this.xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell8.Weight = 0.6354572234646866D;

            // xrTableCell9
            this.xrTableCell9.BackColor = Color.Transparent;
            this.xrTableCell9.BorderColor = Color.LightGray;
            this.xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell9.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "OriginalPatientID") });
            this.xrTableCell9.Font = new Font("Calibri", 10.5F);
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.StylePriority.UseBackColor = false;
            this.xrTableCell9.StylePriority.UseBorderColor = false;
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            this.xrTableCell9.Text = "xrTableCell9";
            this.xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell9.Weight = 0.3126805294627878D;

            // xrTableCell24
            this.xrTableCell24.BorderColor = Color.LightGray;
            this.xrTableCell24.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell24.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CorrectPatientID") });
            this.xrTableCell24.Font = new Font("Calibri", 10.5F);
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.StylePriority.UseBorderColor = false;
            this.xrTableCell24.StylePriority.UseBorders = false;
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            this.xrTableCell24.Text = "xrTableCell24";
            this.xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell24.Weight = 0.2947641787885005D;

            // xrTableCell12
            this.xrTableCell12.BackColor = Color.Transparent;
            this.xrTableCell12.BorderColor = Color.LightGray;
            this.xrTableCell12.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell12.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "DeviceModel") });
            this.xrTableCell12.Font = new Font("Calibri", 10.5F);
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseBackColor = false;
            this.xrTableCell12.StylePriority.UseBorderColor = false;
            this.xrTableCell12.StylePriority.UseBorders = false;
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.Text = "xrTableCell12";
            this.xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell12.Weight = 0.3677816717081093D;

            // xrTableCell21
            this.xrTableCell21.BackColor = Color.Transparent;
            this.xrTableCell21.BorderColor = Color.LightGray;
            this.xrTableCell21.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell21.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "SerialNo") });
            this.xrTableCell21.Font = new Font("Calibri", 10.5F);
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StylePriority.UseBackColor = false;
            this.xrTableCell21.StylePriority.UseBorderColor = false;
            this.xrTableCell21.StylePriority.UseBorders = false;
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.Text = "xrTableCell21";
            this.xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell21.Weight = 0.3059212697731811D;

            // xrTableCell22
            this.xrTableCell22.BackColor = Color.Transparent;
            this.xrTableCell22.BorderColor = Color.LightGray;
            this.xrTableCell22.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell22.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ReviewComments") });
            this.xrTableCell22.Font = new Font("Calibri", 10.5F);
            this.xrTableCell22.Multiline = true;
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.StylePriority.UseBackColor = false;
            this.xrTableCell22.StylePriority.UseBorderColor = false;
            this.xrTableCell22.StylePriority.UseBorders = false;
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            this.xrTableCell22.Text = "xrTableCell22";
            this.xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell22.Weight = 0.3962597015779372D;

            // xrTableCell14
            this.xrTableCell14.BorderColor = Color.LightGray;
            this.xrTableCell14.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell14.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "LISStatus") });
            this.xrTableCell14.Font = new Font("Calibri", 10.5F);
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.StylePriority.UseBorderColor = false;
            this.xrTableCell14.StylePriority.UseBorders = false;
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.StylePriority.UseTextAlignment = false;
            this.xrTableCell14.Text = "xrTableCell14";
            this.xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell14.Weight = 0.32307533217651085D;

            // TopMargin
            this.TopMargin.HeightF = 6F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // BottomMargin
            this.BottomMargin.HeightF = 28F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // PageHeader
            this.PageHeader.HeightF = 0F;
            this.PageHeader.Name = "PageHeader";

            // xrLine1
            this.xrLine1.ForeColor = Color.Gray;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 193.75F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new SizeF(815F, 4.249985F);
            this.xrLine1.StylePriority.UseForeColor = false;

            // InvalidPatientLISRept
            this.InvalidPatientLISRept.Font = new Font("Calibri", 23.5F, FontStyle.Bold);
            this.InvalidPatientLISRept.LocationFloat = new DevExpress.Utils.PointFloat(164.5832F, 104.7917F);
            this.InvalidPatientLISRept.Name = "InvalidPatientLISRept";
            this.InvalidPatientLISRept.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.InvalidPatientLISRept.SizeF = new SizeF(465.6251F, 41.04167F);
            this.InvalidPatientLISRept.StylePriority.UseFont = false;
            this.InvalidPatientLISRept.StylePriority.UseTextAlignment = false;
            this.InvalidPatientLISRept.Text = "Invalid Patient-LIS Report";
            this.InvalidPatientLISRept.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            // GroupHeader1
            this.GroupHeader1.Controls.AddRange(new XRControl[] { this.xrTable2, this.xrTable4 });
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] { new GroupField("Facility", XRColumnSortOrder.Ascending), new GroupField("Department", XRColumnSortOrder.Ascending), new GroupField("Ward", XRColumnSortOrder.Ascending) });
            this.GroupHeader1.HeightF = 88.95834F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;

            // xrTable2
            this.xrTable2.BackColor = Color.WhiteSmoke;
            this.xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(5.000059F, 46.24999F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new XRTableRow[] { this.xrTableRow3 });
            this.xrTable2.SizeF = new SizeF(813.9999F, 42.70834F);
            this.xrTable2.StylePriority.UseBackColor = false;
            this.xrTable2.StylePriority.UseBorders = false;
            this.xrTable2.StylePriority.UseTextAlignment = false;
            this.xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow3
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] { this.col_TestDate_Time, this.col_OperatorName, this.col_IncorrectPatientID, this.col_CorrectPatienID, this.col_DeviceModel, this.col_Serial_No, this.col_ReviewComments, this.col_LISStatus });
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;

            // col_TestDate_Time
            this.col_TestDate_Time.BackColor = Color.WhiteSmoke;
            this.col_TestDate_Time.BorderColor = Color.LightGray;
            this.col_TestDate_Time.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            this.col_TestDate_Time.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_TestDate_Time.Name = "col_TestDate_Time";
            this.col_TestDate_Time.StylePriority.UseBackColor = false;
            this.col_TestDate_Time.StylePriority.UseBorderColor = false;
            this.col_TestDate_Time.StylePriority.UseBorders = false;
            this.col_TestDate_Time.StylePriority.UseFont = false;
            this.col_TestDate_Time.StylePriority.UseTextAlignment = false;
            this.col_TestDate_Time.Text = "Test Date/Time";
            this.col_TestDate_Time.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_TestDate_Time.Weight = 0.6659720976779572D;

            // col_OperatorName
            this.col_OperatorName.BackColor = Color.WhiteSmoke;
            this.col_OperatorName.BorderColor = Color.LightGray;
            this.col_OperatorName.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            this.col_OperatorName.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_OperatorName.Name = "col_OperatorName";
            this.col_OperatorName.StylePriority.UseBackColor = false;
            this.col_OperatorName.StylePriority.UseBorderColor = false;
            this.col_OperatorName.StylePriority.UseBorders = false;
            this.col_OperatorName.StylePriority.UseFont = false;
            this.col_OperatorName.StylePriority.UseTextAlignment = false;
            this.col_OperatorName.Text = "Operator Name";
            this.col_OperatorName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_OperatorName.Weight = 0.6354574492488579D;

            // col_IncorrectPatientID
            this.col_IncorrectPatientID.BackColor = Color.WhiteSmoke;
            this.col_IncorrectPatientID.BorderColor = Color.LightGray;
            this.col_IncorrectPatientID.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            this.col_IncorrectPatientID.CanShrink = true;
            this.col_IncorrectPatientID.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_IncorrectPatientID.Multiline = true;
            this.col_IncorrectPatientID.Name = "col_IncorrectPatientID";
            this.col_IncorrectPatientID.StylePriority.UseBackColor = false;
            this.col_IncorrectPatientID.StylePriority.UseBorderColor = false;
            this.col_IncorrectPatientID.StylePriority.UseBorders = false;
            this.col_IncorrectPatientID.StylePriority.UseFont = false;
            this.col_IncorrectPatientID.StylePriority.UseTextAlignment = false;
            this.col_IncorrectPatientID.Text = "Incorrect Patient ID";
            this.col_IncorrectPatientID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_IncorrectPatientID.Weight = 0.3126804228326615D;

            // col_CorrectPatienID
            this.col_CorrectPatienID.BorderColor = Color.LightGray;
            this.col_CorrectPatienID.CanShrink = true;
            this.col_CorrectPatienID.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_CorrectPatienID.Multiline = true;
            this.col_CorrectPatienID.Name = "col_CorrectPatienID";
            this.col_CorrectPatienID.StylePriority.UseBorderColor = false;
            this.col_CorrectPatienID.StylePriority.UseFont = false;
            this.col_CorrectPatienID.StylePriority.UseTextAlignment = false;
            this.col_CorrectPatienID.Text = "Correct Patient ID";
            this.col_CorrectPatienID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_CorrectPatienID.Weight = 0.2947641705210282D;

            // col_DeviceModel
            this.col_DeviceModel.BackColor = Color.WhiteSmoke;
            this.col_DeviceModel.BorderColor = Color.LightGray;
            this.col_DeviceModel.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            this.col_DeviceModel.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_DeviceModel.Name = "col_DeviceModel";
            this.col_DeviceModel.StylePriority.UseBackColor = false;
            this.col_DeviceModel.StylePriority.UseBorderColor = false;
            this.col_DeviceModel.StylePriority.UseBorders = false;
            this.col_DeviceModel.StylePriority.UseFont = false;
            this.col_DeviceModel.StylePriority.UseTextAlignment = false;
            this.col_DeviceModel.Text = "Device Model";
            this.col_DeviceModel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_DeviceModel.Weight = 0.3677814293528154D;

            // col_Serial_No
            this.col_Serial_No.BackColor = Color.WhiteSmoke;
            this.col_Serial_No.BorderColor = Color.LightGray;
            this.col_Serial_No.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            this.col_Serial_No.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_Serial_No.Name = "col_Serial_No";
            this.col_Serial_No.StylePriority.UseBackColor = false;
            this.col_Serial_No.StylePriority.UseBorderColor = false;
            this.col_Serial_No.StylePriority.UseBorders = false;
            this.col_Serial_No.StylePriority.UseFont = false;
            this.col_Serial_No.StylePriority.UseTextAlignment = false;
            this.col_Serial_No.Text = "Serial No.";
            this.col_Serial_No.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_Serial_No.Weight = 0.30592102901207846D;

            // col_ReviewComments
            this.col_ReviewComments.BackColor = Color.WhiteSmoke;
            this.col_ReviewComments.BorderColor = Color.LightGray;
            this.col_ReviewComments.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            this.col_ReviewComments.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_ReviewComments.Name = "col_ReviewComments";
            this.col_ReviewComments.StylePriority.UseBackColor = false;
            this.col_ReviewComments.StylePriority.UseBorderColor = false;
            this.col_ReviewComments.StylePriority.UseBorders = false;
            this.col_ReviewComments.StylePriority.UseFont = false;
            this.col_ReviewComments.StylePriority.UseTextAlignment = false;
            this.col_ReviewComments.Text = "Review Comments";
            this.col_ReviewComments.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_ReviewComments.Weight = 0.3962599119391371D;

            // col_LISStatus
            this.col_LISStatus.BorderColor = Color.LightGray;
            this.col_LISStatus.CanShrink = true;
            this.col_LISStatus.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.col_LISStatus.Multiline = true;
            this.col_LISStatus.Name = "col_LISStatus";
            this.col_LISStatus.StylePriority.UseBorderColor = false;
            this.col_LISStatus.StylePriority.UseFont = false;
            this.col_LISStatus.StylePriority.UseTextAlignment = false;
            this.col_LISStatus.Text = "LIS Status";
            this.col_LISStatus.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.col_LISStatus.Weight = 0.3230756101529124D;

            // xrTable4
            this.xrTable4.Font = new Font("Lucida Sans Unicode", 10F);
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(5.000069F, 21.24999F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new XRTableRow[] { this.xrTableRow6 });
            this.xrTable4.SizeF = new SizeF(813.9999F, 25F);
            this.xrTable4.StylePriority.UseFont = false;
            this.xrTable4.StylePriority.UseTextAlignment = false;
            this.xrTable4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            // xrTableRow6
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] { this.lbl_Facility, this.xrTableCell2, this.lbl_Department, this.xrTableCell4, this.lbl_Area, this.xrTableCell20 });
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;

            // lbl_Facility
            this.lbl_Facility.Font = new Font("Calibri", 11.25F, FontStyle.Bold);
            this.lbl_Facility.Name = "lbl_Facility";
            this.lbl_Facility.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_Facility.StylePriority.UseFont = false;
            this.lbl_Facility.StylePriority.UsePadding = false;
            this.lbl_Facility.StylePriority.UseTextAlignment = false;
            this.lbl_Facility.Text = "Facility:";
            this.lbl_Facility.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lbl_Facility.Weight = 0.49455191035255097D;

            // xrTableCell2
            this.xrTableCell2.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Facility") });
            this.xrTableCell2.Font = new Font("Calibri", 11.5F);
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "xrTableCell2";
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 0.7987174097310561D;

            // lbl_Department
            this.lbl_Department.Font = new Font("Calibri", 11.25F, FontStyle.Bold);
            this.lbl_Department.Name = "lbl_Department";
            this.lbl_Department.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_Department.StylePriority.UseFont = false;
            this.lbl_Department.StylePriority.UsePadding = false;
            this.lbl_Department.StylePriority.UseTextAlignment = false;
            this.lbl_Department.Text = "Department:";
            this.lbl_Department.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lbl_Department.Weight = 0.4384613924341816D;

            // xrTableCell4
            this.xrTableCell4.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Department") });
            this.xrTableCell4.Font = new Font("Calibri", 11.5F);
            this.xrTableCell4.Multiline = true;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UsePadding = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = "xrTableCell4";
            this.xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell4.Weight = 0.8124997678021162D;

            // lbl_Area
            this.lbl_Area.Font = new Font("Calibri", 11.25F, FontStyle.Bold);
            this.lbl_Area.Name = "lbl_Area";
            this.lbl_Area.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_Area.StylePriority.UseFont = false;
            this.lbl_Area.StylePriority.UsePadding = false;
            this.lbl_Area.StylePriority.UseTextAlignment = false;
            this.lbl_Area.Text = "Area:";
            this.lbl_Area.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lbl_Area.Weight = 0.39423153782168613D;

            // xrTableCell20
            this.xrTableCell20.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Ward") });
            this.xrTableCell20.Font = new Font("Calibri", 11.5F);
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.Text = "xrTableCell20";
            this.xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell20.Weight = 0.8184615125874551D;

            // PageFooter
            this.PageFooter.Controls.AddRange(new XRControl[] { this.xrLabel2, this.Page, this.xrLabel16, this.xrPageInfo1, this.xrLabel5 });
            this.PageFooter.HeightF = 38.54167F;
            this.PageFooter.Name = "PageFooter";

            // xrLabel2
            this.xrLabel2.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ReportCreatedTime") });
            this.xrLabel2.Font = new Font("Calibri", 10.5F);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(392.5F, 10.00169F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(230.5831F, 22.20831F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "xrLabel2";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // Page
            this.Page.Font = new Font("Calibri", 10.5F);
            this.Page.LocationFloat = new DevExpress.Utils.PointFloat(655.08F, 9.999974F);
            this.Page.Name = "Page";
            this.Page.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Page.SizeF = new SizeF(70.67F, 19.87502F);
            this.Page.StylePriority.UseFont = false;
            this.Page.StylePriority.UseTextAlignment = false;
            this.Page.Text = "Page:";
            this.Page.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // xrLabel16
            this.xrLabel16.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "FooterName") });
            this.xrLabel16.Font = new Font("Calibri", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(5.000051F, 9.999974F);
            this.xrLabel16.Name = "xrLabel16";
            this.xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel16.SizeF = new SizeF(130.2083F, 22.21F);
            this.xrLabel16.StylePriority.UseFont = false;
            this.xrLabel16.StylePriority.UseTextAlignment = false;
            this.xrLabel16.Text = "xrLabel16";
            this.xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrPageInfo1
            this.xrPageInfo1.Font = new Font("Calibri", 10.5F);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(725.75F, 9.999974F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(60.25006F, 19.87502F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrLabel5
            this.xrLabel5.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ReportCreated") });
            this.xrLabel5.Font = new Font("Calibri", 10.5F);
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(285.2084F, 9.999974F);
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(107.2916F, 22.20831F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = "xrLabel5";
            this.xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // ReportHeader
            this.ReportHeader.Controls.AddRange(new XRControl[] { this.xrTable7, this.xrLabel15, this.xrLabel14, this.xrTable6, this.xrLabel13, this.xrLabel12, this.xrLabel8, this.xrTable5, this.xrTable3, this.InvalidPatientLISRept, this.xrLine1 });
            this.ReportHeader.HeightF = 207.2916F;
            this.ReportHeader.Name = "ReportHeader";

            // xrTable7
            this.xrTable7.BackColor = Color.Transparent;
            this.xrTable7.BorderColor = Color.LightGray;
            this.xrTable7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTable7.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(296.6667F, 56.25F);
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Rows.AddRange(new XRTableRow[] { this.xrTableRow7 });
            this.xrTable7.SizeF = new SizeF(53.33325F, 18.75F);
            this.xrTable7.StylePriority.UseBackColor = false;
            this.xrTable7.StylePriority.UseBorderColor = false;
            this.xrTable7.StylePriority.UseBorders = false;
            this.xrTable7.StylePriority.UseFont = false;
            this.xrTable7.StylePriority.UseTextAlignment = false;
            this.xrTable7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow7
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] { this.lbl_Fax });
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;

            // lbl_Fax
            this.lbl_Fax.BorderColor = Color.Black;
            this.lbl_Fax.Font = new Font("Calibri", 10.5F);
            this.lbl_Fax.Name = "lbl_Fax";
            this.lbl_Fax.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_Fax.StylePriority.UseBackColor = false;
            this.lbl_Fax.StylePriority.UseBorderColor = false;
            this.lbl_Fax.StylePriority.UseFont = false;
            this.lbl_Fax.StylePriority.UsePadding = false;
            this.lbl_Fax.StylePriority.UseTextAlignment = false;
            this.lbl_Fax.Text = "Fax: ";
            this.lbl_Fax.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lbl_Fax.Weight = 1.856816609505664D;

            // xrLabel15
            this.xrLabel15.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel15.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Fax") });
            this.xrLabel15.Font = new Font("Calibri", 10.5F);
            this.xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(350.8334F, 56.25F);
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel15.SizeF = new SizeF(152.0833F, 18.75F);
            this.xrLabel15.StylePriority.UseBorders = false;
            this.xrLabel15.StylePriority.UseFont = false;
            this.xrLabel15.StylePriority.UseTextAlignment = false;
            this.xrLabel15.Text = "xrLabel15";
            this.xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrLabel14
            this.xrLabel14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel14.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Phone") });
            this.xrLabel14.Font = new Font("Calibri", 10.5F);
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(350F, 37.5F);
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new SizeF(152.0833F, 18.75F);
            this.xrLabel14.StylePriority.UseBorders = false;
            this.xrLabel14.StylePriority.UseFont = false;
            this.xrLabel14.StylePriority.UseTextAlignment = false;
            this.xrLabel14.Text = "xrLabel14";
            this.xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTable6
            this.xrTable6.BackColor = Color.Transparent;
            this.xrTable6.BorderColor = Color.LightGray;
            this.xrTable6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTable6.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(266.3848F, 37.5F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new XRTableRow[] { this.xrTableRow4 });
            this.xrTable6.SizeF = new SizeF(83.61514F, 18.75F);
            this.xrTable6.StylePriority.UseBackColor = false;
            this.xrTable6.StylePriority.UseBorderColor = false;
            this.xrTable6.StylePriority.UseBorders = false;
            this.xrTable6.StylePriority.UseFont = false;
            this.xrTable6.StylePriority.UseTextAlignment = false;
            this.xrTable6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow4
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] { this.lbl_Ph });
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;

            // lbl_Ph
            this.lbl_Ph.BorderColor = Color.Black;
            this.lbl_Ph.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.lbl_Ph.Font = new Font("Calibri", 10.5F);
            this.lbl_Ph.Name = "lbl_Ph";
            this.lbl_Ph.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_Ph.StylePriority.UseBackColor = false;
            this.lbl_Ph.StylePriority.UseBorderColor = false;
            this.lbl_Ph.StylePriority.UseBorders = false;
            this.lbl_Ph.StylePriority.UseFont = false;
            this.lbl_Ph.StylePriority.UsePadding = false;
            this.lbl_Ph.StylePriority.UseTextAlignment = false;
            this.lbl_Ph.Text = "Ph:";
            this.lbl_Ph.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.lbl_Ph.Weight = 1.856816609505664D;

            // xrLabel13
            this.xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel13.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Address") });
            this.xrLabel13.Font = new Font("Calibri", 10.5F);
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(236.0071F, 18.75F);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(296.2846F, 18.75F);
            this.xrLabel13.StylePriority.UseBorders = false;
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = "xrLabel13";
            this.xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            // xrLabel12
            this.xrLabel12.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel12.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CompanyName") });
            this.xrLabel12.Font = new Font("Calibri", 10.5F);
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(244.7916F, 0F);
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(257.2917F, 18.75F);
            this.xrLabel12.StylePriority.UseBorders = false;
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = "xrLabel12";
            this.xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            // xrLabel8
            this.xrLabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel8.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "WebAddress") });
            this.xrLabel8.Font = new Font("Calibri", 10.5F);
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(266.3848F, 75F);
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(257.2917F, 18.75F);
            this.xrLabel8.StylePriority.UseBorders = false;
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = "xrLabel16";
            this.xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            // xrTable5
            this.xrTable5.BackColor = Color.Transparent;
            this.xrTable5.BorderColor = Color.LightGray;
            this.xrTable5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTable5.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 157.2917F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new XRTableRow[] { this.xrTableRow2 });
            this.xrTable5.SizeF = new SizeF(452.7918F, 25F);
            this.xrTable5.StylePriority.UseBackColor = false;
            this.xrTable5.StylePriority.UseBorderColor = false;
            this.xrTable5.StylePriority.UseBorders = false;
            this.xrTable5.StylePriority.UseFont = false;
            this.xrTable5.StylePriority.UseTextAlignment = false;
            this.xrTable5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow2
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] { this.lbl_Loc, this.xrTableCell11 });
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;

            // lbl_Loc
            this.lbl_Loc.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.lbl_Loc.Name = "lbl_Loc";
            this.lbl_Loc.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_Loc.StylePriority.UseFont = false;
            this.lbl_Loc.StylePriority.UsePadding = false;
            this.lbl_Loc.StylePriority.UseTextAlignment = false;
            this.lbl_Loc.Text = "Location:";
            this.lbl_Loc.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lbl_Loc.Weight = 0.8136100853452118D;

            // xrTableCell11
            this.xrTableCell11.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "GlobalLocation") });
            this.xrTableCell11.Font = new Font("Calibri", 10.5F);
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UsePadding = false;
            this.xrTableCell11.Text = "xrTableCell6";
            this.xrTableCell11.Weight = 3.202206865129736D;

            // xrTable3
            this.xrTable3.BackColor = Color.Transparent;
            this.xrTable3.BorderColor = Color.LightGray;
            this.xrTable3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTable3.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(462.7918F, 157.2917F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] { this.xrTableRow5 });
            this.xrTable3.SizeF = new SizeF(356.2081F, 25F);
            this.xrTable3.StylePriority.UseBackColor = false;
            this.xrTable3.StylePriority.UseBorderColor = false;
            this.xrTable3.StylePriority.UseBorders = false;
            this.xrTable3.StylePriority.UseFont = false;
            this.xrTable3.StylePriority.UseTextAlignment = false;
            this.xrTable3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow5
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] { this.lbl_DateRange, this.xrTableCell26, this.lbl_To, this.xrTableCell28 });
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;

            // lbl_DateRange
            this.lbl_DateRange.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.lbl_DateRange.Name = "lbl_DateRange";
            this.lbl_DateRange.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_DateRange.StylePriority.UseFont = false;
            this.lbl_DateRange.StylePriority.UsePadding = false;
            this.lbl_DateRange.StylePriority.UseTextAlignment = false;
            this.lbl_DateRange.Text = "Date Range:";
            this.lbl_DateRange.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbl_DateRange.Weight = 1.2987064310554777D;

            // xrTableCell26
            this.xrTableCell26.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "StartDate", "{0:MM/dd/yyyy}") });
            this.xrTableCell26.Font = new Font("Calibri", 10.5F);
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell26.StylePriority.UseFont = false;
            this.xrTableCell26.StylePriority.UsePadding = false;
            this.xrTableCell26.Text = "xrTableCell26";
            this.xrTableCell26.Weight = 1.1506183182359964D;

            // lbl_To
            this.lbl_To.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.lbl_To.Name = "lbl_To";
            this.lbl_To.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.lbl_To.StylePriority.UseFont = false;
            this.lbl_To.StylePriority.UsePadding = false;
            this.lbl_To.StylePriority.UseTextAlignment = false;
            this.lbl_To.Text = "To:";
            this.lbl_To.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lbl_To.Weight = 0.4526327991695449D;

            // xrTableCell28
            this.xrTableCell28.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "EndDate", "{0:MM/dd/yyyy}") });
            this.xrTableCell28.Font = new Font("Calibri", 10.5F);
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell28.StylePriority.UseFont = false;
            this.xrTableCell28.StylePriority.UsePadding = false;
            this.xrTableCell28.Text = "xrTableCell28";
            this.xrTableCell28.Weight = 1.470416445966805D;

            // ReportFooter
            this.ReportFooter.Controls.AddRange(new XRControl[] { this.xrLabel10, this.Totalnumberofrows, this.xrLine3, this.xrLabel7, this.ReportCreatedBy, this.Signature });
            this.ReportFooter.HeightF = 147.9167F;
            this.ReportFooter.Name = "ReportFooter";

            // xrLabel10
            this.xrLabel10.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel10.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "TotalRecords") });
            this.xrLabel10.Font = new Font("Calibri", 10.5F);
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(183.1249F, 26.04167F);
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(114.0722F, 22.20831F);
            this.xrLabel10.StylePriority.UseBorders = false;
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = "xrLabel4";
            this.xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // Totalnumberofrows
            this.Totalnumberofrows.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Totalnumberofrows.Font = new Font("Calibri", 9.5F);
            this.Totalnumberofrows.LocationFloat = new DevExpress.Utils.PointFloat(33.12494F, 26.04167F);
            this.Totalnumberofrows.Name = "Totalnumberofrows";
            this.Totalnumberofrows.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Totalnumberofrows.SizeF = new SizeF(136.0531F, 22.20831F);
            this.Totalnumberofrows.StylePriority.UseBorders = false;
            this.Totalnumberofrows.StylePriority.UseFont = false;
            this.Totalnumberofrows.StylePriority.UseTextAlignment = false;
            this.Totalnumberofrows.Text = "Total number of rows:";
            this.Totalnumberofrows.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // xrLine3
            this.xrLine3.BorderColor = Color.DarkGray;
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(556.25F, 142.2916F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new SizeF(223.4999F, 2.166672F);
            this.xrLine3.StylePriority.UseBorderColor = false;

            // xrLabel7
            this.xrLabel7.BorderColor = Color.LightGray;
            this.xrLabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel7.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CreatedBY") });
            this.xrLabel7.Font = new Font("Calibri", 10.5F);
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(31.25F, 117.2916F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new SizeF(223.9583F, 23F);
            this.xrLabel7.StylePriority.UseBorderColor = false;
            this.xrLabel7.StylePriority.UseBorders = false;
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = "xrLabel4";
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // ReportCreatedBy
            this.ReportCreatedBy.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ReportCreatedBy.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.ReportCreatedBy.LocationFloat = new DevExpress.Utils.PointFloat(31.25F, 67.29164F);
            this.ReportCreatedBy.Name = "ReportCreatedBy";
            this.ReportCreatedBy.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ReportCreatedBy.SizeF = new SizeF(223.9583F, 23F);
            this.ReportCreatedBy.StylePriority.UseBorders = false;
            this.ReportCreatedBy.StylePriority.UseFont = false;
            this.ReportCreatedBy.Text = "Report Created By:";

            // Signature
            this.Signature.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Signature.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.Signature.LocationFloat = new DevExpress.Utils.PointFloat(556.25F, 67.29164F);
            this.Signature.Name = "Signature";
            this.Signature.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Signature.SizeF = new SizeF(154.7086F, 23F);
            this.Signature.StylePriority.UseBorders = false;
            this.Signature.StylePriority.UseFont = false;
            this.Signature.Text = "Signature:";

            // InvalidPatientLIS
            this.InvalidPatientLIS.DataSource = typeof(InvalidPatientLISDTO);

            // InvalidPatientLISReport
            this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin, this.PageHeader, this.GroupHeader1, this.PageFooter, this.ReportHeader, this.ReportFooter });
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { this.InvalidPatientLIS });
            this.DataSource = this.InvalidPatientLIS;
            this.Margins = new Margins(19, 0, 6, 28);
            this.Version = "18.1";
            this.BeforePrint += new PrintEventHandler(this.InvalidPatientLISReport_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)this.xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable4).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable7).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable6).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable5).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.InvalidPatientLIS).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
