/*
 * Prints an extended patient test result as a DevExpress report, filling in captions at print time
 * and showing or hiding sections by device model. The report-level BeforePrint handler first gives
 * every table cell a runtime label looked up by the cell's name, except cells whose names start
 * with "nodisplay". It then sets fixed captions on the page labels and on the repeated column
 * headers. Detail_BeforePrint reads each row as an ExtendedPatientTestResultDTO and stores its
 * device model name in _deviceModelName. The comment handlers and the detail-report handlers then
 * read that field to blank cells and to toggle sections, so each of them relies on
 * Detail_BeforePrint having already run for the current row.
 */
namespace Cytebex.POC.DM.WebReports
{
    using DevExpress.XtraReports.UI;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cytebex.POC.DM.TemplateService;

    public partial class ExtendedPatientTestResultReport : XtraReport
    {
        /// <summary>
        /// Holds designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageHeaderBand PageHeader;
        /// <summary>
        /// Cell names in these tables double as label keys: the report BeforePrint loop overwrites
        /// each cell's text with the label found under its Name, so renaming a cell changes its
        /// caption.
        /// </summary>
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell Test;
        private XRTableCell Result;
        private XRTableCell Flag;
        private XRTableCell Unit;
        private XRTableCell ReferenceRange;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell Organization;
        private XRTableCell xrTableCell12;
        private XRTableRow xrTableRow5;
        private XRTableCell Facility;
        private XRTableCell xrTableCell22;
        private XRTableRow xrTableRow6;
        private XRTableCell Department_Area;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private XRLabel ExtPatientTestResultRept;
        private XRTableCell xrTableCell8;
        private PageFooterBand PageFooter;
        private XRLabel Page;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel5;
        private BindingSource PatientTestResultBinding;
        private DetailReportBand DetailReport_TestItems;
        private DetailBand Detail1;
        private XRLabel xrLabel2;
        private XRTableCell Device;
        private XRTableCell xrTableCell14;
        private XRTableCell Serial_No;
        private XRTableCell xrTableCell25;
        private ReportHeaderBand ReportHeader1;
        private ReportFooterBand ReportFooter;
        private XRLabel xrLabel7;
        private XRLine xrLine3;
        private XRLabel Signature;
        private XRLabel ReportCreatedBy;
        private XRLabel xrLabel9;
        private XRLabel Totalnumberofrecords;
        /// <summary>
        /// The caption for this cell is set twice: once by the label loop and then again for every
        /// row in Detail_BeforePrint, where it depends on the device model.
        /// </summary>
        private XRTableCell CartridgeType;
        private XRTableRow xrTableRow8;
        /// <summary>
        /// For the one model checked in these handlers, this caption is blanked when printed, and
        /// so is its value cell CommentValue.
        /// </summary>
        private XRTableCell Comment;
        private XRTableCell CommentValue;
        private XRTableRow xrTableRow9;
        private XRTableCell TransmissionLocation;
        private XRTableCell xrTableCell23;
        private XRTableCell CartridgeLot;
        private XRTableCell xrTableCell30;
        private XRLabel xrLabel10;
        private XRTableRow xrTableRow10;
        private XRTableCell TestTime;
        private XRTableCell xrTableCell32;
        private XRTableCell UploadTime;
        private XRTableCell xrTableCell34;
        private XRTableRow xrTableRow11;
        private XRTableCell PatientID;
        private XRTableCell xrTableCell36;
        private XRTableCell TransferTime;
        private XRTableCell xrTableCell38;
        private DetailReportBand DetailReport_STATNotes;
        private DetailBand Detail2;
        private XRTable xrTable7;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell44;
        private ReportHeaderBand ReportHeader2;
        private XRTable xrTable4;
        private XRTableRow xrTableRow12;
        private XRTableCell STATNotes;
        private DetailReportBand DetailReport_ExtraData;
        private DetailBand Detail3;
        private XRTable xrTable9;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell48;
        private ReportHeaderBand ReportHeader3;
        private XRTable xrTable8;
        private XRTableRow xrTableRow14;
        private XRTableCell ExtraData;
        private XRTable xrTable10;
        private XRTableRow xrTableRow16;
        private XRTableCell TestResults;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private XRTableRow xrTableRow4;
        private XRTableCell PatientName;
        private XRTableCell xrTableCell18;
        private XRTableCell LISStatus;
        private XRTableCell xrTableCell51;
        private XRTableRow xrTableRow7;
        private XRTableCell PatientDOB;
        private XRTableCell xrTableCell53;
        private XRTableCell LISMessage;
        private XRTableCell xrTableCell55;
        private XRTableRow xrTableRow18;
        private XRTableCell PatientGender;
        private XRTableCell xrTableCell61;
        private XRTableCell OperatorID;
        private XRTableCell xrTableCell63;
        private XRTableRow xrTableRow17;
        private XRTableCell SpecimenType;
        private XRTableCell xrTableCell57;
        private XRTableCell Certified;
        private XRTableCell xrTableCell59;
        private XRTableRow xrTableRow19;
        private XRTableCell Alert_s;
        private XRTableCell xrTableCell65;
        private DetailReportBand DetailReport_AuditTrail;
        private DetailBand Detail4;
        private ReportHeaderBand ReportHeader4;
        private XRTable xrTable11;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell71;
        private XRTableCell xrTableCell72;
        private XRTableCell xrTableCell73;
        private XRTableCell xrTableCell74;
        private XRTable xrTable6;
        private XRTableRow xrTableRow21;
        private XRTableCell Time;
        private XRTableCell UpdateBy;
        private XRTableCell Action;
        private XRTableCell Audit_detail;
        private XRTable xrTable5;
        private XRTableRow xrTableRow20;
        private XRTableCell AuditTrail;
        private DetailReportBand DetailReport_CriticalNotification;
        private DetailBand Detail5;
        private XRTable xrTable13;
        private ReportHeaderBand ReportHeader5;
        private XRTable xrTable12;
        private XRTableRow xrTableRow23;
        private XRTableCell CriticalNotification;
        private XRTableRow xrTableRow25;
        private XRTableCell ReadBackObtained;
        private XRTableCell xrTableCell81;
        private XRTableCell CriticalNotification_PatientName;
        private XRTableCell xrTableCell83;
        private XRTableRow xrTableRow26;
        private XRTableCell NotificationTime;
        private XRTableCell xrTableCell85;
        private XRTableCell NotificationComment;
        private XRTableCell xrTableCell87;
        private XRTableRow xrTableRow24;
        private XRTableCell NotificationCaregiver;
        private XRTableCell xrTableCell77;
        /// <summary>
        /// The "nodisplay" prefix keeps a cell out of the label loop, so its designed text is not
        /// replaced by a label lookup; this holds for each cell named this way.
        /// </summary>
        private XRTableCell nodisplay_3;
        private XRTableCell nodisplay_4;
        private DetailReportBand DetailReport_PiccoloInstumentQC;
        private DetailBand Detail6;
        private ReportHeaderBand ReportHeader6;
        private XRTable xrTable14;
        private XRTableRow xrTableRow28;
        private XRTableCell InstrumentQC;
        private XRTable xrTable15;
        private XRTableRow xrTableRow29;
        /// <summary>
        /// These instrument QC header cells are first given label lookups by the loop and then
        /// overwritten with shared constants, so both paired columns show the same caption.
        /// </summary>
        private XRTableCell IQCTest1;
        private XRTableCell IQCResult1;
        private XRTableCell IQCTest2;
        private XRTableCell IQCResult2;
        private XRTable xrTable26;
        private XRTableRow xrTableRow40;
        private XRTableCell Level1RefRange;
        private XRTableCell xrTableCell86;
        private XRTableCell Level2RefRange;
        private XRTableCell xrTableCell89;
        private XRTable xrTable25;
        private XRTableRow xrTableRow39;
        private XRTableCell nodisplay_7;
        private XRTableCell nodisplay_8;
        private XRTableCell nodisplay_9;
        private XRTableCell nodisplay_10;
        private XRTable xrTable24;
        private XRTableRow xrTableRow38;
        private XRTableCell nodisplay_5;
        private XRTableCell nodisplay_6;
        private XRTableCell xrTableCell75;
        private XRTableCell xrTableCell76;
        private XRTable xrTable23;
        private XRTableRow xrTableRow37;
        private XRTableCell xrTableCell64;
        private XRTableCell xrTableCell66;
        private XRTableCell xrTableCell67;
        private XRTableCell xrTableCell68;
        private XRTable xrTable22;
        private XRTableRow xrTableRow36;
        private XRTableCell xrTableCell56;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell60;
        private XRTableCell xrTableCell62;
        private XRTable xrTable21;
        private XRTableRow xrTableRow35;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell54;
        private XRTable xrTable20;
        private XRTableRow xrTableRow34;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell42;
        private XRTable xrTable19;
        private XRTableRow xrTableRow33;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell33;
        private XRTable xrTable18;
        private XRTableRow xrTableRow32;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell24;
        private XRTable xrTable17;
        private XRTableRow xrTableRow31;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTable xrTable16;
        private XRTableRow xrTableRow30;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell5;
        private XRTable xrTable27;
        private XRTableRow xrTableRow41;
        /// <summary>
        /// The extra-data header pairs get the same Name and Value constants in both column pairs
        /// after the loop runs.
        /// </summary>
        private XRTableCell ExtraDataName1;
        private XRTableCell ExtraDataValue1;
        private XRTableCell ExtraDataName2;
        private XRTableCell ExtraDataValue2;
        private DetailReportBand DetailReport_PanelNotes;
        private DetailBand Detail7;
        private DetailReportBand DetailReport_AnalyteNotes;
        private DetailBand Detail8;
        private ReportHeaderBand ReportHeader7;
        private XRTable xrTable29;
        private XRTableRow xrTableRow43;
        private XRTableCell PanelNotesLabel;
        private XRTableCell PanelNotesValue;
        private XRTable xrTable28;
        private XRTableRow xrTableRow42;
        private XRTableCell PanelNotes;
        private ReportHeaderBand ReportHeader8;
        private XRTable xrTable31;
        private XRTableRow xrTableRow45;
        private XRTableCell AnalyteNotesName;
        private XRTableCell AnalyteNotesValue;
        private XRTable xrTable30;
        private XRTableRow xrTableRow44;
        private XRTableCell AnalyteNotes;
        private XRTable xrTable32;
        private XRTableRow xrTableRow46;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell69;
        private XRTable xrTable33;
        private XRTableRow xrTableRow47;
        private XRTableCell xrTableCell70;
        private XRTableCell xrTableCell78;
        private XRTableRow xrTableRow48;
        private XRTableCell BiologicalSex;
        private XRTableCell xrTableCell80;
        private XRTableCell OperatorName;
        private XRTableCell xrTableCell84;

