/*
 * Builds the alert review screen for one alert type. Initialize parses the location, date range,
 * alert type and login, picks a ResultBaseDS subtype for the alert type, and loads its alert
 * headers. BuildUI, or BuildFirstOne at position 0, then picks one alert by position and fetches
 * its test record. It builds a left DetailPanels view and a right content panel chosen by alert
 * type, which callers read through GetLeftPanel and GetRightPanel. CreateTopPanel renders the
 * header with the title, icon and alert count. One instance is kept per session in
 * SessionPanelStore, and Initialize must run before BuildUI, CreateTopPanel or SetExcludeSign
 * because they dereference ResultDS.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.SystemConfigManagement;

//for common display
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserControlService
{
    public class MainPanel:IMainPanel
    {
        /// <summary>
        /// Being static, this flag is one value for the whole process and is shared by every
        /// session's instance. BuildFirstOne clears it, SetExpandHistory sets it, and BuildUI reads
        /// it only for OutOfRange alerts.
        /// </summary>
        private static Boolean _expandHistory = false;  //for out of range history panel expand

        #region "Properties"
        
        /// <summary>
        /// Set by Initialize: empty input gives 1, and a non-numeric string gives 0 because
        /// int.TryParse writes 0 to its out argument when it fails.
        /// </summary>
        public int LocationID { get; set; }
        /// <summary>
        /// Set only when Initialize gets a non-empty string, so an empty string keeps the earlier
        /// value, or DateTime.MinValue on a fresh instance.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Drives every branch in this class through exact, case-sensitive matches on
        /// "INVALID_PATIENTID", "OutOfRange", "REPEATED_TEST" and "QCFAILED".
        /// </summary>
        public string AlertType { get; set; }
    
        public string LoginName { get; set; }
        /// <summary>
        /// Per-session instance: GetInstance() creates it once for the session, and
        /// GetInstance(alertType) replaces it on every call.
        /// </summary>
        private static MainPanel _MainPanel
        {
            get { return SessionPanelStore.Get<MainPanel>(MainPanelSessionKey); }
            set { SessionPanelStore.Set(MainPanelSessionKey, value); }
        }

        /// <summary>
        /// Key under which the session instance is stored and read back, so both accessors of
        /// _MainPanel must use the same value.
        /// </summary>
        private const string MainPanelSessionKey = "UserControlService.MainPanel";

        /// <summary>
        /// Only BuildUI assigns this field and _RightPanel, so they stay null, or keep the last
        /// built panels, when BuildUI finds no alerts or no test record.
        /// </summary>
        private Panel _LeftPanel;

        protected Panel _RightPanel;

        private int _AlertCount;
        /// <summary>
        /// Lazily creates the session instance, so later calls get the same object with its
        /// ResultDS, AlertType and built panels still in place.
        /// </summary>
        public static MainPanel GetInstance()
        {
            MainPanel panel = _MainPanel;
            if (panel == null)
            {
                panel = new MainPanel();
                _MainPanel = panel;
            }
            return panel;
        }


        /// <summary>
        /// Base implementation returns null and subclasses override it.
        /// </summary>
        public virtual Panel Process(POC.DM.Framework.RequestDO request) { return null; }

        /// <summary>
        /// Always replaces the session instance, which drops the earlier ResultDS, so Initialize
        /// has to run again before building any UI.
        /// </summary>
        public static MainPanel GetInstance(string alertType)
        {
            MainPanel panel = new MainPanel(alertType);
            _MainPanel = panel;

           

            return panel;
           
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Protected, so outside code obtains instances only through GetInstance or by subclassing.
        /// </summary>
        protected MainPanel()
        { 
        
        }

        protected MainPanel(string alertType)
        {
            this.AlertType = alertType;

        }

        public virtual Panel CreateContentPanel(object recordSet)
        {
            return null;
        }

        /// <summary>
        /// Resets per-view state before building. It clears the static history flag so OutOfRange
        /// shows its compact panel, and clears the QC level so QCResultContentPanel gets null.
        /// </summary>
        public void BuildFirstOne(string alertType, int? ID = null, int? index = null)
        {
            _expandHistory = false;

            this.AlertType = alertType;

            //reset qc level
            this.SetQCLevelID(null);

            // A null index means the first alert header, so position 0.
            if (index == null)
                index = 0;

            // A null selectedRecID lets a repeated-test panel default to the alert's own record.
            this.BuildUI(index.Value,null);
        }

        

        public virtual Panel GetLeftPanel()
        {
            return this._LeftPanel;
        }

        public virtual Panel GetRightPanel()
        {
            return this._RightPanel;
        }
        #endregion

        #region "UI methods"


        



        public ResultBaseDS ResultDS
        {
            get; set;
        }
        /// <summary>
        /// common top panel
        /// </summary>
        /// <returns></returns>
        public Panel CreateTopPanel()
        {
            Panel topPanel = new Panel();
            topPanel.CssClass = TestResultCss.contentHeaderBGCss;

            Panel divImg = new Panel();
            divImg.CssClass = "OFR";
            topPanel.Controls.Add(divImg);

            Panel divText = new Panel();
            divText.CssClass = "pagetitle";
            topPanel.Controls.Add(divText);


            Panel pp1 = new Panel();
            pp1.CssClass = "floatLeft";

            H1Label label1text = new H1Label();
            Label label1Image = new Label();

            // Picks the title and icon by alert type. Any other value gets the "not supported"
            // text and leaves label1Image empty, so no icon is rendered.
            if (AlertType == "INVALID_PATIENTID")
            {
                label1text.Text = UserControlLabelConstants.InvalidPatientID+ UserControlLabelConstants.UIColumnSeparator;
                label1Image.Text = SharedImages.GetImageSrc(SharedImages.invalidPatient );
            }
            else if (AlertType == "OutOfRange")
            {
                label1text.Text = UserControlLabelConstants.OutOfRangeTest + UserControlLabelConstants.UIColumnSeparator;
                label1Image.Text = SharedImages.GetImageSrc(SharedImages.OFRImage);
            }
            else if (AlertType == "REPEATED_TEST")
            {
                label1text.Text = UserControlLabelConstants.RepeatedTest + UserControlLabelConstants.UIColumnSeparator;
                label1Image.Text = SharedImages.GetImageSrc(SharedImages.repeatTest);
            }
            else if (AlertType == "QCFAILED")
            {
                label1text.Text = UserControlLabelConstants.FailedQC + UserControlLabelConstants.UIColumnSeparator;
                label1Image.Text = SharedImages.GetImageSrc (SharedImages.failedQC);
            }                      
            else
            {
                label1text.Text = UserControlLabelConstants.Notsupported_semicolon;                
            }
                      

            pp1.Controls.Add(label1text);
       

            // Copies the count from ResultDS on each call, so the AlertCount property only
            // reflects the data source as of the last CreateTopPanel call.
            AlertCount = this.ResultDS.AlertCount;

            Label lbCount = new Label();
            // The count label gets a fixed ID from ControlIDs so the element can be located by
            // that ID once rendered.
            lbCount.ID = ControlIDs.AlertCountID;
            lbCount.CssClass = "alertCount";
            lbCount.Text = this.AlertCount.ToString();

            pp1.Controls.Add(lbCount);
           

            divText.Controls.Add(pp1);

            //image in top panel
            divText.Controls.Add(label1Image);

            //switch list/detail view panel

            Panel divSwitch = new Panel();
            divSwitch.CssClass = "listView";

            HtmlAnchor lnkListView = new HtmlAnchor();
            lnkListView.ID = ControlIDs.ListViewID;

            Label lbListView = new Label();
            lbListView.Text = SharedImages.GetImageSrc (SharedImages.listViewImage);
            lbListView.ToolTip = UserControlLabelConstants.ListView;

            lnkListView.Controls.Add(lbListView);
            divSwitch.Controls.Add(lnkListView);
            divText.Controls.Add(divSwitch);

            return topPanel;
        }


        #endregion

        /// <summary>
        /// QC level passed to QCResultContentPanel, set through SetQCLevelID and reset to null by
        /// BuildFirstOne.
        /// </summary>
        private Nullable<int> _QCLevelID = null;

        public int AlertCount
        {
            get
            {
                return _AlertCount;
            }
            set
            {
                _AlertCount = value;
            }
        }

        public void SetExpandHistory(Boolean expand)
        {
            _expandHistory = expand;
        }

        public void SetExcludeSign(string excludeSign)
        {
            this.ResultDS.SetExcludeSign(excludeSign);
        }

        public void SetQCLevelID(Nullable<int> qcLevel)
        {
            _QCLevelID = qcLevel;
        }
        /// <summary>
        /// Does nothing when ResultDS has no alerts. Otherwise it resolves an alert-header key from
        /// the position, loads that record and builds both panels.
        /// </summary>
        public void BuildUI(int index, Nullable<int> selectedRecID = null)
        {
            if (this.ResultDS.AlertCount>0)
            {
                int nextKeyFromUI;

                // Clamps a position past the end to the last header. With 5 alerts and index 7,
                // ElementAt(4) is used. A negative index makes ElementAt throw
                // ArgumentOutOfRangeException.
                if (index >= this.ResultDS.AlertCount)
                {
                    nextKeyFromUI = Convert.ToInt32(this.ResultDS.GetAlertHeaderList().ElementAt(this.ResultDS.AlertCount - 1).Key);
                }
                else
                {
                    nextKeyFromUI = Convert.ToInt32(this.ResultDS.GetAlertHeaderList().ElementAt(index).Key);
                }

                // A null record ends the build without touching the panels.
                TestRecordDO testRecord = this.ResultDS.GetTestRecord(nextKeyFromUI,false);

                if (testRecord != null)
                {
                    DetailPanels leftPanel = null;

                    // For repeated tests the left panel shows the record returned by
                    // GetLISSentTest when there is one. Otherwise it falls back to the alert's own
                    // record. The cast needs ResultDS to be a RepeatedTestDS, which Initialize
                    // creates for this alert type.
                    if (this.AlertType == "REPEATED_TEST")
                    {
                        TestRecordDO decoratedTestRecordDO= ((RepeatedTestDS)this.ResultDS).GetLISSentTest(testRecord);

                        if (decoratedTestRecordDO != null)
                        {
                            leftPanel = new DetailPanels(this.AlertType, this.ResultDS, decoratedTestRecordDO);
                        }                        
                    }

                    if (leftPanel == null)
                    {
                        leftPanel = new DetailPanels(this.AlertType, this.ResultDS, testRecord);
                    }

                    TestResultContentPanel rightPanel = null;
                    // A record whose test type name is "CONTROL" always gets the QC panel,
                    // whatever the alert type. A REPEATED_TEST alert on a control record therefore
                    // shows QCResultContentPanel.
                    if (AlertType == "QCFAILED" || testRecord.TestType.Name =="CONTROL")
                    {
                        rightPanel = new QCResultContentPanel(testRecord, _QCLevelID);
                    }
                    else if (AlertType == "REPEATED_TEST")
                    {
                        // The selection defaults to the alert's own record unless the caller
                        // passes selectedRecID. RepeatedResultContentPanel may still override it
                        // while building.
                        int selectedRecordID =(int) testRecord.ID;
                        if (selectedRecID.HasValue == true)
                        {
                            selectedRecordID = selectedRecID.Value;
                        }
                        rightPanel = new RepeatedResultContentPanel(testRecord, selectedRecordID);

                    }
                    else if (AlertType == "INVALID_PATIENTID")
                    {
                        rightPanel = new TestResultContentPanel(testRecord);
                    }
                    else if (AlertType == "OutOfRange")
                    {
                        if (_expandHistory==false)
                        {
                            rightPanel = new OutOfRangeResultPanel(testRecord);
                        }
                        else
                        {
                            //history details panel
                            rightPanel = new OutOfRangeHistoryExpandPanel(testRecord);
                        }
                    }
                    else
                    {
                        rightPanel = new TestResultContentPanel(testRecord);
                    }

                    // The left panel gets the caller's index as given, not the clamped position
                    // used to pick the header.
                    this._LeftPanel = leftPanel.Build(index);
                    this._RightPanel = rightPanel.Build();

                }
            }
           
        }

        /// <summary>
        /// Stores the query parameters and, when reload is true or no data source exists yet,
        /// replaces ResultDS with one for the alert type and loads all of its alert headers.
        /// </summary>
        public void Initialize(string locationID,string startTime, string endTime,string alertType, string loginName, bool reload=true)
        {
            this.LocationID = 1;
            if (!String.IsNullOrEmpty(locationID))
            {
                int location=1;
                // If parsing fails, location ends up 0, not the default of 1.
                int.TryParse(locationID, out location);
                this.LocationID = location;
            }

            if (!String.IsNullOrEmpty(startTime))
            {
                // Both ends of the range are taken at 00:00 of the given date.
                this.StartTime = DateUtilities.ConvertToDateTime(startTime, "00:00");
            }
            if (!String.IsNullOrEmpty(endTime))
            {
                this.EndTime = DateUtilities.ConvertToDateTime(endTime, "00:00");
            }

            this.AlertType = alertType;

            this.LoginName = loginName;

            // With reload false and an existing ResultDS, the old data source and its loaded
            // alerts are kept even if alertType changed in this call.
            if (reload || this.ResultDS ==null)
            {
                if (this.AlertType == "QCFAILED")
                {
                    this.ResultDS = new FailedQCDS(LocationID, StartTime, EndTime, "QCFAILED", loginName, true);
                }
                else if (this.AlertType == "OutOfRange")
                {
                    this.ResultDS = new OutOfRangeTestDS(LocationID, StartTime, EndTime, "OutOfRange", loginName, true);

                }
                else if (this.AlertType == "REPEATED_TEST")
                {
                    this.ResultDS = new RepeatedTestDS(LocationID, StartTime, EndTime, "REPEATED_TEST", loginName, true);
                }
                else
                {
                    // Any type not matched above, including null, loads invalid-patient data.
                    this.ResultDS = new InvalidPatientDS(LocationID, StartTime, EndTime, "INVALID_PATIENTID", loginName, true);
                }

                //load all record, ASlert headers
                ResultDS.LoadAllAert();

            }

        }
    }
}
