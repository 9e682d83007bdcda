/*
 * Serves the patient-list read: GetData asks PatientADTOperation for one meter's patients changed
 * since lastUpdateDTT and returns them in a response with status Ok.
 */
using Cytebex.POC.DM.MeterCOM.Common;
using DM.MeterCOMConnectivity;
using System;

namespace Cytebex.POC.DM.ZendaTia.DataService
{
    public class GetPatientList : IDataServiceOperation
    {
        public WSResponseDTO GetData(long meterCOMID, DateTime lastUpdateDTT)
        {
            WSResponseDTO responseDTO = new WSResponseDTO();
            // The status is set before the lookup, so a null result still returns Ok, only without
            // Patients.
            responseDTO.ResponseStatus = (int)MeterCOM.Common.ResponseStatus.Ok;
            PatientADTOperation patAdtOpr = new PatientADTOperation();
            PatientWSDTO patientID = patAdtOpr.GetPatientList((Int32)meterCOMID, lastUpdateDTT);

            if (patientID != null)
            {
                responseDTO.Patients = patientID;
                responseDTO.Patients.UpdateDTT = System.DateTime.Now;
            }
            return responseDTO;
        }

        public string Info
        {
            // Equals Constants.DataOperations.GetPatientList, the key PatientHandler uses to find
            // this operation in DataServiceMgr.
            get { return "GetPatientList"; }
        }

        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            throw new NotImplementedException();
        }
    }
}
