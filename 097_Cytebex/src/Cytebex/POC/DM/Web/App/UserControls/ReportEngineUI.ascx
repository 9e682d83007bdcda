<%@ Control Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserControls.ReportEngineUI" %>
<div>
    <span id="btnSelectReport" runat="server"></span>
    <span id="btnPeriodDuration" runat="server"></span>
    <select id="DurationDD" runat="server"></select>
    <span id="btnTo" runat="server"></span>
    <span id="btnLocation" runat="server"></span>
    <a id="SelectLocicon" runat="server"></a>
    <a id="Clearicon" runat="server"></a>
    <a id="Saveicon" runat="server"></a>
    <a id="Scheduleicon" runat="server"></a>
    <input type="button" id="GenerateReport" runat="server" />
</div>
