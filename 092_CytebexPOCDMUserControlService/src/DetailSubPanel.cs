/*
 * Makes the two-part header block shared by the detail panels: a background panel with the title
 * label on the left and a logo panel holding an img tag on the right. The caller supplies both CSS
 * classes and the image path.
 */
using Cytebex.POC.DM.TemplateService;
using System.Web.UI.WebControls;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using System.Web.UI.HtmlControls;

namespace Cytebex.POC.DM.UserControlService
{
    #region Contains DetailSubPanel

    /// <summary>
    /// Each Panel for Patient ID panel, Device ID Panel, 
    /// </summary>
    public class DetailSubPanel
    {
        public static Panel CreatePanel(string title, string imagePath, string panelCss, string logoCss)
        {
            var panel = new Panel();
            panel.CssClass = panelCss;

            //left part
            var detailBGPanel = new Panel();
            detailBGPanel.CssClass = "detailSubPanelBG";
            detailBGPanel.Controls.Add(new Label { Text = title });
            panel.Controls.Add(detailBGPanel);
            //right part
            var logoPanel = new Panel();
            logoPanel.CssClass = logoCss;

            Label logoLabel = new Label();
            // Label text is emitted as raw HTML, so this string renders as an image element, and
            // the path is inserted exactly as given, for example images/dmicons/device.png.
            logoLabel.Text = "<img src=\"" + imagePath + "\">";
            logoPanel.Controls.Add(logoLabel);

            panel.Controls.Add(logoPanel);


            return panel;
        }

    }
    #endregion
}
