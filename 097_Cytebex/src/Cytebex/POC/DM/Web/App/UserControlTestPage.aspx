<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserControlTestPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="homepage" runat="server"><h1 id="pageheaderName" runat="server"></h1></div>
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
        <asp:Panel ID="msgPanel" runat="server"><asp:Label ID="lblMsgs" runat="server" /></asp:Panel>
    </form>
</body>
</html>
