/*
 * Answers the operator-list request type. When ServiceName is set, ProcessRequest announces the
 * meter to DM with a registration event. It then returns GetOperatorList's data for changes since
 * the request's LastUpdateDTT.
 */
using System;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.ZendaTia
{
    public class OperatorHandler : IADCHandler
    {
        public int AssignedRequestType
        {
            get
            {
                return Convert.ToInt16(RequestID.GetOperatorList);
            }
        }

        public WSResponseDTO ProcessRequest(Int64 serverId, WSRequestDTO request)
        {
            if (request.ServiceName != null)
            {
                EVVETIACommClient.Instance.SendNotificationToDM(new MeterCOMRegistrationEvent()
                {
                    ServerName = request.ServiceName,
                    MeterCOMID = serverId
                });
            }

            // Needs an operation registered in DataServiceMgr under
            // Constants.DataOperations.GetOperatorList.
            return DataServiceMgr.Instance.FetchHandler(Constants.DataOperations.GetOperatorList).GetData(serverId, request.LastUpdateDTT);
        }
    }
}
