/*
 * Loads the system configuration rows, takes the one named ADTSupported, sets its value to "0",
 * marks it for update and saves it.
 */
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class CreateConfigTest
    {
       public static void CreateNewOrUpdateConfigValue()
        {
            DataAccessor accesor = new DataAccessor();
            IQueryable<SysConfigValueDO> sysConfigValue = accesor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
            // First throws when no such row exists, so no row is ever created here.
            SysConfigValueDO ADTSupportedConfig = sysConfigValue.Where(c => c.Name == "ADTSupported").First();
            ADTSupportedConfig.Value = "0";
            ADTSupportedConfig.SetState(DOState.Update, true);
            accesor.SaveChanges(ADTSupportedConfig);
        }
    }
}
