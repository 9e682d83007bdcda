/*
 * Answers a GetContacts request by loading one patient's contacts through PatientMgr and copying
 * each into a PatientDTO. Process echoes the request's type, GUID and command onto the response,
 * reads the patient ID from the first parameter and passes it to _GetPatientContacts. Any other
 * command returns only the echoed fields, with Data and Error never assigned.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class GetContactsHandler : BaseHandler
    {

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            if (request.Command == PatientUICommand.GetContacts.ToString())
            {
                PatientDTO patient = new PatientDTO();
                // The first parameter must hold the patient ID; a request with no parameters
                // throws here.
                patient.PatientID = request.Parameters[0].Value;

                response.Data = _GetPatientContacts(patient);
                // _GetPatientContacts always returns a list, so a patient with no contacts yields
                // an empty list and Error false.
                if (response.Data == null)
                {
                    response.Error = true;
                    response.Data = CommonLabelConstants.Unsupportedcommand;
                }
                else
                {
                    response.Error = false;
                }
            }
            return response;
        }


        /// <summary>
        /// Builds one DTO per contact, each stamped with the requested patient ID. PhoneNum1
        /// becomes the home phone and PhoneNum2 the work phone.
        /// </summary>
        List<PatientDTO> _GetPatientContacts(PatientDTO patient)
        {
            PatientMgr mgr = new PatientMgr();
            List<PatientContactDO> current = mgr.GetContacts(patient.PatientID);
            List<PatientDTO> rlt = new List<PatientDTO>();
            PatientDTO dto;
            foreach (PatientContactDO ddo in current)
            {
                dto = new PatientDTO();
                dto.PatientID = patient.PatientID;
                dto.ContactFirstName = ddo.FirstName;
                dto.ContactLastName = ddo.LastName;
                dto.ContactHomePhone = ddo.PhoneNum1;
                dto.ContactWorkPhone = ddo.PhoneNum2;
                rlt.Add(dto);
            }
            return rlt;
        }

    }
}
