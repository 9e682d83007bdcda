/*
 * Configures the common search for device alerts: the DMEntities.DeviceAlertDDOs entity set, the
 * dm_v_DeviceAlertddo table name, and ID as the default order-by column.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceAlertDDOSearch : CommonSearch
    {
        #region implements CommonSearch

        public override string GetFromClause()
        {
            return "DMEntities.DeviceAlertDDOs";
        }

        public override string GetDefaultOrderByColumn()
        {
            return "ID";
        }

        public override string GetDBTableName()
        {
            return "dm_v_DeviceAlertddo";
        }

        #endregion

        public DeviceAlertDDOSearch()
            : base()
        {

        }
    }
}
