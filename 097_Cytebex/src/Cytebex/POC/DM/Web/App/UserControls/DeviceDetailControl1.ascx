<%@ Control Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserControls.DeviceDetailControl1" %>
<div>
    <h1 id="H1" runat="server"></h1>
    <select id="detailDD" runat="server"></select>
    <table>
        <tr><td id="txtLine1" runat="server"></td></tr>
        <tr><td id="txtLine2" runat="server"></td></tr>
        <tr><td id="txtLine3" runat="server"></td></tr>
        <tr><td id="txtLine4" runat="server"></td></tr>
        <tr><td id="txtLine5" runat="server"></td></tr>
    </table>
    <span id="spanHistoryTitle" runat="server"></span>
    <table>
        <tr><td id="txtR1C1" runat="server"></td><td id="txtR1C2" runat="server"></td><td id="txtR1C3" runat="server"></td></tr>
        <tr><td id="txtR2C1" runat="server"></td></tr>
        <tr><td id="txtR3C1" runat="server"></td><td id="txtR3C2" runat="server"></td><td id="txtR3C3" runat="server"></td></tr>
    </table>
    <div id="disconnectedDeviceComment" runat="server"></div>
</div>
