using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Layout of the extended patient test result report: one page per test record with the
    /// record's details, then its test items, STAT notes, extra data, audit trail, critical
    /// notifications, Piccolo instrument QC, panel notes and analyte notes, each a detail report
    /// over the record's list of that name.
    /// </summary>
    partial class ExtendedPatientTestResultReport
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand(); TopMargin = new TopMarginBand(); BottomMargin = new BottomMarginBand(); ReportHeader = new ReportHeaderBand(); PageHeader = new PageHeaderBand();
            PageFooter = new PageFooterBand(); ReportFooter = new ReportFooterBand();
            DetailReport_TestItems = new DetailReportBand(); Detail1 = new DetailBand(); ReportHeader1 = new ReportHeaderBand();
            DetailReport_STATNotes = new DetailReportBand(); Detail2 = new DetailBand(); ReportHeader2 = new ReportHeaderBand();
            DetailReport_ExtraData = new DetailReportBand(); Detail3 = new DetailBand(); ReportHeader3 = new ReportHeaderBand();
            DetailReport_AuditTrail = new DetailReportBand(); Detail4 = new DetailBand(); ReportHeader4 = new ReportHeaderBand();
            DetailReport_CriticalNotification = new DetailReportBand(); Detail5 = new DetailBand(); ReportHeader5 = new ReportHeaderBand();
            DetailReport_PiccoloInstumentQC = new DetailReportBand(); Detail6 = new DetailBand(); ReportHeader6 = new ReportHeaderBand();
            DetailReport_PanelNotes = new DetailReportBand(); Detail7 = new DetailBand(); ReportHeader7 = new ReportHeaderBand();
            DetailReport_AnalyteNotes = new DetailReportBand(); Detail8 = new DetailBand(); ReportHeader8 = new ReportHeaderBand();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            PatientTestResultBinding = new System.Windows.Forms.BindingSource(components);
            ExtPatientTestResultRept = new XRLabel(); Page = new XRLabel(); xrPageInfo1 = new XRPageInfo(); xrLabel2 = new XRLabel(); xrLabel5 = new XRLabel(); xrLabel10 = new XRLabel();
            xrLabel7 = new XRLabel(); xrLabel9 = new XRLabel(); Totalnumberofrecords = new XRLabel(); Signature = new XRLabel(); ReportCreatedBy = new XRLabel(); xrLine3 = new XRLine();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PatientTestResultBinding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PageHeader: the title on every page
            // 
            ReportDesign.Label(ExtPatientTestResultRept, "ExtPatientTestResultRept", null, 100F, 5F, 630F, 40F, TextAlignment.MiddleCenter);
            ExtPatientTestResultRept.Font = new Font("Calibri", 20F, FontStyle.Bold);
            PageHeader.Controls.Add(ExtPatientTestResultRept);
            PageHeader.HeightF = 50F;
            PageHeader.Name = "PageHeader";
            // 
            // Detail: the test record, starting a page of its own
            // 
            ReportDesign.Table(xrTable3 = new XRTable(), "xrTable3", 0F, 5F, 830F, 286F,
                Pair(xrTableRow3 = new XRTableRow(), "xrTableRow3", Organization = new XRTableCell(), "Organization", xrTableCell12 = new XRTableCell(), "xrTableCell12", "CompanyName", Device = new XRTableCell(), "Device", xrTableCell14 = new XRTableCell(), "xrTableCell14", "DeviceModelDescription"),
                Pair(xrTableRow5 = new XRTableRow(), "xrTableRow5", Facility = new XRTableCell(), "Facility", xrTableCell22 = new XRTableCell(), "xrTableCell22", "FacilityName", Serial_No = new XRTableCell(), "Serial_No", xrTableCell25 = new XRTableCell(), "xrTableCell25", "SerialNo"),
                Pair(xrTableRow6 = new XRTableRow(), "xrTableRow6", Department_Area = new XRTableCell(), "Department_Area", xrTableCell27 = new XRTableCell(), "xrTableCell27", "LocationName", CartridgeType = new XRTableCell(), "CartridgeType", xrTableCell28 = new XRTableCell(), "xrTableCell28", "CartridgeType"),
                Pair(xrTableRow9 = new XRTableRow(), "xrTableRow9", TransmissionLocation = new XRTableCell(), "TransmissionLocation", xrTableCell23 = new XRTableCell(), "xrTableCell23", "TransmissionLocation", CartridgeLot = new XRTableCell(), "CartridgeLot", xrTableCell30 = new XRTableCell(), "xrTableCell30", "CrtridgeLot"),
                Pair(xrTableRow10 = new XRTableRow(), "xrTableRow10", TestTime = new XRTableCell(), "TestTime", xrTableCell32 = new XRTableCell(), "xrTableCell32", "TestTime", UploadTime = new XRTableCell(), "UploadTime", xrTableCell34 = new XRTableCell(), "xrTableCell34", "DownloadTime"),
                Pair(xrTableRow11 = new XRTableRow(), "xrTableRow11", PatientID = new XRTableCell(), "PatientID", xrTableCell36 = new XRTableCell(), "xrTableCell36", "PatientID", TransferTime = new XRTableCell(), "TransferTime", xrTableCell38 = new XRTableCell(), "xrTableCell38", "TransferTime"),
                Pair(xrTableRow4 = new XRTableRow(), "xrTableRow4", PatientName = new XRTableCell(), "PatientName", xrTableCell18 = new XRTableCell(), "xrTableCell18", "PatientFullName", LISStatus = new XRTableCell(), "LISStatus", xrTableCell51 = new XRTableCell(), "xrTableCell51", "LISStatus"),
                Pair(xrTableRow7 = new XRTableRow(), "xrTableRow7", PatientDOB = new XRTableCell(), "PatientDOB", xrTableCell53 = new XRTableCell(), "xrTableCell53", "PatientDOB", LISMessage = new XRTableCell(), "LISMessage", xrTableCell55 = new XRTableCell(), "xrTableCell55", "LISMessage"),
                Pair(xrTableRow18 = new XRTableRow(), "xrTableRow18", PatientGender = new XRTableCell(), "PatientGender", xrTableCell61 = new XRTableCell(), "xrTableCell61", "PatientGender", OperatorID = new XRTableCell(), "OperatorID", xrTableCell63 = new XRTableCell(), "xrTableCell63", "OperatorID"),
                Pair(xrTableRow48 = new XRTableRow(), "xrTableRow48", BiologicalSex = new XRTableCell(), "BiologicalSex", xrTableCell80 = new XRTableCell(), "xrTableCell80", "PatientSex", OperatorName = new XRTableCell(), "OperatorName", xrTableCell84 = new XRTableCell(), "xrTableCell84", "OperatorName"),
                Pair(xrTableRow17 = new XRTableRow(), "xrTableRow17", SpecimenType = new XRTableCell(), "SpecimenType", xrTableCell57 = new XRTableCell(), "xrTableCell57", "SpecimenType", Certified = new XRTableCell(), "Certified", xrTableCell59 = new XRTableCell(), "xrTableCell59", "Certified"),
                ReportDesign.Row(xrTableRow19 = new XRTableRow(), "xrTableRow19", ReportDesign.Cell(Alert_s = new XRTableCell(), "Alert_s", null, null, 1D), ReportDesign.Cell(xrTableCell65 = new XRTableCell(), "xrTableCell65", null, "Alerts", 3D)),
                ReportDesign.Row(xrTableRow8 = new XRTableRow(), "xrTableRow8", ReportDesign.Cell(Comment = new XRTableCell(), "Comment", null, null, 1D), ReportDesign.Cell(CommentValue = new XRTableCell(), "CommentValue", null, "InstrumentComments", 3D)));
            Caption(Organization, Device, Facility, Serial_No, Department_Area, CartridgeType, TransmissionLocation, CartridgeLot, TestTime, UploadTime, PatientID, TransferTime,
                PatientName, LISStatus, PatientDOB, LISMessage, PatientGender, OperatorID, BiologicalSex, OperatorName, SpecimenType, Certified, Alert_s, Comment);
            Comment.BeforePrint += new System.Drawing.Printing.PrintEventHandler(Comment_BeforePrint);
            CommentValue.BeforePrint += new System.Drawing.Printing.PrintEventHandler(CommentValue_BeforePrint);
            Detail.Controls.Add(xrTable3);
            Detail.HeightF = 300F;
            Detail.Name = "Detail";
            Detail.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            Detail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(Detail_BeforePrint);
            // 
            // DetailReport_TestItems
            // 
            Section(ReportHeader1, "ReportHeader1", xrTable10 = new XRTable(), "xrTable10", xrTableRow16 = new XRTableRow(), "xrTableRow16", TestResults = new XRTableCell(), "TestResults",
                Columns(xrTable1 = new XRTable(), "xrTable1", xrTableRow1 = new XRTableRow(), "xrTableRow1", Test = new XRTableCell(), "Test", Result = new XRTableCell(), "Result", Flag = new XRTableCell(), "Flag", Unit = new XRTableCell(), "Unit", ReferenceRange = new XRTableCell(), "ReferenceRange"));
            Values(Detail1, "Detail1", "TestItems", xrTable2 = new XRTable(), "xrTable2", xrTableRow2 = new XRTableRow(), "xrTableRow2",
                xrTableCell6 = new XRTableCell(), "xrTableCell6", "AnalyteNickName", xrTableCell7 = new XRTableCell(), "xrTableCell7", "Value", xrTableCell8 = new XRTableCell(), "xrTableCell8", "FlagAbbr", xrTableCell9 = new XRTableCell(), "xrTableCell9", "Unit", xrTableCell10 = new XRTableCell(), "xrTableCell10", "ReferenceRange");
            ListReport(DetailReport_TestItems, "DetailReport_TestItems", "TestItems", 0, Detail1, ReportHeader1);
            // 
            // DetailReport_STATNotes
            // 
            Section(ReportHeader2, "ReportHeader2", xrTable4 = new XRTable(), "xrTable4", xrTableRow12 = new XRTableRow(), "xrTableRow12", STATNotes = new XRTableCell(), "STATNotes", null);
            Values(Detail2, "Detail2", "StatNotes", xrTable7 = new XRTable(), "xrTable7", xrTableRow13 = new XRTableRow(), "xrTableRow13",
                xrTableCell40 = new XRTableCell(), "xrTableCell40", "Label1", xrTableCell41 = new XRTableCell(), "xrTableCell41", "Value1", xrTableCell43 = new XRTableCell(), "xrTableCell43", "Label2", xrTableCell44 = new XRTableCell(), "xrTableCell44", "Value2");
            ListReport(DetailReport_STATNotes, "DetailReport_STATNotes", "StatNotes", 1, Detail2, ReportHeader2);
            DetailReport_STATNotes.BeforePrint += new System.Drawing.Printing.PrintEventHandler(DetailReport_STATNotes_BeforePrint);
            // 
            // DetailReport_ExtraData
            // 
            Section(ReportHeader3, "ReportHeader3", xrTable8 = new XRTable(), "xrTable8", xrTableRow14 = new XRTableRow(), "xrTableRow14", ExtraData = new XRTableCell(), "ExtraData",
                Columns(xrTable27 = new XRTable(), "xrTable27", xrTableRow41 = new XRTableRow(), "xrTableRow41", ExtraDataName1 = new XRTableCell(), "ExtraDataName1", ExtraDataValue1 = new XRTableCell(), "ExtraDataValue1",
                    ExtraDataName2 = new XRTableCell(), "ExtraDataName2", ExtraDataValue2 = new XRTableCell(), "ExtraDataValue2"));
            Values(Detail3, "Detail3", "ExtraData", xrTable9 = new XRTable(), "xrTable9", xrTableRow15 = new XRTableRow(), "xrTableRow15",
                xrTableCell45 = new XRTableCell(), "xrTableCell45", "Label1", xrTableCell46 = new XRTableCell(), "xrTableCell46", "Value1", xrTableCell47 = new XRTableCell(), "xrTableCell47", "Label2", xrTableCell48 = new XRTableCell(), "xrTableCell48", "Value2");
            ListReport(DetailReport_ExtraData, "DetailReport_ExtraData", "ExtraData", 2, Detail3, ReportHeader3);
            // 
            // DetailReport_AuditTrail
            // 
            Section(ReportHeader4, "ReportHeader4", xrTable5 = new XRTable(), "xrTable5", xrTableRow20 = new XRTableRow(), "xrTableRow20", AuditTrail = new XRTableCell(), "AuditTrail",
                Columns(xrTable6 = new XRTable(), "xrTable6", xrTableRow21 = new XRTableRow(), "xrTableRow21", Time = new XRTableCell(), "Time", UpdateBy = new XRTableCell(), "UpdateBy", Action = new XRTableCell(), "Action", Audit_detail = new XRTableCell(), "Audit_detail"));
            Values(Detail4, "Detail4", "AuditTrails", xrTable11 = new XRTable(), "xrTable11", xrTableRow22 = new XRTableRow(), "xrTableRow22",
                xrTableCell71 = new XRTableCell(), "xrTableCell71", "Time", xrTableCell72 = new XRTableCell(), "xrTableCell72", "UpdatedBy", xrTableCell73 = new XRTableCell(), "xrTableCell73", "Action", xrTableCell74 = new XRTableCell(), "xrTableCell74", "Detail");
            ListReport(DetailReport_AuditTrail, "DetailReport_AuditTrail", "AuditTrails", 3, Detail4, ReportHeader4);
            // 
            // DetailReport_CriticalNotification
            // 
            Section(ReportHeader5, "ReportHeader5", xrTable12 = new XRTable(), "xrTable12", xrTableRow23 = new XRTableRow(), "xrTableRow23", CriticalNotification = new XRTableCell(), "CriticalNotification", null);
            ReportDesign.Table(xrTable13 = new XRTable(), "xrTable13", 0F, 0F, 830F, 66F,
                Pair(xrTableRow25 = new XRTableRow(), "xrTableRow25", ReadBackObtained = new XRTableCell(), "ReadBackObtained", xrTableCell81 = new XRTableCell(), "xrTableCell81", "CriticalNotifications.ReadBack",
                    CriticalNotification_PatientName = new XRTableCell(), "CriticalNotification_PatientName", xrTableCell83 = new XRTableCell(), "xrTableCell83", "CriticalNotifications.PatientName"),
                Pair(xrTableRow26 = new XRTableRow(), "xrTableRow26", NotificationTime = new XRTableCell(), "NotificationTime", xrTableCell85 = new XRTableCell(), "xrTableCell85", "CriticalNotifications.NotificationTime",
                    NotificationComment = new XRTableCell(), "NotificationComment", xrTableCell87 = new XRTableCell(), "xrTableCell87", "CriticalNotifications.Comment"),
                Pair(xrTableRow24 = new XRTableRow(), "xrTableRow24", NotificationCaregiver = new XRTableCell(), "NotificationCaregiver", xrTableCell77 = new XRTableCell(), "xrTableCell77", "CriticalNotifications.NotificationCaregiver",
                    nodisplay_3 = new XRTableCell(), "nodisplay_3", nodisplay_4 = new XRTableCell(), "nodisplay_4", null));
            Caption(ReadBackObtained, CriticalNotification_PatientName, NotificationTime, NotificationComment, NotificationCaregiver);
            Detail5.Controls.Add(xrTable13);
            Detail5.HeightF = 66F;
            Detail5.Name = "Detail5";
            ListReport(DetailReport_CriticalNotification, "DetailReport_CriticalNotification", "CriticalNotifications", 4, Detail5, ReportHeader5);
            DetailReport_CriticalNotification.BeforePrint += new System.Drawing.Printing.PrintEventHandler(DetailReport_CriticalNotification_BeforePrint);
            // 
            // DetailReport_PiccoloInstumentQC: level 1 results beside level 2 results, then the reference ranges
            // 
            Section(ReportHeader6, "ReportHeader6", xrTable14 = new XRTable(), "xrTable14", xrTableRow28 = new XRTableRow(), "xrTableRow28", InstrumentQC = new XRTableCell(), "InstrumentQC",
                Columns(xrTable15 = new XRTable(), "xrTable15", xrTableRow29 = new XRTableRow(), "xrTableRow29", IQCTest1 = new XRTableCell(), "IQCTest1", IQCResult1 = new XRTableCell(), "IQCResult1",
                    IQCTest2 = new XRTableCell(), "IQCTest2", IQCResult2 = new XRTableCell(), "IQCResult2"));
            XRTable[] qcTables =
            {
                Qc(xrTable16 = new XRTable(), "xrTable16", xrTableRow30 = new XRTableRow(), "xrTableRow30", "Level1_IQC1", "Level2_PRE", xrTableCell1 = new XRTableCell(), "xrTableCell1", xrTableCell2 = new XRTableCell(), "xrTableCell2", xrTableCell3 = new XRTableCell(), "xrTableCell3", xrTableCell5 = new XRTableCell(), "xrTableCell5"),
                Qc(xrTable17 = new XRTable(), "xrTable17", xrTableRow31 = new XRTableRow(), "xrTableRow31", "Level1_IQC2", "Level2_340nm", xrTableCell11 = new XRTableCell(), "xrTableCell11", xrTableCell13 = new XRTableCell(), "xrTableCell13", xrTableCell15 = new XRTableCell(), "xrTableCell15", xrTableCell16 = new XRTableCell(), "xrTableCell16"),
                Qc(xrTable18 = new XRTable(), "xrTable18", xrTableRow32 = new XRTableRow(), "xrTableRow32", "Level1_IQC3", "Level2_405nm", xrTableCell17 = new XRTableCell(), "xrTableCell17", xrTableCell19 = new XRTableCell(), "xrTableCell19", xrTableCell21 = new XRTableCell(), "xrTableCell21", xrTableCell24 = new XRTableCell(), "xrTableCell24"),
                Qc(xrTable19 = new XRTable(), "xrTable19", xrTableRow33 = new XRTableRow(), "xrTableRow33", "Level1_IQC4", "Level2_467nm", xrTableCell26 = new XRTableCell(), "xrTableCell26", xrTableCell29 = new XRTableCell(), "xrTableCell29", xrTableCell31 = new XRTableCell(), "xrTableCell31", xrTableCell33 = new XRTableCell(), "xrTableCell33"),
                Qc(xrTable20 = new XRTable(), "xrTable20", xrTableRow34 = new XRTableRow(), "xrTableRow34", "Level1_IQC5", "Level2_500nm", xrTableCell35 = new XRTableCell(), "xrTableCell35", xrTableCell37 = new XRTableCell(), "xrTableCell37", xrTableCell39 = new XRTableCell(), "xrTableCell39", xrTableCell42 = new XRTableCell(), "xrTableCell42"),
                Qc(xrTable21 = new XRTable(), "xrTable21", xrTableRow35 = new XRTableRow(), "xrTableRow35", "Level1_IQC6", "Level2_515nm", xrTableCell49 = new XRTableCell(), "xrTableCell49", xrTableCell50 = new XRTableCell(), "xrTableCell50", xrTableCell52 = new XRTableCell(), "xrTableCell52", xrTableCell54 = new XRTableCell(), "xrTableCell54"),
                Qc(xrTable22 = new XRTable(), "xrTable22", xrTableRow36 = new XRTableRow(), "xrTableRow36", "Level1_IQC7", "Level2_550nm", xrTableCell56 = new XRTableCell(), "xrTableCell56", xrTableCell58 = new XRTableCell(), "xrTableCell58", xrTableCell60 = new XRTableCell(), "xrTableCell60", xrTableCell62 = new XRTableCell(), "xrTableCell62"),
                Qc(xrTable23 = new XRTable(), "xrTable23", xrTableRow37 = new XRTableRow(), "xrTableRow37", "Level1_IQC8", "Level2_600nm", xrTableCell64 = new XRTableCell(), "xrTableCell64", xrTableCell66 = new XRTableCell(), "xrTableCell66", xrTableCell67 = new XRTableCell(), "xrTableCell67", xrTableCell68 = new XRTableCell(), "xrTableCell68"),
                Qc(xrTable24 = new XRTable(), "xrTable24", xrTableRow38 = new XRTableRow(), "xrTableRow38", null, "Level2_630nm", nodisplay_5 = new XRTableCell(), "nodisplay_5", nodisplay_6 = new XRTableCell(), "nodisplay_6", xrTableCell75 = new XRTableCell(), "xrTableCell75", xrTableCell76 = new XRTableCell(), "xrTableCell76"),
                Qc(xrTable25 = new XRTable(), "xrTable25", xrTableRow39 = new XRTableRow(), "xrTableRow39", null, null, nodisplay_7 = new XRTableCell(), "nodisplay_7", nodisplay_8 = new XRTableCell(), "nodisplay_8", nodisplay_9 = new XRTableCell(), "nodisplay_9", nodisplay_10 = new XRTableCell(), "nodisplay_10"),
                ReportDesign.Table(xrTable26 = new XRTable(), "xrTable26", 0F, 0F, 830F, 22F, Pair(xrTableRow40 = new XRTableRow(), "xrTableRow40",
                    Level1RefRange = new XRTableCell(), "Level1RefRange", xrTableCell86 = new XRTableCell(), "xrTableCell86", "PiccoloInstumentQC.Level1_RefRange",
                    Level2RefRange = new XRTableCell(), "Level2RefRange", xrTableCell89 = new XRTableCell(), "xrTableCell89", "PiccoloInstumentQC.Level2_RefRange"))
            };
            Caption(Level1RefRange, Level2RefRange);
            for (int i = 0; i < qcTables.Length; i++)
            {
                qcTables[i].LocationFloat = new DevExpress.Utils.PointFloat(0F, 22F * i);
            }
            Detail6.Controls.AddRange(qcTables);
            Detail6.HeightF = 22F * qcTables.Length;
            Detail6.Name = "Detail6";
            ListReport(DetailReport_PiccoloInstumentQC, "DetailReport_PiccoloInstumentQC", "PiccoloInstumentQC", 5, Detail6, ReportHeader6);
            DetailReport_PiccoloInstumentQC.BeforePrint += new System.Drawing.Printing.PrintEventHandler(DetailReport_PiccoloInstumentQC_BeforePrint);
            // 
            // DetailReport_PanelNotes and DetailReport_AnalyteNotes
            // 
            Section(ReportHeader7, "ReportHeader7", xrTable28 = new XRTable(), "xrTable28", xrTableRow42 = new XRTableRow(), "xrTableRow42", PanelNotes = new XRTableCell(), "PanelNotes",
                Columns(xrTable29 = new XRTable(), "xrTable29", xrTableRow43 = new XRTableRow(), "xrTableRow43", PanelNotesLabel = new XRTableCell(), "PanelNotesLabel", PanelNotesValue = new XRTableCell(), "PanelNotesValue"));
            Values(Detail7, "Detail7", "PanelNotes", xrTable32 = new XRTable(), "xrTable32", xrTableRow46 = new XRTableRow(), "xrTableRow46", xrTableCell20 = new XRTableCell(), "xrTableCell20", "Name", xrTableCell69 = new XRTableCell(), "xrTableCell69", "Value");
            ListReport(DetailReport_PanelNotes, "DetailReport_PanelNotes", "PanelNotes", 6, Detail7, ReportHeader7);
            DetailReport_PanelNotes.BeforePrint += new System.Drawing.Printing.PrintEventHandler(DetailReport_PanelNotes_BeforePrint);
            Section(ReportHeader8, "ReportHeader8", xrTable30 = new XRTable(), "xrTable30", xrTableRow44 = new XRTableRow(), "xrTableRow44", AnalyteNotes = new XRTableCell(), "AnalyteNotes",
                Columns(xrTable31 = new XRTable(), "xrTable31", xrTableRow45 = new XRTableRow(), "xrTableRow45", AnalyteNotesName = new XRTableCell(), "AnalyteNotesName", AnalyteNotesValue = new XRTableCell(), "AnalyteNotesValue"));
            Values(Detail8, "Detail8", "AnalyteNotes", xrTable33 = new XRTable(), "xrTable33", xrTableRow47 = new XRTableRow(), "xrTableRow47", xrTableCell70 = new XRTableCell(), "xrTableCell70", "Name", xrTableCell78 = new XRTableCell(), "xrTableCell78", "Value");
            ListReport(DetailReport_AnalyteNotes, "DetailReport_AnalyteNotes", "AnalyteNotes", 7, Detail8, ReportHeader8);
            DetailReport_AnalyteNotes.BeforePrint += new System.Drawing.Printing.PrintEventHandler(DetailReport_AnalyteNotes_BeforePrint);
            // 
            // PageFooter and ReportFooter
            // 
            ReportDesign.Label(xrLabel10, "xrLabel10", "FooterName", 10F, 10F, 155F, 23F, TextAlignment.MiddleLeft);
            ReportDesign.Label(xrLabel2, "xrLabel2", "ReportCreated", 310F, 10F, 94F, 23F, TextAlignment.MiddleRight);
            ReportDesign.Label(xrLabel5, "xrLabel5", "ReportCreatedTime", 404F, 10F, 260F, 23F, TextAlignment.MiddleLeft);
            ReportDesign.Label(Page, "Page", null, 689F, 13F, 71F, 20F, TextAlignment.MiddleRight);
            ReportDesign.Label(xrPageInfo1, "xrPageInfo1", null, 760F, 13F, 65F, 20F, TextAlignment.MiddleLeft);
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel10, xrLabel2, xrLabel5, Page, xrPageInfo1 });
            PageFooter.HeightF = 36F;
            PageFooter.Name = "PageFooter";
            ReportDesign.Label(Totalnumberofrecords, "Totalnumberofrecords", null, 45F, 22F, 150F, 22F, TextAlignment.MiddleRight);
            ReportDesign.Label(xrLabel9, "xrLabel9", "TotalRecords", 195F, 22F, 114F, 22F, TextAlignment.MiddleLeft);
            ReportDesign.Label(ReportCreatedBy, "ReportCreatedBy", null, 50F, 72F, 224F, 23F, TextAlignment.MiddleLeft);
            ReportDesign.Label(Signature, "Signature", null, 575F, 72F, 155F, 23F, TextAlignment.MiddleLeft);
            ReportCreatedBy.Font = Signature.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            ReportDesign.Label(xrLabel7, "xrLabel7", "CreatedBY", 50F, 122F, 224F, 23F, TextAlignment.MiddleLeft);
            xrLine3.BorderColor = Color.DarkGray;
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(575F, 134F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new SizeF(223F, 2F);
            ReportFooter.Controls.AddRange(new XRControl[] { Totalnumberofrecords, xrLabel9, ReportCreatedBy, Signature, xrLabel7, xrLine3 });
            ReportFooter.HeightF = 147F;
            ReportFooter.KeepTogether = true;
            ReportFooter.Name = "ReportFooter";
            // 
            // ExtendedPatientTestResultReport
            // 
            ReportHeader.HeightF = 0F;
            ReportHeader.Name = "ReportHeader";
            TopMargin.HeightF = 20F;
            TopMargin.Name = "TopMargin";
            BottomMargin.HeightF = 20F;
            BottomMargin.Name = "BottomMargin";
            objectDataSource1.DataSource = typeof(ExtendedPatientTestResultDTO);
            objectDataSource1.Name = "objectDataSource1";
            PatientTestResultBinding.DataSource = typeof(ExtendedPatientTestResultDTO);
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, ReportHeader, PageHeader, PageFooter, ReportFooter, DetailReport_TestItems, DetailReport_STATNotes, DetailReport_ExtraData,
                DetailReport_AuditTrail, DetailReport_CriticalNotification, DetailReport_PiccoloInstumentQC, DetailReport_PanelNotes, DetailReport_AnalyteNotes });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new Font("Calibri", 10.5F);
            Margins = new System.Drawing.Printing.Margins(10, 10, 20, 20);
            Version = "18.1";
            BeforePrint += new System.Drawing.Printing.PrintEventHandler(ExtendedPatientTestResultReport_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PatientTestResultBinding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>A row of two caption and value pairs; the captions get their text at print time.</summary>
        private static XRTableRow Pair(XRTableRow row, string name, XRTableCell caption1, string captionName1, XRTableCell value1, string valueName1, string member1,
            XRTableCell caption2, string captionName2, XRTableCell value2, string valueName2, string member2)
        {
            return ReportDesign.Row(row, name, ReportDesign.Cell(caption1, captionName1, null, null, 1D), ReportDesign.Cell(value1, valueName1, null, member1, 1D),
                ReportDesign.Cell(caption2, captionName2, null, null, 1D), ReportDesign.Cell(value2, valueName2, null, member2, 1D));
        }

        private static void Caption(params XRTableCell[] cells)
        {
            foreach (XRTableCell cell in cells)
            {
                cell.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            }
        }

        /// <summary>A section title over the full width, then (when given) the column titles below it.</summary>
        private static void Section(ReportHeaderBand header, string name, XRTable titleTable, string tableName, XRTableRow titleRow, string rowName, XRTableCell title, string titleName, XRTable columns)
        {
            ReportDesign.Table(titleTable, tableName, 0F, 10F, 830F, 25F, ReportDesign.Row(titleRow, rowName, ReportDesign.Cell(title, titleName, null, null, 1D)));
            ReportDesign.Heading(titleTable);
            header.Controls.Add(titleTable);
            if (columns != null)
            {
                columns.LocationFloat = new DevExpress.Utils.PointFloat(0F, 35F);
                header.Controls.Add(columns);
            }
            header.HeightF = columns != null ? 57F : 35F;
            header.Name = name;
        }

        /// <summary>A full-width table of column titles, one cell per (cell, name) pair given.</summary>
        private static XRTable Columns(XRTable table, string tableName, XRTableRow row, string rowName, params object[] cellsAndNames)
        {
            XRTableCell[] cells = new XRTableCell[cellsAndNames.Length / 2];
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i] = ReportDesign.Cell((XRTableCell)cellsAndNames[2 * i], (string)cellsAndNames[2 * i + 1], null, null, 1D);
            }
            ReportDesign.Table(table, tableName, 0F, 0F, 830F, 22F, ReportDesign.Row(row, rowName, cells));
            ReportDesign.Heading(table);
            return table;
        }

        /// <summary>The detail band of a section: one table row whose cells (cell, name, field) are bound to the given fields of the section's list.</summary>
        private static void Values(DetailBand detail, string name, string dataMember, XRTable table, string tableName, XRTableRow row, string rowName, params object[] cellsNamesAndFields)
        {
            XRTableCell[] cells = new XRTableCell[cellsNamesAndFields.Length / 3];
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i] = ReportDesign.Cell((XRTableCell)cellsNamesAndFields[3 * i], (string)cellsNamesAndFields[3 * i + 1], null,
                    dataMember + "." + cellsNamesAndFields[3 * i + 2], 1D);
            }
            ReportDesign.Table(table, tableName, 0F, 0F, 830F, 22F, ReportDesign.Row(row, rowName, cells));
            detail.Controls.Add(table);
            detail.HeightF = 22F;
            detail.Name = name;
        }

        private static void ListReport(DetailReportBand report, string name, string dataMember, int level, DetailBand detail, ReportHeaderBand header)
        {
            report.Bands.AddRange(new Band[] { detail, header });
            report.DataMember = dataMember;
            report.Level = level;
            report.Name = name;
        }

        /// <summary>One Piccolo QC row: the level 1 result's name and value beside the level 2 result's.</summary>
        private static XRTable Qc(XRTable table, string tableName, XRTableRow row, string rowName, string level1, string level2,
            XRTableCell name1, string cellName1, XRTableCell value1, string cellName2, XRTableCell name2, string cellName3, XRTableCell value2, string cellName4)
        {
            return ReportDesign.Table(table, tableName, 0F, 0F, 830F, 22F, ReportDesign.Row(row, rowName,
                ReportDesign.Cell(name1, cellName1, null, level1 == null ? null : "PiccoloInstumentQC." + level1 + ".Name", 1D),
                ReportDesign.Cell(value1, cellName2, null, level1 == null ? null : "PiccoloInstumentQC." + level1 + ".Value", 1D),
                ReportDesign.Cell(name2, cellName3, null, level2 == null ? null : "PiccoloInstumentQC." + level2 + ".Name", 1D),
                ReportDesign.Cell(value2, cellName4, null, level2 == null ? null : "PiccoloInstumentQC." + level2 + ".Value", 1D)));
        }
    }
}
