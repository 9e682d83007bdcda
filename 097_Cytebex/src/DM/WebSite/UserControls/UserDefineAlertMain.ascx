<%@ Control Language="C#" AutoEventWireup="true" Inherits="DM.WebSite.UserControls.UserDefineAlertMain" %>
<div id="viewContent" runat="server">
    <asp:Panel ID="topHeaderPanel" runat="server" />
    <asp:Panel ID="leftHeader" runat="server" />
    <asp:Panel ID="rightBody" runat="server" />
</div>
