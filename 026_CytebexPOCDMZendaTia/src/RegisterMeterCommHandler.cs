/*
 * Answers the register-meter request type: it announces the meter when ServiceName is set, then
 * passes the whole request to the RegisterMeterComm operation's ProcessData.
 */
using System;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;
namespace Cytebex.POC.DM.ZendaTia
{
    public class RegisterMeterCommHandler : IADCHandler
    {
        public int AssignedRequestType
        {
            get
            {
                // RequestID.RegisterMeterCom must fit in 16 bits to become this handler's key.
                return Convert.ToInt16(RequestID.RegisterMeterCom);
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

            // ProcessData is called, not GetData, so request.LastUpdateDTT plays no part here.
            return DataServiceMgr.Instance.FetchHandler(Constants.DataOperations.RegisterMeterComm).ProcessData(serverId, request);
        }
    }
}
