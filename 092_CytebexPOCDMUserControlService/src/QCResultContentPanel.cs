/*
 * Builds the right-hand body for a failed QC record: an optional view-by panel, a test item grid,
 * and a history column with comments. The constructor loads the QC record detail once. Build hands
 * a one-element list holding just this record to the grid and history helpers, so their loops run
 * once. Test items come grouped from the loaded QC detail, or flat from the record when that
 * detail is missing.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    public class QCResultContentPanel : TestResultContentPanel
    {
        private QCTestRecordDDO _QCRecordDDO;
        private static int? _LevelID = null;

        /// <summary>
        /// levelID is stored in a static field, so it is shared by every instance and the last
        /// instance constructed sets it.
        /// </summary>
        public QCResultContentPanel(TestRecordDO record, int? levelID=null)
        {
            _Record = record;
            _LevelID = levelID;

            QCTestRecordMgr qcRecordMgr = new QCTestRecordMgr();
            _QCRecordDDO = qcRecordMgr.LoadQCRecordDetail((int)record.ID);
        }

        public override Panel Build()
        {
            Panel sectionBody = new Panel();
            sectionBody.CssClass = TestResultCss.contentRightBody;

            // The model name defaults to IVIS-Hem, so a record without a device or model also gets
            // the view-by panel.
            string modelName = "IVIS-Hem";
            if (_Record.Device != null && _Record.Device.DeviceModel != null)
            {
                modelName = _Record.Device.DeviceModel.Name;
            }

            if (modelName == "IVIS-Hem")
            {
                Panel viewByPanel = new Panel();
                viewByPanel.CssClass = "viewByContainer";
                viewByPanel.Controls.Add(CreateViewByPanel());
                sectionBody.Controls.Add(viewByPanel);
            }

            List<TestRecordDO> relatedRecords = new List<TestRecordDO>();
            relatedRecords.Add(_Record);

            FailedQCDS failedQCDS = new FailedQCDS();
            sectionBody.Controls.Add(CreateTestItemPanel(failedQCDS, relatedRecords));

            //History and comment
            Panel sectionRight = new Panel();
            // The history and comment panels share one container, with history above comments.
            sectionRight.CssClass = TestResultCss.bodyHisPos;
            sectionRight.Controls.Add(CreateHistoryPanel(failedQCDS, relatedRecords));
            sectionRight.Controls.Add(CreateCommentPanel());

            sectionBody.Controls.Add(sectionRight);


            return sectionBody;
        }

        /// <summary>
        /// For each record, a time label goes into the time column and a panel with id
        /// resultsRecordID plus the record ID goes into the results column, keeping the two columns
        /// in step. With the QC detail loaded, every test item group from FailedQCDS becomes its
        /// own section; for example, two groups give two sections in the record's panel.
        /// </summary>
        private Panel CreateTestItemPanel(FailedQCDS failedQCDS, List<TestRecordDO> relatedRecords)
        {
            Panel sectionLeft = new Panel();
            sectionLeft.CssClass = "bodyItemsPos";

            //Test Time Sections
            Panel timeContent = new Panel();
            timeContent.CssClass = "fqcgridBG";
            //Test Results Sections
            Panel resultContent = new Panel();
            resultContent.CssClass = "wbcContent1";

            List<List<TestItemDTO>> testItemListArray = new List<List<TestItemDTO>>();
            foreach (TestRecordDO record in relatedRecords)
            {
                Label timeLabel = new Label()
                {
                    Text = DM.Utilities.DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(record.MeasureEndTime.ToString()).DateTime),
                    CssClass = "sec1Title"
                };

                Panel timeResultPanel = new Panel();
                timeResultPanel.ID = "resultsRecordID" + record.ID.ToString();
                timeResultPanel.CssClass = "sec1 floatLeft borderRight";

                if (_QCRecordDDO != null)
                {
                    var groupedTestItemsList = failedQCDS.GetGroupedTestItems(_QCRecordDDO);
                    foreach (var groupedTestItems in groupedTestItemsList)
                    {
                        testItemListArray.Add(groupedTestItems.TestItems);
                    }
                    foreach (var testItemList in testItemListArray)
                    {
                        timeResultPanel.Controls.Add(_BuildTestItemSection(testItemList));
                    }
                }
                else
                {
                    List<TestItemDTO> results = failedQCDS.GetTestItems(record);
                    timeResultPanel.Controls.Add(_BuildTestItemSection(results));
                }

                timeContent.Controls.Add(timeLabel);
                resultContent.Controls.Add(timeResultPanel);
            }

            sectionLeft.Controls.Add(timeContent);
            sectionLeft.Controls.Add(resultContent);

            return sectionLeft;
        }

        /// <summary>
        /// Each record gets a history comment panel built from an empty corrective action list,
        /// with id HistoryRecordID plus the record ID; the whole panel is titled with the Comments
        /// label.
        /// </summary>
        private Panel CreateHistoryPanel(FailedQCDS failedQCDS, List<TestRecordDO> relatedRecords)
        {
            Panel histPanel = new Panel();
            histPanel.Controls.Add(CreateTitlePanel(UserControlLabelConstants.Comments));

            Panel histContent = new Panel() { CssClass = "wbcContent1" };
            List<string> allCorrectiveActions;
            Panel resultPanel;
            foreach (TestRecordDO record in relatedRecords)
            {
                allCorrectiveActions = new List<string>();
                resultPanel = _CreateHistoryCommentPanel(allCorrectiveActions, "sec1 floatLeft borderRight");
                resultPanel.ID = "HistoryRecordID" + record.ID.ToString();

                histContent.Controls.Add(resultPanel);
            }
            histPanel.Controls.Add(histContent);

            return histPanel;
        }
    }
}