        /// <summary>
        /// Holds the device model name of the detail row printed most recently and is shared by
        /// every model-dependent handler. It starts empty, so no model check matches until a row
        /// has been read.
        /// </summary>
        private string _deviceModelName = string.Empty;

        public ExtendedPatientTestResultReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once before the report prints and sets all static captions; the per-row handlers
        /// below may then replace some of them.
        /// </summary>
        private void ExtendedPatientTestResultReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            // AllControls<XRTableCell>() visits every table cell in the report, including cells
            // inside the detail-report bands, so one loop labels all tables.
            foreach (var field in this.AllControls<XRTableCell>())
            {
                
                // StartsWith with a string argument is case-sensitive, so "NoDisplay_1" would
                // still be labelled.
                if (!field.Name.StartsWith("nodisplay"))
                {
                    // The cell's designer Name is the lookup key; for example, the cell named
                    // Result receives whatever label is registered under "Result".
                    field.Text = LabelMgr.GetRuntimeLabel(field.Name); 
                }
            }
                                     
            // The column separator is appended to three of these captions but not to Page, which
            // is followed by the page number info control.
            Signature.Text = LabelMgr.GetRuntimeLabel("Signature") + UserControlLabelConstants.UIColumnSeparator;
            ReportCreatedBy.Text = LabelMgr.GetRuntimeLabel("ReportCreatedBy") + UserControlLabelConstants.UIColumnSeparator;
            Page.Text = LabelMgr.GetRuntimeLabel("Page");
            Totalnumberofrecords.Text = LabelMgr.GetRuntimeLabel("Totalnumberofrecords") + UserControlLabelConstants.UIColumnSeparator;
            // The title comes from a constant and not from a label lookup.
            ExtPatientTestResultRept.Text = ReportLabelConstants.ExtendedPatientTestReport;

