namespace Cytebex.POC.DM.WebReports {
	partial class LISSummaryReport {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			Detail = new DevExpress.XtraReports.UI.DetailBand();
			xrTable1 = new DevExpress.XtraReports.UI.XRTable();
			xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
			xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
			TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
			BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
			ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
			xrTable7 = new DevExpress.XtraReports.UI.XRTable();
			xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
			lbl_Fax = new DevExpress.XtraReports.UI.XRTableCell();
			xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
			xrTable6 = new DevExpress.XtraReports.UI.XRTable();
			xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
			lbl_Ph = new DevExpress.XtraReports.UI.XRTableCell();
			xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
			xrTable4 = new DevExpress.XtraReports.UI.XRTable();
			xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
			lbl_Location = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			xrTable3 = new DevExpress.XtraReports.UI.XRTable();
			xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
			lbl_DateRange = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell26 = new DevExpress.XtraReports.UI.XRTableCell();
			lbl_To = new DevExpress.XtraReports.UI.XRTableCell();
			xrTableCell28 = new DevExpress.XtraReports.UI.XRTableCell();
			LISSummaryRpt = new DevExpress.XtraReports.UI.XRLabel();
			xrLine1 = new DevExpress.XtraReports.UI.XRLine();
			PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			xrTable2 = new DevExpress.XtraReports.UI.XRTable();
			xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
			Facility = new DevExpress.XtraReports.UI.XRTableCell();
			Department = new DevExpress.XtraReports.UI.XRTableCell();
			Area = new DevExpress.XtraReports.UI.XRTableCell();
			TotalResultsPerformed = new DevExpress.XtraReports.UI.XRTableCell();
			TotalNoManuallyEntered = new DevExpress.XtraReports.UI.XRTableCell();
			TotalNoInvalidPatientID = new DevExpress.XtraReports.UI.XRTableCell();
			PerPtManualIDEntryincorrect = new DevExpress.XtraReports.UI.XRTableCell();
			percentInvalidPatIDs = new DevExpress.XtraReports.UI.XRTableCell();
			PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
			Page = new DevExpress.XtraReports.UI.XRLabel();
			xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
			xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
			GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
			ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
			xrLine3 = new DevExpress.XtraReports.UI.XRLine();
			xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
			ReportCreatedBy = new DevExpress.XtraReports.UI.XRLabel();
			Signature = new DevExpress.XtraReports.UI.XRLabel();
			LISSummary = new System.Windows.Forms.BindingSource(components);
			((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xrTable7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xrTable6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xrTable4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(LISSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			xrTable1});
			Detail.HeightF = 25F;
			Detail.Name = "Detail";
			Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// xrTable1
			// 
			xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(3.125116F, 0F);
			xrTable1.Name = "xrTable1";
			xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			xrTableRow1});
			xrTable1.SizeF = new System.Drawing.SizeF(824.8748F, 25F);
			xrTable1.StylePriority.UseTextAlignment = false;
			xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTableRow1
			// 
			xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			xrTableCell11,
			xrTableCell12,
			xrTableCell15,
			xrTableCell7,
			xrTableCell8,
			xrTableCell9,
			xrTableCell10,
			xrTableCell22});
			xrTableRow1.Name = "xrTableRow1";
			xrTableRow1.Weight = 1D;
			// 
			// xrTableCell11
			// 
			xrTableCell11.BackColor = System.Drawing.Color.Empty;
			xrTableCell11.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "Facility")});
			xrTableCell11.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell11.Name = "xrTableCell11";
			xrTableCell11.StylePriority.UseBackColor = false;
			xrTableCell11.StylePriority.UseBorderColor = false;
			xrTableCell11.StylePriority.UseBorders = false;
			xrTableCell11.StylePriority.UseFont = false;
			xrTableCell11.StylePriority.UseTextAlignment = false;
			xrTableCell11.Text = "xrTableCell11";
			xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell11.Weight = 0.5560645189463806D;
			// 
			// xrTableCell12
			// 
			xrTableCell12.BackColor = System.Drawing.Color.Empty;
			xrTableCell12.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell12.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell12.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "Department")});
			xrTableCell12.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell12.Name = "xrTableCell12";
			xrTableCell12.StylePriority.UseBackColor = false;
			xrTableCell12.StylePriority.UseBorderColor = false;
			xrTableCell12.StylePriority.UseBorders = false;
			xrTableCell12.StylePriority.UseFont = false;
			xrTableCell12.StylePriority.UseTextAlignment = false;
			xrTableCell12.Text = "xrTableCell12";
			xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell12.Weight = 0.394322653789642D;
			// 
			// xrTableCell15
			// 
			xrTableCell15.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell15.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell15.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "Ward")});
			xrTableCell15.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell15.Name = "xrTableCell15";
			xrTableCell15.StylePriority.UseBorderColor = false;
			xrTableCell15.StylePriority.UseBorders = false;
			xrTableCell15.StylePriority.UseFont = false;
			xrTableCell15.StylePriority.UseTextAlignment = false;
			xrTableCell15.Text = "xrTableCell15";
			xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell15.Weight = 0.4450278701732962D;
			// 
			// xrTableCell7
			// 
			xrTableCell7.BackColor = System.Drawing.Color.Empty;
			xrTableCell7.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell7.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "TotalResultsPerformed")});
			xrTableCell7.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell7.Name = "xrTableCell7";
			xrTableCell7.StylePriority.UseBackColor = false;
			xrTableCell7.StylePriority.UseBorderColor = false;
			xrTableCell7.StylePriority.UseBorders = false;
			xrTableCell7.StylePriority.UseFont = false;
			xrTableCell7.StylePriority.UseTextAlignment = false;
			xrTableCell7.Text = "xrTableCell7";
			xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell7.Weight = 0.3980336103266483D;
			// 
			// xrTableCell8
			// 
			xrTableCell8.BackColor = System.Drawing.Color.Empty;
			xrTableCell8.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell8.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "TotalManuallyEntered")});
			xrTableCell8.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell8.Name = "xrTableCell8";
			xrTableCell8.StylePriority.UseBackColor = false;
			xrTableCell8.StylePriority.UseBorderColor = false;
			xrTableCell8.StylePriority.UseBorders = false;
			xrTableCell8.StylePriority.UseFont = false;
			xrTableCell8.StylePriority.UseTextAlignment = false;
			xrTableCell8.Text = "xrTableCell8";
			xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell8.Weight = 0.3784164991434867D;
			// 
			// xrTableCell9
			// 
			xrTableCell9.BackColor = System.Drawing.Color.Empty;
			xrTableCell9.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "TotalInvalidPatientIDs")});
			xrTableCell9.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell9.Name = "xrTableCell9";
			xrTableCell9.StylePriority.UseBackColor = false;
			xrTableCell9.StylePriority.UseBorderColor = false;
			xrTableCell9.StylePriority.UseBorders = false;
			xrTableCell9.StylePriority.UseFont = false;
			xrTableCell9.StylePriority.UseTextAlignment = false;
			xrTableCell9.Text = "xrTableCell9";
			xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell9.Weight = 0.368778818810324D;
			// 
			// xrTableCell10
			// 
			xrTableCell10.BackColor = System.Drawing.Color.Empty;
			xrTableCell10.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell10.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "PatientsManualIDsIncorrect")});
			xrTableCell10.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell10.Name = "xrTableCell10";
			xrTableCell10.StylePriority.UseBackColor = false;
			xrTableCell10.StylePriority.UseBorderColor = false;
			xrTableCell10.StylePriority.UseBorders = false;
			xrTableCell10.StylePriority.UseFont = false;
			xrTableCell10.StylePriority.UseTextAlignment = false;
			xrTableCell10.Text = "xrTableCell10";
			xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell10.Weight = 0.5046885426732718D;
			// 
			// xrTableCell22
			// 
			xrTableCell22.BorderColor = System.Drawing.Color.LightGray;
			xrTableCell22.Borders = DevExpress.XtraPrinting.BorderSide.All;
			xrTableCell22.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "InvalidPatientIDsPercent")});
			xrTableCell22.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			xrTableCell22.Name = "xrTableCell22";
			xrTableCell22.StylePriority.UseBorderColor = false;
			xrTableCell22.StylePriority.UseBorders = false;
			xrTableCell22.StylePriority.UseFont = false;
			xrTableCell22.StylePriority.UseTextAlignment = false;
			xrTableCell22.Text = "xrTableCell22";
			xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			xrTableCell22.Weight = 0.30069178093117455D;
			// 
			// TopMargin
			// 
			TopMargin.HeightF = 3.999996F;
			TopMargin.Name = "TopMargin";
			TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// BottomMargin
			// 
			BottomMargin.HeightF = 32F;
			BottomMargin.Name = "BottomMargin";
			BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// ReportHeader
			// 
			ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			xrTable7,
			xrLabel14,
			xrLabel15,
			xrTable6,
			xrLabel13,
			xrLabel3,
			xrLabel12,
			xrLabel11,
			xrTable4,
			xrTable3,
			LISSummaryRpt,
			xrLine1});
			ReportHeader.HeightF = 222.375F;
			ReportHeader.Name = "ReportHeader";
			// 
			// xrTable7
			// 
			xrTable7.BackColor = System.Drawing.Color.Transparent;
			xrTable7.BorderColor = System.Drawing.Color.LightGray;
			xrTable7.Borders = DevExpress.XtraPrinting.BorderSide.None;
			xrTable7.Font = new System.Drawing.Font("Lucida Sans Unicode", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(320.0449F, 56.25F);
			xrTable7.Name = "xrTable7";
			xrTable7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			xrTableRow7});
			xrTable7.SizeF = new System.Drawing.SizeF(51.24991F, 18.75F);
			xrTable7.StylePriority.UseBackColor = false;
			xrTable7.StylePriority.UseBorderColor = false;
			xrTable7.StylePriority.UseBorders = false;
			xrTable7.StylePriority.UseFont = false;
			xrTable7.StylePriority.UseTextAlignment = false;
			xrTable7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTableRow7
			// 
			xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			lbl_Fax});
			xrTableRow7.Name = "xrTableRow7";
			xrTableRow7.Weight = 1D;
			// 
			// lbl_Fax
			// 
			lbl_Fax.BorderColor = System.Drawing.Color.Black;
			lbl_Fax.Font = new System.Drawing.Font("Calibri", 10.5F);
			lbl_Fax.Name = "lbl_Fax";
			lbl_Fax.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			lbl_Fax.StylePriority.UseBackColor = false;
			lbl_Fax.StylePriority.UseBorderColor = false;
			lbl_Fax.StylePriority.UseFont = false;
			lbl_Fax.StylePriority.UsePadding = false;
			lbl_Fax.StylePriority.UseTextAlignment = false;
			lbl_Fax.Text = "Fax: ";
			lbl_Fax.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			lbl_Fax.Weight = 1.856816609505664D;
			// 
			// xrLabel14
			// 
			xrLabel14.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "Phone")});
			xrLabel14.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(371.2948F, 37.5F);
			xrLabel14.Name = "xrLabel14";
			xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel14.SizeF = new System.Drawing.SizeF(152.0833F, 18.75F);
			xrLabel14.StylePriority.UseFont = false;
			xrLabel14.StylePriority.UseTextAlignment = false;
			xrLabel14.Text = "xrLabel14";
			xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrLabel15
			// 
			xrLabel15.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "Fax")});
			xrLabel15.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(371.2946F, 56.25F);
			xrLabel15.Name = "xrLabel15";
			xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel15.SizeF = new System.Drawing.SizeF(152.0833F, 18.75F);
			xrLabel15.StylePriority.UseFont = false;
			xrLabel15.StylePriority.UseTextAlignment = false;
			xrLabel15.Text = "xrLabel15";
			xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTable6
			// 
			xrTable6.BackColor = System.Drawing.Color.Transparent;
			xrTable6.BorderColor = System.Drawing.Color.LightGray;
			xrTable6.Borders = DevExpress.XtraPrinting.BorderSide.None;
			xrTable6.Font = new System.Drawing.Font("Lucida Sans Unicode", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(281.25F, 37.5F);
			xrTable6.Name = "xrTable6";
			xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			xrTableRow4});
			xrTable6.SizeF = new System.Drawing.SizeF(90.0448F, 18.75F);
			xrTable6.StylePriority.UseBackColor = false;
			xrTable6.StylePriority.UseBorderColor = false;
			xrTable6.StylePriority.UseBorders = false;
			xrTable6.StylePriority.UseFont = false;
			xrTable6.StylePriority.UseTextAlignment = false;
			xrTable6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTableRow4
			// 
			xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			lbl_Ph});
			xrTableRow4.Name = "xrTableRow4";
			xrTableRow4.Weight = 1D;
			// 
			// lbl_Ph
			// 
			lbl_Ph.BorderColor = System.Drawing.Color.Black;
			lbl_Ph.Font = new System.Drawing.Font("Calibri", 10.5F);
			lbl_Ph.Name = "lbl_Ph";
			lbl_Ph.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			lbl_Ph.StylePriority.UseBackColor = false;
			lbl_Ph.StylePriority.UseBorderColor = false;
			lbl_Ph.StylePriority.UseFont = false;
			lbl_Ph.StylePriority.UsePadding = false;
			lbl_Ph.StylePriority.UseTextAlignment = false;
			lbl_Ph.Text = "Ph:";
			lbl_Ph.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			lbl_Ph.Weight = 1.856816609505664D;
			// 
			// xrLabel13
			// 
			xrLabel13.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "Address")});
			xrLabel13.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(256.25F, 18.75F);
			xrLabel13.Name = "xrLabel13";
			xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel13.SizeF = new System.Drawing.SizeF(296.2846F, 18.75F);
			xrLabel13.StylePriority.UseFont = false;
			xrLabel13.StylePriority.UseTextAlignment = false;
			xrLabel13.Text = "xrLabel13";
			xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// xrLabel3
			// 
			xrLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "WebAddress")});
			xrLabel3.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(281.25F, 75F);
			xrLabel3.Name = "xrLabel3";
			xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel3.SizeF = new System.Drawing.SizeF(257.2917F, 18.75F);
			xrLabel3.StylePriority.UseFont = false;
			xrLabel3.StylePriority.UseTextAlignment = false;
			xrLabel3.Text = "xrLabel16";
			xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// xrLabel12
			// 
			xrLabel12.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "CompanyName")});
			xrLabel12.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(281.25F, 0F);
			xrLabel12.Name = "xrLabel12";
			xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel12.SizeF = new System.Drawing.SizeF(257.2917F, 18.75F);
			xrLabel12.StylePriority.UseFont = false;
			xrLabel12.StylePriority.UseTextAlignment = false;
			xrLabel12.Text = "xrLabel12";
			xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// xrLabel11
			// 
			xrLabel11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComboFilter")});
			xrLabel11.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(3.125F, 186.875F);
			xrLabel11.Name = "xrLabel11";
			xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel11.SizeF = new System.Drawing.SizeF(818.0001F, 21.95831F);
			xrLabel11.StylePriority.UseFont = false;
			xrLabel11.StylePriority.UseTextAlignment = false;
			xrLabel11.Text = "[ComboFilter]";
			xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTable4
			// 
			xrTable4.BackColor = System.Drawing.Color.Transparent;
			xrTable4.BorderColor = System.Drawing.Color.LightGray;
			xrTable4.Borders = DevExpress.XtraPrinting.BorderSide.None;
			xrTable4.Font = new System.Drawing.Font("Lucida Sans Unicode", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(3.125F, 151.5416F);
			xrTable4.Name = "xrTable4";
			xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			xrTableRow6});
			xrTable4.SizeF = new System.Drawing.SizeF(462.7917F, 25F);
			xrTable4.StylePriority.UseBackColor = false;
			xrTable4.StylePriority.UseBorderColor = false;
			xrTable4.StylePriority.UseBorders = false;
			xrTable4.StylePriority.UseFont = false;
			xrTable4.StylePriority.UseTextAlignment = false;
			xrTable4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTableRow6
			// 
			xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			lbl_Location,
			xrTableCell2});
			xrTableRow6.Name = "xrTableRow6";
			xrTableRow6.Weight = 1D;
			// 
			// lbl_Location
			// 
			lbl_Location.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			lbl_Location.Name = "lbl_Location";
			lbl_Location.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			lbl_Location.StylePriority.UseFont = false;
			lbl_Location.StylePriority.UsePadding = false;
			lbl_Location.StylePriority.UseTextAlignment = false;
			lbl_Location.Text = "Location:";
			lbl_Location.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			lbl_Location.Weight = 0.837860720886554D;
			// 
			// xrTableCell2
			// 
			xrTableCell2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "Location")});
			xrTableCell2.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrTableCell2.Name = "xrTableCell2";
			xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			xrTableCell2.StylePriority.UseFont = false;
			xrTableCell2.StylePriority.UsePadding = false;
			xrTableCell2.Text = "xrTableCell16";
			xrTableCell2.Weight = 3.2025017383920416D;
			// 
			// xrTable3
			// 
			xrTable3.BackColor = System.Drawing.Color.Transparent;
			xrTable3.BorderColor = System.Drawing.Color.LightGray;
			xrTable3.Borders = DevExpress.XtraPrinting.BorderSide.None;
			xrTable3.Font = new System.Drawing.Font("Lucida Sans Unicode", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(465.9167F, 151.5416F);
			xrTable3.Name = "xrTable3";
			xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			xrTableRow5});
			xrTable3.SizeF = new System.Drawing.SizeF(355.2083F, 25F);
			xrTable3.StylePriority.UseBackColor = false;
			xrTable3.StylePriority.UseBorderColor = false;
			xrTable3.StylePriority.UseBorders = false;
			xrTable3.StylePriority.UseFont = false;
			xrTable3.StylePriority.UseTextAlignment = false;
			xrTable3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTableRow5
			// 
			xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			lbl_DateRange,
			xrTableCell26,
			lbl_To,
			xrTableCell28});
			xrTableRow5.Name = "xrTableRow5";
			xrTableRow5.Weight = 1D;
			// 
			// lbl_DateRange
			// 
			lbl_DateRange.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			lbl_DateRange.Name = "lbl_DateRange";
			lbl_DateRange.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			lbl_DateRange.StylePriority.UseFont = false;
			lbl_DateRange.StylePriority.UsePadding = false;
			lbl_DateRange.StylePriority.UseTextAlignment = false;
			lbl_DateRange.Text = "Date Range:";
			lbl_DateRange.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			lbl_DateRange.Weight = 1.2864342928704566D;
			// 
			// xrTableCell26
			// 
			xrTableCell26.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "StartDate", "{0:MM/dd/yyyy}")});
			xrTableCell26.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrTableCell26.Name = "xrTableCell26";
			xrTableCell26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			xrTableCell26.StylePriority.UseFont = false;
			xrTableCell26.StylePriority.UsePadding = false;
			xrTableCell26.Text = "xrTableCell26";
			xrTableCell26.Weight = 1.1506183182359964D;
			// 
			// lbl_To
			// 
			lbl_To.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			lbl_To.Name = "lbl_To";
			lbl_To.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			lbl_To.StylePriority.UseFont = false;
			lbl_To.StylePriority.UsePadding = false;
			lbl_To.StylePriority.UseTextAlignment = false;
			lbl_To.Text = "To:";
			lbl_To.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			lbl_To.Weight = 0.4526327991695449D;
			// 
			// xrTableCell28
			// 
			xrTableCell28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "EndDate", "{0:MM/dd/yyyy}")});
			xrTableCell28.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrTableCell28.Name = "xrTableCell28";
			xrTableCell28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
			xrTableCell28.StylePriority.UseFont = false;
			xrTableCell28.StylePriority.UsePadding = false;
			xrTableCell28.Text = "xrTableCell28";
			xrTableCell28.Weight = 1.470416445966805D;
			// 
			// LISSummaryRpt
			// 
			LISSummaryRpt.Font = new System.Drawing.Font("Calibri", 25.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			LISSummaryRpt.LocationFloat = new DevExpress.Utils.PointFloat(175.6286F, 104.6666F);
			LISSummaryRpt.Name = "LISSummaryRpt";
			LISSummaryRpt.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			LISSummaryRpt.SizeF = new System.Drawing.SizeF(488.8296F, 33.33334F);
			LISSummaryRpt.StylePriority.UseFont = false;
			LISSummaryRpt.StylePriority.UseTextAlignment = false;
			LISSummaryRpt.Text = "LIS Summary";
			LISSummaryRpt.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			// 
			// xrLine1
			// 
			xrLine1.ForeColor = System.Drawing.Color.Gray;
			xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(3.125127F, 215.5F);
			xrLine1.Name = "xrLine1";
			xrLine1.SizeF = new System.Drawing.SizeF(817.9999F, 2.083336F);
			xrLine1.StylePriority.UseForeColor = false;
			// 
			// PageHeader
			// 
			PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			xrTable2});
			PageHeader.HeightF = 79.04169F;
			PageHeader.Name = "PageHeader";
			// 
			// xrTable2
			// 
			xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(3.125119F, 10.00001F);
			xrTable2.Name = "xrTable2";
			xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			xrTableRow3});
			xrTable2.SizeF = new System.Drawing.SizeF(824.8748F, 69.04169F);
			xrTable2.StylePriority.UseTextAlignment = false;
			xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTableRow3
			// 
			xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			Facility,
			Department,
			Area,
			TotalResultsPerformed,
			TotalNoManuallyEntered,
			TotalNoInvalidPatientID,
			PerPtManualIDEntryincorrect,
			percentInvalidPatIDs});
			xrTableRow3.Name = "xrTableRow3";
			xrTableRow3.Weight = 1D;
			// 
			// Facility
			// 
			Facility.BackColor = System.Drawing.Color.WhiteSmoke;
			Facility.BorderColor = System.Drawing.Color.LightGray;
			Facility.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			Facility.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			Facility.Name = "Facility";
			Facility.StylePriority.UseBackColor = false;
			Facility.StylePriority.UseBorderColor = false;
			Facility.StylePriority.UseBorders = false;
			Facility.StylePriority.UseFont = false;
			Facility.StylePriority.UseTextAlignment = false;
			Facility.Text = "Facility";
			Facility.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			Facility.Weight = 0.5451612216371562D;
			// 
			// Department
			// 
			Department.BackColor = System.Drawing.Color.WhiteSmoke;
			Department.BorderColor = System.Drawing.Color.LightGray;
			Department.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			Department.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			Department.Name = "Department";
			Department.StylePriority.UseBackColor = false;
			Department.StylePriority.UseBorderColor = false;
			Department.StylePriority.UseBorders = false;
			Department.StylePriority.UseFont = false;
			Department.StylePriority.UseTextAlignment = false;
			Department.Text = "Department";
			Department.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			Department.Weight = 0.3865908858437691D;
			// 
			// Area
			// 
			Area.BackColor = System.Drawing.Color.WhiteSmoke;
			Area.BorderColor = System.Drawing.Color.LightGray;
			Area.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			Area.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			Area.Name = "Area";
			Area.StylePriority.UseBackColor = false;
			Area.StylePriority.UseBorderColor = false;
			Area.StylePriority.UseBorders = false;
			Area.StylePriority.UseFont = false;
			Area.StylePriority.UseTextAlignment = false;
			Area.Text = "Area";
			Area.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			Area.Weight = 0.4363017571679153D;
			// 
			// TotalResultsPerformed
			// 
			TotalResultsPerformed.BackColor = System.Drawing.Color.WhiteSmoke;
			TotalResultsPerformed.BorderColor = System.Drawing.Color.LightGray;
			TotalResultsPerformed.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			TotalResultsPerformed.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			TotalResultsPerformed.Multiline = true;
			TotalResultsPerformed.Name = "TotalResultsPerformed";
			TotalResultsPerformed.StylePriority.UseBackColor = false;
			TotalResultsPerformed.StylePriority.UseBorderColor = false;
			TotalResultsPerformed.StylePriority.UseBorders = false;
			TotalResultsPerformed.StylePriority.UseFont = false;
			TotalResultsPerformed.StylePriority.UseTextAlignment = false;
			TotalResultsPerformed.Text = "Total Results Performed";
			TotalResultsPerformed.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			TotalResultsPerformed.Weight = 0.3902291261335344D;
			// 
			// TotalNoManuallyEntered
			// 
			TotalNoManuallyEntered.BackColor = System.Drawing.Color.WhiteSmoke;
			TotalNoManuallyEntered.BorderColor = System.Drawing.Color.LightGray;
			TotalNoManuallyEntered.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			TotalNoManuallyEntered.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			TotalNoManuallyEntered.Name = "TotalNoManuallyEntered";
			TotalNoManuallyEntered.StylePriority.UseBackColor = false;
			TotalNoManuallyEntered.StylePriority.UseBorderColor = false;
			TotalNoManuallyEntered.StylePriority.UseBorders = false;
			TotalNoManuallyEntered.StylePriority.UseFont = false;
			TotalNoManuallyEntered.StylePriority.UseTextAlignment = false;
			TotalNoManuallyEntered.Text = "Total # Manually Entered";
			TotalNoManuallyEntered.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			TotalNoManuallyEntered.Weight = 0.3709965373096474D;
			// 
			// TotalNoInvalidPatientID
			// 
			TotalNoInvalidPatientID.BackColor = System.Drawing.Color.WhiteSmoke;
			TotalNoInvalidPatientID.BorderColor = System.Drawing.Color.LightGray;
			TotalNoInvalidPatientID.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			TotalNoInvalidPatientID.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			TotalNoInvalidPatientID.Name = "TotalNoInvalidPatientID";
			TotalNoInvalidPatientID.StylePriority.UseBackColor = false;
			TotalNoInvalidPatientID.StylePriority.UseBorderColor = false;
			TotalNoInvalidPatientID.StylePriority.UseBorders = false;
			TotalNoInvalidPatientID.StylePriority.UseFont = false;
			TotalNoInvalidPatientID.StylePriority.UseTextAlignment = false;
			TotalNoInvalidPatientID.Text = "Total # Invalid Patient ID";
			TotalNoInvalidPatientID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			TotalNoInvalidPatientID.Weight = 0.36154783164436033D;
			// 
			// PerPtManualIDEntryincorrect
			// 
			PerPtManualIDEntryincorrect.BackColor = System.Drawing.Color.WhiteSmoke;
			PerPtManualIDEntryincorrect.BorderColor = System.Drawing.Color.LightGray;
			PerPtManualIDEntryincorrect.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			PerPtManualIDEntryincorrect.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			PerPtManualIDEntryincorrect.Name = "PerPtManualIDEntryincorrect";
			PerPtManualIDEntryincorrect.StylePriority.UseBackColor = false;
			PerPtManualIDEntryincorrect.StylePriority.UseBorderColor = false;
			PerPtManualIDEntryincorrect.StylePriority.UseBorders = false;
			PerPtManualIDEntryincorrect.StylePriority.UseFont = false;
			PerPtManualIDEntryincorrect.StylePriority.UseTextAlignment = false;
			PerPtManualIDEntryincorrect.Text = "% Of Patient Manual IDs Entered Incorrectly";
			PerPtManualIDEntryincorrect.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			PerPtManualIDEntryincorrect.Weight = 0.49479242167980875D;
			// 
			// percentInvalidPatIDs
			// 
			percentInvalidPatIDs.BackColor = System.Drawing.Color.WhiteSmoke;
			percentInvalidPatIDs.BorderColor = System.Drawing.Color.LightGray;
			percentInvalidPatIDs.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)
			| DevExpress.XtraPrinting.BorderSide.Right)));
			percentInvalidPatIDs.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			percentInvalidPatIDs.Name = "percentInvalidPatIDs";
			percentInvalidPatIDs.StylePriority.UseBackColor = false;
			percentInvalidPatIDs.StylePriority.UseBorderColor = false;
			percentInvalidPatIDs.StylePriority.UseBorders = false;
			percentInvalidPatIDs.StylePriority.UseFont = false;
			percentInvalidPatIDs.Text = "% of Invalid Patient IDs";
			percentInvalidPatIDs.Weight = 0.2947958239818267D;
			// 
			// PageFooter
			// 
			PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			xrLabel2,
			Page,
			xrPageInfo1,
			xrLabel5,
			xrLabel16});
			PageFooter.HeightF = 46.50161F;
			PageFooter.Name = "PageFooter";
			// 
			// xrLabel2
			// 
			xrLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportCreatedTime")});
			xrLabel2.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(388.7948F, 14.29329F);
			xrLabel2.Name = "xrLabel2";
			xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel2.SizeF = new System.Drawing.SizeF(252.8719F, 22.20831F);
			xrLabel2.StylePriority.UseFont = false;
			xrLabel2.StylePriority.UseTextAlignment = false;
			xrLabel2.Text = "xrLabel2";
			xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// Page
			// 
			Page.Font = new System.Drawing.Font("Calibri", 10.5F);
			Page.LocationFloat = new DevExpress.Utils.PointFloat(664.4583F, 16.62661F);
			Page.Name = "Page";
			Page.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			Page.SizeF = new System.Drawing.SizeF(70.67F, 19.87502F);
			Page.StylePriority.UseFont = false;
			Page.StylePriority.UseTextAlignment = false;
			Page.Text = "Page:";
			Page.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			// 
			// xrPageInfo1
			// 
			xrPageInfo1.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(735.1282F, 16.62661F);
			xrPageInfo1.Name = "xrPageInfo1";
			xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrPageInfo1.SizeF = new System.Drawing.SizeF(51.91931F, 19.87502F);
			xrPageInfo1.StylePriority.UseFont = false;
			xrPageInfo1.StylePriority.UseTextAlignment = false;
			xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrLabel5
			// 
			xrLabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportCreated")});
			xrLabel5.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(281.25F, 14.29329F);
			xrLabel5.Name = "xrLabel5";
			xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel5.SizeF = new System.Drawing.SizeF(107.5448F, 22.20831F);
			xrLabel5.StylePriority.UseFont = false;
			xrLabel5.StylePriority.UseTextAlignment = false;
			xrLabel5.Text = "xrLabel5";
			xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			// 
			// xrLabel16
			// 
			xrLabel16.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "FooterName")});
			xrLabel16.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(3.125127F, 14.29329F);
			xrLabel16.Name = "xrLabel16";
			xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel16.SizeF = new System.Drawing.SizeF(162.5F, 22.20831F);
			xrLabel16.StylePriority.UseFont = false;
			xrLabel16.StylePriority.UseTextAlignment = false;
			xrLabel16.Text = "xrLabel16";
			xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// GroupHeader1
			// 
			GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
			new DevExpress.XtraReports.UI.GroupField("Facility", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
			new DevExpress.XtraReports.UI.GroupField("Department", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
			new DevExpress.XtraReports.UI.GroupField("Ward", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			GroupHeader1.HeightF = 0F;
			GroupHeader1.Name = "GroupHeader1";
			GroupHeader1.RepeatEveryPage = true;
			// 
			// ReportFooter
			// 
			ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			xrLine3,
			xrLabel8,
			ReportCreatedBy,
			Signature});
			ReportFooter.HeightF = 157.2917F;
			ReportFooter.Name = "ReportFooter";
			// 
			// xrLine3
			// 
			xrLine3.BorderColor = System.Drawing.Color.DarkGray;
			xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(551.0417F, 146.875F);
			xrLine3.Name = "xrLine3";
			xrLine3.SizeF = new System.Drawing.SizeF(223.4999F, 2.166672F);
			xrLine3.StylePriority.UseBorderColor = false;
			// 
			// xrLabel8
			// 
			xrLabel8.BorderColor = System.Drawing.Color.LightGray;
			xrLabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
			xrLabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "CreatedBY")});
			xrLabel8.Font = new System.Drawing.Font("Calibri", 10.5F);
			xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(26.04167F, 121.875F);
			xrLabel8.Name = "xrLabel8";
			xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel8.SizeF = new System.Drawing.SizeF(223.9583F, 23F);
			xrLabel8.StylePriority.UseBorderColor = false;
			xrLabel8.StylePriority.UseBorders = false;
			xrLabel8.StylePriority.UseFont = false;
			xrLabel8.StylePriority.UseTextAlignment = false;
			xrLabel8.Text = "xrLabel4";
			xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// ReportCreatedBy
			// 
			ReportCreatedBy.Borders = DevExpress.XtraPrinting.BorderSide.None;
			ReportCreatedBy.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			ReportCreatedBy.LocationFloat = new DevExpress.Utils.PointFloat(26.04167F, 84.375F);
			ReportCreatedBy.Name = "ReportCreatedBy";
			ReportCreatedBy.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			ReportCreatedBy.SizeF = new System.Drawing.SizeF(223.9583F, 23F);
			ReportCreatedBy.StylePriority.UseBorders = false;
			ReportCreatedBy.StylePriority.UseFont = false;
			ReportCreatedBy.Text = "Report Created By:";
			// 
			// Signature
			// 
			Signature.Borders = DevExpress.XtraPrinting.BorderSide.None;
			Signature.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold);
			Signature.LocationFloat = new DevExpress.Utils.PointFloat(551.0417F, 84.375F);
			Signature.Name = "Signature";
			Signature.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			Signature.SizeF = new System.Drawing.SizeF(154.7086F, 23F);
			Signature.StylePriority.UseBorders = false;
			Signature.StylePriority.UseFont = false;
			Signature.Text = "Signature:";
			// 
			// LISSummary
			// 
			LISSummary.DataSource = typeof(LISSummaryDTO);
			// 
			// LISSummaryReport
			// 
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			Detail,
			TopMargin,
			BottomMargin,
			ReportHeader,
			PageHeader,
			PageFooter,
			GroupHeader1,
			ReportFooter});
			DataSource = LISSummary;
			Margins = new System.Drawing.Printing.Margins(20, 0, 4, 32);
			Version = "18.1";
			BeforePrint += new System.Drawing.Printing.PrintEventHandler(LISSummaryReport_BeforePrint);
			((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xrTable7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xrTable6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xrTable4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(LISSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
		private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private DevExpress.XtraReports.UI.XRLabel LISSummaryRpt;
		private DevExpress.XtraReports.UI.XRLine xrLine1;
		private DevExpress.XtraReports.UI.XRTable xrTable2;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
		private DevExpress.XtraReports.UI.XRTableCell TotalResultsPerformed;
		private DevExpress.XtraReports.UI.XRTableCell TotalNoManuallyEntered;
		private DevExpress.XtraReports.UI.XRTableCell TotalNoInvalidPatientID;
		private DevExpress.XtraReports.UI.XRTableCell PerPtManualIDEntryincorrect;
		private DevExpress.XtraReports.UI.XRTable xrTable1;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
		private DevExpress.XtraReports.UI.XRLabel xrLabel16;
		private DevExpress.XtraReports.UI.XRLabel Page;
		private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel5;
		private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
		private System.Windows.Forms.BindingSource LISSummary;
		private DevExpress.XtraReports.UI.XRLabel xrLabel2;
		private DevExpress.XtraReports.UI.XRTable xrTable3;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
		private DevExpress.XtraReports.UI.XRTableCell lbl_DateRange;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
		private DevExpress.XtraReports.UI.XRTableCell lbl_To;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
		private DevExpress.XtraReports.UI.XRTable xrTable4;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
		private DevExpress.XtraReports.UI.XRTableCell lbl_Location;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
		private DevExpress.XtraReports.UI.XRLabel xrLabel11;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
		private DevExpress.XtraReports.UI.XRTableCell Facility;
		private DevExpress.XtraReports.UI.XRTableCell Department;
		private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
		private DevExpress.XtraReports.UI.XRTable xrTable7;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
		private DevExpress.XtraReports.UI.XRTableCell lbl_Fax;
		private DevExpress.XtraReports.UI.XRLabel xrLabel14;
		private DevExpress.XtraReports.UI.XRLabel xrLabel15;
		private DevExpress.XtraReports.UI.XRTable xrTable6;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
		private DevExpress.XtraReports.UI.XRTableCell lbl_Ph;
		private DevExpress.XtraReports.UI.XRLabel xrLabel13;
		private DevExpress.XtraReports.UI.XRLabel xrLabel3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel12;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
		private DevExpress.XtraReports.UI.XRTableCell Area;
		private DevExpress.XtraReports.UI.XRTableCell percentInvalidPatIDs;
		private DevExpress.XtraReports.UI.XRLine xrLine3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel8;
		private DevExpress.XtraReports.UI.XRLabel ReportCreatedBy;
		private DevExpress.XtraReports.UI.XRLabel Signature;
	}
}
