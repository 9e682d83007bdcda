/*
 * Fills a detail view for one disconnected information system, identified by Session["ID"].
 * Page_Load throws when that ID is missing and creates an ISDisconnectDS. Only when the data
 * source's AlertCount is positive does it fetch the connectivity config for the ID and call
 * Update. Update fills the header, history row, dropdown, detail box and comment area in that
 * order. The _infoSysDS and _currentConfig fields are shared by these steps, and the steps that
 * read _currentConfig do nothing when it is null.
 */
using System;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.BackupAndRestore;
using System.Web;
using System.Web.UI;
using System.Web.Configuration;
using System.Web.UI.HtmlControls;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using DataElement = Cytebex.POC.DM.Framework.DataElement;

namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class InfoSysDetailControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Fixed label prefixes and names, joined with data-source values when the cells are
        /// filled.
        /// </summary>
        private String vendor = "Vendor: ";
        private String enabled = "Enabled: ";
        private String Yes = "Yes";
        private String No = "No";
        private String status = "Status: ";
        private String location = "Location: ";
        private String LISName = "Laboratory Information System ( LIS )";
        private String HISName = "Hospital Information System ( HIS )";
        private String iStatDEname = "i-STAT/DE Services ";
        private String SchuylabName = "Schuylab Systems";
        private String CytebexName = "Cytebex Laboratories";
        private String ParagonName = "McKesson - Paragon Hospital Information System";
        /// <summary>
        /// Header prefix; UpdateHeader appends the alert count to it.
        /// </summary>
        private String HeaderTitleText = "Disconnected Information Systems: ";

        private Cytebex.POC.DM.UserControlService.ISDisconnectDS _infoSysDS;
        private ConnectivityConfigDO _currentConfig;

        protected void Page_Load(object sender, EventArgs e)
        {
            // GetControlHtml in the web service copies query-string pairs into Session before
            // rendering, which is one way this value is set.
            string id = (string)Session["ID"];
            if (string.IsNullOrEmpty(id))
            {
                throw new Exception("Error control here: No params to control");
            }
            _infoSysDS = new ISDisconnectDS();
            // With a count of zero or less nothing is filled in, and the control renders its
            // markup unchanged.
            if (_infoSysDS.AlertCount > 0 && (!string.IsNullOrEmpty(id)))
            {
                _currentConfig = _infoSysDS.GetConnectivity(id);
                Update();
            }
        }
        /// <summary>
        /// Every step reads the shared _infoSysDS, and the history and detail steps also need
        /// _currentConfig.
        /// </summary>
        private void Update()
        {
            UpdateHeader();
            UpdateHistory();
            UpdateDropdown();
            UpdateDetailBox();
            UpdateComments();
        }

        private void UpdateHeader()
        {
            var count = _infoSysDS.AlertCount;
            // Update runs only when the count is positive, so the else branch is the one taken;
            // for example, 3 gives "Disconnected Information Systems: 3".
            if (count < 0)
            {
                HeaderTitleText += count;
            }
            else
            {
                txtTitleAndCount.InnerText = HeaderTitleText + count.ToString();
            }
        }

        private void UpdateHistory()
        {
            string vendorName;
            string dataEntryName = "Unknown Vendor";

            if (_currentConfig != null)
            {
                // Maps the config Name to a heading and a vendor; for example, "HIS" picks
                // HISName. An unmatched name gets a generic heading and keeps "Unknown Vendor".
                switch (_currentConfig.Name)
                {
                    case "LIS":
                        vendorName = LISName;
                        dataEntryName = SchuylabName;
                        break;

                    case "HIS":
                        vendorName = HISName;
                        dataEntryName = ParagonName;
                        break;

                    case "iStatDE":
                        vendorName = iStatDEname;
                        dataEntryName = CytebexName;
                        break;

                    default:
                        vendorName = "Information System Name Unknown";
                        break;
                }
                // Set as InnerHtml, so the heading text is written out as markup.
                spanHistoryTitle.InnerHtml = vendorName;

                txtR1C1.InnerText = vendor + dataEntryName;
                // Converts the Enabled flag into the "Yes" or "No" text.
                string enabledStatus = _currentConfig.Enabled ? Yes : No;
                txtR1C2.InnerText = enabled + enabledStatus;
                txtR1C3.InnerText = status + _infoSysDS.GetConnectionStatus();
            }
        }

        private void UpdateDropdown()
        {
            var count = _infoSysDS.AlertCount;
            // Cleared first so that options from an earlier fill never remain.
            detailDD.Items.Clear();

            if (_infoSysDS.AlertCount > 0)
            {
                // Each header pair becomes an option, with Key as its value and Value as its text,
                // in the order returned.
                List<KeyValueInfoDTO> tDD = _infoSysDS.GetAlertHeaderList();
                foreach (KeyValueInfoDTO ent in tDD)
                {
                    detailDD.Items.Add(new ListItem { Value = ent.Key, Text = ent.Value });
                }
            }
        }

        private void UpdateDetailBox()
        {
            if (_currentConfig != null)
            {
                txtLine1.InnerText = location + _infoSysDS.LocationName();
                txtLine2.InnerText = status + _infoSysDS.GetConnectionStatus();
            }
        }

        private void UpdateComments()
        {
            // An empty list is passed, so the comment panel is built with no comments.
            List<string> commentList = new List<string>();
            disconnectedIISComment.Controls.Add(CommentBuilder.CreateCommentPanel(commentList));
        }
    }
}
