/*
 * Defines the read and write contract for an operator data source.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    interface IOperatorDataSource
    {
        ResponseDO GetData(RequestDO request);

        ResponseDO SetData(RequestDO request);
    }
}
