using System.ServiceModel;
using Cytebex.POC.DM.MeterCOM.Common;

namespace Cytebex.POC.DM.ZendaTia
{
    /// <summary>
    /// Single-operation WCF contract; every request type goes through RequestWS.
    /// </summary>
    [ServiceContract]
    public interface IMeterCOMService
    {
        //Operation contract with parameters and return type
       

        [OperationContract]
        WSResponseDTO RequestWS(long ServerId, WSRequestDTO request);
       

    }
}
