<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App._Default" %>
<%@ Register Assembly="Cytebex.POC.DM.Web.Controls" Namespace="Cytebex.POC.DM.Web.Controls" TagPrefix="dm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title id="dmTitle" runat="server"></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="GlobalHeaderBarPanel" runat="server">
            <ContentTemplate>
                <dm:GlobalHeaderBar ID="GlobalHeaderBar" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="NavigationBarPanel" runat="server">
            <ContentTemplate>
                <dm:NavigationBar ID="NavigationBar" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="ContentPanel" runat="server">
            <ContentTemplate></ContentTemplate>
        </asp:UpdatePanel>
        <asp:Label ID="dmVersion" runat="server" />
    </form>
</body>
</html>
