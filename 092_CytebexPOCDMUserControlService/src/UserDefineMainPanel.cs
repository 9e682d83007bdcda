using System.Web.UI.WebControls;
using Cytebex.POC.DM.TemplateService;
namespace Cytebex.POC.DM.UserControlService
{
    /// <summary>
    /// Builds the header, user side panel and alert body for the user-defined alerts page. Each
    /// web request gets its own instance, so the panels it holds belong to that request's last BuildUI call.
    /// </summary>
    public class UserDefineMainPanel
    {
        private static UserDefineMainPanel _MainPanel;
        private Panel _LeftHeaderPanel;
        private Panel _RightBodyPanel;

        /// <summary>
        /// One instance per web request; outside a request, lazy creation with no lock, where two
        /// first calls at once can each create an instance.
        /// </summary>
        public static UserDefineMainPanel GetInstance()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            if (context != null)
            {
                UserDefineMainPanel requestPanel = context.Items[typeof(UserDefineMainPanel)] as UserDefineMainPanel;
                if (requestPanel == null)
                {
                    requestPanel = new UserDefineMainPanel();
                    context.Items[typeof(UserDefineMainPanel)] = requestPanel;
                }
                return requestPanel;
            }
            if (_MainPanel == null)
            {
                _MainPanel = new UserDefineMainPanel();
            }
            return _MainPanel;
        }

        private UserDefineMainPanel()
        {
        }
        public void BuildFirstOne( string startDate, string endDate)
        {
            BuildUI( startDate, endDate);
        }

        /// <summary>
        /// Returns null until BuildFirstOne or BuildUI has run.
        /// </summary>
        public Panel GetLeftHeader()
        {
            return _LeftHeaderPanel;
        }

        public Panel GetRightBody()
        {
            return _RightBodyPanel;
        }
        /// <summary>
        /// Builds a new header tree on each call; the title text and image sit inside the
        /// "pagetitle" panel.
        /// </summary>
        public Panel CreateTopHeaderList()
        {
            Panel TopMainPanel = new Panel();
            TopMainPanel.CssClass = TestResultCss.contentHeaderBGCss;
            Panel OFRImgPanel= new Panel();
            OFRImgPanel.CssClass="OFR";
            TopMainPanel.Controls.Add(OFRImgPanel);
            Panel pageTitleCss2 = new Panel();
            pageTitleCss2.CssClass = "pagetitle";
            TopMainPanel.Controls.Add(pageTitleCss2);
            Label H1 = new H1Label();
            Label TitleImagePanel = new Label();
            H1.Text = UserControlLabelConstants.UserDefineAlerts;
            TitleImagePanel.Text = SharedImages.GetImageSrc(SharedImages.userdefinedImage);
            Panel TitleInfoPanel = new Panel();
            TitleInfoPanel.Controls.Add(H1);
            pageTitleCss2.Controls.Add(TitleInfoPanel);
            pageTitleCss2.Controls.Add(TitleImagePanel);
            return TopMainPanel;
        }

        public void BuildUI(string startDate, string endDate)
        {
            // Reads the signed-in user from Membership; null when nobody is signed in, and both
            // panels take that null as is.
            System.Web.Security.MembershipUser CurrentUser = System.Web.Security.Membership.GetUser();
            UserDefineDetailPanel UserDefineDetailPanel = new UserDefineDetailPanel(CurrentUser);
            UserDefineContentPanel UserDefineContentPanel = new UserDefineContentPanel(CurrentUser);
            // Both fields are overwritten together, replacing the panels of any earlier call in
            // the same request.
            _LeftHeaderPanel = UserDefineDetailPanel.Build();
            _RightBodyPanel = UserDefineContentPanel.Build(startDate, endDate);
        }

    }
}
