<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.DownloadFile" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
