namespace DM.WebSite.UserControls
{
    public partial class CertificateAlertBody
    {
        protected global::System.Web.UI.WebControls.Panel leftHeader;

        protected global::System.Web.UI.WebControls.Panel rightBody;
    }
}
