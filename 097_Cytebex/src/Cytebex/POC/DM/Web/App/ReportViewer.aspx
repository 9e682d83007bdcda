<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.ReportViewer" %>
<%@ Register Assembly="DevExpress.XtraReports" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="DocumentViewer1" runat="server"
            OnCacheReportDocument="DocumentViewer1_CacheReportDocument"
            OnRestoreReportDocumentFromCache="DocumentViewer1_RestoreReportDocumentFromCache" />
    </form>
</body>
</html>
