/*
 * Defines a DevExpress report that prints a list of operators, with each row bound to a member of
 * OperatorReportDTO through a BindingSource. InitializeComponent builds the layout. The report
 * header shows company contact fields, location and filter text. The page header holds the column
 * titles, detail rows are sorted by OperatorName, and the footers show the page number, creator
 * and total count. Just before printing, the BeforePrint handler replaces the designer captions
 * with runtime labels.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using Cytebex.POC.DM.AppCacheMgmt;
using System.Drawing;
using Cytebex.POC.DM.OCMManagement;
using DevExpress.XtraPrinting;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.InventoryManagement;

namespace Cytebex.POC.DM.WebReports
{
    public class OperatorReport : XtraReport
    {
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private ReportHeaderBand ReportHeader;
        private XRLabel OperatorsList;
        private System.Windows.Forms.BindingSource OperatorBindingSource;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private PageFooterBand PageFooter;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell OperatorName;
        private XRTableCell OperatorID;
        private XRTableCell HomeDepartment;
        private XRTableCell Active;
        private XRLabel xrLabel16;
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRTable xrTable5;
        private XRTableRow xrTableRow4;
        private XRTableCell Loc;
        private XRTableCell xrTableCell8;
        private XRLabel xrLabel11;
        private XRLine xrLine2;
        private XRPageInfo xrPageInfo1;
        private XRLabel Page;
        private XRLabel xrLabel5;
        private XRLabel xrLabel2;
        private XRLabel xrLabel14;
        private XRLabel xrLabel15;
        private XRTable xrTable6;
        private XRTableRow xrTableRow7;
        private XRTableCell Fax;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell Ph;
        private XRTableCell xrTableCell12;
        private XRTableCell DeviceModel;
        private ReportFooterBand ReportFooter;
        private XRLine xrLine3;
        private XRLabel xrLabel8;
        private XRLabel ReportCreatedBy;
        private XRLabel Signature;
        private XRLabel xrLabel10;
        private XRLabel Totalnumberofrows;
        private XRLabel xrLabel17;

        public OperatorReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once per print, after InitializeComponent has wired it to BeforePrint, so caption
        /// changes made here override the designer text.
        /// </summary>
        private void OperatorReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            foreach (XRTableCell c in PageHeader.AllControls<XRTableCell>())
            {
                // Each page header cell's Name is used as the label key, so renaming a cell
                // changes which caption it gets.
                c.Text = LabelMgr.GetRuntimeLabel(c.Name);
            }

            foreach (XRTableCell item in ReportHeader.AllControls<XRTableCell>())
            {
                // Every table cell in the report header, bound or not, gets a looked-up label with
                // the column separator appended.
                item.Text = LabelMgr.GetRuntimeLabel(item.Name) + UserControlLabelConstants.UIColumnSeparator;
            }

            Signature.Text = LabelMgr.GetRuntimeLabel("Signature") + UserControlLabelConstants.UIColumnSeparator;
            ReportCreatedBy.Text = LabelMgr.GetRuntimeLabel("ReportCreatedBy") + UserControlLabelConstants.UIColumnSeparator;
            Page.Text = LabelMgr.GetRuntimeLabel("Page");
            Totalnumberofrows.Text = LabelMgr.GetRuntimeLabel("Totalnumberofrows") + UserControlLabelConstants.UIColumnSeparator;
            // The title comes from a fixed constant rather than a label lookup.
            OperatorsList.Text = ReportLabelConstants.OperatorListReport;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns OperatorBindingSource, because the source was created
            // with it, so disposing the container releases that source.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Detail cells use almost the same weights as the page header cells, in the same order, so
        /// data columns line up under their titles. Keep the two rows in step when you add or
        /// resize a column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DetailBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.xrTableCell11 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.PageHeader = new PageHeaderBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.OperatorName = new XRTableCell();
            this.OperatorID = new XRTableCell();
            this.DeviceModel = new XRTableCell();
            this.HomeDepartment = new XRTableCell();
            this.Active = new XRTableCell();
            this.OperatorsList = new XRLabel();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLabel14 = new XRLabel();
            this.xrLabel15 = new XRLabel();
            this.xrTable6 = new XRTable();
            this.xrTableRow7 = new XRTableRow();
            this.Fax = new XRTableCell();
            this.xrTable3 = new XRTable();
            this.xrTableRow3 = new XRTableRow();
            this.Ph = new XRTableCell();
            this.xrLine2 = new XRLine();
            this.xrLabel11 = new XRLabel();
            this.xrTable5 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.Loc = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.xrLabel16 = new XRLabel();
            this.xrLabel12 = new XRLabel();
            this.xrLabel13 = new XRLabel();
            this.PageFooter = new PageFooterBand();
            this.xrLabel17 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrPageInfo1 = new XRPageInfo();
            this.Page = new XRLabel();
            this.xrLabel5 = new XRLabel();
            this.ReportFooter = new ReportFooterBand();
            this.xrLabel10 = new XRLabel();
            this.Totalnumberofrows = new XRLabel();
            this.xrLine3 = new XRLine();
            this.xrLabel8 = new XRLabel();
            this.ReportCreatedBy = new XRLabel();
            this.Signature = new XRLabel();
            this.OperatorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
            this.xrTable2});
            this.Detail.HeightF = 25F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.SortFields.AddRange(new GroupField[] {
            new GroupField("OperatorName", XRColumnSortOrder.Ascending)});
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrTable2
            // 
            this.xrTable2.BackColor = Color.WhiteSmoke;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow2});
            this.xrTable2.SizeF = new SizeF(828F, 25F);
            this.xrTable2.StylePriority.UseBackColor = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell12,
            this.xrTableCell10,
            this.xrTableCell11});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.BackColor = Color.Transparent;
            this.xrTableCell3.BorderColor = Color.LightGray;
            this.xrTableCell3.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right) | BorderSide.Bottom));
            this.xrTableCell3.CanShrink = true;
            this.xrTableCell3.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "OperatorName")});
            this.xrTableCell3.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell3.ForeColor = Color.Black;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StylePriority.UseBackColor = false;
            this.xrTableCell3.StylePriority.UseBorderColor = false;
            this.xrTableCell3.StylePriority.UseBorders = false;
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UseForeColor = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = "xrTableCell3";
            this.xrTableCell3.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell3.Weight = 2.0012172197854317D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.BackColor = Color.Transparent;
            this.xrTableCell4.BorderColor = Color.LightGray;
            this.xrTableCell4.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right) | BorderSide.Bottom));
            this.xrTableCell4.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "OperatorID")});
            this.xrTableCell4.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell4.ForeColor = Color.Black;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.StylePriority.UseBackColor = false;
            this.xrTableCell4.StylePriority.UseBorderColor = false;
            this.xrTableCell4.StylePriority.UseBorders = false;
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UseForeColor = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = "xrTableCell4";
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell4.Weight = 1.3514844696715067D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.BackColor = Color.Transparent;
            this.xrTableCell12.BorderColor = Color.LightGray;
            this.xrTableCell12.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right) | BorderSide.Bottom));
            this.xrTableCell12.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "DeviceModel")});
            this.xrTableCell12.Font = new Font("Calibri", 11.25F);
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseBackColor = false;
            this.xrTableCell12.StylePriority.UseBorderColor = false;
            this.xrTableCell12.StylePriority.UseBorders = false;
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.Text = "xrTableCell12";
            this.xrTableCell12.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell12.Weight = 1.8668415449182296D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.BackColor = Color.Transparent;
            this.xrTableCell10.BorderColor = Color.LightGray;
            this.xrTableCell10.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right) | BorderSide.Bottom));
            this.xrTableCell10.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "OperatorLocation")});
            this.xrTableCell10.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.StylePriority.UseBackColor = false;
            this.xrTableCell10.StylePriority.UseBorderColor = false;
            this.xrTableCell10.StylePriority.UseBorders = false;
            this.xrTableCell10.StylePriority.UseFont = false;
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.Text = "xrTableCell10";
            this.xrTableCell10.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell10.Weight = 1.9201944674584237D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.BackColor = Color.Transparent;
            this.xrTableCell11.BorderColor = Color.LightGray;
            this.xrTableCell11.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right) | BorderSide.Bottom));
            this.xrTableCell11.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Active")});
            this.xrTableCell11.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.StylePriority.UseBackColor = false;
            this.xrTableCell11.StylePriority.UseBorderColor = false;
            this.xrTableCell11.StylePriority.UseBorders = false;
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            this.xrTableCell11.Text = "xrTableCell11";
            this.xrTableCell11.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell11.Weight = 1.0860651807849793D;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 8F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 5F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.PageHeader.HeightF = 25F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0.4999796F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new SizeF(827.5F, 25F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.OperatorName,
            this.OperatorID,
            this.DeviceModel,
            this.HomeDepartment,
            this.Active});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // OperatorName
            // 
            this.OperatorName.BackColor = Color.WhiteSmoke;
            this.OperatorName.BorderColor = Color.LightGray;
            this.OperatorName.Borders = BorderSide.All;
            this.OperatorName.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.OperatorName.ForeColor = Color.Black;
            this.OperatorName.Name = "OperatorName";
            this.OperatorName.StylePriority.UseBackColor = false;
            this.OperatorName.StylePriority.UseBorderColor = false;
            this.OperatorName.StylePriority.UseBorders = false;
            this.OperatorName.StylePriority.UseFont = false;
            this.OperatorName.StylePriority.UseForeColor = false;
            this.OperatorName.StylePriority.UseTextAlignment = false;
            this.OperatorName.Text = "Operator Name";
            this.OperatorName.TextAlignment = TextAlignment.MiddleCenter;
            this.OperatorName.Weight = 1.9962501753964073D;
            // 
            // OperatorID
            // 
            this.OperatorID.BackColor = Color.WhiteSmoke;
            this.OperatorID.BorderColor = Color.LightGray;
            this.OperatorID.Borders = BorderSide.All;
            this.OperatorID.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.OperatorID.ForeColor = Color.Black;
            this.OperatorID.Name = "OperatorID";
            this.OperatorID.StylePriority.UseBackColor = false;
            this.OperatorID.StylePriority.UseBorderColor = false;
            this.OperatorID.StylePriority.UseBorders = false;
            this.OperatorID.StylePriority.UseFont = false;
            this.OperatorID.StylePriority.UseForeColor = false;
            this.OperatorID.StylePriority.UseTextAlignment = false;
            this.OperatorID.Text = "Operator ID";
            this.OperatorID.TextAlignment = TextAlignment.MiddleCenter;
            this.OperatorID.Weight = 1.3514848032541136D;
            // 
            // DeviceModel
            // 
            this.DeviceModel.BackColor = Color.WhiteSmoke;
            this.DeviceModel.BorderColor = Color.LightGray;
            this.DeviceModel.Borders = BorderSide.All;
            this.DeviceModel.Font = new Font("Calibri", 11.25F, FontStyle.Bold);
            this.DeviceModel.Name = "DeviceModel";
            this.DeviceModel.StylePriority.UseBackColor = false;
            this.DeviceModel.StylePriority.UseBorderColor = false;
            this.DeviceModel.StylePriority.UseBorders = false;
            this.DeviceModel.StylePriority.UseFont = false;
            this.DeviceModel.StylePriority.UseTextAlignment = false;
            this.DeviceModel.Text = "Device Model";
            this.DeviceModel.TextAlignment = TextAlignment.MiddleCenter;
            this.DeviceModel.Weight = 1.8668417959927377D;
            // 
            // HomeDepartment
            // 
            this.HomeDepartment.BackColor = Color.WhiteSmoke;
            this.HomeDepartment.BorderColor = Color.LightGray;
            this.HomeDepartment.Borders = BorderSide.All;
            this.HomeDepartment.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.HomeDepartment.Name = "HomeDepartment";
            this.HomeDepartment.StylePriority.UseBackColor = false;
            this.HomeDepartment.StylePriority.UseBorderColor = false;
            this.HomeDepartment.StylePriority.UseBorders = false;
            this.HomeDepartment.StylePriority.UseFont = false;
            this.HomeDepartment.StylePriority.UseTextAlignment = false;
            this.HomeDepartment.Text = "Home Department";
            this.HomeDepartment.TextAlignment = TextAlignment.MiddleCenter;
            this.HomeDepartment.Weight = 1.9201941517081265D;
            // 
            // Active
            // 
            this.Active.BackColor = Color.WhiteSmoke;
            this.Active.BorderColor = Color.LightGray;
            this.Active.Borders = BorderSide.All;
            this.Active.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Active.Name = "Active";
            this.Active.StylePriority.UseBackColor = false;
            this.Active.StylePriority.UseBorderColor = false;
            this.Active.StylePriority.UseBorders = false;
            this.Active.StylePriority.UseFont = false;
            this.Active.StylePriority.UseTextAlignment = false;
            this.Active.Text = "Active";
            this.Active.TextAlignment = TextAlignment.MiddleCenter;
            this.Active.Weight = 1.0860657859570237D;
            // 
            // OperatorsList
            // 
            this.OperatorsList.Font = new Font("Calibri", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.OperatorsList.ForeColor = Color.Black;
            this.OperatorsList.LocationFloat = new DevExpress.Utils.PointFloat(266.3501F, 94.79166F);
            this.OperatorsList.Name = "OperatorsList";
            this.OperatorsList.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.OperatorsList.SizeF = new SizeF(296.2845F, 37.58334F);
            this.OperatorsList.StylePriority.UseFont = false;
            this.OperatorsList.StylePriority.UseForeColor = false;
            this.OperatorsList.StylePriority.UseTextAlignment = false;
            this.OperatorsList.Text = "Operators List";
            this.OperatorsList.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new XRControl[] {
            this.xrLabel14,
            this.xrLabel15,
            this.xrTable6,
            this.xrTable3,
            this.xrLine2,
            this.xrLabel11,
            this.xrTable5,
            this.xrLabel16,
            this.xrLabel12,
            this.xrLabel13,
            this.OperatorsList});
            this.ReportHeader.HeightF = 204.75F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLabel14
            // 
            this.xrLabel14.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Phone")});
            this.xrLabel14.Font = new Font("Calibri", 10.5F);
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(376.2291F, 38.54167F);
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new SizeF(152.0833F, 18.75F);
            this.xrLabel14.StylePriority.UseFont = false;
            this.xrLabel14.StylePriority.UseTextAlignment = false;
            this.xrLabel14.Text = "xrLabel14";
            this.xrLabel14.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel15
            // 
            this.xrLabel15.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Fax")});
            this.xrLabel15.Font = new Font("Calibri", 10.5F);
            this.xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(376.2291F, 57.29167F);
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel15.SizeF = new SizeF(152.0833F, 18.75F);
            this.xrLabel15.StylePriority.UseFont = false;
            this.xrLabel15.StylePriority.UseTextAlignment = false;
            this.xrLabel15.Text = "xrLabel15";
            this.xrLabel15.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTable6
            // 
            this.xrTable6.BackColor = Color.Transparent;
            this.xrTable6.BorderColor = Color.LightGray;
            this.xrTable6.Borders = BorderSide.None;
            this.xrTable6.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(323.9374F, 57.29167F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow7});
            this.xrTable6.SizeF = new SizeF(52.29169F, 18.75F);
            this.xrTable6.StylePriority.UseBackColor = false;
            this.xrTable6.StylePriority.UseBorderColor = false;
            this.xrTable6.StylePriority.UseBorders = false;
            this.xrTable6.StylePriority.UseFont = false;
            this.xrTable6.StylePriority.UseTextAlignment = false;
            this.xrTable6.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.Fax});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;
            // 
            // Fax
            // 
            this.Fax.BorderColor = Color.Black;
            this.Fax.Font = new Font("Calibri", 10.5F);
            this.Fax.Name = "Fax";
            this.Fax.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            this.Fax.StylePriority.UseBackColor = false;
            this.Fax.StylePriority.UseBorderColor = false;
            this.Fax.StylePriority.UseFont = false;
            this.Fax.StylePriority.UsePadding = false;
            this.Fax.StylePriority.UseTextAlignment = false;
            this.Fax.Text = "Fax: ";
            this.Fax.TextAlignment = TextAlignment.MiddleRight;
            this.Fax.Weight = 1.856816609505664D;
            // 
            // xrTable3
            // 
            this.xrTable3.BackColor = Color.Transparent;
            this.xrTable3.BorderColor = Color.LightGray;
            this.xrTable3.Borders = BorderSide.None;
            this.xrTable3.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(287.4097F, 38.54167F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow3});
            this.xrTable3.SizeF = new SizeF(88.81927F, 18.75F);
            this.xrTable3.StylePriority.UseBackColor = false;
            this.xrTable3.StylePriority.UseBorderColor = false;
            this.xrTable3.StylePriority.UseBorders = false;
            this.xrTable3.StylePriority.UseFont = false;
            this.xrTable3.StylePriority.UseTextAlignment = false;
            this.xrTable3.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.Ph});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // Ph
            // 
            this.Ph.BorderColor = Color.Black;
            this.Ph.Font = new Font("Calibri", 10.5F);
            this.Ph.Name = "Ph";
            this.Ph.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            this.Ph.StylePriority.UseBackColor = false;
            this.Ph.StylePriority.UseBorderColor = false;
            this.Ph.StylePriority.UseFont = false;
            this.Ph.StylePriority.UsePadding = false;
            this.Ph.StylePriority.UseTextAlignment = false;
            this.Ph.Text = "Ph:";
            this.Ph.TextAlignment = TextAlignment.TopRight;
            this.Ph.Weight = 1.856816609505664D;
            // 
            // xrLine2
            // 
            this.xrLine2.BorderColor = Color.Gray;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 193.2083F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new SizeF(828F, 11.54172F);
            this.xrLine2.StylePriority.UseBorderColor = false;
            // 
            // xrLabel11
            // 
            this.xrLabel11.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "ComboFilter")});
            this.xrLabel11.Font = new Font("Calibri", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 171.25F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(818F, 21.95831F);
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = "[ComboFilter]";
            this.xrLabel11.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTable5
            // 
            this.xrTable5.BackColor = Color.Transparent;
            this.xrTable5.BorderColor = Color.LightGray;
            this.xrTable5.Borders = BorderSide.None;
            this.xrTable5.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 146.25F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow4});
            this.xrTable5.SizeF = new SizeF(818F, 25F);
            this.xrTable5.StylePriority.UseBackColor = false;
            this.xrTable5.StylePriority.UseBorderColor = false;
            this.xrTable5.StylePriority.UseBorders = false;
            this.xrTable5.StylePriority.UseFont = false;
            this.xrTable5.StylePriority.UseTextAlignment = false;
            this.xrTable5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.Loc,
            this.xrTableCell8});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // Loc
            // 
            this.Loc.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.Loc.Name = "Loc";
            this.Loc.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            this.Loc.StylePriority.UseFont = false;
            this.Loc.StylePriority.UsePadding = false;
            this.Loc.StylePriority.UseTextAlignment = false;
            this.Loc.Text = "Location:";
            this.Loc.TextAlignment = TextAlignment.MiddleRight;
            this.Loc.Weight = 0.8796586781913045D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Location")});
            this.xrTableCell8.Font = new Font("Calibri", 10.5F);
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.StylePriority.UsePadding = false;
            this.xrTableCell8.Text = "xrTableCell16";
            this.xrTableCell8.Weight = 5.9276317619846965D;
            // 
            // xrLabel16
            // 
            this.xrLabel16.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "WebAddress")});
            this.xrLabel16.Font = new Font("Calibri", 10.5F);
            this.xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(287.4097F, 76.04166F);
            this.xrLabel16.Name = "xrLabel16";
            this.xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel16.SizeF = new SizeF(257.2917F, 18.75F);
            this.xrLabel16.StylePriority.UseFont = false;
            this.xrLabel16.StylePriority.UseTextAlignment = false;
            this.xrLabel16.Text = "xrLabel16";
            this.xrLabel16.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrLabel12
            // 
            this.xrLabel12.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CompanyName")});
            this.xrLabel12.Font = new Font("Calibri", 10.5F);
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(284.7709F, 1.041667F);
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(257.2917F, 18.75F);
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = "xrLabel12";
            this.xrLabel12.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrLabel13
            // 
            this.xrLabel13.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Address")});
            this.xrLabel13.Font = new Font("Calibri", 10.5F);
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(266.3501F, 19.79167F);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(296.2846F, 18.75F);
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = "xrLabel13";
            this.xrLabel13.TextAlignment = TextAlignment.TopCenter;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
            this.xrLabel17,
            this.xrLabel2,
            this.xrPageInfo1,
            this.Page,
            this.xrLabel5});
            this.PageFooter.HeightF = 50F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrLabel17
            // 
            this.xrLabel17.Borders = BorderSide.None;
            this.xrLabel17.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "FooterName")});
            this.xrLabel17.Font = new Font("Calibri", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(0.4999796F, 17.79F);
            this.xrLabel17.Name = "xrLabel17";
            this.xrLabel17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel17.SizeF = new SizeF(130.2083F, 22.21F);
            this.xrLabel17.StylePriority.UseBorders = false;
            this.xrLabel17.StylePriority.UseFont = false;
            this.xrLabel17.StylePriority.UseTextAlignment = false;
            this.xrLabel17.Text = "xrLabel17";
            this.xrLabel17.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            this.xrLabel2.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "ReportCreatedTime")});
            this.xrLabel2.Font = new Font("Calibri", 10.5F);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(390.5528F, 17.79003F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(211.9888F, 21.08504F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "xrLabel2";
            this.xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new Font("Calibri", 10.5F);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(710.5419F, 17.79003F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(97.40552F, 22.21F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Page
            // 
            this.Page.Font = new Font("Calibri", 10.5F);
            this.Page.LocationFloat = new DevExpress.Utils.PointFloat(639.8719F, 17.79003F);
            this.Page.Name = "Page";
            this.Page.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.Page.SizeF = new SizeF(70.67F, 22.21F);
            this.Page.StylePriority.UseFont = false;
            this.Page.StylePriority.UseTextAlignment = false;
            this.Page.Text = "Page:";
            this.Page.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel5
            // 
            this.xrLabel5.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "ReportCreated")});
            this.xrLabel5.Font = new Font("Calibri", 10.5F);
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(276.0417F, 17.79003F);
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(114.511F, 21.08504F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = "xrLabel5";
            this.xrLabel5.TextAlignment = TextAlignment.MiddleRight;
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new XRControl[] {
            this.xrLabel10,
            this.Totalnumberofrows,
            this.xrLine3,
            this.xrLabel8,
            this.ReportCreatedBy,
            this.Signature});
            this.ReportFooter.HeightF = 162.5F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // xrLabel10
            // 
            this.xrLabel10.Borders = BorderSide.None;
            this.xrLabel10.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "TotalRecords")});
            this.xrLabel10.Font = new Font("Calibri", 10.5F);
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(180.8333F, 30.20833F);
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(114.0722F, 22.20831F);
            this.xrLabel10.StylePriority.UseBorders = false;
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = "xrLabel4";
            this.xrLabel10.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Totalnumberofrows
            // 
            this.Totalnumberofrows.Borders = BorderSide.None;
            this.Totalnumberofrows.Font = new Font("Calibri", 9.5F);
            this.Totalnumberofrows.LocationFloat = new DevExpress.Utils.PointFloat(30.83334F, 30.20833F);
            this.Totalnumberofrows.Name = "Totalnumberofrows";
            this.Totalnumberofrows.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.Totalnumberofrows.SizeF = new SizeF(136.0531F, 22.20831F);
            this.Totalnumberofrows.StylePriority.UseBorders = false;
            this.Totalnumberofrows.StylePriority.UseFont = false;
            this.Totalnumberofrows.StylePriority.UseTextAlignment = false;
            this.Totalnumberofrows.Text = "Total number of rows:";
            this.Totalnumberofrows.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLine3
            // 
            this.xrLine3.BorderColor = Color.DarkGray;
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(555.8333F, 152.0833F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new SizeF(223.4999F, 2.166672F);
            this.xrLine3.StylePriority.UseBorderColor = false;
            // 
            // xrLabel8
            // 
            this.xrLabel8.BorderColor = Color.LightGray;
            this.xrLabel8.Borders = BorderSide.None;
            this.xrLabel8.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CreatedBY")});
            this.xrLabel8.Font = new Font("Calibri", 10.5F);
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(30.83334F, 127.0833F);
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(223.9583F, 23F);
            this.xrLabel8.StylePriority.UseBorderColor = false;
            this.xrLabel8.StylePriority.UseBorders = false;
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = "xrLabel4";
            this.xrLabel8.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // ReportCreatedBy
            // 
            this.ReportCreatedBy.Borders = BorderSide.None;
            this.ReportCreatedBy.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.ReportCreatedBy.LocationFloat = new DevExpress.Utils.PointFloat(30.83334F, 77.08334F);
            this.ReportCreatedBy.Name = "ReportCreatedBy";
            this.ReportCreatedBy.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.ReportCreatedBy.SizeF = new SizeF(223.9583F, 23F);
            this.ReportCreatedBy.StylePriority.UseBorders = false;
            this.ReportCreatedBy.StylePriority.UseFont = false;
            this.ReportCreatedBy.Text = "Report Created By:";
            // 
            // Signature
            // 
            this.Signature.Borders = BorderSide.None;
            this.Signature.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            this.Signature.LocationFloat = new DevExpress.Utils.PointFloat(555.8333F, 77.08334F);
            this.Signature.Name = "Signature";
            this.Signature.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.Signature.SizeF = new SizeF(154.7086F, 23F);
            this.Signature.StylePriority.UseBorders = false;
            this.Signature.StylePriority.UseFont = false;
            this.Signature.Text = "Signature:";
            // 
            // OperatorBindingSource
            // 
            this.OperatorBindingSource.DataSource = typeof(OperatorReportDTO);
            // 
            // OperatorReport
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.ReportHeader,
            this.PageFooter,
            this.ReportFooter});
            this.DataSource = this.OperatorBindingSource;
            this.Margins = new System.Drawing.Printing.Margins(11, 6, 8, 5);
            this.Version = "18.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.OperatorReport_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
