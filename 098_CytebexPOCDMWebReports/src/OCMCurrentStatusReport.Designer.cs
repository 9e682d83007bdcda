using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Cytebex.POC.DM.WebReports
{
    partial class OCMCurrentStatusReport
    {
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageFooterBand PageFooter;
        private XRLabel col_OperatorCurrentCompetencyStatus;
        private XRLabel xrLabel5;
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRTable xrTable5;
        private XRTableRow xrTableRow4;
        private XRTableCell lbl_Ph;
        private XRLabel xrLabel14;
        private XRLabel xrLabel15;
        private XRTable xrTable6;
        private XRTableRow xrTableRow7;
        private XRTableCell lbl_Fax;
        private XRLabel xrLabel7;
        private XRLabel xrLabel8;
        private XRLabel xrLabel17;
        private XRLabel Page;
        private XRPageInfo xrPageInfo1;
        private ReportFooterBand ReportFooter;
        private XRLabel Signature;
        private XRLabel ReportCreatedBy;
        private XRLabel xrLabel4;
        private XRLine xrLine3;
        private XRLabel Totalnumberofrows;
        private XRLabel xrLabel9;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private XRTable xrTable2;
        private XRTableRow xrTableRow10;
        private XRTableCell lbl_OperatorID;
        private XRTableCell xrTableCell44;
        private XRTableCell lbl_OperatorName;
        private XRTableCell xrTableCell46;
        private XRTableRow xrTableRow11;
        private XRTableCell lbl_HomeDepartment;
        private XRTableCell xrTableCell50;
        private XRTableCell lbl_CompetencyProfile;
        private XRTableCell xrTableCell52;
        private XRTableRow xrTableRow9;
        private XRTableCell lbl_CertificationPhase;
        private XRTableCell xrTableCell38;
        private XRTableCell lbl_CertificationExpirationDate;
        private XRTableCell xrTableCell40;
        private XRTableRow xrTableRow1;
        private XRTableCell lbl_CertificationStatus;
        private XRTableCell xrTableCell2;
        private XRTableCell lbl_CompetencyComplete;
        private XRTableCell xrTableCell5;
        private XRTable xrTable4;
        private XRTableRow xrTableRow21;
        private XRTableCell col_CriteriaName_Version;
        private XRTableCell col_Description;
        private XRTableCell col_Source;
        private XRTableCell col_Date_Time;
        private XRTableCell col_Status;
        private XRTable xrTable7;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private XRTableCell col_SuperUser;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private PageHeaderBand PageHeader;
        private XRTable xrTable1;
        private XRTableRow xrTableRow3;
        private XRTableCell HdrLoc;
        private XRTableCell xrTableCell16;
        private XRLabel xrLabel11;
        private XRLabel col_CertifiedOperatorStatusSummary;
        private XRTable xrTable3;
        private XRTableRow xrTableRow2;
        private XRTableCell lbl_TotalNoofOperators;
        private XRTableCell xrTableCell12;
        private XRTableRow xrTableRow5;
        private XRTableCell lbl_TotalNOofExpiredOperators;
        private XRTableCell xrTableCell18;
        private XRTableCell AVG_1AverageNOofCompetencyComplete;
        private XRTableCell xrTableCell20;
        private XRTableRow xrTableRow6;
        private XRTableCell lbl_TotalNOofCertifiedOperators;
        private XRTableCell xrTableCell22;
        private XRTableCell AVG_2AverageNOofCompetencyComplete;
        private XRTableCell xrTableCell24;
        private XRTableRow xrTableRow8;
        private XRTableCell lbl_TotalNoofOperatorsExpiringinNext30Days;
        private XRTableCell xrTableCell26;
        private XRTableCell AVG_3AverageNOofCompetencyComplete;
        private XRTableCell xrTableCell28;
        private XRTableRow xrTableRow13;
        private XRTableCell lbl_TotalNoofOperatorsExpiringinNext60Days;
        private XRTableCell xrTableCell30;
        private XRTableCell AVG_4AverageNOofCompetencyComplete;
        private XRTableCell xrTableCell33;
        private XRTableRow xrTableRow14;
        private XRTableCell lbl_TotalNoofOperatorsExpiringinNext90Days;
        private XRTableCell xrTableCell35;
        private XRTableCell AVG_5AverageNOofCompetencyComplete;
        private XRTableCell xrTableCell37;
        private XRTableRow xrTableRow15;
        private XRTableCell col_NewOperatorStatusSummary;
        private XRTableRow xrTableRow16;
        private XRTableCell lbl_TotalNOofNewOperators;
        private XRTableCell xrTableCell58;
        private XRTableCell AVG_6AverageNOofCompetencyComplete;
        private XRTableCell xrTableCell60;
        private XRTableCell HdrHomeDept;
        private XRTableCell xrTableCell14;
        private XRTableCell col_CommentFromSource;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            col_CertifiedOperatorStatusSummary = new XRLabel();
            xrTable3 = new XRTable();
            xrTableRow2 = new XRTableRow();
            lbl_TotalNoofOperators = new XRTableCell();
            xrTableCell12 = new XRTableCell();
            xrTableRow5 = new XRTableRow();
            lbl_TotalNOofExpiredOperators = new XRTableCell();
            xrTableCell18 = new XRTableCell();
            AVG_1AverageNOofCompetencyComplete = new XRTableCell();
            xrTableCell20 = new XRTableCell();
            xrTableRow6 = new XRTableRow();
            lbl_TotalNOofCertifiedOperators = new XRTableCell();
            xrTableCell22 = new XRTableCell();
            AVG_2AverageNOofCompetencyComplete = new XRTableCell();
            xrTableCell24 = new XRTableCell();
            xrTableRow8 = new XRTableRow();
            lbl_TotalNoofOperatorsExpiringinNext30Days = new XRTableCell();
            xrTableCell26 = new XRTableCell();
            AVG_3AverageNOofCompetencyComplete = new XRTableCell();
            xrTableCell28 = new XRTableCell();
            xrTableRow13 = new XRTableRow();
            lbl_TotalNoofOperatorsExpiringinNext60Days = new XRTableCell();
            xrTableCell30 = new XRTableCell();
            AVG_4AverageNOofCompetencyComplete = new XRTableCell();
            xrTableCell33 = new XRTableCell();
            xrTableRow14 = new XRTableRow();
            lbl_TotalNoofOperatorsExpiringinNext90Days = new XRTableCell();
            xrTableCell35 = new XRTableCell();
            AVG_5AverageNOofCompetencyComplete = new XRTableCell();
            xrTableCell37 = new XRTableCell();
            xrTableRow15 = new XRTableRow();
            col_NewOperatorStatusSummary = new XRTableCell();
            xrTableRow16 = new XRTableRow();
            lbl_TotalNOofNewOperators = new XRTableCell();
            xrTableCell58 = new XRTableCell();
            AVG_6AverageNOofCompetencyComplete = new XRTableCell();
            xrTableCell60 = new XRTableCell();
            xrLabel11 = new XRLabel();
            col_OperatorCurrentCompetencyStatus = new XRLabel();
            xrLabel5 = new XRLabel();
            xrLabel12 = new XRLabel();
            xrLabel13 = new XRLabel();
            xrTable5 = new XRTable();
            xrTableRow4 = new XRTableRow();
            lbl_Ph = new XRTableCell();
            xrLabel14 = new XRLabel();
            xrLabel15 = new XRLabel();
            xrTable6 = new XRTable();
            xrTableRow7 = new XRTableRow();
            lbl_Fax = new XRTableCell();
            PageFooter = new PageFooterBand();
            xrLabel7 = new XRLabel();
            xrLabel8 = new XRLabel();
            xrLabel17 = new XRLabel();
            Page = new XRLabel();
            xrPageInfo1 = new XRPageInfo();
            ReportFooter = new ReportFooterBand();
            Signature = new XRLabel();
            ReportCreatedBy = new XRLabel();
            xrLabel4 = new XRLabel();
            xrLine3 = new XRLine();
            Totalnumberofrows = new XRLabel();
            xrLabel9 = new XRLabel();
            DetailReport = new DetailReportBand();
            Detail1 = new DetailBand();
            xrTable4 = new XRTable();
            xrTableRow21 = new XRTableRow();
            col_CriteriaName_Version = new XRTableCell();
            col_Description = new XRTableCell();
            col_Source = new XRTableCell();
            col_Date_Time = new XRTableCell();
            col_Status = new XRTableCell();
            col_SuperUser = new XRTableCell();
            col_CommentFromSource = new XRTableCell();
            xrTable2 = new XRTable();
            xrTableRow10 = new XRTableRow();
            lbl_OperatorID = new XRTableCell();
            xrTableCell44 = new XRTableCell();
            lbl_OperatorName = new XRTableCell();
            xrTableCell46 = new XRTableCell();
            xrTableRow11 = new XRTableRow();
            lbl_HomeDepartment = new XRTableCell();
            xrTableCell50 = new XRTableCell();
            lbl_CompetencyProfile = new XRTableCell();
            xrTableCell52 = new XRTableCell();
            xrTableRow9 = new XRTableRow();
            lbl_CertificationPhase = new XRTableCell();
            xrTableCell38 = new XRTableCell();
            lbl_CertificationExpirationDate = new XRTableCell();
            xrTableCell40 = new XRTableCell();
            xrTableRow1 = new XRTableRow();
            lbl_CertificationStatus = new XRTableCell();
            xrTableCell2 = new XRTableCell();
            lbl_CompetencyComplete = new XRTableCell();
            xrTableCell5 = new XRTableCell();
            DetailReport1 = new DetailReportBand();
            Detail2 = new DetailBand();
            xrTable7 = new XRTable();
            xrTableRow12 = new XRTableRow();
            xrTableCell42 = new XRTableCell();
            xrTableCell47 = new XRTableCell();
            xrTableCell48 = new XRTableCell();
            xrTableCell53 = new XRTableCell();
            xrTableCell54 = new XRTableCell();
            xrTableCell9 = new XRTableCell();
            xrTableCell10 = new XRTableCell();
            PageHeader = new PageHeaderBand();
            xrTable1 = new XRTable();
            xrTableRow3 = new XRTableRow();
            HdrLoc = new XRTableCell();
            xrTableCell16 = new XRTableCell();
            HdrHomeDept = new XRTableCell();
            xrTableCell14 = new XRTableCell();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Expanded = false;
            Detail.HeightF = 0F;
            Detail.KeepTogether = true;
            Detail.KeepTogetherWithDetailReports = true;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 3F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 32.04168F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            ReportHeader.Controls.AddRange(new XRControl[] {
                col_CertifiedOperatorStatusSummary,
                xrTable3,
                xrLabel11,
                col_OperatorCurrentCompetencyStatus,
                xrLabel5,
                xrLabel12,
                xrLabel13,
                xrTable5,
                xrLabel14,
                xrLabel15,
                xrTable6});
            ReportHeader.HeightF = 427.0833F;
            ReportHeader.Name = "ReportHeader";
            ReportHeader.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            // 
            // col_CertifiedOperatorStatusSummary
            // 
            col_CertifiedOperatorStatusSummary.Font = new Font("Calibri", 13.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_CertifiedOperatorStatusSummary.LocationFloat = new PointFloat(232.3154F, 186.2292F);
            col_CertifiedOperatorStatusSummary.Name = "col_CertifiedOperatorStatusSummary";
            col_CertifiedOperatorStatusSummary.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            col_CertifiedOperatorStatusSummary.SizeF = new SizeF(367.2678F, 32.29166F);
            col_CertifiedOperatorStatusSummary.StylePriority.UseFont = false;
            col_CertifiedOperatorStatusSummary.StylePriority.UseTextAlignment = false;
            col_CertifiedOperatorStatusSummary.Text = "Certified Operator Status Summary";
            col_CertifiedOperatorStatusSummary.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrTable3
            // 
            xrTable3.BorderColor = Color.LightGray;
            xrTable3.Borders = BorderSide.None;
            xrTable3.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTable3.LocationFloat = new PointFloat(12.50002F, 229.9792F);
            xrTable3.Name = "xrTable3";
            xrTable3.Rows.AddRange(new XRTableRow[] {
                xrTableRow2,
                xrTableRow5,
                xrTableRow6,
                xrTableRow8,
                xrTableRow13,
                xrTableRow14,
                xrTableRow15,
                xrTableRow16});
            xrTable3.SizeF = new SizeF(817.4999F, 177.0834F);
            xrTable3.StylePriority.UseBorderColor = false;
            xrTable3.StylePriority.UseBorders = false;
            xrTable3.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new XRTableCell[] {
                lbl_TotalNoofOperators,
                xrTableCell12});
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // lbl_TotalNoofOperators
            // 
            lbl_TotalNoofOperators.BackColor = Color.Transparent;
            lbl_TotalNoofOperators.Borders = BorderSide.None;
            lbl_TotalNoofOperators.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_TotalNoofOperators.Name = "lbl_TotalNoofOperators";
            lbl_TotalNoofOperators.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_TotalNoofOperators.StylePriority.UseBackColor = false;
            lbl_TotalNoofOperators.StylePriority.UseBorders = false;
            lbl_TotalNoofOperators.StylePriority.UseFont = false;
            lbl_TotalNoofOperators.StylePriority.UsePadding = false;
            lbl_TotalNoofOperators.StylePriority.UseTextAlignment = false;
            lbl_TotalNoofOperators.Text = "Total # of Operators:";
            lbl_TotalNoofOperators.TextAlignment = TextAlignment.MiddleLeft;
            lbl_TotalNoofOperators.Weight = 1.53366767512675D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.Borders = BorderSide.None;
            xrTableCell12.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalOperators")});
            xrTableCell12.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell12.StylePriority.UseBorders = false;
            xrTableCell12.StylePriority.UseFont = false;
            xrTableCell12.StylePriority.UsePadding = false;
            xrTableCell12.StylePriority.UseTextAlignment = false;
            xrTableCell12.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell12.Weight = 2.0829215227843445D;
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new XRTableCell[] {
                lbl_TotalNOofExpiredOperators,
                xrTableCell18,
                AVG_1AverageNOofCompetencyComplete,
                xrTableCell20});
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 1D;
            // 
            // lbl_TotalNOofExpiredOperators
            // 
            lbl_TotalNOofExpiredOperators.BackColor = Color.Transparent;
            lbl_TotalNOofExpiredOperators.Borders = BorderSide.None;
            lbl_TotalNOofExpiredOperators.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_TotalNOofExpiredOperators.Name = "lbl_TotalNOofExpiredOperators";
            lbl_TotalNOofExpiredOperators.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_TotalNOofExpiredOperators.StylePriority.UseBackColor = false;
            lbl_TotalNOofExpiredOperators.StylePriority.UseBorders = false;
            lbl_TotalNOofExpiredOperators.StylePriority.UseFont = false;
            lbl_TotalNOofExpiredOperators.StylePriority.UsePadding = false;
            lbl_TotalNOofExpiredOperators.StylePriority.UseTextAlignment = false;
            lbl_TotalNOofExpiredOperators.Text = "Total # of Expired Operators:";
            lbl_TotalNOofExpiredOperators.TextAlignment = TextAlignment.MiddleLeft;
            lbl_TotalNOofExpiredOperators.Weight = 1.5336667584283121D;
            // 
            // xrTableCell18
            // 
            xrTableCell18.Borders = BorderSide.None;
            xrTableCell18.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalExpiredOperators")});
            xrTableCell18.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell18.Name = "xrTableCell18";
            xrTableCell18.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell18.StylePriority.UseBorders = false;
            xrTableCell18.StylePriority.UseFont = false;
            xrTableCell18.StylePriority.UsePadding = false;
            xrTableCell18.StylePriority.UseTextAlignment = false;
            xrTableCell18.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell18.Weight = 0.5591470181757592D;
            // 
            // AVG_1AverageNOofCompetencyComplete
            // 
            AVG_1AverageNOofCompetencyComplete.Borders = BorderSide.None;
            AVG_1AverageNOofCompetencyComplete.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            AVG_1AverageNOofCompetencyComplete.Name = "AVG_1AverageNOofCompetencyComplete";
            AVG_1AverageNOofCompetencyComplete.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            AVG_1AverageNOofCompetencyComplete.StylePriority.UseBorders = false;
            AVG_1AverageNOofCompetencyComplete.StylePriority.UseFont = false;
            AVG_1AverageNOofCompetencyComplete.StylePriority.UsePadding = false;
            AVG_1AverageNOofCompetencyComplete.StylePriority.UseTextAlignment = false;
            AVG_1AverageNOofCompetencyComplete.Text = "Average # of Competency Complete:";
            AVG_1AverageNOofCompetencyComplete.TextAlignment = TextAlignment.MiddleLeft;
            AVG_1AverageNOofCompetencyComplete.Weight = 1.0823817909136566D;
            // 
            // xrTableCell20
            // 
            xrTableCell20.Borders = BorderSide.None;
            xrTableCell20.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "AvgCompetencyCompleteExpiredOpr")});
            xrTableCell20.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell20.Name = "xrTableCell20";
            xrTableCell20.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell20.StylePriority.UseBorders = false;
            xrTableCell20.StylePriority.UseFont = false;
            xrTableCell20.StylePriority.UsePadding = false;
            xrTableCell20.StylePriority.UseTextAlignment = false;
            xrTableCell20.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell20.Weight = 0.44139270903717076D;
            // 
            // xrTableRow6
            // 
            xrTableRow6.Cells.AddRange(new XRTableCell[] {
                lbl_TotalNOofCertifiedOperators,
                xrTableCell22,
                AVG_2AverageNOofCompetencyComplete,
                xrTableCell24});
            xrTableRow6.Name = "xrTableRow6";
            xrTableRow6.Weight = 1D;
            // 
            // lbl_TotalNOofCertifiedOperators
            // 
            lbl_TotalNOofCertifiedOperators.BackColor = Color.Transparent;
            lbl_TotalNOofCertifiedOperators.Borders = BorderSide.Left;
            lbl_TotalNOofCertifiedOperators.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_TotalNOofCertifiedOperators.Name = "lbl_TotalNOofCertifiedOperators";
            lbl_TotalNOofCertifiedOperators.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_TotalNOofCertifiedOperators.StylePriority.UseBackColor = false;
            lbl_TotalNOofCertifiedOperators.StylePriority.UseBorders = false;
            lbl_TotalNOofCertifiedOperators.StylePriority.UseFont = false;
            lbl_TotalNOofCertifiedOperators.StylePriority.UsePadding = false;
            lbl_TotalNOofCertifiedOperators.StylePriority.UseTextAlignment = false;
            lbl_TotalNOofCertifiedOperators.Text = "Total # of Certified Operators:";
            lbl_TotalNOofCertifiedOperators.TextAlignment = TextAlignment.MiddleLeft;
            lbl_TotalNOofCertifiedOperators.Weight = 1.533666825932613D;
            // 
            // xrTableCell22
            // 
            xrTableCell22.Borders = BorderSide.None;
            xrTableCell22.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalCertifiedOperators")});
            xrTableCell22.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell22.Name = "xrTableCell22";
            xrTableCell22.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell22.StylePriority.UseBorders = false;
            xrTableCell22.StylePriority.UseFont = false;
            xrTableCell22.StylePriority.UsePadding = false;
            xrTableCell22.StylePriority.UseTextAlignment = false;
            xrTableCell22.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell22.Weight = 0.559147085680009D;
            // 
            // AVG_2AverageNOofCompetencyComplete
            // 
            AVG_2AverageNOofCompetencyComplete.Borders = BorderSide.None;
            AVG_2AverageNOofCompetencyComplete.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            AVG_2AverageNOofCompetencyComplete.Name = "AVG_2AverageNOofCompetencyComplete";
            AVG_2AverageNOofCompetencyComplete.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            AVG_2AverageNOofCompetencyComplete.StylePriority.UseBorders = false;
            AVG_2AverageNOofCompetencyComplete.StylePriority.UseFont = false;
            AVG_2AverageNOofCompetencyComplete.StylePriority.UsePadding = false;
            AVG_2AverageNOofCompetencyComplete.StylePriority.UseTextAlignment = false;
            AVG_2AverageNOofCompetencyComplete.Text = "Average # of Competency Complete:";
            AVG_2AverageNOofCompetencyComplete.TextAlignment = TextAlignment.MiddleLeft;
            AVG_2AverageNOofCompetencyComplete.Weight = 1.082381790913687D;
            // 
            // xrTableCell24
            // 
            xrTableCell24.Borders = BorderSide.None;
            xrTableCell24.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "AvgCompetencyCompleteCertifiedOpr")});
            xrTableCell24.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell24.Name = "xrTableCell24";
            xrTableCell24.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell24.StylePriority.UseBorders = false;
            xrTableCell24.StylePriority.UseFont = false;
            xrTableCell24.StylePriority.UsePadding = false;
            xrTableCell24.StylePriority.UseTextAlignment = false;
            xrTableCell24.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell24.Weight = 0.44139257402858967D;
            // 
            // xrTableRow8
            // 
            xrTableRow8.Cells.AddRange(new XRTableCell[] {
                lbl_TotalNoofOperatorsExpiringinNext30Days,
                xrTableCell26,
                AVG_3AverageNOofCompetencyComplete,
                xrTableCell28});
            xrTableRow8.Name = "xrTableRow8";
            xrTableRow8.Weight = 1D;
            // 
            // lbl_TotalNoofOperatorsExpiringinNext30Days
            // 
            lbl_TotalNoofOperatorsExpiringinNext30Days.BackColor = Color.Transparent;
            lbl_TotalNoofOperatorsExpiringinNext30Days.Borders = BorderSide.None;
            lbl_TotalNoofOperatorsExpiringinNext30Days.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_TotalNoofOperatorsExpiringinNext30Days.Name = "lbl_TotalNoofOperatorsExpiringinNext30Days";
            lbl_TotalNoofOperatorsExpiringinNext30Days.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_TotalNoofOperatorsExpiringinNext30Days.StylePriority.UseBackColor = false;
            lbl_TotalNoofOperatorsExpiringinNext30Days.StylePriority.UseBorders = false;
            lbl_TotalNoofOperatorsExpiringinNext30Days.StylePriority.UseFont = false;
            lbl_TotalNoofOperatorsExpiringinNext30Days.StylePriority.UsePadding = false;
            lbl_TotalNoofOperatorsExpiringinNext30Days.StylePriority.UseTextAlignment = false;
            lbl_TotalNoofOperatorsExpiringinNext30Days.Text = "Total # of Operators Expiring in Next 30 Days:";
            lbl_TotalNoofOperatorsExpiringinNext30Days.TextAlignment = TextAlignment.MiddleLeft;
            lbl_TotalNoofOperatorsExpiringinNext30Days.Weight = 1.5336672309584172D;
            // 
            // xrTableCell26
            // 
            xrTableCell26.Borders = BorderSide.None;
            xrTableCell26.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalOperatorsExpiringIn30Days")});
            xrTableCell26.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell26.Name = "xrTableCell26";
            xrTableCell26.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell26.StylePriority.UseBorders = false;
            xrTableCell26.StylePriority.UseFont = false;
            xrTableCell26.StylePriority.UsePadding = false;
            xrTableCell26.StylePriority.UseTextAlignment = false;
            xrTableCell26.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell26.Weight = 0.5591466806542047D;
            // 
            // AVG_3AverageNOofCompetencyComplete
            // 
            AVG_3AverageNOofCompetencyComplete.Borders = BorderSide.None;
            AVG_3AverageNOofCompetencyComplete.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            AVG_3AverageNOofCompetencyComplete.Name = "AVG_3AverageNOofCompetencyComplete";
            AVG_3AverageNOofCompetencyComplete.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            AVG_3AverageNOofCompetencyComplete.StylePriority.UseBorders = false;
            AVG_3AverageNOofCompetencyComplete.StylePriority.UseFont = false;
            AVG_3AverageNOofCompetencyComplete.StylePriority.UsePadding = false;
            AVG_3AverageNOofCompetencyComplete.StylePriority.UseTextAlignment = false;
            AVG_3AverageNOofCompetencyComplete.Text = "Average # of Competency Complete:";
            AVG_3AverageNOofCompetencyComplete.TextAlignment = TextAlignment.MiddleLeft;
            AVG_3AverageNOofCompetencyComplete.Weight = 1.082381790913687D;
            // 
            // xrTableCell28
            // 
            xrTableCell28.Borders = BorderSide.None;
            xrTableCell28.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "AvgCompetencyCompleteExpiringIn30Days")});
            xrTableCell28.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell28.Name = "xrTableCell28";
            xrTableCell28.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell28.StylePriority.UseBorders = false;
            xrTableCell28.StylePriority.UseFont = false;
            xrTableCell28.StylePriority.UsePadding = false;
            xrTableCell28.StylePriority.UseTextAlignment = false;
            xrTableCell28.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell28.Weight = 0.44139257402858967D;
            // 
            // xrTableRow13
            // 
            xrTableRow13.Cells.AddRange(new XRTableCell[] {
                lbl_TotalNoofOperatorsExpiringinNext60Days,
                xrTableCell30,
                AVG_4AverageNOofCompetencyComplete,
                xrTableCell33});
            xrTableRow13.Name = "xrTableRow13";
            xrTableRow13.Weight = 1D;
            // 
            // lbl_TotalNoofOperatorsExpiringinNext60Days
            // 
            lbl_TotalNoofOperatorsExpiringinNext60Days.BackColor = Color.Transparent;
            lbl_TotalNoofOperatorsExpiringinNext60Days.Borders = BorderSide.None;
            lbl_TotalNoofOperatorsExpiringinNext60Days.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_TotalNoofOperatorsExpiringinNext60Days.Name = "lbl_TotalNoofOperatorsExpiringinNext60Days";
            lbl_TotalNoofOperatorsExpiringinNext60Days.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_TotalNoofOperatorsExpiringinNext60Days.StylePriority.UseBackColor = false;
            lbl_TotalNoofOperatorsExpiringinNext60Days.StylePriority.UseBorders = false;
            lbl_TotalNoofOperatorsExpiringinNext60Days.StylePriority.UseFont = false;
            lbl_TotalNoofOperatorsExpiringinNext60Days.StylePriority.UsePadding = false;
            lbl_TotalNoofOperatorsExpiringinNext60Days.StylePriority.UseTextAlignment = false;
            lbl_TotalNoofOperatorsExpiringinNext60Days.Text = "Total # of Operators Expiring in Next 60 Days:";
            lbl_TotalNoofOperatorsExpiringinNext60Days.TextAlignment = TextAlignment.MiddleLeft;
            lbl_TotalNoofOperatorsExpiringinNext60Days.Weight = 1.5336667584283121D;
            // 
            // xrTableCell30
            // 
            xrTableCell30.Borders = BorderSide.None;
            xrTableCell30.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalOperatorsExpiringIn60Days")});
            xrTableCell30.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell30.Name = "xrTableCell30";
            xrTableCell30.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell30.StylePriority.UseBorders = false;
            xrTableCell30.StylePriority.UseFont = false;
            xrTableCell30.StylePriority.UsePadding = false;
            xrTableCell30.StylePriority.UseTextAlignment = false;
            xrTableCell30.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell30.Weight = 0.5591470181757086D;
            // 
            // AVG_4AverageNOofCompetencyComplete
            // 
            AVG_4AverageNOofCompetencyComplete.Borders = BorderSide.None;
            AVG_4AverageNOofCompetencyComplete.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            AVG_4AverageNOofCompetencyComplete.Name = "AVG_4AverageNOofCompetencyComplete";
            AVG_4AverageNOofCompetencyComplete.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            AVG_4AverageNOofCompetencyComplete.StylePriority.UseBorders = false;
            AVG_4AverageNOofCompetencyComplete.StylePriority.UseFont = false;
            AVG_4AverageNOofCompetencyComplete.StylePriority.UsePadding = false;
            AVG_4AverageNOofCompetencyComplete.StylePriority.UseTextAlignment = false;
            AVG_4AverageNOofCompetencyComplete.Text = "Average # of Competency Complete:";
            AVG_4AverageNOofCompetencyComplete.TextAlignment = TextAlignment.MiddleLeft;
            AVG_4AverageNOofCompetencyComplete.Weight = 1.082381790913687D;
            // 
            // xrTableCell33
            // 
            xrTableCell33.Borders = BorderSide.None;
            xrTableCell33.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "AvgCompetencyCompleteExpiringIn60Days")});
            xrTableCell33.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell33.Name = "xrTableCell33";
            xrTableCell33.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell33.StylePriority.UseBorders = false;
            xrTableCell33.StylePriority.UseFont = false;
            xrTableCell33.StylePriority.UsePadding = false;
            xrTableCell33.StylePriority.UseTextAlignment = false;
            xrTableCell33.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell33.Weight = 0.4413927090371911D;
            // 
            // xrTableRow14
            // 
            xrTableRow14.Cells.AddRange(new XRTableCell[] {
                lbl_TotalNoofOperatorsExpiringinNext90Days,
                xrTableCell35,
                AVG_5AverageNOofCompetencyComplete,
                xrTableCell37});
            xrTableRow14.Name = "xrTableRow14";
            xrTableRow14.Weight = 1D;
            // 
            // lbl_TotalNoofOperatorsExpiringinNext90Days
            // 
            lbl_TotalNoofOperatorsExpiringinNext90Days.BackColor = Color.Transparent;
            lbl_TotalNoofOperatorsExpiringinNext90Days.Borders = BorderSide.None;
            lbl_TotalNoofOperatorsExpiringinNext90Days.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_TotalNoofOperatorsExpiringinNext90Days.Name = "lbl_TotalNoofOperatorsExpiringinNext90Days";
            lbl_TotalNoofOperatorsExpiringinNext90Days.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_TotalNoofOperatorsExpiringinNext90Days.StylePriority.UseBackColor = false;
            lbl_TotalNoofOperatorsExpiringinNext90Days.StylePriority.UseBorders = false;
            lbl_TotalNoofOperatorsExpiringinNext90Days.StylePriority.UseFont = false;
            lbl_TotalNoofOperatorsExpiringinNext90Days.StylePriority.UsePadding = false;
            lbl_TotalNoofOperatorsExpiringinNext90Days.StylePriority.UseTextAlignment = false;
            lbl_TotalNoofOperatorsExpiringinNext90Days.Text = "Total # of Operators Expiring in Next 90 Days:";
            lbl_TotalNoofOperatorsExpiringinNext90Days.TextAlignment = TextAlignment.MiddleLeft;
            lbl_TotalNoofOperatorsExpiringinNext90Days.Weight = 1.5336672984627184D;
            // 
            // xrTableCell35
            // 
            xrTableCell35.Borders = BorderSide.None;
            xrTableCell35.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalOperatorsExpiringIn90Days")});
            xrTableCell35.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell35.Name = "xrTableCell35";
            xrTableCell35.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell35.StylePriority.UseBorders = false;
            xrTableCell35.StylePriority.UseFont = false;
            xrTableCell35.StylePriority.UsePadding = false;
            xrTableCell35.StylePriority.UseTextAlignment = false;
            xrTableCell35.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell35.Weight = 0.5591464781413025D;
            // 
            // AVG_5AverageNOofCompetencyComplete
            // 
            AVG_5AverageNOofCompetencyComplete.Borders = BorderSide.None;
            AVG_5AverageNOofCompetencyComplete.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            AVG_5AverageNOofCompetencyComplete.Name = "AVG_5AverageNOofCompetencyComplete";
            AVG_5AverageNOofCompetencyComplete.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            AVG_5AverageNOofCompetencyComplete.StylePriority.UseBorders = false;
            AVG_5AverageNOofCompetencyComplete.StylePriority.UseFont = false;
            AVG_5AverageNOofCompetencyComplete.StylePriority.UsePadding = false;
            AVG_5AverageNOofCompetencyComplete.StylePriority.UseTextAlignment = false;
            AVG_5AverageNOofCompetencyComplete.Text = "Average # of Competency Complete:";
            AVG_5AverageNOofCompetencyComplete.TextAlignment = TextAlignment.MiddleLeft;
            AVG_5AverageNOofCompetencyComplete.Weight = 1.082381250879281D;
            // 
            // xrTableCell37
            // 
            xrTableCell37.Borders = BorderSide.None;
            xrTableCell37.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "AvgCompetencyCompleteExpiringIn90Days")});
            xrTableCell37.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell37.Name = "xrTableCell37";
            xrTableCell37.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell37.StylePriority.UseBorders = false;
            xrTableCell37.StylePriority.UseFont = false;
            xrTableCell37.StylePriority.UsePadding = false;
            xrTableCell37.StylePriority.UseTextAlignment = false;
            xrTableCell37.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell37.Weight = 0.44139324907159716D;
            // 
            // xrTableRow15
            // 
            xrTableRow15.Cells.AddRange(new XRTableCell[] {
                col_NewOperatorStatusSummary});
            xrTableRow15.Name = "xrTableRow15";
            xrTableRow15.Weight = 1D;
            // 
            // col_NewOperatorStatusSummary
            // 
            col_NewOperatorStatusSummary.BackColor = Color.Transparent;
            col_NewOperatorStatusSummary.Borders = BorderSide.None;
            col_NewOperatorStatusSummary.Font = new Font("Calibri", 13.5F, FontStyle.Bold);
            col_NewOperatorStatusSummary.Name = "col_NewOperatorStatusSummary";
            col_NewOperatorStatusSummary.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            col_NewOperatorStatusSummary.StylePriority.UseBackColor = false;
            col_NewOperatorStatusSummary.StylePriority.UseBorders = false;
            col_NewOperatorStatusSummary.StylePriority.UseFont = false;
            col_NewOperatorStatusSummary.StylePriority.UsePadding = false;
            col_NewOperatorStatusSummary.StylePriority.UseTextAlignment = false;
            col_NewOperatorStatusSummary.Text = "New Operator Status Summary";
            col_NewOperatorStatusSummary.TextAlignment = TextAlignment.MiddleCenter;
            col_NewOperatorStatusSummary.Weight = 3.616588276554899D;
            // 
            // xrTableRow16
            // 
            xrTableRow16.Cells.AddRange(new XRTableCell[] {
                lbl_TotalNOofNewOperators,
                xrTableCell58,
                AVG_6AverageNOofCompetencyComplete,
                xrTableCell60});
            xrTableRow16.Name = "xrTableRow16";
            xrTableRow16.Weight = 1D;
            // 
            // lbl_TotalNOofNewOperators
            // 
            lbl_TotalNOofNewOperators.BackColor = Color.Transparent;
            lbl_TotalNOofNewOperators.Borders = BorderSide.None;
            lbl_TotalNOofNewOperators.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_TotalNOofNewOperators.Name = "lbl_TotalNOofNewOperators";
            lbl_TotalNOofNewOperators.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_TotalNOofNewOperators.StylePriority.UseBackColor = false;
            lbl_TotalNOofNewOperators.StylePriority.UseBorders = false;
            lbl_TotalNOofNewOperators.StylePriority.UseFont = false;
            lbl_TotalNOofNewOperators.StylePriority.UsePadding = false;
            lbl_TotalNOofNewOperators.StylePriority.UseTextAlignment = false;
            lbl_TotalNOofNewOperators.Text = "Total # of New Operators:";
            lbl_TotalNOofNewOperators.TextAlignment = TextAlignment.MiddleLeft;
            lbl_TotalNOofNewOperators.Weight = 1.5336672984627184D;
            // 
            // xrTableCell58
            // 
            xrTableCell58.Borders = BorderSide.None;
            xrTableCell58.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalNewOperators")});
            xrTableCell58.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell58.Name = "xrTableCell58";
            xrTableCell58.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell58.StylePriority.UseBorders = false;
            xrTableCell58.StylePriority.UseFont = false;
            xrTableCell58.StylePriority.UsePadding = false;
            xrTableCell58.StylePriority.UseTextAlignment = false;
            xrTableCell58.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell58.Weight = 0.5591464781413025D;
            // 
            // AVG_6AverageNOofCompetencyComplete
            // 
            AVG_6AverageNOofCompetencyComplete.Borders = BorderSide.None;
            AVG_6AverageNOofCompetencyComplete.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            AVG_6AverageNOofCompetencyComplete.Name = "AVG_6AverageNOofCompetencyComplete";
            AVG_6AverageNOofCompetencyComplete.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            AVG_6AverageNOofCompetencyComplete.StylePriority.UseBorders = false;
            AVG_6AverageNOofCompetencyComplete.StylePriority.UseFont = false;
            AVG_6AverageNOofCompetencyComplete.StylePriority.UsePadding = false;
            AVG_6AverageNOofCompetencyComplete.StylePriority.UseTextAlignment = false;
            AVG_6AverageNOofCompetencyComplete.Text = "Average # of Competency Complete:";
            AVG_6AverageNOofCompetencyComplete.TextAlignment = TextAlignment.MiddleLeft;
            AVG_6AverageNOofCompetencyComplete.Weight = 1.0823815208964842D;
            // 
            // xrTableCell60
            // 
            xrTableCell60.Borders = BorderSide.None;
            xrTableCell60.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "AvgCompetencyCompleteNewOpr")});
            xrTableCell60.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell60.Name = "xrTableCell60";
            xrTableCell60.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell60.StylePriority.UseBorders = false;
            xrTableCell60.StylePriority.UseFont = false;
            xrTableCell60.StylePriority.UsePadding = false;
            xrTableCell60.StylePriority.UseTextAlignment = false;
            xrTableCell60.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell60.Weight = 0.4413929790543941D;
            // 
            // xrLabel11
            // 
            xrLabel11.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "ComboFilter")});
            xrLabel11.Font = new Font("Calibri", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrLabel11.LocationFloat = new PointFloat(9.999998F, 164.2709F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new SizeF(815.0001F, 21.95831F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "[ComboFilter]";
            xrLabel11.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // col_OperatorCurrentCompetencyStatus
            // 
            col_OperatorCurrentCompetencyStatus.Font = new Font("Calibri", 25.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_OperatorCurrentCompetencyStatus.LocationFloat = new PointFloat(98.90542F, 115.3125F);
            col_OperatorCurrentCompetencyStatus.Name = "col_OperatorCurrentCompetencyStatus";
            col_OperatorCurrentCompetencyStatus.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            col_OperatorCurrentCompetencyStatus.SizeF = new SizeF(650.1058F, 38.54166F);
            col_OperatorCurrentCompetencyStatus.StylePriority.UseFont = false;
            col_OperatorCurrentCompetencyStatus.StylePriority.UseTextAlignment = false;
            col_OperatorCurrentCompetencyStatus.Text = "Operator Current Competency Status";
            col_OperatorCurrentCompetencyStatus.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel5
            // 
            xrLabel5.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "WebAddress")});
            xrLabel5.Font = new Font("Calibri", 10.5F);
            xrLabel5.LocationFloat = new PointFloat(284.1728F, 80.52079F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new SizeF(257.2917F, 18.75F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "xrLabel16";
            xrLabel5.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrLabel12
            // 
            xrLabel12.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "CompanyName")});
            xrLabel12.Font = new Font("Calibri", 10.5F);
            xrLabel12.LocationFloat = new PointFloat(268.1672F, 5.520805F);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new SizeF(257.2917F, 18.75F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = "xrLabel12";
            xrLabel12.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrLabel13
            // 
            xrLabel13.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Address")});
            xrLabel13.Font = new Font("Calibri", 10.5F);
            xrLabel13.LocationFloat = new PointFloat(245.1797F, 24.27081F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new SizeF(296.2846F, 18.75F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "xrLabel13";
            xrLabel13.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrTable5
            // 
            xrTable5.BackColor = Color.Transparent;
            xrTable5.BorderColor = Color.LightGray;
            xrTable5.Borders = BorderSide.None;
            xrTable5.Font = new Font("Calibri", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTable5.LocationFloat = new PointFloat(284.1728F, 43.02081F);
            xrTable5.Name = "xrTable5";
            xrTable5.Rows.AddRange(new XRTableRow[] {
                xrTableRow4});
            xrTable5.SizeF = new SizeF(74.99997F, 18.75F);
            xrTable5.StylePriority.UseBackColor = false;
            xrTable5.StylePriority.UseBorderColor = false;
            xrTable5.StylePriority.UseBorders = false;
            xrTable5.StylePriority.UseFont = false;
            xrTable5.StylePriority.UseTextAlignment = false;
            xrTable5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new XRTableCell[] {
                lbl_Ph});
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1D;
            // 
            // lbl_Ph
            // 
            lbl_Ph.BorderColor = Color.Black;
            lbl_Ph.Font = new Font("Calibri", 10.5F);
            lbl_Ph.Name = "lbl_Ph";
            lbl_Ph.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_Ph.StylePriority.UseBackColor = false;
            lbl_Ph.StylePriority.UseBorderColor = false;
            lbl_Ph.StylePriority.UseFont = false;
            lbl_Ph.StylePriority.UsePadding = false;
            lbl_Ph.StylePriority.UseTextAlignment = false;
            lbl_Ph.Text = "Ph:";
            lbl_Ph.TextAlignment = TextAlignment.TopRight;
            lbl_Ph.Weight = 1.856816609505664D;
            // 
            // xrLabel14
            // 
            xrLabel14.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Phone")});
            xrLabel14.Font = new Font("Calibri", 10.5F);
            xrLabel14.LocationFloat = new PointFloat(359.1727F, 43.02081F);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new SizeF(152.0833F, 18.75F);
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "xrLabel14";
            xrLabel14.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel15
            // 
            xrLabel15.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Fax")});
            xrLabel15.Font = new Font("Calibri", 10.5F);
            xrLabel15.LocationFloat = new PointFloat(359.1727F, 61.77082F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new SizeF(152.0833F, 18.75F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "xrLabel15";
            xrLabel15.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTable6
            // 
            xrTable6.BackColor = Color.Transparent;
            xrTable6.BorderColor = Color.LightGray;
            xrTable6.Borders = BorderSide.None;
            xrTable6.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTable6.LocationFloat = new PointFloat(298.6377F, 61.77082F);
            xrTable6.Name = "xrTable6";
            xrTable6.Rows.AddRange(new XRTableRow[] {
                xrTableRow7});
            xrTable6.SizeF = new SizeF(60.53516F, 18.75F);
            xrTable6.StylePriority.UseBackColor = false;
            xrTable6.StylePriority.UseBorderColor = false;
            xrTable6.StylePriority.UseBorders = false;
            xrTable6.StylePriority.UseFont = false;
            xrTable6.StylePriority.UseTextAlignment = false;
            xrTable6.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow7
            // 
            xrTableRow7.Cells.AddRange(new XRTableCell[] {
                lbl_Fax});
            xrTableRow7.Name = "xrTableRow7";
            xrTableRow7.Weight = 1D;
            // 
            // lbl_Fax
            // 
            lbl_Fax.BorderColor = Color.Black;
            lbl_Fax.Font = new Font("Calibri", 10.5F);
            lbl_Fax.Name = "lbl_Fax";
            lbl_Fax.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_Fax.StylePriority.UseBackColor = false;
            lbl_Fax.StylePriority.UseBorderColor = false;
            lbl_Fax.StylePriority.UseFont = false;
            lbl_Fax.StylePriority.UsePadding = false;
            lbl_Fax.StylePriority.UseTextAlignment = false;
            lbl_Fax.Text = "Fax: ";
            lbl_Fax.TextAlignment = TextAlignment.MiddleRight;
            lbl_Fax.Weight = 1.856816609505664D;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new XRControl[] {
                xrLabel7,
                xrLabel8,
                xrLabel17,
                Page,
                xrPageInfo1});
            PageFooter.HeightF = 36.45833F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLabel7
            // 
            xrLabel7.Borders = BorderSide.None;
            xrLabel7.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "FooterName")});
            xrLabel7.Font = new Font("Calibri", 10.5F);
            xrLabel7.LocationFloat = new PointFloat(9.999998F, 10.00001F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new SizeF(154.7086F, 23F);
            xrLabel7.StylePriority.UseBorders = false;
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.Text = "xrLabel7";
            // 
            // xrLabel8
            // 
            xrLabel8.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "ReportCreated")});
            xrLabel8.Font = new Font("Calibri", 10.5F);
            xrLabel8.LocationFloat = new PointFloat(310F, 10.79168F);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new SizeF(93.74994F, 22.20831F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "xrLabel8";
            xrLabel8.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel17
            // 
            xrLabel17.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "ReportCreatedTime")});
            xrLabel17.Font = new Font("Calibri", 10.5F);
            xrLabel17.LocationFloat = new PointFloat(403.75F, 10.79168F);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new SizeF(260.4167F, 22.20831F);
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.Text = "xrLabel17";
            xrLabel17.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Page
            // 
            Page.Font = new Font("Calibri", 10.5F);
            Page.LocationFloat = new PointFloat(689.292F, 13.12501F);
            Page.Name = "Page";
            Page.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            Page.SizeF = new SizeF(70.67F, 19.87502F);
            Page.StylePriority.UseFont = false;
            Page.StylePriority.UseTextAlignment = false;
            Page.Text = "Page:";
            Page.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new Font("Calibri", 10.5F);
            xrPageInfo1.LocationFloat = new PointFloat(759.962F, 13.12501F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new SizeF(65.03809F, 19.88F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // ReportFooter
            // 
            ReportFooter.Controls.AddRange(new XRControl[] {
                Signature,
                ReportCreatedBy,
                xrLabel4,
                xrLine3,
                Totalnumberofrows,
                xrLabel9});
            ReportFooter.HeightF = 146.875F;
            ReportFooter.KeepTogether = true;
            ReportFooter.Name = "ReportFooter";
            ReportFooter.PageBreak = PageBreak.AfterBandExceptLastEntry;
            // 
            // Signature
            // 
            Signature.Borders = BorderSide.None;
            Signature.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            Signature.LocationFloat = new PointFloat(575.5182F, 72.14584F);
            Signature.Name = "Signature";
            Signature.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            Signature.SizeF = new SizeF(154.7086F, 23F);
            Signature.StylePriority.UseBorders = false;
            Signature.StylePriority.UseFont = false;
            Signature.Text = "Signature:";
            // 
            // ReportCreatedBy
            // 
            ReportCreatedBy.Borders = BorderSide.None;
            ReportCreatedBy.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            ReportCreatedBy.LocationFloat = new PointFloat(50.51809F, 72.14584F);
            ReportCreatedBy.Name = "ReportCreatedBy";
            ReportCreatedBy.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            ReportCreatedBy.SizeF = new SizeF(223.9583F, 23F);
            ReportCreatedBy.StylePriority.UseBorders = false;
            ReportCreatedBy.StylePriority.UseFont = false;
            ReportCreatedBy.Text = "Report Created By:";
            // 
            // xrLabel4
            // 
            xrLabel4.BorderColor = Color.LightGray;
            xrLabel4.Borders = BorderSide.None;
            xrLabel4.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "CreatedBY")});
            xrLabel4.Font = new Font("Calibri", 10.5F);
            xrLabel4.LocationFloat = new PointFloat(50.51809F, 122.1458F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new SizeF(223.9583F, 23F);
            xrLabel4.StylePriority.UseBorderColor = false;
            xrLabel4.StylePriority.UseBorders = false;
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "xrLabel4";
            xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLine3
            // 
            xrLine3.BorderColor = Color.DarkGray;
            xrLine3.LocationFloat = new PointFloat(575.5182F, 134.6458F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new SizeF(223.4999F, 2.166672F);
            xrLine3.StylePriority.UseBorderColor = false;
            // 
            // Totalnumberofrows
            // 
            Totalnumberofrows.Borders = BorderSide.None;
            Totalnumberofrows.Font = new Font("Calibri", 9.5F);
            Totalnumberofrows.LocationFloat = new PointFloat(44.81532F, 22.56257F);
            Totalnumberofrows.Name = "Totalnumberofrows";
            Totalnumberofrows.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            Totalnumberofrows.SizeF = new SizeF(136.0531F, 22.20831F);
            Totalnumberofrows.StylePriority.UseBorders = false;
            Totalnumberofrows.StylePriority.UseFont = false;
            Totalnumberofrows.StylePriority.UseTextAlignment = false;
            Totalnumberofrows.Text = "Total number of rows:";
            Totalnumberofrows.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel9
            // 
            xrLabel9.Borders = BorderSide.None;
            xrLabel9.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "TotalRecords")});
            xrLabel9.Font = new Font("Calibri", 10.5F);
            xrLabel9.LocationFloat = new PointFloat(194.8154F, 22.56257F);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new SizeF(114.0722F, 22.20831F);
            xrLabel9.StylePriority.UseBorders = false;
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "xrLabel4";
            xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new Band[] {
                Detail1,
                DetailReport1});
            DetailReport.DataMember = "OCMCurrentStatusContents";
            DetailReport.DataSource = objectDataSource1;
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            Detail1.Controls.AddRange(new XRControl[] {
                xrTable4,
                xrTable2});
            Detail1.HeightF = 131.6667F;
            Detail1.KeepTogether = true;
            Detail1.KeepTogetherWithDetailReports = true;
            Detail1.Name = "Detail1";
            Detail1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(DetailReport_BeforePrint);
            // 
            // xrTable4
            // 
            xrTable4.BackColor = Color.DarkGray;
            xrTable4.LocationFloat = new PointFloat(0F, 101.0417F);
            xrTable4.Name = "xrTable4";
            xrTable4.Rows.AddRange(new XRTableRow[] {
                xrTableRow21});
            xrTable4.SizeF = new SizeF(838F, 29.58332F);
            xrTable4.StylePriority.UseBackColor = false;
            // 
            // xrTableRow21
            // 
            xrTableRow21.BackColor = Color.CadetBlue;
            xrTableRow21.BorderColor = Color.White;
            xrTableRow21.Borders = BorderSide.All;
            xrTableRow21.Cells.AddRange(new XRTableCell[] {
                col_CriteriaName_Version,
                col_Description,
                col_Source,
                col_Date_Time,
                col_Status,
                col_SuperUser,
                col_CommentFromSource});
            xrTableRow21.Font = new Font("Times New Roman", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            xrTableRow21.ForeColor = Color.White;
            xrTableRow21.Name = "xrTableRow21";
            xrTableRow21.StylePriority.UseBackColor = false;
            xrTableRow21.StylePriority.UseBorderColor = false;
            xrTableRow21.StylePriority.UseBorders = false;
            xrTableRow21.StylePriority.UseFont = false;
            xrTableRow21.StylePriority.UseForeColor = false;
            xrTableRow21.StylePriority.UseTextAlignment = false;
            xrTableRow21.TextAlignment = TextAlignment.MiddleLeft;
            xrTableRow21.Weight = 1D;
            // 
            // col_CriteriaName_Version
            // 
            col_CriteriaName_Version.BackColor = Color.LightGray;
            col_CriteriaName_Version.BorderColor = Color.LightGray;
            col_CriteriaName_Version.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_CriteriaName_Version.ForeColor = Color.Black;
            col_CriteriaName_Version.Name = "col_CriteriaName_Version";
            col_CriteriaName_Version.StylePriority.UseBackColor = false;
            col_CriteriaName_Version.StylePriority.UseBorderColor = false;
            col_CriteriaName_Version.StylePriority.UseFont = false;
            col_CriteriaName_Version.StylePriority.UseForeColor = false;
            col_CriteriaName_Version.StylePriority.UseTextAlignment = false;
            col_CriteriaName_Version.Text = "Criteria Name/Version";
            col_CriteriaName_Version.TextAlignment = TextAlignment.MiddleCenter;
            col_CriteriaName_Version.Weight = 0.6073552183862093D;
            // 
            // col_Description
            // 
            col_Description.BackColor = Color.LightGray;
            col_Description.BorderColor = Color.LightGray;
            col_Description.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_Description.ForeColor = Color.Black;
            col_Description.Name = "col_Description";
            col_Description.StylePriority.UseBackColor = false;
            col_Description.StylePriority.UseBorderColor = false;
            col_Description.StylePriority.UseFont = false;
            col_Description.StylePriority.UseForeColor = false;
            col_Description.StylePriority.UseTextAlignment = false;
            col_Description.Text = "Description";
            col_Description.TextAlignment = TextAlignment.MiddleCenter;
            col_Description.Weight = 0.493856996550274D;
            // 
            // col_Source
            // 
            col_Source.BackColor = Color.LightGray;
            col_Source.BorderColor = Color.LightGray;
            col_Source.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_Source.ForeColor = Color.Black;
            col_Source.Name = "col_Source";
            col_Source.StylePriority.UseBackColor = false;
            col_Source.StylePriority.UseBorderColor = false;
            col_Source.StylePriority.UseFont = false;
            col_Source.StylePriority.UseForeColor = false;
            col_Source.StylePriority.UseTextAlignment = false;
            col_Source.Text = "Source";
            col_Source.TextAlignment = TextAlignment.MiddleCenter;
            col_Source.Weight = 0.3875964879156419D;
            // 
            // col_Date_Time
            // 
            col_Date_Time.BackColor = Color.LightGray;
            col_Date_Time.BorderColor = Color.LightGray;
            col_Date_Time.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_Date_Time.ForeColor = Color.Black;
            col_Date_Time.Name = "col_Date_Time";
            col_Date_Time.StylePriority.UseBackColor = false;
            col_Date_Time.StylePriority.UseBorderColor = false;
            col_Date_Time.StylePriority.UseFont = false;
            col_Date_Time.StylePriority.UseForeColor = false;
            col_Date_Time.StylePriority.UseTextAlignment = false;
            col_Date_Time.Text = "Date / Time";
            col_Date_Time.TextAlignment = TextAlignment.MiddleCenter;
            col_Date_Time.Weight = 0.4487958433926946D;
            // 
            // col_Status
            // 
            col_Status.BackColor = Color.LightGray;
            col_Status.BorderColor = Color.LightGray;
            col_Status.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_Status.ForeColor = Color.Black;
            col_Status.Name = "col_Status";
            col_Status.StylePriority.UseBackColor = false;
            col_Status.StylePriority.UseBorderColor = false;
            col_Status.StylePriority.UseFont = false;
            col_Status.StylePriority.UseForeColor = false;
            col_Status.StylePriority.UseTextAlignment = false;
            col_Status.Text = "Status";
            col_Status.TextAlignment = TextAlignment.MiddleCenter;
            col_Status.Weight = 0.23491912232024223D;
            // 
            // col_SuperUser
            // 
            col_SuperUser.BackColor = Color.LightGray;
            col_SuperUser.BorderColor = Color.LightGray;
            col_SuperUser.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_SuperUser.ForeColor = Color.Black;
            col_SuperUser.Name = "col_SuperUser";
            col_SuperUser.StylePriority.UseBackColor = false;
            col_SuperUser.StylePriority.UseBorderColor = false;
            col_SuperUser.StylePriority.UseFont = false;
            col_SuperUser.StylePriority.UseForeColor = false;
            col_SuperUser.StylePriority.UseTextAlignment = false;
            col_SuperUser.Text = "Super User";
            col_SuperUser.TextAlignment = TextAlignment.MiddleCenter;
            col_SuperUser.Weight = 0.276559156957229D;
            // 
            // col_CommentFromSource
            // 
            col_CommentFromSource.BackColor = Color.LightGray;
            col_CommentFromSource.BorderColor = Color.LightGray;
            col_CommentFromSource.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            col_CommentFromSource.ForeColor = Color.Black;
            col_CommentFromSource.Name = "col_CommentFromSource";
            col_CommentFromSource.StylePriority.UseBackColor = false;
            col_CommentFromSource.StylePriority.UseBorderColor = false;
            col_CommentFromSource.StylePriority.UseFont = false;
            col_CommentFromSource.StylePriority.UseForeColor = false;
            col_CommentFromSource.StylePriority.UseTextAlignment = false;
            col_CommentFromSource.Text = "Comment from Source";
            col_CommentFromSource.TextAlignment = TextAlignment.MiddleCenter;
            col_CommentFromSource.Weight = 0.6410023271614156D;
            // 
            // xrTable2
            // 
            xrTable2.BorderColor = Color.LightGray;
            xrTable2.Borders = BorderSide.All;
            xrTable2.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTable2.LocationFloat = new PointFloat(12.5F, 12.5F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new XRTableRow[] {
                xrTableRow10,
                xrTableRow11,
                xrTableRow9,
                xrTableRow1});
            xrTable2.SizeF = new SizeF(817.4999F, 88.54167F);
            xrTable2.StylePriority.UseBorderColor = false;
            xrTable2.StylePriority.UseBorders = false;
            xrTable2.StylePriority.UseFont = false;
            // 
            // xrTableRow10
            // 
            xrTableRow10.Cells.AddRange(new XRTableCell[] {
                lbl_OperatorID,
                xrTableCell44,
                lbl_OperatorName,
                xrTableCell46});
            xrTableRow10.Name = "xrTableRow10";
            xrTableRow10.Weight = 1D;
            // 
            // lbl_OperatorID
            // 
            lbl_OperatorID.BackColor = Color.Transparent;
            lbl_OperatorID.Borders = BorderSide.None;
            lbl_OperatorID.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_OperatorID.Name = "lbl_OperatorID";
            lbl_OperatorID.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_OperatorID.StylePriority.UseBackColor = false;
            lbl_OperatorID.StylePriority.UseBorders = false;
            lbl_OperatorID.StylePriority.UseFont = false;
            lbl_OperatorID.StylePriority.UsePadding = false;
            lbl_OperatorID.StylePriority.UseTextAlignment = false;
            lbl_OperatorID.Text = "Operator ID:";
            lbl_OperatorID.TextAlignment = TextAlignment.MiddleLeft;
            lbl_OperatorID.Weight = 0.6186845825291308D;
            // 
            // xrTableCell44
            // 
            xrTableCell44.Borders = BorderSide.None;
            xrTableCell44.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OperatorID")});
            xrTableCell44.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell44.Name = "xrTableCell44";
            xrTableCell44.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell44.StylePriority.UseBorders = false;
            xrTableCell44.StylePriority.UseFont = false;
            xrTableCell44.StylePriority.UsePadding = false;
            xrTableCell44.StylePriority.UseTextAlignment = false;
            xrTableCell44.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell44.Weight = 1.1653737298632927D;
            // 
            // lbl_OperatorName
            // 
            lbl_OperatorName.BackColor = Color.Transparent;
            lbl_OperatorName.Borders = BorderSide.None;
            lbl_OperatorName.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_OperatorName.Name = "lbl_OperatorName";
            lbl_OperatorName.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_OperatorName.StylePriority.UseBackColor = false;
            lbl_OperatorName.StylePriority.UseBorders = false;
            lbl_OperatorName.StylePriority.UseFont = false;
            lbl_OperatorName.StylePriority.UsePadding = false;
            lbl_OperatorName.StylePriority.UseTextAlignment = false;
            lbl_OperatorName.Text = "Operator Name:";
            lbl_OperatorName.TextAlignment = TextAlignment.MiddleLeft;
            lbl_OperatorName.Weight = 0.8847926119951253D;
            // 
            // xrTableCell46
            // 
            xrTableCell46.Borders = BorderSide.None;
            xrTableCell46.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OperatorName")});
            xrTableCell46.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell46.Name = "xrTableCell46";
            xrTableCell46.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell46.StylePriority.UseBorders = false;
            xrTableCell46.StylePriority.UseFont = false;
            xrTableCell46.StylePriority.UsePadding = false;
            xrTableCell46.StylePriority.UseTextAlignment = false;
            xrTableCell46.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell46.Weight = 0.9477382735235461D;
            // 
            // xrTableRow11
            // 
            xrTableRow11.Cells.AddRange(new XRTableCell[] {
                lbl_HomeDepartment,
                xrTableCell50,
                lbl_CompetencyProfile,
                xrTableCell52});
            xrTableRow11.Name = "xrTableRow11";
            xrTableRow11.Weight = 1D;
            // 
            // lbl_HomeDepartment
            // 
            lbl_HomeDepartment.BackColor = Color.Transparent;
            lbl_HomeDepartment.Borders = BorderSide.None;
            lbl_HomeDepartment.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_HomeDepartment.Name = "lbl_HomeDepartment";
            lbl_HomeDepartment.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_HomeDepartment.StylePriority.UseBackColor = false;
            lbl_HomeDepartment.StylePriority.UseBorders = false;
            lbl_HomeDepartment.StylePriority.UseFont = false;
            lbl_HomeDepartment.StylePriority.UsePadding = false;
            lbl_HomeDepartment.StylePriority.UseTextAlignment = false;
            lbl_HomeDepartment.Text = "Home Department:";
            lbl_HomeDepartment.TextAlignment = TextAlignment.MiddleLeft;
            lbl_HomeDepartment.Weight = 0.618684371460356D;
            // 
            // xrTableCell50
            // 
            xrTableCell50.Borders = BorderSide.None;
            xrTableCell50.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.HomeDepartment")});
            xrTableCell50.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell50.Multiline = true;
            xrTableCell50.Name = "xrTableCell50";
            xrTableCell50.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell50.StylePriority.UseBorders = false;
            xrTableCell50.StylePriority.UseFont = false;
            xrTableCell50.StylePriority.UsePadding = false;
            xrTableCell50.StylePriority.UseTextAlignment = false;
            xrTableCell50.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell50.Weight = 1.1653736439969469D;
            // 
            // lbl_CompetencyProfile
            // 
            lbl_CompetencyProfile.Borders = BorderSide.None;
            lbl_CompetencyProfile.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            lbl_CompetencyProfile.Name = "lbl_CompetencyProfile";
            lbl_CompetencyProfile.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_CompetencyProfile.StylePriority.UseBorders = false;
            lbl_CompetencyProfile.StylePriority.UseFont = false;
            lbl_CompetencyProfile.StylePriority.UsePadding = false;
            lbl_CompetencyProfile.StylePriority.UseTextAlignment = false;
            lbl_CompetencyProfile.Text = "Competency Profile:";
            lbl_CompetencyProfile.TextAlignment = TextAlignment.MiddleLeft;
            lbl_CompetencyProfile.Weight = 0.8847923822894233D;
            // 
            // xrTableCell52
            // 
            xrTableCell52.Borders = BorderSide.None;
            xrTableCell52.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.CompetencyProfile")});
            xrTableCell52.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell52.Name = "xrTableCell52";
            xrTableCell52.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell52.StylePriority.UseBorders = false;
            xrTableCell52.StylePriority.UseFont = false;
            xrTableCell52.StylePriority.UsePadding = false;
            xrTableCell52.StylePriority.UseTextAlignment = false;
            xrTableCell52.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell52.Weight = 0.9477378788081724D;
            // 
            // xrTableRow9
            // 
            xrTableRow9.Cells.AddRange(new XRTableCell[] {
                lbl_CertificationPhase,
                xrTableCell38,
                lbl_CertificationExpirationDate,
                xrTableCell40});
            xrTableRow9.Name = "xrTableRow9";
            xrTableRow9.Weight = 1D;
            // 
            // lbl_CertificationPhase
            // 
            lbl_CertificationPhase.BackColor = Color.Transparent;
            lbl_CertificationPhase.Borders = BorderSide.None;
            lbl_CertificationPhase.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_CertificationPhase.Name = "lbl_CertificationPhase";
            lbl_CertificationPhase.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_CertificationPhase.StylePriority.UseBackColor = false;
            lbl_CertificationPhase.StylePriority.UseBorders = false;
            lbl_CertificationPhase.StylePriority.UseFont = false;
            lbl_CertificationPhase.StylePriority.UsePadding = false;
            lbl_CertificationPhase.StylePriority.UseTextAlignment = false;
            lbl_CertificationPhase.Text = "Certification Phase:";
            lbl_CertificationPhase.TextAlignment = TextAlignment.MiddleLeft;
            lbl_CertificationPhase.Weight = 0.618684371460356D;
            // 
            // xrTableCell38
            // 
            xrTableCell38.Borders = BorderSide.None;
            xrTableCell38.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.CertificationPhase")});
            xrTableCell38.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell38.Name = "xrTableCell38";
            xrTableCell38.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell38.StylePriority.UseBorders = false;
            xrTableCell38.StylePriority.UseFont = false;
            xrTableCell38.StylePriority.UsePadding = false;
            xrTableCell38.StylePriority.UseTextAlignment = false;
            xrTableCell38.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell38.Weight = 1.1653735764925954D;
            // 
            // lbl_CertificationExpirationDate
            // 
            lbl_CertificationExpirationDate.Borders = BorderSide.None;
            lbl_CertificationExpirationDate.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            lbl_CertificationExpirationDate.Name = "lbl_CertificationExpirationDate";
            lbl_CertificationExpirationDate.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_CertificationExpirationDate.StylePriority.UseBorders = false;
            lbl_CertificationExpirationDate.StylePriority.UseFont = false;
            lbl_CertificationExpirationDate.StylePriority.UsePadding = false;
            lbl_CertificationExpirationDate.StylePriority.UseTextAlignment = false;
            lbl_CertificationExpirationDate.Text = "Certification Expiration Date:";
            lbl_CertificationExpirationDate.TextAlignment = TextAlignment.MiddleLeft;
            lbl_CertificationExpirationDate.Weight = 0.8847923822894538D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.Borders = BorderSide.None;
            xrTableCell40.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.ExpirationDate")});
            xrTableCell40.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell40.StylePriority.UseBorders = false;
            xrTableCell40.StylePriority.UseFont = false;
            xrTableCell40.StylePriority.UsePadding = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell40.Weight = 0.9477379463124933D;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] {
                lbl_CertificationStatus,
                xrTableCell2,
                lbl_CompetencyComplete,
                xrTableCell5});
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // lbl_CertificationStatus
            // 
            lbl_CertificationStatus.BackColor = Color.Transparent;
            lbl_CertificationStatus.Borders = BorderSide.None;
            lbl_CertificationStatus.Font = new Font("Calibri", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl_CertificationStatus.Name = "lbl_CertificationStatus";
            lbl_CertificationStatus.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_CertificationStatus.StylePriority.UseBackColor = false;
            lbl_CertificationStatus.StylePriority.UseBorders = false;
            lbl_CertificationStatus.StylePriority.UseFont = false;
            lbl_CertificationStatus.StylePriority.UsePadding = false;
            lbl_CertificationStatus.StylePriority.UseTextAlignment = false;
            lbl_CertificationStatus.Text = "Certification Status:";
            lbl_CertificationStatus.TextAlignment = TextAlignment.MiddleLeft;
            lbl_CertificationStatus.Weight = 0.618684371460356D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.Borders = BorderSide.None;
            xrTableCell2.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.CertificationStatus")});
            xrTableCell2.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell2.Weight = 1.1653736439968965D;
            // 
            // lbl_CompetencyComplete
            // 
            lbl_CompetencyComplete.Borders = BorderSide.None;
            lbl_CompetencyComplete.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            lbl_CompetencyComplete.Name = "lbl_CompetencyComplete";
            lbl_CompetencyComplete.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            lbl_CompetencyComplete.StylePriority.UseBorders = false;
            lbl_CompetencyComplete.StylePriority.UseFont = false;
            lbl_CompetencyComplete.StylePriority.UsePadding = false;
            lbl_CompetencyComplete.StylePriority.UseTextAlignment = false;
            lbl_CompetencyComplete.Text = "Competency Complete:";
            lbl_CompetencyComplete.TextAlignment = TextAlignment.MiddleLeft;
            lbl_CompetencyComplete.Weight = 0.8847923822894538D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.Borders = BorderSide.None;
            xrTableCell5.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.CompetencyComplete")});
            xrTableCell5.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell5.StylePriority.UseBorders = false;
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell5.Weight = 0.9477378788081926D;
            // 
            // DetailReport1
            // 
            DetailReport1.Bands.AddRange(new Band[] {
                Detail2});
            DetailReport1.DataMember = "OCMCurrentStatusContents.OCMCurrentStatusContentItems";
            DetailReport1.DataSource = objectDataSource1;
            DetailReport1.Expanded = false;
            DetailReport1.Level = 0;
            DetailReport1.Name = "DetailReport1";
            // 
            // Detail2
            // 
            Detail2.Controls.AddRange(new XRControl[] {
                xrTable7});
            Detail2.HeightF = 27.08333F;
            Detail2.KeepTogether = true;
            Detail2.KeepTogetherWithDetailReports = true;
            Detail2.Name = "Detail2";
            // 
            // xrTable7
            // 
            xrTable7.BorderColor = Color.LightGray;
            xrTable7.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            xrTable7.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTable7.LocationFloat = new PointFloat(0F, 0F);
            xrTable7.Name = "xrTable7";
            xrTable7.Rows.AddRange(new XRTableRow[] {
                xrTableRow12});
            xrTable7.SizeF = new SizeF(838F, 27.08333F);
            xrTable7.StylePriority.UseBorderColor = false;
            xrTable7.StylePriority.UseBorders = false;
            xrTable7.StylePriority.UseFont = false;
            xrTable7.StylePriority.UseTextAlignment = false;
            xrTable7.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrTableRow12
            // 
            xrTableRow12.BackColor = Color.WhiteSmoke;
            xrTableRow12.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            xrTableRow12.Cells.AddRange(new XRTableCell[] {
                xrTableCell42,
                xrTableCell47,
                xrTableCell48,
                xrTableCell53,
                xrTableCell54,
                xrTableCell9,
                xrTableCell10});
            xrTableRow12.Name = "xrTableRow12";
            xrTableRow12.StylePriority.UseBackColor = false;
            xrTableRow12.StylePriority.UseBorders = false;
            xrTableRow12.Weight = 1D;
            // 
            // xrTableCell42
            // 
            xrTableCell42.BackColor = Color.Transparent;
            xrTableCell42.Borders = BorderSide.All;
            xrTableCell42.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OCMCurrentStatusContentItems.CriteriaName")});
            xrTableCell42.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell42.Name = "xrTableCell42";
            xrTableCell42.StylePriority.UseBackColor = false;
            xrTableCell42.StylePriority.UseBorders = false;
            xrTableCell42.StylePriority.UseFont = false;
            xrTableCell42.StylePriority.UseTextAlignment = false;
            xrTableCell42.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell42.Weight = 0.7638659428576012D;
            // 
            // xrTableCell47
            // 
            xrTableCell47.BackColor = Color.Transparent;
            xrTableCell47.Borders = BorderSide.All;
            xrTableCell47.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OCMCurrentStatusContentItems.Description")});
            xrTableCell47.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell47.Name = "xrTableCell47";
            xrTableCell47.StylePriority.UseBackColor = false;
            xrTableCell47.StylePriority.UseBorders = false;
            xrTableCell47.StylePriority.UseFont = false;
            xrTableCell47.StylePriority.UseTextAlignment = false;
            xrTableCell47.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell47.Weight = 0.6211202274162089D;
            // 
            // xrTableCell48
            // 
            xrTableCell48.BackColor = Color.Transparent;
            xrTableCell48.Borders = BorderSide.All;
            xrTableCell48.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OCMCurrentStatusContentItems.Source")});
            xrTableCell48.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell48.Name = "xrTableCell48";
            xrTableCell48.StylePriority.UseBackColor = false;
            xrTableCell48.StylePriority.UseBorders = false;
            xrTableCell48.StylePriority.UseFont = false;
            xrTableCell48.StylePriority.UseTextAlignment = false;
            xrTableCell48.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell48.Weight = 0.487477180667941D;
            // 
            // xrTableCell53
            // 
            xrTableCell53.BackColor = Color.Transparent;
            xrTableCell53.Borders = BorderSide.All;
            xrTableCell53.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OCMCurrentStatusContentItems.Time")});
            xrTableCell53.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell53.Name = "xrTableCell53";
            xrTableCell53.StylePriority.UseBackColor = false;
            xrTableCell53.StylePriority.UseBorders = false;
            xrTableCell53.StylePriority.UseFont = false;
            xrTableCell53.StylePriority.UseTextAlignment = false;
            xrTableCell53.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell53.Weight = 0.5644474344037864D;
            // 
            // xrTableCell54
            // 
            xrTableCell54.BackColor = Color.Transparent;
            xrTableCell54.Borders = BorderSide.All;
            xrTableCell54.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OCMCurrentStatusContentItems.Status")});
            xrTableCell54.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell54.Name = "xrTableCell54";
            xrTableCell54.StylePriority.UseBackColor = false;
            xrTableCell54.StylePriority.UseBorders = false;
            xrTableCell54.StylePriority.UseFont = false;
            xrTableCell54.Weight = 0.2954554222080247D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.BackColor = Color.Transparent;
            xrTableCell9.Borders = BorderSide.All;
            xrTableCell9.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OCMCurrentStatusContentItems.SuperUser")});
            xrTableCell9.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.StylePriority.UseBackColor = false;
            xrTableCell9.StylePriority.UseBorders = false;
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.Weight = 0.3478266254766714D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.BackColor = Color.Transparent;
            xrTableCell10.Borders = BorderSide.All;
            xrTableCell10.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.OCMCurrentStatusContentItems.CommentFromSource")});
            xrTableCell10.Font = new Font("Lucida Sans Unicode", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.StylePriority.UseBackColor = false;
            xrTableCell10.StylePriority.UseBorders = false;
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.Weight = 0.8061837035487798D;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new XRControl[] {
                xrTable1});
            PageHeader.HeightF = 46.875F;
            PageHeader.Name = "PageHeader";
            PageHeader.PrintOn = PrintOnPages.NotWithReportFooter;
            // 
            // xrTable1
            // 
            xrTable1.BackColor = Color.Transparent;
            xrTable1.BorderColor = Color.LightGray;
            xrTable1.Borders = BorderSide.None;
            xrTable1.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            xrTable1.LocationFloat = new PointFloat(9.999998F, 7.291668F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new XRTableRow[] {
                xrTableRow3});
            xrTable1.SizeF = new SizeF(819.9999F, 25F);
            xrTable1.StylePriority.UseBackColor = false;
            xrTable1.StylePriority.UseBorderColor = false;
            xrTable1.StylePriority.UseBorders = false;
            xrTable1.StylePriority.UseFont = false;
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new XRTableCell[] {
                HdrLoc,
                xrTableCell16,
                HdrHomeDept,
                xrTableCell14});
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1D;
            // 
            // HdrLoc
            // 
            HdrLoc.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            HdrLoc.Name = "HdrLoc";
            HdrLoc.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            HdrLoc.StylePriority.UseFont = false;
            HdrLoc.StylePriority.UsePadding = false;
            HdrLoc.StylePriority.UseTextAlignment = false;
            HdrLoc.Text = "Location:";
            HdrLoc.TextAlignment = TextAlignment.MiddleRight;
            HdrLoc.Weight = 0.8265453984370252D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "GlobalLocation")});
            xrTableCell16.Font = new Font("Calibri", 10.5F);
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell16.StylePriority.UseFont = false;
            xrTableCell16.StylePriority.UsePadding = false;
            xrTableCell16.Weight = 2.550233403946899D;
            // 
            // HdrHomeDept
            // 
            HdrHomeDept.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            HdrHomeDept.Name = "HdrHomeDept";
            HdrHomeDept.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            HdrHomeDept.StylePriority.UseFont = false;
            HdrHomeDept.StylePriority.UsePadding = false;
            HdrHomeDept.StylePriority.UseTextAlignment = false;
            HdrHomeDept.Text = " Department:";
            HdrHomeDept.TextAlignment = TextAlignment.MiddleRight;
            HdrHomeDept.Weight = 0.9128041187557697D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "OCMCurrentStatusContents.HomeDepartment")});
            xrTableCell14.Font = new Font("Calibri", 10.5F);
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
            xrTableCell14.StylePriority.UseFont = false;
            xrTableCell14.StylePriority.UsePadding = false;
            xrTableCell14.Weight = 2.534351498281689D;
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(OCMCurrentStatusDTO);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // OCMCurrentStatusReport
            // 
            Bands.AddRange(new Band[] {
                Detail,
                TopMargin,
                BottomMargin,
                ReportHeader,
                PageFooter,
                ReportFooter,
                DetailReport,
                PageHeader});
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
                objectDataSource1});
            DataSource = objectDataSource1;
            Margins = new System.Drawing.Printing.Margins(1, 1, 3, 32);
            Version = "18.1";
            BeforePrint += new System.Drawing.Printing.PrintEventHandler(OCMCurrentStatusReport_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
