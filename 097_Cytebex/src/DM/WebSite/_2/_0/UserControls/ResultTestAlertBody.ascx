<%@ Control Language="C#" AutoEventWireup="true" Inherits="DM.WebSite._2._0.UserControls.ResultTestAlertBody" %>
<asp:Panel ID="leftHeader" runat="server" />
<asp:Panel ID="rightBody" runat="server" />
