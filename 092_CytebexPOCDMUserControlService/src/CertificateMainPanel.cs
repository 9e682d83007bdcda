/*
 * Builds the certificate alert screen for one operator at a time: a header with the alert title
 * and count, a left detail panel, a right body panel and hidden email fields. Callers get the
 * session's instance through GetInstance, set the filters with initializeParameters, then call
 * BuildFirstOne (or BuildUI with a list) with an index into the operator header list, and read the
 * results through GetLeftHeader and GetRightBody. The header list comes from CertificateDueDS for
 * due alerts and from CertificateDS otherwise, and each key is an operator ID. BuildUI loads that
 * operator, builds both panels and then adds the email fields to the right body panel. Recertify,
 * Deactivate and AddReviewComment pass user actions on to OperatorMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Cytebex.POC.DM.TemplateService;
using System.Globalization;
using System.Text.RegularExpressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.GlobalServerUIService;
using Cytebex.POC.DM.EmailServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public class CertificateMainPanel
    {
        // Other fields
        /// <summary>
        /// Per-session instance, as in MainPanel: the alert page and its body control, two requests
        /// of one user, share it, and other users have their own.
        /// </summary>
        private static CertificateMainPanel _MainPanel
        {
            get { return SessionPanelStore.Get<CertificateMainPanel>(MainPanelSessionKey); }
            set { SessionPanelStore.Set(MainPanelSessionKey, value); }
        }

        /// <summary>
        /// The _MainPanel property uses this key both to read and to write the session instance.
        /// </summary>
        private const string MainPanelSessionKey = "UserControlService.CertificateMainPanel";

        //Left&Right Panel
        private Panel _LeftHeaderPanel;
        /// <summary>
        /// BuildUI replaces both panels on each call and sets them to null when the header list is
        /// empty, so GetLeftHeader and GetRightBody can return null.
        /// </summary>
        private Panel _RightBodyPanel;

        /// <summary>
        /// These filter values go to every data source constructor. They must be set, normally
        /// through initializeParameters, before BuildFirstOne or CreateTopHeaderList runs a query.
        /// Because they live on the session instance, they persist between requests until they are
        /// overwritten.
        /// </summary>
        public string LocationPKID { get; set; }
        public string AlertType { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string UserID { get; set; }

        /// <summary>
        /// Stores all five filters at once. alerttype goes to AlertType, which CreateTopHeaderList
        /// and BuildUI both compare against.
        /// </summary>
        public void initializeParameters(string alerttype, string locationid, string startDate, string endDate, string userId)
        {
            AlertType = alerttype;
            LocationPKID = locationid;
            StartDate = startDate;
            EndDate = endDate;
            UserID = userId;
        }

        /// <summary>
        /// returns the session's instance
        /// </summary>
        public static CertificateMainPanel GetInstance()
        {
            // The check and the assignment are not locked, so two requests of one session arriving
            // at once can each create an instance.
            CertificateMainPanel panel = _MainPanel;
            if (panel == null)
            {
                panel = new CertificateMainPanel();
                _MainPanel = panel;
            }
            return panel;
        }

        /// <summary>
        /// The constructor is private, so instances come only from GetInstance and are always
        /// stored in the session.
        /// </summary>
        private CertificateMainPanel()
        {
        }

        /// <summary>
        /// Picks the data source by alert type, keeps its header list in KeyValueDTOList and builds
        /// the panels for the entry at index. Any type other than CertificationDue, including an
        /// unknown one, uses CertificateDS.
        /// </summary>
        public void BuildFirstOne(string alertType, int index)
        {
            AlertType = alertType;
            CommonCertAlertDS _dataSource = null;
            // The AlertTypes values are compared as strings, so AlertType must hold the exact enum
            // name for the due branch to be taken.
            if (alertType == AlertTypes.CertificationDue.ToString())
            {
                _dataSource = new CertificateDueDS(LocationPKID, StartDate, EndDate, UserID);
                if (_dataSource.GetAlertHeaderList().Count != 0)
                {
                    int typeID = int.Parse(_dataSource.GetAlertHeaderList().First().Key);
                }
            }
            else
            {
                _dataSource = new CertificateDS(LocationPKID, StartDate, EndDate, UserID);
                if (_dataSource.GetAlertHeaderList().Count != 0)
                {
                    int typeID = int.Parse(_dataSource.GetAlertHeaderList().First().Key);
                }
            }
            // KeyValueDTOList is public, so callers can read the same header list the panels were
            // built from.
            KeyValueDTOList = _dataSource.GetAlertHeaderList();
            BuildUI(index, _dataSource.GetAlertHeaderList());
        }

        public Panel GetLeftHeader()
        {
            return _LeftHeaderPanel;
        }

        public Panel GetRightBody()
        {
            return _RightBodyPanel;
        }

        /// <summary>
        /// create fixed top header
        /// </summary>
        public Panel CreateTopHeaderList()
        {
            // Builds the header independently of BuildFirstOne: it creates its own data source and
            // queries the list again only to show the count. For ExpiredCertificate, the title and
            // the count sit in labels with the IDs CertificateHeaderLabel and
            // CertificateCountLabel. For CertificationDue, only the count has a labelled ID. Any
            // other type shows the not-supported text with no image and no count.
            Panel leftHeaderMainPanel = new Panel();
            leftHeaderMainPanel.CssClass = TestResultCss.contentHeaderBGCss;

            //Pagination as Needed (PAN)
            Panel panPanel = new Panel();
            panPanel.CssClass = "OFR";
            leftHeaderMainPanel.Controls.Add(panPanel);

            //title
            Panel leftHeaderTitlePanel = new Panel();
            leftHeaderTitlePanel.CssClass = "pagetitle";
            leftHeaderMainPanel.Controls.Add(leftHeaderTitlePanel);

            Label leftTitleLabel = new H1Label();

            List<KeyValueInfoDTO> keyValueList = new List<KeyValueInfoDTO>();

            Label leftImgLabel = new Label();
            // Unlike BuildFirstOne, which treats every non-due type as expired, this method
            // recognises only the two named types.
            if (AlertType == AlertTypes.ExpiredCertificate.ToString())
            {
                CertificateDS _certificateDS = new CertificateDS(LocationPKID, StartDate, EndDate, UserID);
                keyValueList = _certificateDS.GetAlertHeaderList();
                leftTitleLabel.Text = "<label id='CertificateHeaderLabel'>" + UserControlLabelConstants.OperatorCertificationExpired
                                      + "</label>" + UserControlLabelConstants.UIColumnSeparator + "<label id='CertificateCountLabel'>" +
                              keyValueList.Count() + "</label>";
                leftImgLabel.Text = SharedImages.GetImageSrc(SharedImages.certExpire);
            }
            else if (AlertType == AlertTypes.CertificationDue.ToString())
            {
                CertificateDueDS _certificateDS = new CertificateDueDS(LocationPKID, StartDate, EndDate, UserID);
                keyValueList = _certificateDS.GetAlertHeaderList();
                leftTitleLabel.Text = UserControlLabelConstants.OperatorCertificationDue + UserControlLabelConstants.UIColumnSeparator +
                                      "<label id='CertificateCountLabel'>" +
                              keyValueList.Count() + "</label>";
                leftImgLabel.Text = SharedImages.GetImageSrc(SharedImages.certDue);
            }
            else
            {
                leftTitleLabel.Text = UserControlLabelConstants.Notsupportedalerttype;
            }

            Panel leftTitlePanel = new Panel();
            leftTitlePanel.Controls.Add(leftTitleLabel);
            leftHeaderTitlePanel.Controls.Add(leftTitlePanel);
            leftHeaderTitlePanel.Controls.Add(leftImgLabel);

            //Listview and Emailview
            Panel listPanel = new Panel();
            listPanel.CssClass = "listView";

            HtmlAnchor listHtmlAnchor = new HtmlAnchor();
            // The anchors get fixed IDs from ControlIDs so that script can find the list and email
            // buttons by ID.
            listHtmlAnchor.ID = ControlIDs.ListViewID;
            Label listImage = new Label();
            listImage.Text = SharedImages.GetImageSrc(SharedImages.listViewImage);
            listImage.ToolTip = UserControlLabelConstants.ListView;
            listHtmlAnchor.Controls.Add(listImage);
            listPanel.Controls.Add(listHtmlAnchor);

            HtmlAnchor emailHtmlAnchor = new HtmlAnchor();
            emailHtmlAnchor.ID = ControlIDs.EmailViewID;
            Label emailImage = new Label();
            emailImage.Text = SharedImages.GetImageSrc(SharedImages.emailImage);
            emailImage.CssClass = "floatRight paddingRight5px paddingLeft8px";
            emailImage.ID = "imagecertificatealert";
            emailImage.ToolTip = UserControlLabelConstants.Email;
            emailHtmlAnchor.Controls.Add(emailImage);
            listPanel.Controls.Add(emailHtmlAnchor);
            leftHeaderTitlePanel.Controls.Add(listPanel);

            return leftHeaderMainPanel;
        }

        /// <summary>
        /// BuildFirstOne sets this property. Calling BuildUI directly leaves it unchanged.
        /// </summary>
        public List<KeyValueInfoDTO> KeyValueDTOList { get; set; }
        /// <summary>
        /// Adds the comment as a note on the given certification, with the author fixed to "ADMIN".
        /// The note is written through a DataAccessor that is disposed when the call returns.
        /// </summary>
        public void AddReviewComment(int certificationID, string comment, string alertType)
        {
            using (DataAccessor da = new DataAccessor())
            {
                OperatorMgr mgr = new OperatorMgr();
                mgr.AddNote(certificationID, comment,"ADMIN", da);
            }
        }

        /// <summary>
        /// certID must be a whole number that fits in a long; otherwise long.Parse throws before
        /// OperatorMgr is called.
        /// </summary>
        public void Recertify(string certID, string recertTime, string status)
        {
            using (DataAccessor da = new DataAccessor())
            {
                OperatorMgr mgr = new OperatorMgr();
                mgr.Recertify(long.Parse(certID), recertTime, status, da);
            }
        }

        /// <summary>
        /// oprID follows the same parse rule. Unlike the two methods above, this one creates no
        /// DataAccessor, and OperatorMgr receives only the ID and the status.
        /// </summary>
        public void Deactivate(string oprID, string status)
        {
            OperatorMgr mgr = new OperatorMgr();
            mgr.Deactivate(long.Parse(oprID), status);
        }

        /// <summary>
        /// build ui after condition query
        /// </summary>
        /// <param name="keyValueList"></param>
        public void BuildUI(int index, List<KeyValueInfoDTO> keyValueList)
        {
            // An empty list clears both panels and returns without opening a data accessor or
            // building any email fields.
            if (keyValueList.Count == 0)
            {
                _LeftHeaderPanel = null;
                _RightBodyPanel = null;
                return;
               }

            using (DataAccessor _dataAccessor = new DataAccessor())
            {
                // index must lie within the list, or ElementAt throws ArgumentOutOfRangeException.
                // The key at that position is converted to an int and matched against
                // OperatorDO.ID. For example, index 2 on the keys "14", "9", "31" loads operator
                // 31.
                int oprID = Convert.ToInt32(keyValueList.ElementAt(index).Key);
                // FirstOrDefault gives null when no operator has that ID, and that null is passed
                // on to the panels and to SetEmailData.
                OperatorDO _opr = _dataAccessor.LoadQuery<OperatorDO>().FirstOrDefault(c => c.ID == oprID);
                List<CertificateDTO> certlist = new List<CertificateDTO>();
                if (AlertType == "ExpiredCertificate")
                {
                    certlist = CommonCertAlertDS.GetCertifications(_opr, AlertType);
                }
                else
                {
                    certlist = CommonCertAlertDS.GetCertifications(_opr, AlertType);
                }
                
                CertificateDetailPanel _detailPanel = new CertificateDetailPanel(_opr);
                CertificateContentPanel _contentPanel = new CertificateContentPanel(certlist, AlertType);


                // Both panels are assigned before SetEmailData runs, because it adds its hidden
                // fields to _RightBodyPanel; reversing the order would attach them to the previous
                // body panel or to null.
                _LeftHeaderPanel = _detailPanel.Build(index, keyValueList);
                _RightBodyPanel = _contentPanel.Build();

                SetEmailData(_opr, certlist);

            }
        }

        /// <summary>
        /// Builds the To, Subject and Body of an email about this operator and stores them in three
        /// hidden inputs on the right body panel. The template comes from EmailCmdHandler's
        /// GetTemplateList command, called with an empty Type filter.
        /// </summary>
        private void SetEmailData(OperatorDO opr, List<CertificateDTO> certlist)
        {
            string certAlertEmailTo = string.Empty;
            string certAlertEmailSubject = string.Empty;
            string certAlertEmailBody = string.Empty;

            EmailCmdHandler handler = new EmailCmdHandler();

            // get email subject and content template
            List<CommandParameterDO> parameters1 = new List<CommandParameterDO>();
            parameters1.Add(new CommandParameterDO() { Name = "Type", DataType = "string", Value = string.Empty });

            RequestDO request1 = new RequestDO
            {
                RequestType = "Email",
                Command = "GetTemplateList",
                RequestGuid = new Guid().ToString(),
                Parameters = parameters1
            };
            ResponseDO response1 = handler.Process(request1);

            object obj = response1.Data;
            // The response data must cast to Dictionary<string, object> and must hold an entry
            // under INVALID_OPERATORID for the next two reads to find a template object.
            var t = ((Dictionary<string, object>)obj).FirstOrDefault(o => o.Key == "INVALID_OPERATORID");

            // Subject and Content are read by reflection because the template objects come back
            // typed as object (046 TemplateResolver: Value1 the name, Value2 the subject, Value3 the content).
            string certAlertSubject = (string)t.Value.GetType().GetProperty("Value2").GetValue(t.Value, null);
            string certAlertContent = (string)t.Value.GetType().GetProperty("Value3").GetValue(t.Value, null);
        
            string operatorInfo = GetOperatorDetails(opr);
            string modelInfo = GetCertDetails(certlist);

            // The subject is first resolved as a runtime label, and then its {0} placeholder
            // receives the operator code.
            certAlertSubject = LabelMgr.GetRuntimeLabel(certAlertSubject);
            certAlertEmailSubject = certAlertSubject.Replace("{0}", opr.Code.ToString());


            certAlertContent = DecodeEncodedNonAsciiCharacters(LabelMgr.GetRuntimeLabel(certAlertContent));
            certAlertContent = certAlertContent.Replace("{0}", operatorInfo);
            certAlertContent = certAlertContent.Replace("{1}", modelInfo);
            certAlertEmailBody = certAlertContent;

            certAlertEmailTo = GetEmailTODetails(opr);

            // The three IDs are fixed, and anything that reads these fields by ID depends on them.
            HtmlInputHidden emailToField = new HtmlInputHidden() { ID = "certAlertEmailTo", Value = certAlertEmailTo };
            HtmlInputHidden emailSubjectField = new HtmlInputHidden() { ID = "certAlertEmailSubject", Value = certAlertEmailSubject };
            HtmlInputHidden emailBodyField = new HtmlInputHidden() { ID = "certAlertEmailBody", Value = certAlertEmailBody };
            _RightBodyPanel.Controls.Add(emailToField);
            _RightBodyPanel.Controls.Add(emailSubjectField);
            _RightBodyPanel.Controls.Add(emailBodyField);
        }

        /// <summary>
        /// Returns the operator's address alone, or, when the manager has a non-empty email, the
        /// manager's address followed by "; " and then the operator's address, all in one string.
        /// </summary>
        private string GetEmailTODetails(OperatorDO opr)
        {
            string certAlertEmailTo = string.Empty;
            string to = string.Empty;
            string cc = string.Empty;

            to= opr.Email;
            if(opr != null && opr.Manager != null)
            {
                cc = opr.Manager.Email;
            }

            certAlertEmailTo = string.IsNullOrEmpty(cc) ? to : string.Format("{0}; {1}", cc, to);

            return certAlertEmailTo;
        }

        /// <summary>
        /// Builds four label lines (name, code, home location and status), each ended by
        /// &lt;br&gt;. The status always shows the Active label; it is not read from the operator.
        /// </summary>
        private string GetOperatorDetails(OperatorDO opr)
        {
            string operatorInfo = string.Empty;
            string brStr = "<br>";
            string operatorStatus = string.Empty;

            operatorStatus = UserControlLabelConstants.Active;

            operatorInfo = operatorInfo + LabelMgr.GetParameterizedLabel("Operator_Name_FirstName_MiddleName_LastName_3", new string[] { opr.FirstName, opr.MiddleName, opr.LastName }) + brStr;
            operatorInfo = operatorInfo + LabelMgr.GetParameterizedLabel("Operator_ID_1", new string[] { opr.Code.ToString() }) + brStr;
            operatorInfo = operatorInfo + LabelMgr.GetParameterizedLabel("Operator_HomeLocation_1", new string[] { CommonLabelConstants.OutputLocationDisplay(opr.HomeLocation.Name) }) + brStr;
            operatorInfo = operatorInfo + LabelMgr.GetParameterizedLabel("OperatorStatus_1", new string[] { operatorStatus }) + brStr;

            return operatorInfo;
        }

        /// <summary>
        /// For each certificate, adds the model, start date, expiration date, original
        /// certification date and status, each on its own line, and then an empty line. An empty
        /// list gives an empty string.
        /// </summary>
        private string GetCertDetails(List<CertificateDTO> certlist)
        {
            string certInfo = string.Empty;
            string brStr = "<br>";
            for (int i = 0; i < certlist.Count(); i++)
            {

                certInfo = certInfo + LabelMgr.GetParameterizedLabel("DeviceModel_1", new string[] { certlist[i].DeviceModel }) + brStr;
                certInfo = certInfo + LabelMgr.GetParameterizedLabel("StartDate_1", new string[] { certlist[i].StartDate }) + brStr;
                string expdate = certlist[i].ExpirationDate;
                // ExpirationDate can carry HTML markup; this keeps only the text between the first
                // '>' and the next '<'. For example, "<span class='red'>abc</span>" becomes "abc".
                // Without a '>', the value is used as it is; with a '>' but no later '<',
                // everything after the '>' is kept.
                if (!string.IsNullOrEmpty(expdate))
                {
                    int idindex = expdate.IndexOf('>');
                    if (idindex > -1)
                    {
                        expdate = expdate.Substring(idindex + 1);
                        idindex = expdate.IndexOf('<');
                        if (idindex > -1)
                        {
                            expdate = expdate.Substring(0, idindex);
                        }
                    }
                }
                certInfo = certInfo + LabelMgr.GetParameterizedLabel("ExpirationDate_1", new string[] { expdate }) + brStr;
                certInfo = certInfo + LabelMgr.GetParameterizedLabel("OriginalCertificationDate_1", new string[] { certlist[i].InitialCertificationDate }) + brStr;
                certInfo = certInfo + LabelMgr.GetParameterizedLabel("Status_1", new string[] { certlist[i].Status }) + brStr;
                certInfo += brStr;
            }

            return certInfo;
        }

        private string DecodeEncodedNonAsciiCharacters(string value)
        {
            return Regex.Replace(
                value,
                @"\\u(?<Value>[a-zA-Z0-9]{4})",
                m =>
                {
                    return ((char)int.Parse(m.Groups["Value"].Value, NumberStyles.HexNumber))
                        .ToString();
                });
        }
    }
}
