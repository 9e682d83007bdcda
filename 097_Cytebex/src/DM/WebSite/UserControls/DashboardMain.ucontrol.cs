/*
 * Fills the dashboard's status lights, device model drop-down and label text on each load.
 * Page_Load first calls _UpdateConnectivityStatusIndicators. That method asks
 * NotificationService.Instance to refresh its monitors, then sets the LIS, HIS, system info,
 * software update and iSTATDE lights by writing an image tag into a control found by ID. The
 * lights share one colour scheme: grey when there is nothing to report on, red for a problem,
 * yellow where a link is connected but inactive, and green otherwise. Page_Load then rebuilds the
 * model list and assigns the label text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.SysInfoManagement;
using Cytebex.POC.DM.Web.Controls;

namespace DM.WebSite.UserControls {
    public class DashboardMain : System.Web.UI.UserControl {

        protected HtmlSelect DeviceModelsDD;
        protected HtmlGenericControl dbTestResultsOverview;
        protected HtmlGenericControl dbTo;
        protected HtmlGenericControl dbPatients;
        protected HtmlGenericControl dbQC;
        protected HtmlGenericControl dbAll;
        protected HtmlGenericControl dbQC2;
        protected HtmlGenericControl dbTo3;
        protected HtmlGenericControl dbNoofTests;
        protected HtmlGenericControl dbAlerts;
        protected HtmlGenericControl devicemenu;
        protected HtmlGenericControl lisConnectionImg;
        protected HtmlGenericControl lisConnectionLbl;
        protected HtmlGenericControl dbLIS;
        protected HtmlGenericControl adtConnectionImg;
        protected HtmlGenericControl dbADT;
        protected HtmlGenericControl iSTATDEConnectionImg;
        protected HtmlGenericControl dbiSTATDE;
        protected HtmlGenericControl sysInfoImg;
        protected HtmlGenericControl dbSysnInfo;
        protected HtmlGenericControl swUpdateImg;
        protected HtmlGenericControl dbSwInfo;
        protected HtmlGenericControl dbDevices;
        protected HtmlGenericControl dbOperators;
        protected HtmlGenericControl CartridgesAlerts;
        protected HtmlGenericControl dbCartridges;
        protected HtmlGenericControl dbActivity;

        /// <summary>
        /// _RefreshMonitors runs before any light reads NotificationService.Instance, so the LIS
        /// and HIS checks follow the refresh.
        /// </summary>
        private void _UpdateConnectivityStatusIndicators() {

            _RefreshMonitors();

            // Display LIS Status
            _RenderLISIndicator();

            // Render HIS Status
            _RenderHISIndicator();

            _RenderSysInfoIndicator();

            _RenderSWUpdateIndicator();

            // set iSTATDE status based on status in db
            Cytebex.POC.DM.SystemConfigManagement.SystemConfigMgr sysConfigMgr = new Cytebex.POC.DM.SystemConfigManagement.SystemConfigMgr();
            // The stored connection flag is read before the enabled check, so this lookup happens
            // even when the light ends up grey.
            Cytebex.POC.Framework.SysConfigValueDO statConfigDO = sysConfigMgr.GetSysConfig("iStatDEConnected");

            // The cached enabled setting wins over the stored flag: "0" gives grey; otherwise a
            // stored value other than "1" gives red, and "1" gives green.
            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("iSTATDEEnabled").ToString() == "0") {
                // This local looks the control up by ID and hides the protected field of the same
                // name.
                HtmlGenericControl iSTATDEConnectionImg = this.FindControl("iSTATDEConnectionImg") as HtmlGenericControl;
                iSTATDEConnectionImg.InnerHtml = @" <img src='images/grey_circle.png' />";
                return; //no iSTAT connection
            }
            if (statConfigDO.Value != "1") {
                HtmlGenericControl iSTATDEConnectionImg = this.FindControl("iSTATDEConnectionImg") as HtmlGenericControl;
                iSTATDEConnectionImg.InnerHtml = @" <img src='images/red_circle.png'>";
                return;
            }

            HtmlGenericControl iSTATDEConnImg = this.FindControl("iSTATDEConnectionImg") as HtmlGenericControl;
            iSTATDEConnImg.InnerHtml = @" <img src='images/green_circle.png' />";
        }

        /// <summary>
        /// The light is grey when no heartbeat has ever been recorded. It is red when the last
        /// heartbeat is older than DMConstants.EVVETIAActivityInterval seconds, and green otherwise.
        /// </summary>
        private void _RenderMeterCommIndicator() {
            // Found by ID at run time; the class declares no field for meterCOMImg.
            HtmlGenericControl meterCOMImg = this.FindControl("meterCOMImg") as HtmlGenericControl;

            if (AppCacheMgr.GetInstance().LastEVVETIAHeartBeat == null) {
                meterCOMImg.InnerHtml = @" <img src='images/grey_circle.png' />";
                return;
            }

            DateTime now = DateTime.Now;
            DateTime lastEVVETIAHeartBeat = AppCacheMgr.GetInstance().LastEVVETIAHeartBeat ?? now;
            TimeSpan span = now.Subtract(lastEVVETIAHeartBeat);
            // The cast drops fractional seconds, so a gap of 10.9 seconds compares as 10; the
            // light turns red only once the whole-second count exceeds the interval.
            Int32 seconds = (Int32)span.TotalSeconds;
            if (seconds > DMConstants.EVVETIAActivityInterval) {
                meterCOMImg.InnerHtml = @" <img src='images/red_circle.png' />";
                return;
            }
            meterCOMImg.InnerHtml = "<img src='images/green_circle.png'>";
        }

        private void _RenderHISIndicator() {
            HtmlGenericControl adtConnectionImage = this.FindControl("adtConnectionImg") as HtmlGenericControl;

            // Decision order matters: no HIS connections counted gives grey, and any stored
            // disconnected status gives red before yellow is considered. Yellow needs both a
            // connected status and an inactive activity status; anything else is green.
            if (NotificationService.Instance.ConnectivityCount("HIS") == 0) {
                adtConnectionImage.InnerHtml = @" <img src='images/grey_circle.png' />";
                return;
            }
            if (NotificationService.Instance.ExistsConnectivityStatusFromDB("HIS", false)) {
                adtConnectionImage.InnerHtml = @" <img src='images/red_circle.png' />";
                return;
            }

            if (NotificationService.Instance.ExistsConnectivityStatusFromDB("HIS", true) && NotificationService.Instance.ExistsActivityStatusFromDB("HIS", false)) {
                adtConnectionImage.InnerHtml = "<img src='images/yellow_circle.png'>";
                return;
            }

            adtConnectionImage.InnerHtml = "<img src='images/green_circle.png'>";
        }

        private void _RenderEVVETIAIndicator() {
            HtmlGenericControl meterCOM = this.FindControl("meterCOMImg") as HtmlGenericControl;
            // Reset to enabled first so that only the grey case leaves the control disabled.
            meterCOM.Disabled = false;

            // No meter communication statuses gives a grey, disabled light; any detected problem
            // gives red; otherwise green.
            if (NotificationService.Instance.MeterCommMonitor.MeterCommStatuses.Count == 0) {
                meterCOM.InnerHtml = @" <img src='images/grey_circle.png' />";
                meterCOM.Disabled = true;
                return;
            }
            if (NotificationService.Instance.MeterCommMonitor.HasDetectedProblemMeterComm()) {
                meterCOM.InnerHtml = @" <img src='images/red_circle.png' />";
                return;
            }
            meterCOM.InnerHtml = "<img src='images/green_circle.png'>";
        }

        private void _RenderLISIndicator() {
            HtmlGenericControl lisConnectionImage = this.FindControl("lisConnectionImg") as HtmlGenericControl;
            // Same enable reset as the meter light; the LIS light is disabled only when it shows
            // grey.
            lisConnectionImage.Disabled = false;

            // Checks follow the same order as the HIS light, with LIS as the type name.
            if (NotificationService.Instance.ConnectivityCount("LIS") == 0) {
                lisConnectionImage.InnerHtml = @" <img src='images/grey_circle.png' />";
                lisConnectionImage.Disabled = true;
                return;
            }
            if (NotificationService.Instance.ExistsConnectivityStatusFromDB("LIS", false)) {
                lisConnectionImage.InnerHtml = @" <img src='images/red_circle.png' />";
                return;
            }

            if (NotificationService.Instance.ExistsConnectivityStatusFromDB("LIS", true) && NotificationService.Instance.ExistsActivityStatusFromDB("LIS", false)) {
                lisConnectionImage.InnerHtml = "<img src='images/yellow_circle.png'>";
                return;
            }

            lisConnectionImage.InnerHtml = "<img src='images/green_circle.png'>";
        }

        private void _RefreshMonitors() {
            // Works on the shared NotificationService.Instance that the LIS and HIS lights read
            // afterwards.
            NotificationService monitorService = NotificationService.Instance;
            monitorService.RefreshMonitors();
        }

        private void _RenderSysInfoIndicator() {
            HtmlGenericControl sysInfoConnectionImage = this.FindControl("sysInfoImg") as HtmlGenericControl;

            // Red as soon as any entry in AllAlerts has IsVisible set; this light has no grey or
            // yellow state.
            if (DDMStatusMgr.Instance.AllAlerts.Where(a => a.Value.IsVisible == true).Count() > 0) {
                sysInfoConnectionImage.InnerHtml = "<img src='images/red_circle.png'>";
                return;
            }
            sysInfoConnectionImage.InnerHtml = "<img src='images/green_circle.png'>";
        }

        private void _RenderSWUpdateIndicator() {
            HtmlGenericControl swConnectionImage = this.FindControl("swUpdateImg") as HtmlGenericControl;
            // A new SysInfoMgr is created on each call; the light is red when it reports a
            // software update alert and green otherwise.
            SysInfoMgr sysInfoMgr = new SysInfoMgr();
            if (sysInfoMgr.HasSWUpdateAlert()) {
                swConnectionImage.InnerHtml = "<img src='images/red_circle.png'>";
                return;
            }
            swConnectionImage.InnerHtml = "<img src='images/green_circle.png'>";
        }

        protected void Page_Load(object sender, EventArgs e) {
            // Lights are set before anything else on every load, postbacks included, since this
            // method has no IsPostBack check.
            _UpdateConnectivityStatusIndicators();
            string locationID = (string)Session["LocationID"];
            List<DeviceDDO> deviceList = new List<DeviceDDO>();
            DeviceManager deviceMgr = new DeviceManager();

            //populate device model dropdown
            List<DataElement> deviceModelList = new List<DataElement>();
            deviceModelList = FilterOutboundData.GetDeviceModelDataElements().ToList();

            // The list is rebuilt only when at least one model exists; with none, whatever items
            // the markup holds stay in place.
            if (deviceModelList.Count() > 0) {
                //client preferred 'All Devices' as the first item in the list
                DeviceModelsDD.Items.Clear();
                // Value "0" stands for all models and is placed first, ahead of one item per model
                // carrying its ID and label.
                DeviceModelsDD.Items.Add(new ListItem { Value = "0", Text = FilterLabelConstant.AllModels_Label });
                foreach (DataElement deviceModel in deviceModelList) {
                    DeviceModelsDD.Items.Add(new ListItem { Value = deviceModel.ID.ToString(), Text = deviceModel.Label });
                }
            }

            dbTestResultsOverview.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.TestResultsOverview;
            dbPatients.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Patients;
            // dbActivity takes the user-defined alerts label and dbAlerts the information system
            // label, so these control names do not match their text.
            dbActivity.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UserDefineAlerts;
            dbCartridges.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.iSTATAlinityCartridgeLots;
            dbAlerts.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.InformationSystem;
            dbQC.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.QC;
            // dbQC and dbQC2 get the same QC label, as do dbTo and dbTo3 below.
            dbQC2.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.QC;
            dbDevices.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Devices;
            dbOperators.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Operators;
            dbTo.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.To;
            dbTo3.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.To;
            dbNoofTests.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.NoofTests;
            dbLIS.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.LIS;
            dbADT.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.ADT;
            dbiSTATDE.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.iSTATDE;
            dbAll.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.All;
            dbSysnInfo.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.SysInfo;
            dbSwInfo.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.SWUpdate;
        }
    }
}
