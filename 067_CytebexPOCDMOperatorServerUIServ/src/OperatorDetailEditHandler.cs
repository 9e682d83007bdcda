/*
 * Handles an operator edit request, with the update running inside DMExceptionMgr.Process. The
 * response counts as successful only when no exception was recorded and the update step did not
 * set the error flag itself. On success the response carries the operator's details reloaded after
 * the update. On any failure it carries a parameterized failure message naming the operator ID.
 */
using System.Data.Objects;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorDetailEditHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            
            ExceptionStatusDO status = new ExceptionStatusDO();

            AuditTrailMgr auditMgr = new AuditTrailMgr(); 

            // Declared outside the lambda so the failure message can name the ID. If an exception
            // is thrown before the assignment, the ID stays empty.
            string operatorID = string.Empty;
            DMExceptionMgr.Process(() =>
            {
                operatorID = _OperatorDetailEdit(request, response); 
            }, status);
 

            if (status.Success && !response.Error)
            {
                response.Error = false;
            }
            else 
            {
                response.Error = true;
                // Replaces whatever Data held, including the validation messages that
                // _OperatorDetailEdit set.
                response.Data = LabelMgr.GetParameterizedLabel("Msg_OperatorIDUpdateFailed_1", new string[] { operatorID });
            }
            return response;
        }

        private string _OperatorDetailEdit(RequestDO request, ResponseDO response)
        {
            OperatorMgr operatorMgr = new OperatorMgr();
            OperatorEditDynDTOSetDS ds = new OperatorEditDynDTOSetDS();

            OperatorInformationDTO dto = ds.GetOperatorInformation(request, false);

            OperatorValidator validator = new OperatorValidator();

            validator.CheckOperatorIDDuplicate(dto.id, dto.OperatorID);

            if (!validator.Passed)
            {
                response.Error = true;
                string messages = string.Empty;
                // Each message is followed by one space, so the messages "A" and "B" become "A B
                // ".
                foreach (string message in validator.Messages)
                    messages += message + " ";

                response.Data = messages;

                return dto.OperatorID;
            }

            OperatorDetailDataSource detailDataSource = new OperatorDetailDataSource();

            operatorMgr.Update(dto.id, dto.RoleID,
                        dto.HomeLocationID, dto.OperatorManagerID, dto.IsManager,
                        dto.FirstName, dto.MiddleName, dto.LastName, dto.WorkPhone,
                        dto.CellPhone, dto.HomePhone, dto.Email, dto.OperatorID,
                        dto.Password, dto.InterfaceID,
                        dto.WorkLocationIDs,null);

            string operPKID = dto.id;
            // Reloads the operator with OverwriteChanges, so the response shows the stored values
            // after the update.
            OperatorDetailDTO modified = detailDataSource.GetOperatorDetailData(long.Parse(operPKID));
            response.Data = modified;

			return dto.OperatorID;
        }
    }
}
