<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.SMTP_Email" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:TextBox ID="txtTo" runat="server" /></p>
        <p><asp:TextBox ID="txtFrom" runat="server" /></p>
        <p><asp:TextBox ID="txtCC" runat="server" /></p>
        <p><asp:TextBox ID="txtSubject" runat="server" /></p>
        <p><asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" /></p>
        <p><asp:FileUpload ID="fileAttachments" runat="server" /></p>
        <asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" />
        <asp:Button ID="btnSend" runat="server" OnClick="btnSend_Click" />
    </form>
</body>
</html>
