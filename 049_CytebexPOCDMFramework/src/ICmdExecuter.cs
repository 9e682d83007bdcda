/*
 * Declares execution of one RequestDO, which returns its ResponseDO.
 */
using System.ServiceModel;

namespace Cytebex.POC.DM.Framework
{
    public interface ICmdExecuter
    {
        ResponseDO Execute( RequestDO request );
    }
}
