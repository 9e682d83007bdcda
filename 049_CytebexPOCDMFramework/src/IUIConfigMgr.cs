/*
 * Declares per-user storage of UI control settings keyed by control type, plus a grid column width
 * reset.
 */
using System.ServiceModel;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
    public interface IUIConfigMgr
    {
        /// <summary>
        /// T is constrained to UIControlDO, yet the return type stays UIControlDO rather than T.
        /// </summary>
        UIControlDO LoadControlConfig<T>(string controlType, string userID) where T : UIControlDO;

        void SaveControlConfig(string controlType, string userID, UIControlDO configDO);

        GridControlDO.ColumnDO[] ResetColumnWidth(UIControlDO controlDO, GridControlDO.ColumnDO[] columnModelDTO);
    }
}
