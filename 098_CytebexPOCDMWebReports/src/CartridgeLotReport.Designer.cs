using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Layout of the lot QC compliance report: the company and lot details in the report header,
    /// then for each lot its QC tracking (DetailReport, with the tracked QC items in DetailReport1)
    /// and its QC history (DetailReport2, with the items in DetailReport3).
    /// </summary>
    partial class CartridgeLotReport
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand(); TopMargin = new TopMarginBand(); BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand(); PageFooter = new PageFooterBand(); ReportFooter = new ReportFooterBand();
            DetailReport = new DetailReportBand(); Detail1 = new DetailBand(); DetailReport1 = new DetailReportBand(); Detail2 = new DetailBand(); ReportHeader1 = new ReportHeaderBand();
            DetailReport2 = new DetailReportBand(); Detail3 = new DetailBand(); DetailReport3 = new DetailReportBand(); Detail4 = new DetailBand(); ReportHeader2 = new ReportHeaderBand();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            xrTable1 = new XRTable(); xrTable2 = new XRTable(); xrTable3 = new XRTable(); xrTable4 = new XRTable(); xrTable5 = new XRTable(); xrTable6 = new XRTable(); xrTable7 = new XRTable();
            xrTable8 = new XRTable(); xrTable9 = new XRTable(); xrTable10 = new XRTable(); xrTable11 = new XRTable(); xrTable12 = new XRTable(); xrTable13 = new XRTable();
            xrTableRow1 = new XRTableRow(); xrTableRow2 = new XRTableRow(); xrTableRow3 = new XRTableRow(); xrTableRow4 = new XRTableRow(); xrTableRow5 = new XRTableRow(); xrTableRow6 = new XRTableRow();
            xrTableRow7 = new XRTableRow(); xrTableRow8 = new XRTableRow(); xrTableRow9 = new XRTableRow(); xrTableRow10 = new XRTableRow(); xrTableRow11 = new XRTableRow(); xrTableRow12 = new XRTableRow();
            xrTableRow13 = new XRTableRow(); xrTableRow14 = new XRTableRow(); xrTableRow15 = new XRTableRow(); xrTableRow16 = new XRTableRow(); xrTableRow17 = new XRTableRow(); xrTableRow18 = new XRTableRow();
            xrTableRow19 = new XRTableRow(); xrTableRow20 = new XRTableRow(); xrTableRow21 = new XRTableRow(); xrTableRow22 = new XRTableRow(); xrTableRow23 = new XRTableRow(); xrTableRow24 = new XRTableRow();
            xrLabel4 = new XRLabel(); xrLabel5 = new XRLabel(); xrLabel7 = new XRLabel(); xrLabel8 = new XRLabel(); xrLabel9 = new XRLabel(); xrLabel12 = new XRLabel(); xrLabel13 = new XRLabel();
            xrLabel14 = new XRLabel(); xrLabel15 = new XRLabel(); xrLabel17 = new XRLabel(); LotQCComplianceRpt = new XRLabel(); Page = new XRLabel(); Totalnumberofrows = new XRLabel();
            ReportCreatedBy = new XRLabel(); Signature = new XRLabel(); xrPageInfo1 = new XRPageInfo(); xrLine3 = new XRLine();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ReportHeader: company, title and the lot's details
            // 
            ReportDesign.Label(xrLabel12, "xrLabel12", "CompanyName", 268F, 5F, 300F, 19F, TextAlignment.TopCenter);
            ReportDesign.Label(xrLabel13, "xrLabel13", "Address", 245F, 24F, 346F, 19F, TextAlignment.TopCenter);
            ReportDesign.Table(xrTable5, "xrTable5", 284F, 43F, 75F, 19F, ReportDesign.Row(xrTableRow4, "xrTableRow4", ReportDesign.Cell(lbl_Ph = new XRTableCell(), "lbl_Ph", "Ph:", null, 1D)));
            ReportDesign.Label(xrLabel14, "xrLabel14", "Phone", 359F, 43F, 152F, 19F, TextAlignment.MiddleLeft);
            ReportDesign.Table(xrTable6, "xrTable6", 284F, 62F, 75F, 19F, ReportDesign.Row(xrTableRow7, "xrTableRow7", ReportDesign.Cell(lbl_Fax = new XRTableCell(), "lbl_Fax", "Fax:", null, 1D)));
            ReportDesign.Label(xrLabel15, "xrLabel15", "Fax", 359F, 62F, 152F, 19F, TextAlignment.MiddleLeft);
            ReportDesign.Label(xrLabel5, "xrLabel5", "WebAddress", 268F, 81F, 300F, 19F, TextAlignment.TopCenter);
            ReportDesign.Label(LotQCComplianceRpt, "LotQCComplianceRpt", null, 100F, 110F, 650F, 39F, TextAlignment.MiddleCenter);
            LotQCComplianceRpt.Font = new Font("Calibri", 20F, FontStyle.Bold);
            ReportDesign.Table(xrTable3, "xrTable3", 0F, 160F, 830F, 150F,
                ReportDesign.Row(xrTableRow3, "xrTableRow3", ReportDesign.Cell(lbl_CartridgeType = new XRTableCell(), "lbl_CartridgeType", "Cartridge Type:", null, 1D), ReportDesign.Cell(xrTableCell14 = new XRTableCell(), "xrTableCell14", null, "CartridgeTypeName", 1.2D),
                    ReportDesign.Cell(col_LotReceipt = new XRTableCell(), "col_LotReceipt", "Lot Receipt", null, 1D), ReportDesign.Cell(xrTableCell12 = new XRTableCell(), "xrTableCell12", null, null, 1.2D),
                    ReportDesign.Cell(col_InventoryQuantity = new XRTableCell(), "col_InventoryQuantity", "Inventory Quantity", null, 1D), ReportDesign.Cell(xrTableCell33 = new XRTableCell(), "xrTableCell33", null, null, 0.6D)),
                ReportDesign.Row(xrTableRow5, "xrTableRow5", ReportDesign.Cell(lbl_LotNum = new XRTableCell(), "lbl_LotNum", "Lot Number:", null, 1D), ReportDesign.Cell(xrTableCell22 = new XRTableCell(), "xrTableCell22", null, "LotNum", 1.2D),
                    ReportDesign.Cell(lbl_Date = new XRTableCell(), "lbl_Date", "Date:", null, 1D), ReportDesign.Cell(xrTableCell25 = new XRTableCell(), "xrTableCell25", null, "ReceivedDate", 1.2D),
                    ReportDesign.Cell(lbl_Purchased = new XRTableCell(), "lbl_Purchased", "Purchased:", null, 1D), ReportDesign.Cell(xrTableCell34 = new XRTableCell(), "xrTableCell34", null, "PurchasedQty", 0.6D)),
                ReportDesign.Row(xrTableRow6, "xrTableRow6", ReportDesign.Cell(lbl_AssignedFacility = new XRTableCell(), "lbl_AssignedFacility", "Assigned Facility:", null, 1D), ReportDesign.Cell(xrTableCell27 = new XRTableCell(), "xrTableCell27", null, "AssignedFacility", 1.2D),
                    ReportDesign.Cell(lbl_Loc = new XRTableCell(), "lbl_Loc", "Location:", null, 1D), ReportDesign.Cell(xrTableCell28 = new XRTableCell(), "xrTableCell28", null, "ReceivedLocation", 1.2D),
                    ReportDesign.Cell(lbl_Consumed = new XRTableCell(), "lbl_Consumed", "Consumed:", null, 1D), ReportDesign.Cell(xrTableCell35 = new XRTableCell(), "xrTableCell35", null, "ConsumedQty", 0.6D)),
                ReportDesign.Row(xrTableRow1, "xrTableRow1", ReportDesign.Cell(lbl_LotStatus = new XRTableCell(), "lbl_LotStatus", "Lot Status:", null, 1D), ReportDesign.Cell(txtLotStatus = new XRTableCell(), "txtLotStatus", null, "LotStatus", 1.2D),
                    ReportDesign.Cell(lbl_Receiver = new XRTableCell(), "lbl_Receiver", "Receiver:", null, 1D), ReportDesign.Cell(xrTableCell5 = new XRTableCell(), "xrTableCell5", null, "ReceiverName", 1.2D),
                    ReportDesign.Cell(lbl_Disposed = new XRTableCell(), "lbl_Disposed", "Disposed:", null, 1D), ReportDesign.Cell(xrTableCell36 = new XRTableCell(), "xrTableCell36", null, "DisposedQty", 0.6D)),
                ReportDesign.Row(xrTableRow2, "xrTableRow2", ReportDesign.Cell(lbl_ManufactureExpirationDate = new XRTableCell(), "lbl_ManufactureExpirationDate", "Manufacture Expiration Date:", null, 1D), ReportDesign.Cell(xrTableCell8 = new XRTableCell(), "xrTableCell8", null, "ManufExpirationDate", 1.2D),
                    ReportDesign.Cell(lbl_TempMonitor = new XRTableCell(), "lbl_TempMonitor", "Temperature Monitor:", null, 1D), ReportDesign.Cell(xrTableCell10 = new XRTableCell(), "xrTableCell10", null, "TemperatureMonitor", 1.2D),
                    ReportDesign.Cell(lbl_Remaining = new XRTableCell(), "lbl_Remaining", "Remaining:", null, 1D), ReportDesign.Cell(xrTableCell37 = new XRTableCell(), "xrTableCell37", null, "RemainingQty", 0.6D)),
                ReportDesign.Row(xrTableRow8, "xrTableRow8", ReportDesign.Cell(lbl_RoomTempExpirationDate = new XRTableCell(), "lbl_RoomTempExpirationDate", "Room Temperature Expiration Date:", null, 1D), ReportDesign.Cell(xrTableCell17 = new XRTableCell(), "xrTableCell17", null, "RMTempExpirationDate", 1.2D),
                    ReportDesign.Cell(lbl_Comment = new XRTableCell(), "lbl_Comment", "Comment:", null, 1D), ReportDesign.Cell(xrTableCell19 = new XRTableCell(), "xrTableCell19", null, "Comment", 2.8D)));
            txtLotStatus.BeforePrint += new System.Drawing.Printing.PrintEventHandler(txtLotStatus_BeforePrint);
            ReportHeader.Controls.AddRange(new XRControl[] { xrLabel12, xrLabel13, xrTable5, xrLabel14, xrTable6, xrLabel15, xrLabel5, LotQCComplianceRpt, xrTable3 });
            ReportHeader.HeightF = 320F;
            ReportHeader.Name = "ReportHeader";
            // 
            // DetailReport: QC tracking of the lot, one block per device model and phase
            // 
            ReportDesign.Table(xrTable1, "xrTable1", 0F, 5F, 830F, 25F, ReportDesign.Row(xrTableRow20, "xrTableRow20", ReportDesign.Cell(col_CartridgeLotQCTrackingTab = new XRTableCell(), "col_CartridgeLotQCTrackingTab", "QC Tracking", null, 1D)));
            ReportDesign.Heading(xrTable1);
            ReportHeader1.Controls.Add(xrTable1);
            ReportHeader1.HeightF = 35F;
            ReportHeader1.Name = "ReportHeader1";
            ReportDesign.Table(xrTable13, "xrTable13", 0F, 5F, 830F, 22F, ReportDesign.Row(xrTableRow22, "xrTableRow22", ReportDesign.Cell(col_BasicInfo = new XRTableCell(), "col_BasicInfo", "Basic Info", null, 1D)));
            ReportDesign.Table(xrTable2, "xrTable2", 0F, 27F, 830F, 88F,
                ReportDesign.Row(xrTableRow10, "xrTableRow10", ReportDesign.Cell(lbl_DeviceModel = new XRTableCell(), "lbl_DeviceModel", "Device Model:", null, 1D), ReportDesign.Cell(xrTableCell44 = new XRTableCell(), "xrTableCell44", null, "QCTracking.DeviceModelName", 1D),
                    ReportDesign.Cell(lbl_FirstCreditQCTime = new XRTableCell(), "lbl_FirstCreditQCTime", "First Credit QC Time:", null, 1D), ReportDesign.Cell(xrTableCell46 = new XRTableCell(), "xrTableCell46", null, "QCTracking.FirstCreditQCTime", 1D)),
                ReportDesign.Row(xrTableRow11, "xrTableRow11", ReportDesign.Cell(lbl_Phase = new XRTableCell(), "lbl_Phase", "Phase:", null, 1D), ReportDesign.Cell(xrTableCell50 = new XRTableCell(), "xrTableCell50", null, "QCTracking.Phase", 1D),
                    ReportDesign.Cell(lbl_QCDueTime = new XRTableCell(), "lbl_QCDueTime", "QC Due Time:", null, 1D), ReportDesign.Cell(xrTableCell52 = new XRTableCell(), "xrTableCell52", null, "QCTracking.QCDueTime", 1D)),
                ReportDesign.Row(xrTableRow9, "xrTableRow9", ReportDesign.Cell(lbl_QCFrequency = new XRTableCell(), "lbl_QCFrequency", "QC Frequency:", null, 1D), ReportDesign.Cell(xrTableCell38 = new XRTableCell(), "xrTableCell38", null, "QCTracking.QCFrequency", 1D),
                    ReportDesign.Cell(lbl_GracePeriod = new XRTableCell(), "lbl_GracePeriod", "Grace Period:", null, 1D), ReportDesign.Cell(xrTableCell40 = new XRTableCell(), "xrTableCell40", null, "QCTracking.GracePeriod", 1D)),
                ReportDesign.Row(xrTableRow23, "xrTableRow23", ReportDesign.Cell(lbl_QCCreditWindow = new XRTableCell(), "lbl_QCCreditWindow", "QC Credit Window:", null, 1D), ReportDesign.Cell(xrTableCell72 = new XRTableCell(), "xrTableCell72", null, "QCTracking.QCCreditWindow", 3D)));
            ReportDesign.Table(xrTable4, "xrTable4", 0F, 120F, 830F, 22F, ReportDesign.Row(xrTableRow21, "xrTableRow21",
                ReportDesign.Cell(col_Fluid = new XRTableCell(), "col_Fluid", "Fluid", null, 1D), ReportDesign.Cell(col_Result = new XRTableCell(), "col_Result", "Result", null, 1D), ReportDesign.Cell(col_Time = new XRTableCell(), "col_Time", "Time", null, 1D),
                ReportDesign.Cell(col_Operator = new XRTableCell(), "col_Operator", "Operator", null, 1D), ReportDesign.Cell(col_DeviceSerial_No = new XRTableCell(), "col_DeviceSerial_No", "Device Serial No", null, 1D)));
            ReportDesign.Heading(xrTable13);
            ReportDesign.Heading(xrTable4);
            Detail1.Controls.AddRange(new XRControl[] { xrTable13, xrTable2, xrTable4 });
            Detail1.HeightF = 142F;
            Detail1.KeepTogether = true;
            Detail1.Name = "Detail1";
            ReportDesign.Table(xrTable7, "xrTable7", 0F, 0F, 830F, 22F, ReportDesign.Row(xrTableRow12, "xrTableRow12",
                ReportDesign.Cell(xrTableCell42 = new XRTableCell(), "xrTableCell42", null, "QCTracking.QCTrackingItems.Fluid", 1D), ReportDesign.Cell(xrTableCell47 = new XRTableCell(), "xrTableCell47", null, "QCTracking.QCTrackingItems.Result", 1D),
                ReportDesign.Cell(xrTableCell48 = new XRTableCell(), "xrTableCell48", null, "QCTracking.QCTrackingItems.Time", 1D), ReportDesign.Cell(xrTableCell53 = new XRTableCell(), "xrTableCell53", null, "QCTracking.QCTrackingItems.Operator", 1D),
                ReportDesign.Cell(xrTableCell54 = new XRTableCell(), "xrTableCell54", null, "QCTracking.QCTrackingItems.SerialNum", 1D)));
            Detail2.Controls.Add(xrTable7);
            Detail2.HeightF = 22F;
            Detail2.Name = "Detail2";
            DetailReport1.Bands.Add(Detail2);
            DetailReport1.DataMember = "QCTracking.QCTrackingItems";
            DetailReport1.DataSource = objectDataSource1;
            DetailReport1.Name = "DetailReport1";
            DetailReport.Bands.AddRange(new Band[] { Detail1, DetailReport1, ReportHeader1 });
            DetailReport.DataMember = "QCTracking";
            DetailReport.DataSource = objectDataSource1;
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // DetailReport2: QC history of the lot; lbl1_/col1_ cells take the keys of the tracking cells
            // 
            ReportDesign.Table(xrTable8, "xrTable8", 0F, 15F, 830F, 25F, ReportDesign.Row(xrTableRow13, "xrTableRow13", ReportDesign.Cell(col1_CartridgeLotQCHistoryTab = new XRTableCell(), "col1_CartridgeLotQCHistoryTab", "QC History", null, 1D)));
            ReportDesign.Heading(xrTable8);
            ReportHeader2.Controls.Add(xrTable8);
            ReportHeader2.HeightF = 45F;
            ReportHeader2.Name = "ReportHeader2";
            ReportDesign.Table(xrTable12, "xrTable12", 0F, 5F, 830F, 22F, ReportDesign.Row(xrTableRow19, "xrTableRow19", ReportDesign.Cell(col1_BasicInfo = new XRTableCell(), "col1_BasicInfo", "Basic Info", null, 1D)));
            ReportDesign.Table(xrTable9, "xrTable9", 0F, 27F, 830F, 88F,
                ReportDesign.Row(xrTableRow14, "xrTableRow14", ReportDesign.Cell(lbl1_DeviceModel = new XRTableCell(), "lbl1_DeviceModel", "Device Model:", null, 1D), ReportDesign.Cell(xrTableCell57 = new XRTableCell(), "xrTableCell57", null, "QCHistory.DeviceModelName", 1D),
                    ReportDesign.Cell(lbl1_FirstCreditQCTime = new XRTableCell(), "lbl1_FirstCreditQCTime", "First Credit QC Time:", null, 1D), ReportDesign.Cell(xrTableCell59 = new XRTableCell(), "xrTableCell59", null, "QCHistory.FirstCreditQCTime", 1D)),
                ReportDesign.Row(xrTableRow15, "xrTableRow15", ReportDesign.Cell(lbl1_Phase = new XRTableCell(), "lbl1_Phase", "Phase:", null, 1D), ReportDesign.Cell(xrTableCell61 = new XRTableCell(), "xrTableCell61", null, "QCHistory.Phase", 1D),
                    ReportDesign.Cell(lbl1_QCDueTime = new XRTableCell(), "lbl1_QCDueTime", "QC Due Time:", null, 1D), ReportDesign.Cell(xrTableCell63 = new XRTableCell(), "xrTableCell63", null, "QCHistory.QCDueTime", 1D)),
                ReportDesign.Row(xrTableRow16, "xrTableRow16", ReportDesign.Cell(lbl1_QCCreditWindow = new XRTableCell(), "lbl1_QCCreditWindow", "QC Credit Window:", null, 1D), ReportDesign.Cell(xrTableCell65 = new XRTableCell(), "xrTableCell65", null, "QCHistory.QCCreditWindow", 1D),
                    ReportDesign.Cell(lbl1_CompleteTime = new XRTableCell(), "lbl1_CompleteTime", "Complete Time:", null, 1D), ReportDesign.Cell(txtCompleteTime = new XRTableCell(), "txtCompleteTime", null, "QCHistory.CompleteTime", 1D)),
                ReportDesign.Row(xrTableRow24, "xrTableRow24", ReportDesign.Cell(lbl1_QCFrequency = new XRTableCell(), "lbl1_QCFrequency", "QC Frequency:", null, 1D), ReportDesign.Cell(xrTableCell86 = new XRTableCell(), "xrTableCell86", null, "QCHistory.QCFrequency", 1D),
                    ReportDesign.Cell(lbl1_GracePeriod = new XRTableCell(), "lbl1_GracePeriod", "Grace Period:", null, 1D), ReportDesign.Cell(xrTableCell88 = new XRTableCell(), "xrTableCell88", null, "QCHistory.GracePeriod", 1D)));
            txtCompleteTime.BeforePrint += new System.Drawing.Printing.PrintEventHandler(txtCompleteTime_BeforePrint);
            ReportDesign.Table(xrTable10, "xrTable10", 0F, 120F, 830F, 22F, ReportDesign.Row(xrTableRow17, "xrTableRow17",
                ReportDesign.Cell(col1_Fluid = new XRTableCell(), "col1_Fluid", "Fluid", null, 1D), ReportDesign.Cell(col1_Result = new XRTableCell(), "col1_Result", "Result", null, 1D), ReportDesign.Cell(col1_Time = new XRTableCell(), "col1_Time", "Time", null, 1D),
                ReportDesign.Cell(col1_Operator = new XRTableCell(), "col1_Operator", "Operator", null, 1D), ReportDesign.Cell(col1_DeviceSerial_No = new XRTableCell(), "col1_DeviceSerial_No", "Device Serial No", null, 1D)));
            ReportDesign.Heading(xrTable12);
            ReportDesign.Heading(xrTable10);
            Detail3.Controls.AddRange(new XRControl[] { xrTable12, xrTable9, xrTable10 });
            Detail3.HeightF = 142F;
            Detail3.KeepTogether = true;
            Detail3.Name = "Detail3";
            ReportDesign.Table(xrTable11, "xrTable11", 0F, 0F, 830F, 22F, ReportDesign.Row(xrTableRow18, "xrTableRow18",
                ReportDesign.Cell(xrTableCell78 = new XRTableCell(), "xrTableCell78", null, "QCHistory.QCTrackingItems.Fluid", 1D), ReportDesign.Cell(xrTableCell79 = new XRTableCell(), "xrTableCell79", null, "QCHistory.QCTrackingItems.Result", 1D),
                ReportDesign.Cell(xrTableCell80 = new XRTableCell(), "xrTableCell80", null, "QCHistory.QCTrackingItems.Time", 1D), ReportDesign.Cell(xrTableCell81 = new XRTableCell(), "xrTableCell81", null, "QCHistory.QCTrackingItems.Operator", 1D),
                ReportDesign.Cell(xrTableCell82 = new XRTableCell(), "xrTableCell82", null, "QCHistory.QCTrackingItems.SerialNum", 1D)));
            Detail4.Controls.Add(xrTable11);
            Detail4.HeightF = 22F;
            Detail4.Name = "Detail4";
            DetailReport3.Bands.Add(Detail4);
            DetailReport3.DataMember = "QCHistory.QCTrackingItems";
            DetailReport3.DataSource = objectDataSource1;
            DetailReport3.Name = "DetailReport3";
            DetailReport2.Bands.AddRange(new Band[] { Detail3, DetailReport3, ReportHeader2 });
            DetailReport2.DataMember = "QCHistory";
            DetailReport2.DataSource = objectDataSource1;
            DetailReport2.Level = 1;
            DetailReport2.Name = "DetailReport2";
            DetailReport2.DataSourceRowChanged += new DataSourceRowEventHandler(DetailReport2_DataSourceRowChanged);
            // 
            // PageFooter and ReportFooter
            // 
            ReportDesign.Label(xrLabel7, "xrLabel7", "FooterName", 10F, 10F, 155F, 23F, TextAlignment.MiddleLeft);
            ReportDesign.Label(xrLabel8, "xrLabel8", "ReportCreated", 310F, 10F, 94F, 23F, TextAlignment.MiddleRight);
            ReportDesign.Label(xrLabel17, "xrLabel17", "ReportCreatedTime", 404F, 10F, 260F, 23F, TextAlignment.MiddleLeft);
            ReportDesign.Label(Page, "Page", null, 689F, 13F, 71F, 20F, TextAlignment.MiddleRight);
            ReportDesign.Label(xrPageInfo1, "xrPageInfo1", null, 760F, 13F, 65F, 20F, TextAlignment.MiddleLeft);
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel7, xrLabel8, xrLabel17, Page, xrPageInfo1 });
            PageFooter.HeightF = 36F;
            PageFooter.Name = "PageFooter";
            ReportDesign.Label(Totalnumberofrows, "Totalnumberofrows", null, 45F, 22F, 136F, 22F, TextAlignment.MiddleRight);
            ReportDesign.Label(xrLabel9, "xrLabel9", "TotalRecords", 195F, 22F, 114F, 22F, TextAlignment.MiddleLeft);
            ReportDesign.Label(ReportCreatedBy, "ReportCreatedBy", null, 50F, 72F, 224F, 23F, TextAlignment.MiddleLeft);
            ReportDesign.Label(Signature, "Signature", null, 575F, 72F, 155F, 23F, TextAlignment.MiddleLeft);
            ReportCreatedBy.Font = Signature.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            ReportDesign.Label(xrLabel4, "xrLabel4", "CreatedBY", 50F, 122F, 224F, 23F, TextAlignment.MiddleLeft);
            xrLine3.BorderColor = Color.DarkGray;
            xrLine3.LocationFloat = new PointFloat(575F, 134F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new SizeF(223F, 2F);
            ReportFooter.Controls.AddRange(new XRControl[] { Totalnumberofrows, xrLabel9, ReportCreatedBy, Signature, xrLabel4, xrLine3 });
            ReportFooter.HeightF = 147F;
            ReportFooter.KeepTogether = true;
            ReportFooter.Name = "ReportFooter";
            // 
            // CartridgeLotReport
            // 
            Detail.HeightF = 0F;
            Detail.Name = "Detail";
            TopMargin.HeightF = 20F;
            TopMargin.Name = "TopMargin";
            BottomMargin.HeightF = 20F;
            BottomMargin.Name = "BottomMargin";
            objectDataSource1.DataSource = typeof(CartridgeLotQCStatusDTO);
            objectDataSource1.Name = "objectDataSource1";
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, ReportHeader, PageFooter, ReportFooter, DetailReport, DetailReport2 });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new Font("Calibri", 10.5F);
            Margins = new System.Drawing.Printing.Margins(10, 10, 20, 20);
            Version = "18.1";
            BeforePrint += new System.Drawing.Printing.PrintEventHandler(CartridgeLotReport_BeforePrint);
            DataSourceDemanded += new System.EventHandler(CartridgeLotReport_DataSourceDemanded);
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
