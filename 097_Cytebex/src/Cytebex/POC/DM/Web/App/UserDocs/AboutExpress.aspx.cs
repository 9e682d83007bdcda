/*
 * Fills the About page labels from server label constants and copies the configured language into
 * the Language hidden field as a two-letter lower-case code.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using System;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.Web.App.UserDocs
{
    public partial class AboutExpress : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblVersion.InnerText = GlobalSvrLabelConstants.About_Version;
            lblCopyright.InnerText = GlobalSvrLabelConstants.About_CopyRight;
            lblLicenseTerm.InnerText = GlobalSvrLabelConstants.About_license_Term;
            lblLicenseTermLink.InnerText = GlobalSvrLabelConstants.About_license_Term_link;

            using (DataAccessor db = new DataAccessor())
            {
                // OverwriteChanges makes the query return database values rather than cached
                // entity state. For example, en-US becomes en; without a Language row, the hidden
                // field keeps its markup value.
                SysConfigValueDO languageDO = db.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Language").FirstOrDefault();
                if (languageDO != null && !String.IsNullOrEmpty(languageDO.Value))
                {
                    Language.Value = languageDO.Value.Substring(0, 2).ToLower();
                }
            }
        }
    }
}
