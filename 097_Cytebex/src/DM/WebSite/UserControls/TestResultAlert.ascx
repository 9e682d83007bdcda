<%@ Control Language="C#" AutoEventWireup="true" Inherits="DM.WebSite.UserControls.TestResultAlert" %>
<div id="viewContent" runat="server">
    <asp:Panel ID="topHeaderPanel" runat="server" />
    <asp:Panel ID="leftHeader" runat="server" />
    <asp:Panel ID="rightBody" runat="server" />
    <asp:CheckBox ID="resendCheckBox" runat="server" />
</div>
