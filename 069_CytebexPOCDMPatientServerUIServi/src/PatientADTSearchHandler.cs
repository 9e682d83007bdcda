/*
 * Searches ADT patient records by ID or by name and returns them as CachedPatientADTDTO rows.
 * Process builds the response through BaseHandler and runs the search inside
 * DMExceptionMgr.Process. When status reports failure, it sets Error and replaces the data with a
 * parameterized failure label that carries the status message. _SearchPatientList picks the
 * PatientMgr lookup from the category parameter, and DDOsToDTOs maps each record.
 */
using System;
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
    public class PatientADTSearchHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = base.CreateResponseDO(request);

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _SearchPatientList(request, response), status);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = TemplateService.LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }


        private void _SearchPatientList(RequestDO request, ResponseDO response)
        {
            List<CachedPatientADTDTO> list = new List<CachedPatientADTDTO>();

            // The search text is lowercased before either lookup. The category test is
            // case-sensitive: only exactly "ID" or "Name" runs a search, and any other value
            // returns an empty list.
            string input = request.Parameters[0].Value.ToLower();
            string category = request.Parameters[1].Value;
            PatientMgr mgr = new PatientMgr();
            if (category == "ID")
            {
                list = DDOsToDTOs(mgr.FindPatientADTDDOsByPatientID(input));
            }
            else if (category == "Name")
            {
                list = DDOsToDTOs(mgr.FindPatientADTDDOsByPatientName(input));
            }


            response.Data = list;

        }

        private List<CachedPatientADTDTO> DDOsToDTOs(List<PatientADTDDO> ddos)
        {
            List<CachedPatientADTDTO> rlt = new List<CachedPatientADTDTO>();
            foreach (PatientADTDDO ddo in ddos)
            {
                // Each row gets the literal key "key", the record's ID as text, an empty third
                // field, the birth date as a date string and the gender passed through
                // OutputGenderDisplay.
                rlt.Add(new CachedPatientADTDTO("key", ddo.ID.ToString(),string.Empty, ddo.PatientID, ddo.FirstName,
                    ddo.MiddleName, ddo.LastName,ddo.BirthDate.ConvertToDateString(),
                     CommonLabelConstants.OutputGenderDisplay(ddo.Gender, "")));
                               
            }
            return rlt;

        }

    }
}
