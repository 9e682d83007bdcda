/*
 * Declares contracts with no logic: a generic builder turning any BaseDO into a Panel, a main
 * panel that processes a RequestDO and exposes its parts, and an alert source keyed by type.
 */
using Cytebex.POC.DM.Framework;
using System.Web.UI.WebControls;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    internal interface IPanelBuilder
    {
        Panel Build<T>(T inputData) where T : BaseDO;
    }


    public interface IMainPanel
    {
        Panel Process(RequestDO request);
        Panel GetLeftPanel();
        Panel GetRightPanel();
        Panel CreateTopPanel();
        /// <summary>
        /// The record set is typed as object, so any value can be passed.
        /// </summary>
        Panel CreateContentPanel(object recordSet);
    }

    public interface AlertBaseDS
    {
        System.Collections.Generic.List<BaseDO> GetAlertDS(DM.TemplateService.AlertTypes alertType);
    }
}
