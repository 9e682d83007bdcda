/*
 * Declares an empty public class in the simulator namespace; it has no members, so it carries no
 * state or behaviour.
 */
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.SQLDataSimulator;
using Cytebex.POC.Common.DataProvider;

using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class SetupSim
    {
    }
}
