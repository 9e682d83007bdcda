/*
 * Passes the request straight to DeviceModelTreeDataSource and returns its response unchanged,
 * with no error wrapping of its own.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class DeviceModelTreeDataHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            DeviceModelTreeDataSource dataSource = new DeviceModelTreeDataSource();
            return dataSource.GetData(request);
        }
    }
}
