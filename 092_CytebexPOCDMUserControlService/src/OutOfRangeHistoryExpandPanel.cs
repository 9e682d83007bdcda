/*
 * Builds the expanded history view for an out-of-range result. An IVIS-Hem device, which is also
 * assumed when device data is missing, gets a view-by switch. Below it come a blank title, a row
 * of measure-time headers, and one test-item column per related record. A comments column per
 * related record follows, and then the shared comment panel. Related records come from a new
 * OutOfRangeTestDS created on each Build call. The item and comment columns carry IDs that embed
 * the record ID, with the prefixes "resultsRecordID" and "HistoryRecordID".
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserControlService
{
    public class OutOfRangeHistoryExpandPanel : TestResultContentPanel
    {
        public OutOfRangeHistoryExpandPanel(POC.Framework.TestRecordDO record) : base(record) { }

        public override Panel Build()
        {
            Panel panelContainer = new Panel();
            panelContainer.CssClass = TestResultCss.contentRightBody;

            // Defaults to "IVIS-Hem" when Device or DeviceModel is null, so records without device
            // data still get the view-by panel.
            string deviceModelName = "IVIS-Hem";
            if (_Record.Device != null && _Record.Device.DeviceModel != null)
            {
                deviceModelName = _Record.Device.DeviceModel.Name;
            }
             // The container is always added, and stays empty for other device models.
             Panel rpclear = new Panel();
             rpclear.CssClass = "historyViewContainer";
            if (deviceModelName == "IVIS-Hem")
            {
               
                rpclear.Controls.Add(this.CreateViewByPanel());
            }

            panelContainer.Controls.Add(rpclear);

            
            string titleText = " ";
           

            panelContainer.Controls.Add(this.CreateTitlePanel(titleText));

            OutOfRangeTestDS failedQCDS = new OutOfRangeTestDS(false);
            
            // The related records set how many columns both the item and comment sections have, in
            // the same order.
            List<POC.Framework.TestRecordDO> relatedRecord = failedQCDS.GetRelatedRecords(_Record);
            
            panelContainer.Controls.Add(this.CreateTestItemPanel(failedQCDS, relatedRecord));
            
            Panel bodyHistoryPanel = new Panel();
            bodyHistoryPanel.CssClass = TestResultCss.bodyHisPos;
           
            bodyHistoryPanel.Controls.Add(this.CreateHistoryPanel(failedQCDS, relatedRecord));
          
            bodyHistoryPanel.Controls.Add(this.CreateCommentPanel());

         

            panelContainer.Controls.Add(bodyHistoryPanel);
            return panelContainer;

        }

        /// <summary>
        /// Builds two stacked rows: time labels in topPanel and item columns in panelResults1. Both
        /// are filled in the same loop, so the header at position n belongs to the column at
        /// position n.
        /// </summary>
        private Panel CreateTestItemPanel(OutOfRangeTestDS dataSource, List<POC.Framework.TestRecordDO> relatedRecords)
        {
            Panel bodyItemsPanel = new Panel();
            bodyItemsPanel.CssClass = "bodyItemsPos";

            Panel topPanel = new Panel();

            topPanel.CssClass = "fqcgridBG";
            Panel panelResults1 = new Panel();
            panelResults1.CssClass = "wbcContent1";

            List<List<TestItemDTO>> outList = new List<List<TestItemDTO>>();

            foreach (TestRecordDO tr in relatedRecords)
            {
                // The measure time is turned into a string, parsed back with DateTimeOffset.Parse,
                // and only its DateTime part, without the offset, is formatted for display.
                Label measureEndTime = new Label 
                { Text = POC.DM.Utilities.DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(tr.MeasureEndTime.ToString()).DateTime), CssClass = "sec1Title" };

                if (!String.IsNullOrEmpty(tr.TransferStatus)) 
                {
                    // The transfer status is appended in parentheses after three non-breaking
                    // spaces. Label text is not HTML-encoded, so the entities render as spaces.
                    measureEndTime.Text = measureEndTime.Text + "&nbsp;&nbsp;&nbsp;(" + POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(tr.TransferStatus) + ")";

                }

                Panel subcontainer = new Panel();
                // Column IDs combine a prefix with the record ID, so each related record must have
                // a distinct ID to give unique control IDs.
                subcontainer.ID = "resultsRecordID" + tr.ID.ToString();
                subcontainer.CssClass = "sec1 floatLeft borderRight";

                if (_TestRecordDDO != null)
                {
                    List<TestItemDTO> groupedTestItems = dataSource.GetTestItems(_TestRecordDDO);

                    subcontainer.Controls.Add(_BuildTestItemSection(groupedTestItems));

                }
                else
                {
                    List<TestItemDTO> tif = dataSource.GetTestItems(tr);

                    subcontainer.Controls.Add(_BuildTestItemSection(tif));
                }


                topPanel.Controls.Add(measureEndTime);
                panelResults1.Controls.Add(subcontainer);
            }


            bodyItemsPanel.Controls.Add(topPanel);
            bodyItemsPanel.Controls.Add(panelResults1);
            return bodyItemsPanel;
        }

        /// <summary>
        /// Adds one comment column per related record, in the same order as the item columns.
        /// </summary>
        private Panel CreateHistoryPanel(OutOfRangeTestDS failedQCDS, List<POC.Framework.TestRecordDO> relatedRecords) 
        {
            Panel commentsPanel = new Panel();
            commentsPanel.CssClass = TestResultCss.bodyHisPos;
            

            commentsPanel.Controls.Add(this.CreateTitlePanel(UserControlLabelConstants.Comments));

            Panel subcontainer = new Panel { CssClass = "wbcContent1" };
            //HistoryRecordIDxxxxxx
            foreach (TestRecordDO tr in relatedRecords)
            {
                List<string> comments = failedQCDS.GetComments(tr);
                Panel historycomments = _CreateHistoryCommentPanel(comments, "sec1 floatLeft borderRight");
                historycomments.ID = "HistoryRecordID" + tr.ID.ToString();
                subcontainer.Controls.Add(historycomments);
            }

            commentsPanel.Controls.Add(subcontainer);
            return commentsPanel;
        }

        /// <summary>
        /// Overload driven by the history count of a single record. With a count of 0 it returns an
        /// empty panel with class "clear". Otherwise it adds a title bar with an anchor holding a
        /// history icon and the count.
        /// </summary>
        private Panel CreateHistoryPanel(TestRecordDO testRecord)
        {
            ResultBaseDS resultBaseDS = new ResultBaseDS();
            
            Panel historyPanel = new Panel();
            historyPanel.CssClass = "clear";

            int count = resultBaseDS.HisortyCount(testRecord);

            if (count > 0)
            {
                Panel titlePanel = this.CreateTitlePanel(" ");
                Panel subTitlePanel = new Panel();
                subTitlePanel.CssClass = "floatRight";
                HtmlAnchor anchorCollapse = new HtmlAnchor();
                // Static ClientIDMode renders the ID as exactly "historyCollapse", ignoring
                // naming-container prefixes.
                anchorCollapse.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                anchorCollapse.ID = "historyCollapse";
                Label lnkCollapse = new Label();
                string imageName = "images/dmicons/historytime.png";
                lnkCollapse.Text = "<img class=\"imgswap\" title=\"Back to Alert View\" src=\"" + imageName + "\">";
                 anchorCollapse.Controls.Add(lnkCollapse);

                 Label lnkHistoryCount = new Label();
                 
                 lnkHistoryCount.Text = count.ToString();
                 anchorCollapse.Controls.Add(lnkHistoryCount);
                 
                 subTitlePanel.Controls.Add(anchorCollapse);
                titlePanel.Controls.Add(subTitlePanel);

                historyPanel.Controls.Add(titlePanel);
            }

            
            return historyPanel;
        }
                 
    }
}
