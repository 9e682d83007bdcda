/*
 * Serves the operator-list read. GetData sets status Ok and asks OperatorCertMgr for one meter's
 * operators changed since lastUpdateDTT. When a result object comes back, it is stamped with the
 * current server time.
 */
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;
using DM.MeterCOMConnectivity;
using System;
namespace Cytebex.POC.DM.ZendaTia
{
    public class GetOperatorList : IDataServiceOperation
    {
        public string Info
        {
            get { return Constants.DataOperations.GetOperatorList; }
        }

        public WSResponseDTO GetData(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            WSResponseDTO responseDTO = new WSResponseDTO();
            responseDTO.ResponseStatus = (int)MeterCOM.Common.ResponseStatus.Ok;
            DeviceProfieMgr devProfMgr = new DeviceProfieMgr();

            OperatorWSDTO operatorList = _GetOperatorList(meterCOMID, lastUpdateDTT);

            // A null result leaves Operators unset, and the status stays Ok.
            if (operatorList != null)
            {
                responseDTO.Operators = operatorList;
                // The server time replaces whatever UpdateDTT the manager returned.
                responseDTO.Operators.UpdateDTT = System.DateTime.Now;
            }
            return responseDTO;
        }

        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            throw new NotImplementedException();
        }

        private OperatorWSDTO _GetOperatorList(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            OperatorCertMgr operMgr = new OperatorCertMgr();

            // The meter id is narrowed from 64 to 32 bits before the lookup.
            return operMgr.GetOperatorList((Int32)meterCOMID, lastUpdateDTT);
        }
    }
}
