<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.ConfigProfileDetail" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td id="ProfileName" runat="server"></td></tr>
            <tr><td id="ProfileDesc" runat="server"></td></tr>
            <tr><td id="DeviceModel" runat="server"></td></tr>
            <tr><td id="LastUpdatedBy" runat="server"></td></tr>
            <tr><td id="LastUpdateTime" runat="server"></td></tr>
            <tr><td id="LastUpdateComment" runat="server"></td></tr>
        </table>
        <table>
            <tr><td id="GeneralSettings" runat="server"></td></tr>
            <tr><td id="Administrative" runat="server"></td></tr>
            <tr><td id="Analyte" runat="server"></td></tr>
            <tr><td id="Patient" runat="server"></td></tr>
            <tr><td id="Operator" runat="server"></td></tr>
            <tr><td id="Quality" runat="server"></td></tr>
        </table>
    </form>
</body>
</html>
