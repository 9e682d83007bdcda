<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.ChangePassword" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form" runat="server">
        <p><asp:Label ID="lblHeaderMessage" runat="server" /></p>
        <p>
            <asp:Label ID="lblUsername" runat="server" AssociatedControlID="txtUsername" />
            <asp:TextBox ID="txtUsername" runat="server" />
            <asp:RequiredFieldValidator ID="requiredUsernameValidator" runat="server" ControlToValidate="txtUsername" Text="*" />
        </p>
        <p>
            <asp:Label ID="lblCurrPswd" runat="server" AssociatedControlID="txtCurrentPassword" />
            <asp:TextBox ID="txtCurrentPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="requiredcurrPswdValidator" runat="server" ControlToValidate="txtCurrentPassword" Text="*" />
        </p>
        <p>
            <asp:Label ID="lblNewPswd" runat="server" AssociatedControlID="txtNewPassword" />
            <asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="requiredNewPswdValidator" runat="server" ControlToValidate="txtNewPassword" Text="*" />
        </p>
        <p>
            <asp:Label ID="lblReTypePswd" runat="server" AssociatedControlID="txtRetypeNewPassword" />
            <asp:TextBox ID="txtRetypeNewPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="requiredReTypePswdValidator" runat="server" ControlToValidate="txtRetypeNewPassword" Text="*" />
        </p>
        <asp:Button ID="btnChangePassword" runat="server" OnClick="btnChangePassword_Click" />
        <input type="button" id="btnGoToLogin" runat="server" onclick="window.location.href='../Login.aspx';" />
        <p><asp:Label ID="lblStatus" runat="server" /></p>
    </form>
</body>
</html>
