/*
 * Shows one configuration profile read-only. Page_Load takes the ID from the request and loads the
 * profile summary through ProfileAssignmentDS into the header cells. It then walks the profile's
 * categories and writes each category header's name into the table cell for that category's kind.
 * One svc instance serves both lookups.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Cytebex.POC.DM.DeviceConfigUIService;
using Cytebex.POC.Framework;
using Constants = Cytebex.POC.DM.DeviceConfigUIService.Constants;
namespace Cytebex.POC.DM.Web.App
{
    public partial class ConfigProfileDetail : System.Web.UI.Page
    {
        /// <summary>
        /// Stays 0 when the request carries no ID; a non-numeric ID makes Convert.ToInt64 throw.
        /// </summary>
        private long id;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["ID"] != null)
            {
                id = Convert.ToInt64(Request["ID"]);
            }
            ProfileAssignmentDS svc = new ProfileAssignmentDS();
            ConfigProfileUIDTO profile = svc.GetProfilesListByID(id);
            // When no profile is found, the summary cells keep their markup content, but the
            // category lookup below still runs.
            if (profile != null)
            {
                ProfileName.InnerText = profile.Name;
                ProfileDesc.InnerText = profile.Description;
                DeviceModel.InnerText = profile.DeviceModel;
                LastUpdatedBy.InnerText = profile.User;
                LastUpdateTime.InnerText = profile.UpdateTime.ToString();
                LastUpdateComment.InnerText = profile.Comment;
            }

            List<ConfigProfileCategoryDO> categories = svc.GetProfileCategoriesByID(id);
            // Each category is matched by its item name against the Constants values; note that
            // ControlTest fills the Quality cell. Names matching none of them are ignored, and if
            // two categories share a kind the later one's name is shown.
            foreach (ConfigProfileCategoryDO cateProfile in categories)
            {
                if (cateProfile.ConfigCategoryHeader.ConfigCategoryItem.Name == Constants.Category_GeneralSettings)
                {
                    GeneralSettings.InnerText = cateProfile.ConfigCategoryHeader.Name;
                }
                else if (cateProfile.ConfigCategoryHeader.ConfigCategoryItem.Name == Constants.Category_Administrative)
                {
                    Administrative.InnerText = cateProfile.ConfigCategoryHeader.Name;
                }
                else if (cateProfile.ConfigCategoryHeader.ConfigCategoryItem.Name == Constants.Category_Analyte)
                {
                    Analyte.InnerText = cateProfile.ConfigCategoryHeader.Name;
                }
                else if (cateProfile.ConfigCategoryHeader.ConfigCategoryItem.Name == Constants.Category_PatientTest)
                {
                    Patient.InnerText = cateProfile.ConfigCategoryHeader.Name;
                }
                else if (cateProfile.ConfigCategoryHeader.ConfigCategoryItem.Name == Constants.Category_Operator)
                {
                    Operator.InnerText = cateProfile.ConfigCategoryHeader.Name;
                }
                else if (cateProfile.ConfigCategoryHeader.ConfigCategoryItem.Name == Constants.Category_ControlTest)
                {
                    Quality.InnerText = cateProfile.ConfigCategoryHeader.Name;
                }
            }
        }
    }
}
