<%@ Application Language="C#" Inherits="Cytebex.POC.DM.Web.App.Global" %>
