/*
 * Shows the detail view of a disconnected device for the ID stored in the session. Page_Load
 * builds a DeviceDisconnectDS from that ID. When it reports alerts, Page_Load takes the current
 * device and calls Update, which fills the header, the history grid, the alert dropdown, the
 * detail box and the comment panel in turn. Those methods share the data source and
 * _currentDevice, so they must run after Page_Load has set both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.UserControlService;

namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class DeviceDetailControl1 : System.Web.UI.UserControl
    {
        /// <summary>
        /// Created anew from the session ID on every load, so nothing is carried between requests.
        /// </summary>
        public DeviceDisconnectDS   _disconnectedDevicesDS;

        /// <summary>
        /// Left null when the data source reports no alerts, which is why the display methods check
        /// it before use.
        /// </summary>
        private DeviceDO _currentDevice;
        /// <summary>
        /// Label prefixes put in front of device values in both the history grid and the detail
        /// box.
        /// </summary>
        private string model = "Model: ";
        private string serialNo = "Serial No: ";
        private string status = "Status: ";
        private string location = "Location: ";
        private string lastDLTime = "Last Result Time: ";
        private string lastLocationDL = "Last Location Download: ";
        private string downloadin24 = "Downloaded in 24 hours: ";
        private string name = "Name: ";
        
        protected void Page_Load(object sender, EventArgs e)
        {
            //get id from session
            string id = (String)Session["ID"];

            //if id is null, show an error msg
            if (String.IsNullOrEmpty(id))
            {
                // An empty ID is rejected the same way as a missing one, so the load fails with an
                // unhandled exception instead of rendering.
                throw new Exception("Error control here: No params to control");
            }

            //if id is not null, load the data source and update the view
            _disconnectedDevicesDS = new DeviceDisconnectDS(id);

            //get this alert count
            if (_disconnectedDevicesDS.AlertCount > 0)
            {
                if (!String.IsNullOrEmpty(id))
                {
                    _currentDevice = _disconnectedDevicesDS.GetDevice();
                    id = _disconnectedDevicesDS.CurrentCategoryPage.ToString();
                   
                    Update();
                }


            }
        }


        /// <summary>
        /// Runs only after _currentDevice has been assigned, so the display methods can read it.
        /// </summary>
        private void Update()
        {
            UpdateHeader();
            UpdateHistory();
            UpdateDropdown();
            UpdateDetailBox();
            UpdateComments();
        }

        /// <summary>
        /// Update the Header of user control
        /// </summary>
        private void UpdateHeader()
        {
            string temp = "Disconnected Devices: ";
            int counter = _disconnectedDevicesDS.AlertCount;

            // If the count is zero, the header stays as it is in markup instead of showing
            // "Disconnected Devices: 0".
            if (_disconnectedDevicesDS.AlertCount > 0)
            {
                H1.InnerText = temp + counter.ToString();
            }
        }

        /// <summary>
        /// Update the History grid 
        /// </summary>
        private void UpdateHistory()
        {
            if (_currentDevice != null)
            {
                // Encoded here because InnerHtml is written as raw markup, while the InnerText
                // assignments below are encoded by the control.
                spanHistoryTitle.InnerHtml = HttpUtility.HtmlEncode(_currentDevice.Location.Name + ":   " + _currentDevice.Name);

                txtR1C1.InnerText = model + _currentDevice.DeviceModel.Name;
                txtR1C2.InnerText = serialNo + _currentDevice.SerialID;
                txtR1C3.InnerText = status + _currentDevice.WorkStatus;
                txtR2C1.InnerText = location + _currentDevice.Location.Name;
                txtR3C1.InnerText = lastDLTime + DateTime.Now.Subtract(new TimeSpan(5, 03, 05)).ToString();
                txtR3C2.InnerText = lastLocationDL + _currentDevice.Location.Name;
                txtR3C3.InnerText = downloadin24 + "NO";
            }
        }

        /// <summary>
        /// Update the dropdown menu
        /// </summary>
        private void UpdateDropdown()
        {
            int counter = _disconnectedDevicesDS.AlertCount;

            // Cleared first so the list holds only the current alert headers, not items restored
            // from an earlier request.
            detailDD.Items.Clear();
            if (_disconnectedDevicesDS.AlertCount > 0)
            {
                List<KeyValueInfoDTO> keyValues = _disconnectedDevicesDS.GetAlertHeaderList();
                foreach (KeyValueInfoDTO keyValue in keyValues)
                {
                    detailDD.Items.Add(new ListItem()
                    {
                        Value = keyValue.Key,
                        Text = keyValue.Value
                    });
                }
            }

            //get value and highlight drop down     
            int id = _disconnectedDevicesDS.CurrentCategoryPage;
            // Clamps the selection to the last item, so it cannot point past the list. For
            // example, with page 7 and 5 alerts, index 4 is selected.
            if (id >= _disconnectedDevicesDS.AlertCount)
                id = (_disconnectedDevicesDS.AlertCount - 1);
            detailDD.SelectedIndex = id;

        }

        /// <summary>
        /// Update the Detail information box
        /// </summary>
        private void UpdateDetailBox()
        {
            if (_currentDevice != null)
            {
                txtLine1.InnerText = model + _currentDevice.DeviceModel.Name;
                txtLine2.InnerText = serialNo + _currentDevice.SerialID;
                txtLine3.InnerText = location + _currentDevice.Location.Name;
                txtLine4.InnerText = "";
                txtLine5.InnerText = name + _currentDevice.Name;
            }

        }

        /// <summary>
        /// Update the comment window
        /// </summary>
        private void UpdateComments()
        {
            // Fetches the comments for the device that Page_Load selected.
            List<DeviceCommentDO> comments = _disconnectedDevicesDS.GetDeviceComments(_currentDevice);

            List<string> allComments = new List<string>();
            foreach (var comment in comments)
            {
                // Each line joins the creation time and the comment text with a colon, in the
                // order the data source returns them.
                allComments.Add(comment.CreateTime + ": " + comment.UserComment);
            }

            // The panel is added to the controls already there, not put in their place.
            disconnectedDeviceComment.Controls.Add(CommentBuilder.CreateCommentPanel(allComments));

        }
    }
}
