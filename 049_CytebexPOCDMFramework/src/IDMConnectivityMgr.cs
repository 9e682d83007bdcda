/*
 * Service contract with just two calls, Initialize and UnInitialize, both taking no arguments.
 */
using System.ServiceModel;

namespace Cytebex.POC.DM.Framework
{
    [ServiceContract]
    public interface IDMConnectivityMgr
    {
        [OperationContract]
        void Initialize();
        [OperationContract]
        void UnInitialize();
    }
}
