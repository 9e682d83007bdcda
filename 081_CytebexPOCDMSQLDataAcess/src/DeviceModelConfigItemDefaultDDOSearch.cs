/*
 * Reuses every part of ConfigCategoryValueDDOSearch, including its alias and column list, but
 * reads from a different view.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceModelConfigItemDefaultDDOSearch : ConfigCategoryValueDDOSearch
    {

        protected override string GetSelectedTarget()
        {
            return "DM_V_DeviceModelConfigItemDefaultDDO";
        }

       

    }
}
