/*
 * Handles the register-meter request through ProcessData: it publishes a MeterCOMRegistrationEvent
 * with the request's ServiceName and the meter id, then returns Ok.
 */
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;
using System;

namespace Cytebex.POC.DM.ZendaTia
{
    public class RegisterMeterComm : IDataServiceOperation
    {
        public string Info
        {
            get { return Constants.DataOperations.RegisterMeterComm; }
        }

        public WSResponseDTO GetData(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            throw new NotImplementedException();
        }

        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            WSResponseDTO response = new WSResponseDTO();
            // Unlike the handlers, this sends even when ServiceName is null. Reached through
            // RegisterMeterCommHandler with a ServiceName set, the meter is announced twice.
            EVVETIACommClient.Instance.SendNotificationToDM(new MeterCOMRegistrationEvent()
            {
                ServerName = requestDTO.ServiceName,
                MeterCOMID = meterCOMID
            });
            response.ResponseStatus = (int)MeterCOM.Common.ResponseStatus.Ok;
            return response;
        }
    }
}
