<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App._Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="headerLoginDiv" runat="server">
            <noscript><asp:Label ID="lblJScriptRequired" runat="server" /></noscript>
            <asp:Label ID="LicenseMsgArea" runat="server" />
            <asp:Label ID="lblError" runat="server" />
        </asp:Panel>
        <asp:Login ID="LoginUser" runat="server" OnAuthenticate="LoginUser_Authenticate"
            OnLoggedIn="LoginUser_LoggedIn" OnLoginError="LoginUser_LoginError">
            <LayoutTemplate>
                <asp:Literal ID="FailureText" runat="server" />
                <p>
                    <asp:Label ID="lblUsername" runat="server" AssociatedControlID="UserName" />
                    <asp:TextBox ID="UserName" runat="server" />
                    <asp:RequiredFieldValidator ID="requiredUsernameValidator" runat="server"
                        ControlToValidate="UserName" ValidationGroup="LoginUser" Text="*" />
                </p>
                <p>
                    <asp:Label ID="lblPassword" runat="server" AssociatedControlID="Password" />
                    <asp:TextBox ID="Password" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="requiredPasswordValidator" runat="server"
                        ControlToValidate="Password" ValidationGroup="LoginUser" Text="*" />
                </p>
                <asp:Button ID="LoginButton" runat="server" CommandName="Login" ValidationGroup="LoginUser" />
                <p>
                    <a id="lnkForgotpswd" runat="server" href="~/ForgotPassword.aspx"></a>
                    <a id="lnkChngPswd" runat="server" href="~/UserManagement/ChangePassword.aspx"></a>
                </p>
            </LayoutTemplate>
        </asp:Login>
    </form>
</body>
</html>
