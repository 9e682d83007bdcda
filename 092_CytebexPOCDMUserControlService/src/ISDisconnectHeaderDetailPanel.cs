/*
 * Builds the left header for the disconnected view by wrapping the device header section from
 * ISDisconnectPanel in an outer contentLeftHeaderDevice panel. The connectivity record given at
 * construction is passed on unchanged, so a null record reaches ISDisconnectPanel's detail rows,
 * which read its Name.
 */
using Cytebex.POC.DM.TemplateService;
using System.Web.UI.WebControls;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using System.Web.UI.HtmlControls;

namespace Cytebex.POC.DM.UserControlService
{
    #region Contains ISDisconnectHeaderDetailPanel
    /// <summary>
    /// Generate Service right header panel to show the service 
    /// </summary>
    public class ISDisconnectHeaderDetailPanel
    {
        ConnectivityConfigDO _informationSystem;

        public ISDisconnectHeaderDetailPanel(ConnectivityConfigDO _infoSystem)
        {
            _informationSystem = _infoSystem;
        }

        public Panel Build()
        {
            var panel = new Panel();
            panel.CssClass = "contentLeftHeaderDevice";

            var detailBGPanel = new Panel();
            detailBGPanel.CssClass = "detailsBG";
            detailBGPanel.Controls.Add(new Label { Text = UserControlLabelConstants.DeviceDetails });
            var logoPanel = new Panel();
            logoPanel.CssClass = "detailsBGImg";

            Label logoLabel = new Label();
            logoLabel.Text = "<img src=\"images/devices.png\">";
            logoPanel.Controls.Add(logoLabel);

            detailBGPanel.Controls.Add(logoPanel);

            //Add Device Panel
            ISDisconnectPanel devicePanel = new ISDisconnectPanel(_informationSystem);
            // The device section is built at call time, so each Build call produces a fresh
            // control tree from the stored record.
            Panel panel1 = devicePanel.Build();


            //Add Layout
            panel.Controls.Add(panel1);

            return panel;
        }       
    }

    #endregion
}
