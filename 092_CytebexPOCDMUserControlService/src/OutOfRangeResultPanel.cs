/*
 * Renders the compact right panel for an out-of-range alert. An IVIS-Hem device, which is also
 * assumed when device data is missing, gets a view-by switch. Then come the test items in columns,
 * a legend for the record and the shared comment panel. _CreateTestItemPanel groups items by
 * device for the i-STAT300, i-STAT500 and piccolo xpress models. Every other model is split into
 * three columns by position.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserControlService
{
    public class OutOfRangeResultPanel:TestResultContentPanel
    {
        public OutOfRangeResultPanel(POC.Framework.TestRecordDO record) : base(record) { }

        public override Panel Build()
        {
            //root panel
            Panel panelContainer = new Panel 
            { CssClass = TestResultCss.contentRightBody };

            // Always added, even when it stays empty for non-IVIS-Hem devices.
            Panel rpclear = new Panel();
            rpclear.CssClass = "historyViewContainer";

            string deviceModelName = "IVIS-Hem";
            // Missing Device or DeviceModel leaves the "IVIS-Hem" default, which still shows the
            // view-by panel.
            if (_Record.Device != null && _Record.Device.DeviceModel != null)
            {
                deviceModelName = _Record.Device.DeviceModel.Name;
            }
            if (deviceModelName == "IVIS-Hem")
            {
                rpclear.Controls.Add(this.CreateViewByPanel());
            }
            // The rest of the body is added in a fixed order: test items, then the legend with 0
            // as its second argument, then comments.
            panelContainer.Controls.Add(rpclear);


            //add test item panel
            panelContainer.Controls.Add(_CreateTestItemPanel(_Record));
                                      
            //add legend panel
            panelContainer.Controls.Add(_CreateLegendPanel(_Record, 0));

            //add comments panel
            panelContainer.Controls.Add(this.CreateCommentPanel());

            return panelContainer;
        }

        /// <summary>
        /// Returns a blank-titled section with one floating, bordered column per item group.
        /// </summary>
        private Panel _CreateTestItemPanel(POC.Framework.TestRecordDO testRecord)
        {
            Panel panelResults = new Panel 
            { CssClass = "bodyItemsPos" };

            string titleText = " ";
            
            panelResults.Controls.Add(this.CreateTitlePanel(titleText));

            //get three group test items
            InvalidPatientDS dataSource = new InvalidPatientDS();

            // Each inner list becomes one displayed column.
            List<List<TestItemDTO>> testItemParts = new List<List<TestItemDTO>>();

            // Device grouping depends on _TestRecordDDO and its exact, case-sensitive model name.
            // The fallback reads items from _Record instead.
            if (_TestRecordDDO != null && (_TestRecordDDO.DeviceModelName == "i-STAT300" || _TestRecordDDO.DeviceModelName == "i-STAT500" || _TestRecordDDO.DeviceModelName == "piccolo xpress"))
            {
                List<GroupedTestItemsDTO> groupedTestItems = dataSource.GetGroupedTestItems(_TestRecordDDO);
                foreach (GroupedTestItemsDTO item in groupedTestItems)
                {
                    testItemParts.Add(item.TestItems);

                }
            }
            else
            {
                List<TestItemDTO> wholeTestItem = dataSource.GetTestItems(_Record);


                List<TestItemDTO> firstColumnItems = new List<TestItemDTO>();
                List<TestItemDTO> secondColumnItems = new List<TestItemDTO>();
                List<TestItemDTO> thirdColumnItems = new List<TestItemDTO>();


                // Splits by position: items 0–5 go to column one, 6–11 to column two, and
                // everything from 12 on to column three. For example, 14 items split 6/6/2, 20
                // items split 6/6/8, and 4 items split 4/0/0.
                for (int i = 0; i < wholeTestItem.Count; i++)
                {
                    if (i < 6)
                    {
                        firstColumnItems.Add(wholeTestItem[i]);
                    }
                    else if (i >= 6 && i < 12)
                    {
                        secondColumnItems.Add(wholeTestItem[i]);
                    }
                    else
                    {
                        thirdColumnItems.Add(wholeTestItem[i]);
                    }
                }


                // All three lists are always added, so short records still render three sections,
                // some of them empty.
                testItemParts.Add(firstColumnItems);
                testItemParts.Add(secondColumnItems);
                testItemParts.Add(thirdColumnItems);
            }


            //add test item panel
            Panel panelResults1 = new Panel { CssClass = "wbcContent1" };
            // Each group gets its own "sec1" section that floats left with a right border.
            foreach (List<TestItemDTO> item in testItemParts)
            {
                Panel panelResults2 = new Panel { CssClass = "sec1 "+TestResultCss.floatLeft_borderRight};
                panelResults2.Controls.Add(_BuildTestItemSection(item));

                panelResults1.Controls.Add(panelResults2);
            }

            panelResults.Controls.Add(panelResults1);

            return panelResults;
        }
    }
}
