<%@ Control Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserControls.InfoSysDetailControl" %>
<div>
    <span id="txtTitleAndCount" runat="server"></span>
    <select id="detailDD" runat="server"></select>
    <table>
        <tr><td id="txtLine1" runat="server"></td></tr>
        <tr><td id="txtLine2" runat="server"></td></tr>
        <tr><td id="txtLine3" runat="server"></td></tr>
        <tr><td id="txtLine4" runat="server"></td></tr>
        <tr><td id="txtLine5" runat="server"></td></tr>
    </table>
    <span id="spanHistoryTitle" runat="server"></span>
    <div id="DeviceHistoryTable" runat="server">
        <table>
            <tr><td id="txtR1C1" runat="server"></td><td id="txtR1C2" runat="server"></td><td id="txtR1C3" runat="server"></td></tr>
        </table>
    </div>
    <div id="disconnectedIISComment" runat="server"></div>
</div>
