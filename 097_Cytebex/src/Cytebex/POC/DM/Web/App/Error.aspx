<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.Error" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="ErrorTitle" runat="server" /></h2>
        <pre><asp:Label ID="ErrorMessage" runat="server" /></pre>
    </form>
</body>
</html>
