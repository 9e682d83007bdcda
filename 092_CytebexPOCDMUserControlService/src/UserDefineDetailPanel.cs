/*
 * Builds the left detail column for the user-defined alerts view: a Details title bar with the
 * shared patient label icon, followed by the section produced by UserDefineSinglePanel for the
 * current user.
 */
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    public class UserDefineDetailPanel
    {
        private MembershipUser _CurrentUser;
        public UserDefineDetailPanel(MembershipUser CurrentUser)
        {
            _CurrentUser = CurrentUser;
        }

        public Panel Build()
        {
            Panel contentLeft = new Panel();
            // The container uses the contentLeftHeader4certificate class rather than the
            // contentLeftHeader class used by DetailPanels.
            contentLeft.CssClass = "contentLeftHeader4certificate";

            // window title
            Panel sectionTitle = new Panel();
            sectionTitle.CssClass = "detailsBG";
            sectionTitle.Controls.Add(new Label() { Text = UserControlLabelConstants.Details });

            Panel iconPanel = new Panel();
            iconPanel.CssClass = "detailsBGImg";
            Label iconLabel = new Label();
            // A Label writes its Text unencoded, so whatever GetImageSrc returns is inserted into
            // the page as is.
            iconLabel.Text = SharedImages.GetImageSrc(SharedImages.paitentLabelImage);
            iconPanel.Controls.Add(iconLabel);

            sectionTitle.Controls.Add(iconPanel);

            contentLeft.Controls.Add(sectionTitle);

            // details section
            UserDefineSinglePanel userDefineSinglePanel = new UserDefineSinglePanel(_CurrentUser);
            Panel sectionDeviceStatus = userDefineSinglePanel.Build();
            contentLeft.Controls.Add(sectionDeviceStatus);

            return contentLeft;
        }

    }
}
