<%@ Control Language="C#" AutoEventWireup="true" Inherits="DM.WebSite.UserControls.AlertsMainPage" %>
<div>
    <div><span id="OutOfRangeTestSpan" runat="server"></span> <span id="btnOutOfRange" runat="server"></span> <span id="btnTests" runat="server"></span></div>
    <div><span id="FailedQCSpan" runat="server"></span> <span id="btnFailed" runat="server"></span> <span id="btnQCs" runat="server"></span></div>
    <div><span id="ExpiredCertificateSpan" runat="server"></span> <span id="btnOperator" runat="server"></span> <span id="btnCertExp" runat="server"></span></div>
    <div><span id="RepeatedTestSpan" runat="server"></span> <span id="btnRepeat" runat="server"></span> <span id="btnTests2" runat="server"></span></div>
    <div><span id="DeviceStatusSpan" runat="server"></span> <span id="btnDevice" runat="server"></span> <span id="btnAlerts2" runat="server"></span></div>
    <div><span id="CertificationWarningSpan" runat="server"></span> <span id="btnOperator2" runat="server"></span> <span id="btnCertDue" runat="server"></span></div>
    <div><span id="InvalidPatientSpan" runat="server"></span> <span id="btnInvalid" runat="server"></span> <span id="btnPatientIDs" runat="server"></span></div>
    <div><span id="disconnectedISSpan" runat="server"></span> <span id="btnDisconnected" runat="server"></span> <span id="btnInfoSys" runat="server"></span></div>
    <div><span id="userDefinedSpan" runat="server"></span> <span id="BtnNameOtherAlert" runat="server"></span> <span id="btnOther" runat="server"></span> <span id="btnAlerts" runat="server"></span></div>
</div>
