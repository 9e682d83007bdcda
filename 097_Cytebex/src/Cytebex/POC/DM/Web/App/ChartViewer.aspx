<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.ChartViewer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title id="dmTitle" runat="server"></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:HiddenField ID="hdStartDate" runat="server" />
        <asp:HiddenField ID="hdEndDate" runat="server" />
        <asp:HiddenField ID="hdDeviceModel" runat="server" />
        <asp:HiddenField ID="hdDevicePkid" runat="server" />
        <asp:HiddenField ID="hdControlLot" runat="server" />
        <asp:HiddenField ID="hdControlLevel" runat="server" />
        <asp:HiddenField ID="hdCartridgeLot" runat="server" />
        <asp:HiddenField ID="hdAnalytePKID" runat="server" />
        <asp:HiddenField ID="hdLocationID" runat="server" />
        <asp:HiddenField ID="hdMode" runat="server" />
        <p>
            <asp:Label ID="lblCompanyName" runat="server" /> <asp:Label ID="lblAddress" runat="server" />
            <asp:Label ID="lblPhone" runat="server" /> <asp:Label ID="lblPhoneValue" runat="server" />
            <asp:Label ID="lblFax" runat="server" /> <asp:Label ID="lblFaxValue" runat="server" />
            <asp:Label ID="lblWebAddress" runat="server" />
        </p>
        <h2><asp:Label ID="lblGraphTitle" runat="server" /></h2>
        <p><asp:Label ID="lblLocation" runat="server" /> <asp:Label ID="lblLocationValue" runat="server" /></p>
        <p>
            <asp:Label ID="lblDateRange" runat="server" /> <asp:Label ID="lblDateFrom" runat="server" />
            <asp:Label ID="lblTo" runat="server" /> <asp:Label ID="lblDateTo" runat="server" />
        </p>
        <p><asp:Label ID="lblComboFilterLegend" runat="server" /></p>
        <asp:UpdatePanel ID="ContentPanel" runat="server">
            <ContentTemplate></ContentTemplate>
        </asp:UpdatePanel>
        <p>
            <asp:Label ID="lblReportCreatedBy" runat="server" /> <asp:Label ID="lblUserName" runat="server" />
            <asp:Label ID="lblSignature" runat="server" />
        </p>
        <p><asp:Label ID="lblInfoHq" runat="server" /> <asp:Label ID="lblCreated" runat="server" /> <asp:Label ID="lblPage" runat="server" /></p>
    </form>
</body>
</html>
