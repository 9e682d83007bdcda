<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.ForgotPassword" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form" runat="server">
        <p>
            <asp:Label ID="lblUsername" runat="server" AssociatedControlID="txtUsername" />
            <asp:TextBox ID="txtUsername" runat="server" />
            <asp:RequiredFieldValidator ID="requiredUsernameValidator" runat="server" ControlToValidate="txtUsername" Text="*" />
        </p>
        <asp:Button ID="btnResetPassword" runat="server" OnClick="btnResetPassword_Click" />
        <input type="button" id="bntGoToLogin" runat="server" onclick="window.location.href='Login.aspx';" />
        <p><asp:Label ID="lblStatus" runat="server" /></p>
    </form>
</body>
</html>
