/*
 * Serves the reagent-list read: GetData returns status Ok with the reagents ReagentMgr reports for
 * the meter, looked up by its id narrowed to 32 bits.
 */
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;
using DM.MeterCOMConnectivity;
using System;

namespace Cytebex.POC.DM.ZendaTia
{
    public class GetReagentList : IDataServiceOperation
    {
        public string Info
        {
            get { return Constants.DataOperations.GetReagentList; }
        }

        public WSResponseDTO GetData(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            WSResponseDTO responseDTO = new WSResponseDTO();
            responseDTO.ResponseStatus = (int)MeterCOM.Common.ResponseStatus.Ok;
            ReagentMgr rgentKitMgr = new ReagentMgr();
            // Unlike the other list reads, this passes no lastUpdateDTT and stamps no UpdateDTT.
            responseDTO.Reagents = rgentKitMgr.GetDTO((Int32)meterCOMID);
            return responseDTO;
        }

        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            throw new NotImplementedException();
        }
    }
}
