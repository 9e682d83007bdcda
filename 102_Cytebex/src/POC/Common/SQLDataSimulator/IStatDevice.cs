/*
 * Device simulator whose GetModel returns the model named i-STAT300 from the inherited _Models
 * list.
 */
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class IStatDevice : DeviceSim
    {
        public override DeviceModelDO GetModel()
        {
            // First throws if no model has exactly this name.
            return _Models.Where(c => c.Name == "i-STAT300").First();
        }
    }
}
