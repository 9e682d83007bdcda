/*
 * Loads one patient ADT record by ID and returns it as a PatientDTO. The response starts with an
 * empty PatientDTO, which remains the data when the command is not LoadDetails, the Id parameter
 * is absent, or no record matches.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using System;
using System.Linq;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTLoadDetailsHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
                {
                    PatientDTO dto = new PatientDTO();
                    response.Data = dto;
                    if (request.Command == PatientUICommand.LoadDetails.ToString())
                    {
                        // The Id parameter name is matched case-insensitively; when it is missing,
                        // id is empty and the method returns early with the empty DTO.
                        var id = request.Parameters.Exists(n => string.Compare(n.Name, "Id", true) == 0) ?
                        request.Parameters.Where<CommandParameterDO>(n => string.Compare(n.Name, "Id", true) == 0).FirstOrDefault().Value : string.Empty;
                        if (id == string.Empty) return;
                        using (DataAccessor dataAccessor = DataAccessor.GetInstance())
                        {
                            // A non-numeric Id makes Int64.Parse throw, and the failure path below
                            // then replaces the data.
                            long _id = Int64.Parse(id);

                            var result = dataAccessor.LoadQuery<PatientADTDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                .Where(p => p.ID == _id).FirstOrDefault();
                            if (result != null)
                            {
                                dto = PatientDTOConverter.ADTDOtoDTO(result);
                            }
                        }
                        response.Data = dto;
                    }                
                }, status);
            if (!status.Success)
            {
                // Failure here returns the raw status message, not a localized label as the other
                // handlers do.
                response.Error = true;
                response.Data = status.Message;
            }
            return response;
        }

    }
}
