<%@ Control Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserControls.PrototypeLocTree" %>
<div>
    <span id="locCurrentLocation" runat="server"></span>
    <span id="locFrom" runat="server"></span>
    <span id="locTo" runat="server"></span>
    <input type="button" id="btnCancel" runat="server" />
    <input type="button" id="btnSet" runat="server" />
    <div id="timeperiod" runat="server"></div>
    <span id="lblHelp" runat="server"></span>
    <div id="divHelpBar" runat="server"></div>
</div>
