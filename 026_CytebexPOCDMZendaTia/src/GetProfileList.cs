/*
 * Serves the profile-list read. GetData asks DeviceProfieMgr for one meter's profiles, naming the
 * meter by its id as text, and stamps the result with the server time under status Ok.
 */
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;
using DM.MeterCOMConnectivity;
using System;
namespace Cytebex.POC.DM.ZendaTia
{
    public class GetProfileList : IDataServiceOperation
    {
        public string Info
        {
            get { return Constants.DataOperations.GetProfileList; }
        }

        public WSResponseDTO GetData(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            WSResponseDTO responseDTO = new WSResponseDTO();
            responseDTO.ResponseStatus = (int)MeterCOM.Common.ResponseStatus.Ok;
            DeviceProfieMgr devProfMgr = new DeviceProfieMgr();
            // The id is passed as its decimal string, e.g. 42 becomes "42"; lastUpdateDTT is not
            // passed on.
            responseDTO.Profiles = devProfMgr.GetProfileWSDTO(meterCOMID.ToString());
            responseDTO.Profiles.UpdateDTT = System.DateTime.Now;
            return responseDTO;
        }

        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            throw new NotImplementedException();
        }
    }
}
