/*
 * Defines a device that reports its model and creates itself through a DataAccessor.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    interface IDevice
    {
        DeviceModelDO GetModel();

        void CreateDevice(DataAccessor da);
    }

}
