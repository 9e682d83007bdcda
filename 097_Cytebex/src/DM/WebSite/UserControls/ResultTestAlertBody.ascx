<%@ Control Language="C#" AutoEventWireup="true" Inherits="DM.WebSite.UserControls.ResultTestAlertBody" %>
<asp:Panel ID="leftHeader" runat="server" />
<asp:Panel ID="rightBody" runat="server" />
