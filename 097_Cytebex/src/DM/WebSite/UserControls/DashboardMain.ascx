<%@ Control Language="C#" AutoEventWireup="true" Inherits="DM.WebSite.UserControls.DashboardMain" %>
<div id="dashboard">
    <h3 id="dbTestResultsOverview" runat="server"></h3>
    <p>
        <select id="DeviceModelsDD" runat="server"></select>
        <span id="dbNoofTests" runat="server"></span>
        <span id="dbPatients" runat="server"></span> <span id="dbTo" runat="server"></span>
        <span id="dbQC" runat="server"></span> <span id="dbTo3" runat="server"></span>
        <span id="dbQC2" runat="server"></span> <span id="dbAll" runat="server"></span>
    </p>
    <h3 id="dbAlerts" runat="server"></h3>
    <table>
        <tr><td><span id="lisConnectionImg" runat="server"></span></td><td><span id="lisConnectionLbl" runat="server"><span id="dbLIS" runat="server"></span></span></td></tr>
        <tr><td><span id="adtConnectionImg" runat="server"></span></td><td><span id="dbADT" runat="server"></span></td></tr>
        <tr><td><span id="iSTATDEConnectionImg" runat="server"></span></td><td><span id="dbiSTATDE" runat="server"></span></td></tr>
        <tr><td><span id="meterCOMImg" runat="server"></span></td><td></td></tr>
        <tr><td><span id="sysInfoImg" runat="server"></span></td><td><span id="dbSysnInfo" runat="server"></span></td></tr>
        <tr><td><span id="swUpdateImg" runat="server"></span></td><td><span id="dbSwInfo" runat="server"></span></td></tr>
    </table>
    <div id="devicemenu" runat="server">
        <span id="dbDevices" runat="server"></span>
        <span id="dbOperators" runat="server"></span>
    </div>
    <div id="CartridgesAlerts" runat="server"><span id="dbCartridges" runat="server"></span></div>
    <div><span id="dbActivity" runat="server"></span></div>
</div>
