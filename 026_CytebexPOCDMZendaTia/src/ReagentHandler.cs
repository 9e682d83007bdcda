/*
 * Answers the reagent-list request type: after an optional registration event, it returns the
 * GetReagentList operation's data.
 */
using System;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;
namespace Cytebex.POC.DM.ZendaTia
{
    public class ReagentHandler : IADCHandler
    {
        public int AssignedRequestType
        {
            get
            {
                // The returned RequestID value is this handler's key in EVVETIAHandlerMgr.
                return Convert.ToInt16(RequestID.GetReagentList);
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

            // LastUpdateDTT is forwarded here, but GetReagentList.GetData does not pass it on to
            // ReagentMgr.
            return DataServiceMgr.Instance.FetchHandler(Constants.DataOperations.GetReagentList).GetData(serverId, request.LastUpdateDTT);
        }
    }
}
