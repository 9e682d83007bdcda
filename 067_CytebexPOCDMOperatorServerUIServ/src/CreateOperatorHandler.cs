/*
 * Handles the create-operator form. It reads the operator data from the request and refuses an
 * operator ID that is already in use, with the validator's messages. Otherwise it adds the
 * operator through OperatorMgr. An exception during creation gives an error response with a
 * failure message; otherwise the response's Error flag mirrors whether creation passed.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// Adds the operator of the create form (the same controls as the edit form, with the
    /// certificates to grant); an operator ID that is already in use is refused with the
    /// validator's message.
    /// </summary>
    public class CreateOperatorHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            bool passed = true;

            // Exceptions thrown while creating are caught by DMExceptionMgr and reported through
            // status, so Process itself returns a response.
            DMExceptionMgr.Process(() =>
            {
                passed = _CreateOperator(request, response);
            }, status);

            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            else
            {
                response.Error = !passed;
            }
            return response;
        }

        private bool _CreateOperator(RequestDO request, ResponseDO response)
        {
            OperatorEditDynDTOSetDS ds = new OperatorEditDynDTOSetDS();
            // The second argument asks the reader for the create form's data rather than the edit
            // form's.
            OperatorInformationDTO dto = ds.GetOperatorInformation(request, true);

            OperatorValidator validator = new OperatorValidator();
            validator.CheckOperatorIDDistinct(dto.OperatorID);
            if (!validator.Passed)
            {
                response.Data = string.Join(" ", validator.Messages);
                return false;
            }

            OperatorMgr operatorMgr = new OperatorMgr();
            // No user ID is passed, so certificate notes record the current login user.
            operatorMgr.AddNewOperator(dto);
            response.Data = LabelMgr.GetParameterizedLabel("Msg_CreateOperatorSuccessfulWithID_1", new string[] { dto.OperatorID });
            return true;
        }
    }
}
