/*
 * Builds the right-hand body for one test record. It adds an optional view-by toggle, a section of
 * test item tables, a legend and an empty comment placeholder, in that order. The constructor
 * loads the record's detail object through PatientTestRecordMgr. The item section uses that object
 * to choose between grouped items for three listed device models and a fixed three-column split of
 * the record's items. Helpers that build item tables and history comment panels are protected, so
 * derived types can call them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    #region  Contains TestResultContentPanel, TestRecordPanelHelper
    public class TestResultContentPanel
    {
        /// <summary>
        /// Build reads _Record directly, so it needs the record constructor or a derived type that
        /// sets these fields.
        /// </summary>
        protected TestRecordDO _Record;
        protected TestRecordDDO _TestRecordDDO;


        public TestResultContentPanel()
        {

        }

        public TestResultContentPanel(TestRecordDO record)
        {
            _Record = record;
            var mgr = new PatientTestRecordMgr();
            // Only the first detail row is kept. If the manager returns none, _TestRecordDDO is
            // null and the item section falls back to the three-column split.
            _TestRecordDDO = mgr.LoadTestRecordDetail((int)record.ID).FirstOrDefault();
        }

        public virtual Panel Build()
        {
            Panel electrolytePanel = new Panel();
            electrolytePanel.CssClass = TestResultCss.contentRightBody;

            //Add a Panel for the ViewBy Item
            string deviceModel = "IVIS-Hem";
            if(_Record.Device != null&& _Record.Device.DeviceModel != null)
            {
                deviceModel = _Record.Device.DeviceModel.Name;
            }
            // Only this one model name shows the view-by panel; any other model skips it.
            if(deviceModel == "IVIS-Hem")
            {
                Panel viewByContainer = new Panel();
                viewByContainer.CssClass = "viewByContainer";
                viewByContainer.Controls.Add(CreateViewByPanel());
                electrolytePanel.Controls.Add(viewByContainer);
            }

            electrolytePanel.Controls.Add(CreateTestItemPanel(_Record));//each test item section
            electrolytePanel.Controls.Add(_CreateLegendPanel(_Record));
            electrolytePanel.Controls.Add(CreateCommentPanel(_Record));

            return electrolytePanel;
        }

        /// <summary>
        /// Legend text comes from a new ResultBaseDS on each call and is shown in a red label.
        /// </summary>
        protected Panel _CreateLegendPanel(TestRecordDO rec, int selectedID = 0)
        {
            Panel panel = new Panel();

            panel.CssClass = "floatLeft sec1";

            Label label = new Label { CssClass = "red" };
            var resultDs = new ResultBaseDS();
            label.Text = resultDs.GetLegend(rec);
            panel.Controls.Add(label);

            return panel;
        }

        private Panel CreateCommentPanel(TestRecordDO record)
        {
            Panel commentPanel = new Panel();
            commentPanel.CssClass = "bodyCannedComments";
            return commentPanel;
        }

        private Panel CreateTestItemPanel(TestRecordDO testRecord)
        {
            Panel resultPanel = new Panel();
            resultPanel.CssClass = TestResultCss.bodyItemsPos;

            // A single-space title keeps the title bar in place with no visible text.
            string crtitle = " ";
            resultPanel.Controls.Add(CreateTitlePanel(crtitle));

            //this is 3 sublist for WBC differential
            InvalidPatientDS insDS = new InvalidPatientDS();
            var testItemSubLists = new List<List<TestItemDTO>>();
            // The grouped layout applies only when detail data loaded and its model name matches
            // one of the three listed values. Each group becomes one column.
            if(_TestRecordDDO != null && (_TestRecordDDO.DeviceModelName == "i-STAT300" || _TestRecordDDO.DeviceModelName == "i-STAT500" || _TestRecordDDO.DeviceModelName == "piccolo xpress"))
            {
                var groupItemList = insDS.GetGroupedTestItems(_TestRecordDDO);
                foreach (var group in groupItemList)
                {
                    testItemSubLists.Add(group.TestItems);
                }
            }
            else
            {
                #region Remove blank first class and add each row
                var firstColumnItems = new List<TestItemDTO>();
                var secondColumnItems = new List<TestItemDTO>();
                var thirdColumnItems = new List<TestItemDTO>();

                List<TestItemDTO> resultItemList = insDS.GetTestItems(_Record);

                // Items 0 to 5 go to the first column, 6 to 11 to the second and the rest to the
                // third; 14 items give 6, 6 and 2. With fewer items the later columns stay empty,
                // but all three are still added.
                for (int i = 0; i < resultItemList.Count; ++i)
                {
                    if (i < 6)
                    {
                        firstColumnItems.Add(resultItemList[i]);
                    }
                    else if (i >= 6 && i < 12)
                    {
                        secondColumnItems.Add(resultItemList[i]);
                    }
                    else
                    {
                        thirdColumnItems.Add(resultItemList[i]);
                    }
                }

                testItemSubLists.Add(firstColumnItems);
                testItemSubLists.Add(secondColumnItems);
                testItemSubLists.Add(thirdColumnItems);
                #endregion
            }

            Panel contenPanel = new Panel();
            contenPanel.ID = "TestItemsPanel";
            contenPanel.CssClass = "wbcContent1";

            // Each sublist becomes one floated column with a right border. An empty sublist still
            // gets a column with an empty table.
            foreach (var items in testItemSubLists)
            {
                Panel panel = new Panel();
                panel.CssClass = "sec1 " + TestResultCss.floatLeft_borderRight;
                panel.Controls.Add(_BuildTestItemSection(items));

                contenPanel.Controls.Add(panel);
            }

            resultPanel.Controls.Add(contenPanel);

            return resultPanel;

        }
        
        /// <summary>
        /// Builds one row per item: name, flag, value, unit, low limit, range image and high limit.
        /// Cell text is assigned without encoding, so FlagHtml and the other fields render as
        /// markup.
        /// </summary>
        protected Table _BuildTestItemSection(List<TestItemDTO> items)
        {
            var testItemTable = new Table();//reset test item table
            testItemTable.CellPadding = 0;
            testItemTable.CssClass = "cbctable";

            foreach (var testItem in items)
            {
                string rowCss = "";
                // Red styling is set on the row and repeated on the name and value cells.
                if (testItem.ShowRedline)
                {
                    rowCss = "red";
                }

                var currentRow = new TableRow() {CssClass = rowCss};
                var flagCell = new TableCell() { Text = testItem.FlagHtml };
                var nameCell = new TableCell() { Text = testItem.AnalyteNickName, CssClass = rowCss };
                var resultCell = new TableCell() { Text = testItem.Value, CssClass = rowCss };
                var unitCell = new TableCell() { Text = testItem.Unit };
                var rangeLowLimitCell = new TableCell() { Text = testItem.RangeLowLimit };
                var rangeHighLimitCell = new TableCell() { Text = testItem.RangeHighLimit };

                //Create range image cell
                var rangeImageCell = new TableCell();
                // A blank or whitespace image name leaves the range cell empty instead of calling
                // SharedImages.
                if (!string.IsNullOrWhiteSpace(testItem.RangeImage))
                {
                    rangeImageCell.Text = SharedImages.GetImageSrc(testItem.RangeImage);
                }

                // The order of these Add calls sets the column order, which differs from creation
                // order: the name cell comes before the flag cell.
                currentRow.Cells.Add(nameCell);
                currentRow.Cells.Add(flagCell);
                currentRow.Cells.Add(resultCell);

                currentRow.Cells.Add(unitCell);

                currentRow.Cells.Add(rangeLowLimitCell);
                currentRow.Cells.Add(rangeImageCell);
                currentRow.Cells.Add(rangeHighLimitCell);

                testItemTable.Rows.Add(currentRow);
            }
            return testItemTable;
        }

        /// <summary>
        /// Each comment is HTML-encoded and wrapped in a paragraph. An empty list adds one blank
        /// paragraph, so the panel always has at least one child.
        /// </summary>
        protected Panel _CreateHistoryCommentPanel(List<string> comments, string className)
        {
            Panel panel = new Panel();
            panel.CssClass = className;

            foreach (var comment in comments)
            {
                var literal = new Literal();
                literal.Text = "<p>" + HttpUtility.HtmlEncode(comment) + "</p>";
                panel.Controls.Add(literal);
            }

            if (comments.Count == 0)
            {
                var literal = new Literal();
                literal.Text = "<p> </p>";
                panel.Controls.Add(literal);
            }
            return panel;
        }

        /// <summary>
        /// Empty panel with the canned-comments position class, unlike the private overload, which
        /// uses bodyCannedComments.
        /// </summary>
        protected Panel CreateCommentPanel()
        {
            var commentSection = new Panel();
            commentSection.CssClass = TestResultCss.bodyCannedCommentsPos;
            return commentSection;
        }

        public Panel CreateTitlePanel(string titleName)
        {
            Panel panel = new Panel()
            {
                CssClass = "bodySectionBG",
                Controls = { new Label { Text = titleName } }
            };
            return panel;
        }

        /// <summary>
        /// Two anchors with IDs from ControlIDs hold swap images, with the hash icon in its on
        /// state and the percent icon in its off state.
        /// </summary>
        public Panel CreateViewByPanel()
        {
            var panelviewBy = new Panel();
            panelviewBy.CssClass = "viewby";
            //Add Label for Text view by:
            Label label1 = new Label();
            label1.CssClass = "txt";
            label1.Text = UserControlLabelConstants.Viewby;
            panelviewBy.Controls.Add(label1);
            //put an icon for #
            HtmlAnchor anchornumber = new HtmlAnchor();
            anchornumber.ID = ControlIDs.NumberID;
            Label label2 = new Label();
            var hashOnImageSrc = "images/dmicons/hash-on.png";
            label2.Text= "<img class=\"imgswap\" src=\"" + hashOnImageSrc + "\">";
            anchornumber.Controls.Add(label2);
            panelviewBy.Controls.Add(anchornumber);

            //Add Label for Text "or"
            Label orLabel = new Label();
            orLabel.CssClass = "txt";
            orLabel.Text = " or ";
            panelviewBy.Controls.Add(orLabel);

            //put an icon for %
            HtmlAnchor anchorpersent = new HtmlAnchor();
            anchorpersent.ID = ControlIDs.PercentID;
            Label label3 = new Label();
            var offId = "images/dmicons/percent-off.png";
            label3.Text = "<img class=\"imgswap\" src=\"" + offId + "\">";
            anchorpersent.Controls.Add(label3);
            panelviewBy.Controls.Add(anchorpersent);
            return panelviewBy;
        }
    }

    #endregion
}
