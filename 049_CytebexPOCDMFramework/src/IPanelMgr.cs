/*
 * Declares a panel maintenance contract whose members carry the WCF OperationContract attribute.
 * Most calls are scoped by a method name string, while the analyte, cartridge-type and panel-name
 * lookups take no method. Panels are addressed either by name or by integer ID, so Delete and
 * LoadByID take the int key while LoadByName takes the string.
 */
using Cytebex.POC.Framework;
using System.Collections.Generic;
namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Panel Maintenance Manager Interface
    /// uc : Method-Management-000.docx   
    /// cc : Panel-Management-000.docx   
    /// Core Manager interface start with Manager
    /// </summary>
    public interface IPanelMgr
    {
        [System.ServiceModel.OperationContractAttribute()]
        void Add(string method, PanelDO panel);

        [System.ServiceModel.OperationContractAttribute()]
        void Delete(string method, int panelID);

        [System.ServiceModel.OperationContractAttribute()]
        void Update(string method, PanelDO panel);

        [System.ServiceModel.OperationContractAttribute()]
        PanelDO LoadByName(string method, string PanelName);

        [System.ServiceModel.OperationContractAttribute()]
        PanelDO LoadByID(string method, int PanelID);

        [System.ServiceModel.OperationContractAttribute()]
        List<PanelDO> LoadAll(string method);

        [System.ServiceModel.OperationContractAttribute()]
        List<PanelDO> FindPanelsByAnalyte(AnalyteDO analyte);

        [System.ServiceModel.OperationContractAttribute()]
        List<PanelDO> FindPanelsByCartridgeType(CartridgeTypeDO cartridgeType);

        [System.ServiceModel.OperationContractAttribute()]
        PanelDO FindPanelByName(string panelName);

        #region 5 Module
        /// <summary>
        /// Takes an existing panel and a full analyte list rather than a method name, unlike Add
        /// and Update.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void UpdatePanelAnalytes(PanelDO existed, List<AnalyteDO> analytes);
        #endregion 5 Module
    }
}
