<%@ Control Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserControls.DeviceAlertControlSingleDevice" %>
<div id="viewContent" runat="server">
    <div id="DeviceRecordInfo" runat="server">
        <h1 id="DeviceH1" runat="server"></h1>
        <span id="dbDeviceAlerts" runat="server"></span>
        <a id="ctl01_listView" runat="server"></a> <a id="deviceAlertEmail" runat="server"></a>
        <span id="dbDetails" runat="server"></span> <span id="dbDevice" runat="server"></span>
        <table>
            <tr><td id="DeviceLeftHeaderName" runat="server"></td></tr>
            <tr><td id="DeviceLeftHeaderModel" runat="server"></td></tr>
            <tr><td id="DeviceLeftHeaderSerial" runat="server"></td></tr>
            <tr><td id="DeviceLeftHeaderHostAddress" runat="server"></td></tr>
            <tr><td id="DeviceLeftHeaderLocation" runat="server"></td></tr>
            <tr><td id="DeviceLeftHeaderSWVersion" runat="server"></td></tr>
            <tr><td id="DeviceLeftHeaderTestCount" runat="server"></td></tr>
            <tr><td id="DeviceLeftHeaderLastDownloadLocation" runat="server"></td></tr>
        </table>
        <span id="DevicespanHistoryTitle" runat="server"></span>
        <div>
            <span id="dbAlertType" runat="server"></span> <span id="dbStatus" runat="server"></span>
            <span id="dbDetail" runat="server"></span> <span id="dbAction" runat="server"></span>
        </div>
        <table id="DeviceAlertsSection" runat="server"></table>
        <div id="DeviceComment" runat="server"></div>
    </div>
</div>