            // These assignments must come after the loop; if they came before, the loop would
            // overwrite them with the labels looked up under names such as IQCTest1.
            IQCTest1.Text = ReportLabelConstants.Test;
            IQCTest2.Text = ReportLabelConstants.Test;
            IQCResult1.Text = ReportLabelConstants.Result;
            IQCResult2.Text = ReportLabelConstants.Result;
            Level1RefRange.Text = ReportLabelConstants.Range;
            Level2RefRange.Text = ReportLabelConstants.Range;
            ExtraDataName1.Text = ReportLabelConstants.Name;
            ExtraDataName2.Text = ReportLabelConstants.Name;
            ExtraDataValue1.Text = ReportLabelConstants.Value;
            ExtraDataValue2.Text = ReportLabelConstants.Value;
            PanelNotesLabel.Text = ReportLabelConstants.Label;
            PanelNotesValue.Text = ReportLabelConstants.Value;
            AnalyteNotesName.Text = ReportLabelConstants.Name;
            AnalyteNotesValue.Text = ReportLabelConstants.Value;

        }

        /// <summary>
        /// Runs for each main detail row and records the row's device model before the
        /// model-dependent cells and sub-reports of that row print.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The direct cast requires the data source to supply ExtendedPatientTestResultDTO
            // rows; a row of any other type throws InvalidCastException.
            var currObj = this.GetCurrentRow();
            ExtendedPatientTestResultDTO dTO = (ExtendedPatientTestResultDTO)currObj;            

