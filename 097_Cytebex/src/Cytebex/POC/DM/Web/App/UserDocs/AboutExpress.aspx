<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserDocs.AboutExpress" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="Language" runat="server" />
        <p><span id="lblVersion" runat="server"></span></p>
        <p><span id="lblCopyright" runat="server"></span></p>
        <p><span id="lblLicenseTerm" runat="server"></span> <span id="lblLicenseTermLink" runat="server"></span></p>
    </form>
</body>
</html>
