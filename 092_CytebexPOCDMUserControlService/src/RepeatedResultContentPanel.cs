/*
 * Renders the right panel for a repeated-test alert. Every related repeat record is shown side by
 * side, each with a radio button labelled with its measure time, its test items, a legend and a
 * comments column. One record is marked as selected with a checked radio and the "colorGrey"
 * class. CreateTestItemPanel may replace the selection given to the constructor, and
 * CreateHistoryPanel highlights from the same field, so the item panel must be built first. Build
 * creates a new RepeatedTestDS and reloads all alerts on every call.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserControlService
{
    public  class RepeatedResultContentPanel:TestResultContentPanel
    {
        /// <summary>
        /// Held per instance, so each panel keeps its own selection.
        /// </summary>
        private int _SelectedRecordID;

        public RepeatedResultContentPanel(TestRecordDO record, int selectedID) : base(record) 
        {
            _SelectedRecordID = selectedID;
        }

        public override Panel Build()
        {
            //root panel
            Panel panelContainer = new Panel { CssClass = TestResultCss.contentRightBody };

            
            string deviceModelName = "IVIS-Hem";
            if (_Record.Device != null && _Record.Device.DeviceModel != null)
            {
                deviceModelName = _Record.Device.DeviceModel.Name;
            }
             // Unlike the out-of-range panels, the "viewByContainer" wrapper is created and added
             // only for IVIS-Hem devices, which is also the default when device data is missing.
             Panel rpclear;
            if (deviceModelName == "IVIS-Hem")
            {
                rpclear = new Panel();
                rpclear.CssClass = "viewByContainer";
                rpclear.Controls.Add(this.CreateViewByPanel());
                panelContainer.Controls.Add(rpclear);
            }

             
            string titleText=" ";

            panelContainer.Controls.Add(this.CreateTitlePanel(titleText));

            // A separate data source is created and fully loaded on every Build, apart from the
            // one held by MainPanel.
            RepeatedTestDS repeatedTestDS = new RepeatedTestDS(false);
            repeatedTestDS.LoadAllAert();
            
            // The related records set the columns in the item, legend and comment sections, all in
            // the same order.
            List<TestRecordDO> relatedRecords = repeatedTestDS.GetRelatedRecords(_Record);

            panelContainer.Controls.Add(this.CreateTestItemPanel(repeatedTestDS, relatedRecords));

            Panel bodyHistoryPanel = new Panel();
            bodyHistoryPanel.CssClass = TestResultCss.bodyHisPos;


            bodyHistoryPanel.Controls.Add(this.CreateHistoryPanel(repeatedTestDS,relatedRecords));

            bodyHistoryPanel.Controls.Add(CreateCommentPanel());



            panelContainer.Controls.Add(bodyHistoryPanel);
            return panelContainer;

        }

        #region "private methods"

        /// <summary>
        /// Decides the selected record and whether the radios are editable, then emits one radio,
        /// item column and legend per related record.
        /// </summary>
        private Panel CreateTestItemPanel(RepeatedTestDS repeatedTestDS, List<TestRecordDO> relatedRecords)
        {
            Panel bodyItemsPanel = new Panel { CssClass = "bodyItemsPos" };
            
            Panel fqcgridBG = new Panel { CssClass = "fqcgridBG" };
            Panel wbcContent1 = new Panel {CssClass="wbcContent1"};

            Panel legendPanel = new Panel();

            List<List<TestItemDTO>> outList = new List<List<TestItemDTO>>();


            Boolean editable = true;
            //check one test has been re-released
            if (relatedRecords != null && relatedRecords.Count > 0)
            {
                // When any related record reports IsLISSent, the radios are disabled and the last
                // such record in list order is selected. If records A, B and C have B and C sent,
                // C is selected.
                if (repeatedTestDS.IsLISSent(relatedRecords))
                {
                    editable = false;
                    foreach (TestRecordDO tr in relatedRecords)
                    {
                        if (repeatedTestDS.IsLISSent(tr))
                        {
                            _SelectedRecordID = (int)tr.ID;
                        }
                    }
                }
                else
                {
                    //config file AutoReleaseDefaultRecord
                    SystemConfigMgr mgr = new SystemConfigMgr();
                    // A config value above 1 selects the newest related record, the last in the
                    // list. A value of 1, 0 or below selects the first. With an empty or null
                    // list, the constructor's selection is kept.
                    Boolean autoReleaseDefaultRecord = (mgr.GetSysConfigIntValue("AutoReleaseDefaultRecord") > 1);
                    if(autoReleaseDefaultRecord)
                    {
                        _SelectedRecordID = (int)(relatedRecords[relatedRecords.Count - 1]).ID;
                    }
                    else
                    {
                        _SelectedRecordID = (int)(relatedRecords[0]).ID;
                    }
                }
            }

            foreach (TestRecordDO tr in relatedRecords)
            {
                // The shared GroupName lets the browser keep only one radio checked at a time.
                RadioButton rbTest = new RadioButton();
                rbTest.Enabled = editable;
                rbTest.GroupName = "testSelection";

                rbTest.CssClass = "sec1Title";
                rbTest.Text = POC.DM.Utilities.DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(tr.MeasureEndTime.ToString()).DateTime);

                if (!String.IsNullOrEmpty(tr.TransferStatus))
                {
                    rbTest.Text = rbTest.Text + "&nbsp;&nbsp;&nbsp;(" + POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(tr.TransferStatus) + ")";
                }


                rbTest.TextAlign = TextAlign.Left;
                // The radio's ID is the bare record ID, while its item column uses the
                // "resultsRecordID" prefix with the same ID.
                rbTest.ID = tr.ID.ToString();



                Panel subcontainer = new Panel();
                subcontainer.ID = "resultsRecordID" + tr.ID.ToString();
                subcontainer.CssClass = "repeatresultdiv toggleClass";


                List<TestItemDTO> groupedTestItems = repeatedTestDS.GetTestItems(tr);
                subcontainer.Controls.Add(this._BuildTestItemSection(groupedTestItems));

                // The checked radio and the grey column mark the record chosen above.
                if (tr.ID == _SelectedRecordID)
                {
                    rbTest.Checked = true;
                    
                    subcontainer.CssClass += " colorGrey";
                }

                fqcgridBG.Controls.Add(rbTest);
                wbcContent1.Controls.Add(subcontainer);

                // Each record adds its own legend to one shared legend panel, in record order.
                legendPanel.Controls.Add (_CreateLegendPanel(tr, 0));
            }

            bodyItemsPanel.Controls.Add(fqcgridBG);
            bodyItemsPanel.Controls.Add(wbcContent1);
            bodyItemsPanel.Controls.Add(legendPanel);
            return bodyItemsPanel;
        }

        /// <summary>
        /// One comment column per related record. The selected record's column gets "colorGrey",
        /// matching its item column.
        /// </summary>
        private Panel CreateHistoryPanel(RepeatedTestDS repeatedTestDS, List<TestRecordDO> relatedRecords)
        {
            Panel commentsPanel = new Panel();

        
            commentsPanel.Controls.Add(this.CreateTitlePanel(UserControlLabelConstants.Comments));

            Panel subcontainer = new Panel { CssClass = "wbcContent1" };
            //HistoryRecordIDxxxxxx
            foreach (TestRecordDO tr in relatedRecords)
            {
                List<string> comments = repeatedTestDS.GetComments(tr);
                Panel historycomments = null;
                // Relies on _SelectedRecordID as CreateTestItemPanel left it, because Build calls
                // that method first.
                if (tr.ID == _SelectedRecordID)
                {
                    historycomments = _CreateHistoryCommentPanel(comments, "sec1 floatLeft borderLeft toggleClass colorGrey");
                }
                else
                {
                    historycomments = _CreateHistoryCommentPanel(comments, "sec1 floatLeft borderLeft toggleClass");
                }
                historycomments.ID = "HistoryRecordID" + tr.ID.ToString();
                subcontainer.Controls.Add(historycomments);
            }

            commentsPanel.Controls.Add(subcontainer);
            return commentsPanel;
        }

       
        #endregion
    }
}
