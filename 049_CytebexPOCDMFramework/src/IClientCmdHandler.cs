/*
 * Declares a single step that turns a RequestDO into a ResponseDO.
 */
using System.ServiceModel;

namespace Cytebex.POC.DM.Framework
{
    public interface IClientCmdHandler
    {
        ResponseDO Process(RequestDO request);
    }
}
