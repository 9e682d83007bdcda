namespace Cytebex.POC.DM.Web.App.UserDocs
{
    public partial class AboutExpress
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Language;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblVersion;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCopyright;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLicenseTerm;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLicenseTermLink;
    }
}
