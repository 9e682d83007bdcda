<%@ Control Language="C#" AutoEventWireup="true" Inherits="Cytebex.POC.DM.Web.App.UserControls.RecordEvaConfig" %>
