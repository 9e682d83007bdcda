/*
 * Builds the right-hand content panel of a certificate view from a list of CertificateDTOs. Build
 * adds a certification section first, with one table per certificate headed by a radio button. It
 * then adds a grey note area holding the comment history for each certificate and an empty
 * canned-comment panel. The certificate tables and history panels share the certificate ID in
 * their control IDs (inforCertificateID… and HistoryCertificateID…) and both carry "toggleClass".
 * In each list only the first entry gets "colorGrey". History comments are loaded from a new
 * OperatorMgr for each certificate while the panel is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Cytebex.POC.DM.CommonLogicMgmt;
using System.Web.UI.WebControls;
using System.Web.UI;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserControlService
{
    public class CertificateContentPanel
    {
        /// <summary>
        /// Certificate list and alert type come from the constructor and are read only by Build.
        /// </summary>
        private string _AlertType;
        private List<CertificateDTO> _Certificates;

        /// <summary>
        /// The list is stored by reference. A null list makes Build throw when the section builders
        /// iterate it.
        /// </summary>
        public CertificateContentPanel(List<CertificateDTO> certificates, string alertType)
        {
            this._Certificates = certificates;
            this._AlertType = alertType;
        }


        public Panel Build()
        {
            Panel mainPanel = new Panel();
            mainPanel.CssClass = TestResultCss.contentRightBody;

            // Child order is the certification section, then the note background holding the
            // history and canned-comment panels.
            mainPanel.Controls.Add(CreateCertificationPanel(_Certificates, _AlertType));
            Panel NotePanelBG = new Panel();
            NotePanelBG.CssClass = "bodyHisPos4certificate";
            NotePanelBG.Controls.Add(CreateHistoryPanel(_Certificates));
            NotePanelBG.Controls.Add(CreateCannedCommentPanel());
            mainPanel.Controls.Add(NotePanelBG);

            return mainPanel;
        }

        private Panel CreateCannedCommentPanel()
        {
            // Only a CSS class is set; the panel has no children.
            return new Panel() { CssClass = TestResultCss.bodyCannedCommentsPos };
        }

        /// <summary>
        /// Formats the notes of the certification's operator through getComments and wraps them in
        /// the panel that CommentBuilder returns.
        /// </summary>
        private Panel CreateCommentPanel(CertificationDO certificate)
        {
            return new Panel()
            {
                CssClass = "bodyCommentPosition4Certificate",
                Controls = { CommentBuilder.CreateCommentPanel(getComments(certificate)) }
            };

        }

        private Panel CreateCertificationPanel(List<CertificateDTO> certs, string type)
        {
            Panel mainPanel = new Panel() { CssClass = "bodyItemsPos" };
            // Joins the IDs with commas and no trailing comma, e.g. IDs "a", "b", "c" give
            // "a,b,c". An empty list leaves an empty string. Count() runs on every pass to find
            // the last item.
            string idstring = "";
            int i = 0;
            foreach (CertificateDTO cert in certs)
            {
                i++;
                if (i == certs.Count())
                {

                    idstring += cert.ID;

                }
                else
                {
                    idstring = idstring + cert.ID + ",";
                }

            }
            Panel certifi = new Panel() { CssClass = "bodySectionBG" };
            // The joined IDs go into a div with id "certificationids" and classes "show
            // invisible", placed in the label text after the Certification caption.
            certifi.Controls.Add(new Label() { Text = UserControlLabelConstants.Certification + " <div id=\"certificationids\" class=\"show invisible\">" + idstring + "</div>" });
            mainPanel.Controls.Add(certifi);

            Panel itemPanel = new Panel() { CssClass = TestResultCss.bodyItemsPos };
            Panel inneritemPanel = new Panel();
            inneritemPanel.Controls.Add(_BuildCertificationItem(certs));
            itemPanel.Controls.Add(inneritemPanel);
            mainPanel.Controls.Add(itemPanel);

            return mainPanel;
        }

        /// <summary>
        /// Each DTO gets a panel with ID "inforCertificateID" + ID. It holds a five-row table:
        /// device model radio, start date, expiration date, last QC run, and recertification date
        /// with an interval select.
        /// </summary>
        private Panel _BuildCertificationItem(List<CertificateDTO> dtolist)
        {
            int index = 0;
            Panel wbcContentPanel = new Panel() { CssClass = "wbcContent1" };
            foreach (CertificateDTO dto in dtolist)
            {
                string rangeId = "inforCertificateID" + dto.ID;
                Panel rangePanel = new Panel();
                rangePanel.ID = rangeId;
                rangePanel.CssClass = "repeatresultdiv toggleClass";
                Table rangeTable = new Table();
                rangeTable.CellPadding = 0;
                rangeTable.CellSpacing = 0;
                rangeTable.CssClass = "cbctable";
                RadioButton radioBtn = new RadioButton();
                radioBtn.Enabled = true;
                // All radios share the group "testSelection", so the browser lets only one be
                // checked. Each radio's ID is the certificate ID.
                radioBtn.GroupName = "testSelection";
                radioBtn.CssClass = "certTitle show";
                radioBtn.Text = dto.DeviceModel;
                radioBtn.TextAlign = TextAlign.Left;
                radioBtn.ID = dto.ID;
                // Only the first certificate starts checked, greyed and with a borderless table.
                // This matches the first history panel in CreateHistoryPanel.
                if (index == 0)
                {
                    radioBtn.Checked = true;
                    rangePanel.CssClass += " colorGrey";
                    rangeTable.BorderStyle = BorderStyle.None;
                }

                TableRow trDeviceName = new TableRow();
                trDeviceName.Cells.Add(new TableCell() { Text = UserControlLabelConstants.DeviceModel, CssClass = "alignRight" });
                TableCell rowRadioBtn = new TableCell();
                rowRadioBtn.Controls.Add(radioBtn);
                trDeviceName.Cells.Add(rowRadioBtn);
                rangeTable.Rows.Add(trDeviceName);
                TableRow trStartDate = new TableRow();
                trStartDate.Cells.Add(new TableCell() { Text = UserControlLabelConstants.StartDate, CssClass = "alignRight" });
                trStartDate.Cells.Add(new TableCell() { Text = dto.StartDate });
                rangeTable.Rows.Add(trStartDate);
                TableRow trExpireDate = new TableRow();
                trExpireDate.Cells.Add(new TableCell() { Text = UserControlLabelConstants.ExpirationDate, CssClass = "alignRight" });
                trExpireDate.Cells.Add(new TableCell() { Text = dto.ExpirationDate });
                rangeTable.Rows.Add(trExpireDate);
                //在这里判断是否为-N/A，如果是的话就将不做链接，
                TableRow trQCTime = new TableRow();
                trQCTime.Cells.Add(new TableCell() { Text = UserControlLabelConstants.LastRunQCTime, CssClass = "alignRight" });
                // The value is tested against exactly "N/A". Any other value becomes an anchor
                // with id "Cert" + ID and class "certificationQClink".
                trQCTime.Cells.Add(new TableCell() { Text = dto.LastRunQC == "N/A" ? CommonBusinessLabel.Not_Appilcable : "<a id=\"Cert" + dto.ID + "\" class=\"certificationQClink\">" + dto.LastRunQC + "</a>" });
                rangeTable.Rows.Add(trQCTime);
                TableRow trCertifyDate = new TableRow();
                trCertifyDate.Cells.Add(new TableCell() { Text = UserControlLabelConstants.RecertificationDate, CssClass = "alignRight" });
                // The select's id is "select_" + ID. Option values are 0 (the Interval caption),
                // 3, 6 and 12, and each month label comes from the parameterized Months_1 message.
                trCertifyDate.Cells.Add(new TableCell() { Text = dto.RecertificationDate + "<select id=\"select_" + dto.ID + "\" class=\"certificationselect\"><option value='0'>" + UserControlLabelConstants.Interval + "</option><option value='3'>" + LabelMgr.GetParameterizedLabel(MsgConstants.Months_1, "3") + "</option><option value='6'>" + LabelMgr.GetParameterizedLabel(MsgConstants.Months_1, "6") + "</option><option value='12'>" + LabelMgr.GetParameterizedLabel(MsgConstants.Months_1, "12") + "</option></select>" });
                rangeTable.Rows.Add(trCertifyDate);

                rangePanel.Controls.Add(rangeTable);
                wbcContentPanel.Controls.Add(rangePanel);
                index++;
            }
            return wbcContentPanel;
        }

        /// <summary>
        /// Adds a "Comments" title, then one panel per certificate with ID "HistoryCertificateID" +
        /// ID. These follow the same order and first-is-grey styling as the certificate tables.
        /// </summary>
        private Panel CreateHistoryPanel(List<CertificateDTO> certs)
        {
            Panel mainPanel = new Panel();
            mainPanel.Controls.Add(CreateTitlePanel(UserControlLabelConstants.Comments));
            Panel wbcContentPanel = new Panel() { CssClass = "wbcContent1" };
            int index = 0;
            foreach (CertificateDTO cert in certs)
            {
                Panel rangePanel = new Panel();
                rangePanel.ID = "HistoryCertificateID" + cert.ID;
                rangePanel.CssClass = "sec1 floatLeft borderLeft toggleClass";
                if (index == 0)
                {
                    rangePanel.CssClass += " colorGrey";
                    rangePanel.BorderStyle = BorderStyle.None;
                }
                OperatorMgr opMgr = new OperatorMgr();
                // Comments are fetched by certificate ID, one OperatorMgr call per certificate.
                List<string> comments = opMgr.GetComments(cert.ID);
                Literal contentText = new Literal();
                // Each note is HTML-encoded and followed by "<br />", e.g. notes "a<b" and "c"
                // give "a&lt;b<br />c<br />". An empty list yields two non-breaking spaces.
                if (comments.Count == 0)
                {
                    contentText.Text = "&nbsp;&nbsp;";
                }
                else
                {
                    foreach (string note in comments)
                    {
                        contentText.Text += HttpUtility.HtmlEncode(note) + "<br />";
                    }
                }
                rangePanel.Controls.Add(contentText);
                wbcContentPanel.Controls.Add(rangePanel);
                index++;
            }
            mainPanel.Controls.Add(wbcContentPanel);
            return mainPanel;
        }

        /// <summary>
        /// Reads the notes by the certification's operator ID, not the certification's own ID, and
        /// formats each as CreateTime.ToString() + ": " + Description.
        /// </summary>
        private List<string> getComments(CertificationDO certificate)
        {
            OperatorMgr opMgr = new OperatorMgr();
            List<OperatorNoteDO> comments = opMgr.getNotes(certificate.Operator.ID);
            List<string> commentString = new List<string>();
            foreach (OperatorNoteDO comment in comments)
            {
                commentString.Add(comment.CreateTime.ToString() + ": " + comment.Description);
            }
            return commentString;
        }
        /// <summary>
        /// The title label sits in a section-background panel with the MarginTop30px class.
        /// </summary>
        public Panel CreateTitlePanel(string titleName)
        {
            return new Panel()
            {
                CssClass = "bodySectionBG MarginTop30px",
                Controls = {
                    new Label()
                    {
                        Text = titleName
                    }
                }
            };
        }
    }
}
