using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Panel Business Logic 
    /// </summary>
    public interface IPanelBO
    {
        /// <summary>
        /// Update the Panel based on the panel DO
        /// </summary>
        /// <param name="updatePanelDO">Panel with update info</param>
        /// <returns>full PanelDO</returns>
        PanelDO Update(PanelDO originalDO, PanelDO updatePanelDO);
    }
}
