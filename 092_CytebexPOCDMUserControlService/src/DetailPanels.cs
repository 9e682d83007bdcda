/*
 * Builds the left-hand detail column for one alert record on a web page. The constructor loads the
 * record's detail view configuration once, through the QC or the patient record manager depending
 * on the record's test type. It keeps that view with the alert type and the result data source.
 * Build then stacks a navigation panel, a title bar, a result section chosen by alert type, and
 * device and operator sections into one Panel. The detail view may stay null, and every section
 * receives it as is.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Linq;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserControlService
{
    public class DetailPanels
    {
        private string _AlertType;
        private TestRecordDO _Record;
        private DetailViewDTO _DetailViewDTO;
        private ResultBaseDS _ResultDS;

        /// <summary>
        /// The QC or patient branch follows the record's TestType name, and a null TestType goes
        /// down the patient branch. _DetailViewDTO stays null when the loader finds no detail, and
        /// PatientDetailPanel then falls back to its fixed patient fields.
        /// </summary>
        public DetailPanels(string alterType, ResultBaseDS resultDS, TestRecordDO record)
        {
            _AlertType = alterType;
            _Record = record;
            _DetailViewDTO = null;
            if (record.TestType != null && record.TestType.Name != "PATIENT")
            {
                //QC Test
                var qcRecordMgr = new QCTestRecordMgr();
                QCTestRecordDDO qcrecordDDO = qcRecordMgr.LoadQCRecordDetail((int)record.ID);
                if (qcrecordDDO != null)
                {
                    var detailViewFacade = new TestRecordDetailViewFacade<QCTestRecordDDO>();
                    _DetailViewDTO = detailViewFacade.GetViewConfigDTO(qcrecordDDO);
                }
            }
            else
            {
                //Patient Test
                var recordMgr = new PatientTestRecordMgr();
                // Only the first detail record returned is used; an empty result leaves the view
                // null.
                var testRecordDDO = recordMgr.LoadTestRecordDetail((int)record.ID).FirstOrDefault();
                if (testRecordDDO != null)
                {
                    var detailViewFacade = new TestRecordDetailViewFacade<TestRecordDDO>();
                    _DetailViewDTO = detailViewFacade.GetViewConfigDTO(testRecordDDO);
                }
            }
            _ResultDS = resultDS;
        }

        /// <summary>
        /// index is the alert's position in the data source's alert header list and must lie inside
        /// it, since ElementAt throws otherwise. The navigation attributes let the page step
        /// between alerts: with five headers, index 0 gives previndex -1 and nextindex 1, and index
        /// 4 gives previndex 3 and nextindex -1.
        /// </summary>
        public Panel Build(int index)
        {
            Panel contentLeft = new Panel();
            contentLeft.CssClass = "contentLeftHeader";

            Panel recordInfo = new Panel();
            recordInfo.ID = "TestRecordInfo";
            int currIndex = index;
            recordInfo.Attributes.Add("currentindex", currIndex.ToString());

            string nxtindex = "-1";
            if (currIndex < _ResultDS.GetAlertHeaderList().Count - 1)
            {
                nxtindex = (currIndex + 1).ToString();
            }
            recordInfo.Attributes.Add("nextindex", nxtindex);
            string previndex = "-1";
            if (currIndex >= 1)
            {
                previndex = (currIndex - 1).ToString();
            }
            recordInfo.Attributes.Add("previndex", previndex);

            var kvInfo = _ResultDS.GetAlertHeaderList().ElementAt(currIndex);
            if (kvInfo != null)
            {
                recordInfo.Attributes.Add("recordid", kvInfo.Key);
            }

            contentLeft.Controls.Add(recordInfo);

            Panel sectionTitle = new Panel();
            sectionTitle.CssClass = "detailsBG";
            sectionTitle.Controls.Add(new Label() { Text = UserControlLabelConstants.Details });

            Panel iconPanel = new Panel();
            iconPanel.CssClass="detailsBGImg";
            Label iconLabel = new Label();
            // A Label writes its Text unencoded, so the img tag below renders as an image;
            // QCFAILED alerts show no icon.
            if(_AlertType=="QCFAILED")
            {
                iconLabel.Text=string.Empty;
            }
            else
            {
                iconLabel.Text = "<img src=\"images/patientImg.png\">";
            }
            iconPanel.Controls.Add(iconLabel);

            sectionTitle.Controls.Add(iconPanel);

            contentLeft.Controls.Add(sectionTitle);

            BaseDetailPanel pDetails = null;
            // The result section is chosen by alert type, not by the test type the constructor
            // used, so every alert other than QCFAILED gets the patient panel.
            if (_AlertType == "QCFAILED")
            {
                pDetails = new QCDetailPanel(_AlertType, _Record, _DetailViewDTO);
            }
            else
            {
                pDetails = new PatientDetailPanel(_AlertType, _ResultDS, _Record, _DetailViewDTO);
            }
            if (pDetails != null)
            {
                Panel sectionResult = pDetails.Build();
                contentLeft.Controls.Add(sectionResult);
            }

            // Device and operator sections are added for every alert type, after the result
            // section, so they follow it on the page.
            DeviceDetailPanel dDetails = new DeviceDetailPanel(_Record, _DetailViewDTO);
            Panel sectionDevice = dDetails.Build();
            contentLeft.Controls.Add(sectionDevice);

            OperatorDetailPanel oDetails = new OperatorDetailPanel(_ResultDS, _Record, _DetailViewDTO);
            Panel sectionOperator = oDetails.Build();
            contentLeft.Controls.Add(sectionOperator);

            return contentLeft;
        }
    }

}
