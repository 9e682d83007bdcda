/*
 * Sets this control's label and button texts from label constants on every load. It then builds
 * two HTML lists as strings and puts them in through InnerHtml, so the markup renders as built.
 * The first is a time-period menu, made from the system-config options of
 * "TestResultGlobalDatePeriodValue", with a date-range entry added at the end. The second is a
 * help menu whose links pass config-held URLs to the client-side GlobarHeaderBar.OpenHelpUrl.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class PrototypeLocTree : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            locCurrentLocation.InnerText = UserControlLabelConstants.CurrentLocation;
            locFrom.InnerText = UserControlLabelConstants.FromColon;
            locTo.InnerText = UserControlLabelConstants.ToColon;
            btnCancel.Value = UserControlLabelConstants.Cancel;
            btnSet.Value = UserControlLabelConstants.Set;

            // The option list is looked up by this item ID; the ToString on the next line throws
            // NullReferenceException when the ID comes back null.
            object syscfgId = AppCacheMgr.GetInstance().GetSysConfigItemID("TestResultGlobalDatePeriodValue");
            List<DataElement> list = AppCacheMgr.GetInstance().GetSysConfigValOptItemsBySysConfigID(syscfgId.ToString());
            string timeHtml = string.Empty;
            timeHtml += "<ul class=\"tperiod\">";
            foreach (DataElement d in list)
            {
                // Writes one list item per option, in the order returned: the option Key goes to
                // jschange and the Label is translated through LabelMgr.
                timeHtml += "<li><a href=\"javascript:jschange('" + d.Key + "');\"><span>" + LabelMgr.GetRuntimeLabel(d.Label) + "</span></a></li>";
            }
            // The date-range entry is always last and calls jschange with 'AddFilter'.
            timeHtml += "<li class=\"addlocfilter\"><a href=\"javascript:jschange('AddFilter');\"><span>" + UserControlLabelConstants.DateRange + "</span></a></li>";
            timeHtml += "</ul>";
            timeperiod.InnerHtml = timeHtml;

            lblHelp.InnerText = UserControlLabelConstants.Help;

            string shtml = string.Empty;
            shtml += "<ul class=\"helpUrl\">";
            // The on-screen help entry passes an empty URL and true.
            shtml += "<li style=\"padding-top: 10px\"><a href=\"javascript:GlobarHeaderBar.OpenHelpUrl('',true);\"><span>" + UserControlLabelConstants.OnScreenHelp + "</span></a></li>";

            // Config values come back as objects and are joined through their string form; a null
            // becomes empty text, giving OpenHelpUrl('').
            object userManualUrl = AppCacheMgr.GetInstance().GetSysConfigItemValue("DMUserManualUrl");
            shtml += "<li><a href=\"javascript:GlobarHeaderBar.OpenHelpUrl('" + userManualUrl + "');\"><span>" + UserControlLabelConstants.UserGuide + "</span></a></li>";

            object specSheetUrl = AppCacheMgr.GetInstance().GetSysConfigItemValue("DMSpecSheetUrl");
            shtml += "<li><a href=\"javascript:GlobarHeaderBar.OpenHelpUrl('" + specSheetUrl + "');\"><span>" + UserControlLabelConstants.SpecSheet + "</span></a></li>";

            object implGuideUrl = AppCacheMgr.GetInstance().GetSysConfigItemValue("DMImplGuideUrl");
            shtml += "<li><a href=\"javascript:GlobarHeaderBar.OpenHelpUrl('" + implGuideUrl + "');\"><span>" + UserControlLabelConstants.ImplGuide + "</span></a></li>";

            object acmUrl = AppCacheMgr.GetInstance().GetSysConfigItemValue("ACMUrl");
            shtml += "<li><a href=\"javascript:GlobarHeaderBar.OpenHelpUrl('" + acmUrl + "');\"><span>" + UserControlLabelConstants.CWi + "</span></a></li>";

            string aboutAppFilePath = "UserDocs/AboutExpress.aspx";
            // A relative page path is passed with the extra arguments false and true, unlike the
            // config URLs.
            shtml += "<li><a href=\"javascript:GlobarHeaderBar.OpenHelpUrl('" + aboutAppFilePath + "', false, true);\"><span>" + UserControlLabelConstants.About + "</span></a></li>";
            shtml += "</ul>";

            divHelpBar.InnerHtml = shtml;
        }
    }
}
