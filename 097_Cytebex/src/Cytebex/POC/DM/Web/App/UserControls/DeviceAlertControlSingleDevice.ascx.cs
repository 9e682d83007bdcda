/*
 * Renders one device's alerts in a dialog for the current session's location and user. Page_Load
 * reads a position, the location and the user from session and fetches that location's device
 * alerts. When there are any, it stores one key per alert and runs Update, which fills the left
 * header, then the alerts table, then an empty comment panel. The header step sets the device and
 * deviceID fields that the table step reads, so that order must hold. Label text is set after the
 * data step whether or not it succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Cytebex.POC.DM.ExceptionManagement;
using System.Web.Script.Serialization;
using System.Security.Principal;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.Web.App.UserControls {
    public class DeviceAlertControlSingleDevice : System.Web.UI.UserControl {
        /// <summary>
        /// Raw session "ID" value, used as a zero-based position into DeviceAlertsDistinctIDs; it
        /// is written back unchanged as the currentindex attribute.
        /// </summary>
        string inputID;
        string locationID;
        string _LoginName;
        long deviceID;
        /// <summary>
        /// All device alerts for the session location and user, in the order GetDeviceAlerts
        /// returns them.
        /// </summary>
        List<DeviceWithAlertDDO> DeviceAlerts = new List<DeviceWithAlertDDO>();
        /// <summary>
        /// One entry per element of DeviceAlerts, in the same order, with only Key set to the
        /// alert's ID text; its count is what the heading shows and what bounds the previous and
        /// next positions.
        /// </summary>
        List<KeyValueInfoDTO> DeviceAlertsDistinctIDs = new List<KeyValueInfoDTO>();
        /// <summary>
        /// Set by UpDateLeftHeader and null when FindDeviceByID finds nothing, in which case
        /// UpdateDeviceAlertsSection adds no rows.
        /// </summary>
        DeviceDO device;
        /// <summary>
        /// One manager instance serves both the alert list query in Page_Load and the per-device
        /// stored alert query in the table step.
        /// </summary>
        DeviceManager deviceMgr = new DeviceManager();

        protected HtmlGenericControl viewContent;
        protected HtmlGenericControl DeviceRecordInfo;
        protected HtmlGenericControl DeviceH1;
        protected HtmlGenericControl dbDeviceAlerts;
        protected HtmlAnchor ctl01_listView;
        protected HtmlAnchor deviceAlertEmail;
        protected HtmlGenericControl dbDetails;
        protected HtmlGenericControl dbDevice;
        protected HtmlTableCell DeviceLeftHeaderName;
        protected HtmlTableCell DeviceLeftHeaderModel;
        protected HtmlTableCell DeviceLeftHeaderSerial;
        protected HtmlTableCell DeviceLeftHeaderHostAddress;
        protected HtmlTableCell DeviceLeftHeaderLocation;
        protected HtmlTableCell DeviceLeftHeaderSWVersion;
        protected HtmlTableCell DeviceLeftHeaderTestCount;
        protected HtmlTableCell DeviceLeftHeaderLastDownloadLocation;
        protected HtmlGenericControl DevicespanHistoryTitle;
        protected HtmlTable DeviceAlertsSection;
        protected HtmlGenericControl dbAlertType;
        protected HtmlGenericControl dbStatus;
        protected HtmlGenericControl dbDetail;
        protected HtmlGenericControl dbAction;
        protected HtmlGenericControl DeviceComment;

        protected void Page_Load(object sender, EventArgs e) {
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            // Work inside the lambda runs through DMExceptionMgr.Process, which reports the
            // outcome in exceptionStatus; the label code below runs afterwards either way.
            DMExceptionMgr.Process(() => {
                inputID = (string)Session["ID"];
                locationID = (string)Session["LocationID"];
                _LoginName = (string)Session["UserID"];
                // Convert.ToInt32 turns a null string into 0, so a missing LocationID queries
                // location 0.
                DeviceAlerts = deviceMgr.GetDeviceAlerts(Convert.ToInt32(locationID), _LoginName);

                // With no alerts the content is hidden and a client click on the AlertHome element
                // is queued; the return only leaves the lambda, so Update is skipped but the
                // labels below are still set, with a count of 0.
                if (DeviceAlerts.Count() == 0) {
                    viewContent.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Script1", "$('#AlertHome').click();", true);
                    return;
                }
                else {
                    // Keys keep the order of DeviceAlerts, so a position sent by the client maps
                    // straight to the alert at that position.
                    foreach (DeviceWithAlertDDO alert in DeviceAlerts) {
                        DeviceAlertsDistinctIDs.Add(new KeyValueInfoDTO() { Key = alert.ID.ToString() });
                    }
                }
                Update();
            }, exceptionStatus);
            // On failure the message is registered as a client script block under the key Script2.
            if (!exceptionStatus.Success) {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Script2", "Failed: " + exceptionStatus.Message, true);
            }
            // Heading is the label, the separator and the number of stored keys, for example 3
            // after three alerts were returned, or 0 when the list was empty or the data step
            // failed before filling it.
            dbDeviceAlerts.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.DeviceAlerts + UserControlLabelConstants.UIColumnSeparator + DeviceAlertsDistinctIDs.Count();
            dbDetails.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Details;
            dbDevice.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Device;
            dbAlertType.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.AlertType;
            dbAction.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Action;
            dbStatus.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Status;
            dbDetail.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Detail;
            ctl01_listView.Title = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.ListView;
            deviceAlertEmail.Title = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.SendEmail;
        }

        /// <summary>
        /// UpDateLeftHeader must run first because it resolves device and deviceID, which
        /// UpdateDeviceAlertsSection depends on.
        /// </summary>
        private void Update() {
            this.UpDateLeftHeader();
            this.UpdateDeviceAlertsSection();
            this.CreateCannedCommentPanel();
        }

        /// <summary>
        /// Adds an empty panel carrying the canned comments CSS class into DeviceComment; nothing
        /// in this method fills it.
        /// </summary>
        private void CreateCannedCommentPanel() {
            Panel divCannedComment = new Panel();
            divCannedComment.CssClass = TestResultCss.bodyCannedCommentsPos;
            DeviceComment.Controls.Add(divCannedComment);
        }

        /// <summary>
        /// Sets the LEFT HEADER that appears across the top of the Device Alerts dialog
        /// </summary>
        private void UpDateLeftHeader() {
            //if you navigate to the View Device Details dialog box and select All Models and All Locations,
            //the page indexes are different
            if (Convert.ToInt32(inputID) >= DeviceAlertsDistinctIDs.Count()) {
                // A position past the end is clamped to the last entry: with 3 keys and inputID
                // "5", element 2 is used. A null inputID converts to 0 and takes the first entry.
                deviceID = Convert.ToInt64(DeviceAlertsDistinctIDs.ElementAt(Convert.ToInt32(DeviceAlertsDistinctIDs.Count() - 1)).Key);
            }
            else {
                deviceID = Convert.ToInt64(DeviceAlertsDistinctIDs.ElementAt(Convert.ToInt32(inputID)).Key);
            }
            // Looks up the full device record by the chosen key; all header text below is skipped
            // when this returns null.
            device = DeviceManager.FindDeviceByID(deviceID);

            if (device != null) {
                DeviceLeftHeaderName.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Name + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + device.Name;
                DeviceLeftHeaderModel.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Model + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + device.DeviceModel.Description;
                DeviceLeftHeaderSerial.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.SerialNumber + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + device.SerialID;
                DeviceLeftHeaderHostAddress.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.DeviceHostName + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + device.ComputerName;

                //Add Asterisk for Device in Transition Locations - Refers to US137
                string deviceLocation = CommonLabelConstants.OutputLocationDisplay(device.Location.Name);
                DeviceLeftHeaderLocation.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Location + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + deviceLocation;
                DeviceLeftHeaderTestCount.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.TestCount + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + device.DeviceTestCount;

                // Stays empty when the device has no last download location, and that empty value
                // is then passed through FormatEmptyStringWithDash.
                string deviceLastDownloadLocation = string.Empty;
                if (device.LastDownloadLocation != null) {
                    deviceLastDownloadLocation = CommonLabelConstants.OutputLocationDisplay(device.LastDownloadLocation.Name);
                }

                DeviceLeftHeaderLastDownloadLocation.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.LastDownloadLocation + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + deviceLastDownloadLocation.FormatEmptyStringWithDash();
                // History title reads location, separator, name, a space, then the serial number.
                DevicespanHistoryTitle.InnerText = deviceLocation + Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UIColumnSeparator + device.Name + " " + device.SerialID;
            }

            // These attributes are written even when device is null, giving the client the current
            // position, the resolved device ID and the neighbouring positions.
            DeviceRecordInfo.Attributes["currentindex"] = inputID;
            DeviceRecordInfo.Attributes["deviceid"] = deviceID.ToString();

            // Next is inputID+1 only while another entry follows: with 3 keys, inputID 0 gives
            // next 1 and inputID 2 gives -1, which marks that there is no next entry.
            string nextindex = "-1";
            if (Convert.ToInt64(inputID) < DeviceAlertsDistinctIDs.Count() - 1)
                nextindex = (Convert.ToInt64(inputID) + 1).ToString();
            DeviceRecordInfo.Attributes["nextindex"] = nextindex;

            // Previous is inputID-1 from 1 upward; inputID 0 gives -1, which marks that there is
            // no previous entry.
            string previndex = "-1";
            if (Convert.ToInt64(inputID) >= 1)
                previndex = (Convert.ToInt64(inputID) - 1).ToString();
            DeviceRecordInfo.Attributes["previndex"] = previndex;
        }

        /// <summary>
        /// Sets the DEVICE ALERTS table that appears under the left header of the Device Alerts dialog
        /// </summary>
        private void UpdateDeviceAlertsSection() {
            // Rows are added in a fixed order: unassigned location, overdue download, then stored
            // alerts; each row has four cells, filled as alert type, status, detail, action.
            if (device != null) {
                //Is Device Alert 1
                if (device.Location.Name == "Unassigned") {
                    HtmlTableRow row1 = new HtmlTableRow();
                    row1.Cells.Add(new HtmlTableCell { InnerHtml = LabelMgr.GetRuntimeLabel("UnassignedLocation") });
                    row1.Cells.Add(new HtmlTableCell { InnerHtml = UserControlLabelConstants.Unassigned });
                    row1.Cells.Add(new HtmlTableCell { InnerHtml = DeviceLabelConst.Msg_UnassignedLocDetail });
                    row1.Cells.Add(new HtmlTableCell { InnerHtml = @"<a onclick='DeviceAlerts.AssignLocation(this)'><img id='DeviceImg' src='images/dmicons/assign-location.png' title='" + DeviceLabelConst.AssignLocation + @"' align='top'></a><div id='DeviceLocTree'></div>" });
                    DeviceAlertsSection.Rows.Add(row1);
                }

                //Is Device Alert 2
                DateTime now = DateTime.Now;
                // DataDownloadGracePeriod is used as a number of hours in the deadline below.
                var configValue = AppCacheMgr.GetInstance().GetSysConfigItemValue("DataDownloadGracePeriod").ToString(); ;
                string alert2Description = LabelMgr.GetParameterizedLabel("Msg_NotDownloadedNHoursIn_1", new string[] { configValue });
                // Falls back to the creation time when the device has never downloaded.
                DateTime lastDownload = device.LastDownloadTime != null ? device.LastDownloadTime.Value.DateTime : device.CreateTime.Value.DateTime;
                // Deadline is the last download plus the grace hours: with 24 hours and a last
                // download at 08:00 on one day, the row appears once the current time passes 08:00
                // the next day.
                DateTime timeSinceLastDownload = lastDownload.AddHours(Convert.ToDouble(configValue));
                if (now > timeSinceLastDownload) {
                    HtmlTableRow row2 = new HtmlTableRow();
                    row2.Cells.Add(new HtmlTableCell { InnerHtml = alert2Description });
                    row2.Cells.Add(new HtmlTableCell { InnerHtml = UserControlLabelConstants.NotDownloaded });
                    // The same parameterized message fills both the first cell and the detail
                    // cell.
                    row2.Cells.Add(new HtmlTableCell { InnerHtml = alert2Description });
                    row2.Cells.Add(new HtmlTableCell { InnerHtml = DeviceLabelConst.NoDownloadingActivity });
                    DeviceAlertsSection.Rows.Add(row2);
                }

                //Other Alerts  
                var alerts = deviceMgr.GetStaticDeviceAlertsByDeviceID(device.ID);
                if (alerts != null && alerts.Count > 0) {
                    foreach (var alert in alerts) {
                        HtmlTableRow row = new HtmlTableRow();
                        row.Cells.Add(new HtmlTableCell { InnerHtml = LabelMgr.GetRuntimeLabel(alert.DMAlert.Description) });
                        row.Cells.Add(new HtmlTableCell { InnerHtml = UserControlLabelConstants.NotAcknowledged });
                        // Detail goes in as InnerText, so it is HTML-encoded, while the other
                        // cells take label markup as InnerHtml; the action cell stays empty.
                        row.Cells.Add(new HtmlTableCell { InnerText = alert.Detail });
                        row.Cells.Add(new HtmlTableCell { InnerHtml = "" });
                        DeviceAlertsSection.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Joins the header cells' current text with a &lt;br&gt; after each line, so it reflects
        /// device values only after UpDateLeftHeader has run; the test count cell is not included.
        /// </summary>
        private string GetDeviceDetails() {
            string message = string.Empty;
            string lineBreak = @"<br>";
            message = message + DeviceLeftHeaderName.InnerText + lineBreak;
            message = message + DeviceLeftHeaderModel.InnerText + lineBreak;
            message = message + DeviceLeftHeaderSerial.InnerText + lineBreak;
            message = message + DeviceLeftHeaderHostAddress.InnerText + lineBreak;
            message = message + DeviceLeftHeaderLocation.InnerText + lineBreak;
            message = message + DeviceLeftHeaderSWVersion.InnerText + lineBreak;
            message = message + DeviceLeftHeaderLastDownloadLocation.InnerText + lineBreak;
            return message;
        }

        private string GetAlertDetails() {
            string message = string.Empty;
            long deviceID = Convert.ToInt64(DeviceAlertsDistinctIDs.ElementAt(Convert.ToInt32(inputID)).Value);
            for (int i = 0; i < DeviceAlerts.Count(); i++) {

            }
            return message;
        }
    }
}