            // Stored in a field because the other BeforePrint handlers have no direct access to
            // the current DTO.
            _deviceModelName = dTO.DeviceModelName;

            // This is an exact string comparison, so a model name that differs in case or spacing
            // falls through to the else branch.
            if (_deviceModelName == "piccolo xpress")
            {
                // For this model, the cartridge captions are replaced with panel and reagent-lot
                // captions. Other models get the looked-up cartridge captions back.
                CartridgeType.Text = ReportLabelConstants.PanelName;
                CartridgeLot.Text = ReportLabelConstants.ReagentLot;
            }
            else
            {
                // The same cell objects print for every row. Skipping this reset would leave the
                // replacement captions from an earlier matching row on later rows of other models.
                CartridgeType.Text = LabelMgr.GetRuntimeLabel(CartridgeType.Name);
                CartridgeLot.Text = LabelMgr.GetRuntimeLabel(CartridgeLot.Name);
            }

        }

        /// <summary>
        /// Clears the comment value only for the checked model; no branch exists for other models,
        /// so their value is left as it is.
        /// </summary>
        private void CommentValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (_deviceModelName == "piccolo xpress")
            {
                CommentValue.Text = "";
            }
        }

        /// <summary>
        /// This mirrors CommentValue_BeforePrint, so the caption and its value disappear together
        /// for the checked model.
        /// </summary>
        private void Comment_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (_deviceModelName == "piccolo xpress")
            {
                Comment.Text = "";
            }

        }

        /// <summary>
        /// Visibility is decided from the detail report's own current row and not from the device
        /// model: a null row hides the whole section, so no header prints without notifications.
        /// </summary>
        private void DetailReport_CriticalNotification_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            var data = DetailReport_CriticalNotification.GetCurrentRow();
            if (data != null)
            {
                // Setting Visible back to true is needed because this band is reused for each main
                // row; once it has been hidden for a row with no data, it would otherwise stay
                // hidden.
                DetailReport_CriticalNotification.Visible = true;
            }
            else
            {
                DetailReport_CriticalNotification.Visible = false;
            }

        }

        /// <summary>
        /// STAT notes follow the opposite rule to the three sections below: they are hidden for the
        /// checked model and shown for every other model, including before any model is known.
        /// </summary>
        private void DetailReport_STATNotes_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (_deviceModelName == "piccolo xpress")
            {
                // Hiding the detail report band also hides its ReportHeader2 caption table along
                // with the detail rows.
                DetailReport_STATNotes.Visible = false;
            }
            else
            {
                DetailReport_STATNotes.Visible = true;
            }
        }

        /// <summary>
        /// The instrument QC section is shown only when the current row's model matches; with an
        /// empty or different model name it stays hidden.
        /// </summary>
        private void DetailReport_PiccoloInstumentQC_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (_deviceModelName == "piccolo xpress")
            {
                DetailReport_PiccoloInstumentQC.Visible = true;
            }
            else
            {
                DetailReport_PiccoloInstumentQC.Visible = false;
            }
        }

        /// <summary>
        /// Panel notes appear under the same model condition as the instrument QC section.
        /// </summary>
        private void DetailReport_PanelNotes_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (_deviceModelName == "piccolo xpress")
            {
                DetailReport_PanelNotes.Visible = true;
            }
            else
            {
                DetailReport_PanelNotes.Visible = false;
            }
        }

        /// <summary>
        /// Analyte notes follow the same model rule, so panel notes, analyte notes and instrument
        /// QC are always shown or hidden together for a row.
        /// </summary>
        private void DetailReport_AnalyteNotes_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (_deviceModelName == "piccolo xpress")
            {
                DetailReport_AnalyteNotes.Visible = true;
            }
            else
            {
                DetailReport_AnalyteNotes.Visible = false;
            }
        }

        /// <summary>
        /// When disposing is true, the designer container is released first and then the base
        /// report cleans up its own resources. When disposing is false, only the base call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
