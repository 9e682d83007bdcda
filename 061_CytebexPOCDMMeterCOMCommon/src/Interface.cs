/*
 * Declares the WCF service contract: Login returns a long id for a server name, RequestWS answers
 * a WSRequestDTO with a WSResponseDTO, and Logout takes the id; it also defines the update codes.
 */
using System.ServiceModel;

namespace Cytebex.POC.DM.MeterCOM.Common
{
    public enum UpdateType
    {
        Insert = MeterCOMConstants.MeterCOMRequest_RecordTypeID,
        Delete = 68,            //Ascii D
        UpdateAll = Insert,
        SameLocation = Insert,
        NoLongerRequired = Delete,
    }

    [ServiceContract]
    public interface IDDMRequestWS
    {
        [OperationContract]
        WSResponseDTO RequestWS(string ServerId, WSRequestDTO Request);

        [OperationContract]
        long Login(string ServerName);

        [OperationContract]
        void Logout(long ServerId);
    }
}
