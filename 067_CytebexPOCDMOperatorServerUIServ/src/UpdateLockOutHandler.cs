/*
 * Updates the lockout state of a competency certification. The JSON in the "Data" parameter is
 * deserialized into a CompetencyCertificationDTO and passed, with the optional "UserID" parameter,
 * to OCMDataSource.UpdateLockOut. The returned DTO becomes the response data, and any failure is
 * reported as a parameterized failure label.
 */
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;


namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class UpdateLockOutHandler:BaseHandler
    {
        /// <summary>
        /// Parameters are looked up by these names rather than by position, so their order in the
        /// request does not matter.
        /// </summary>
        const string _UserID = "UserID";
        const string _Data = "Data";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                ()=> 
                {
                    _UpdateLockOut(request, response);
                },
                esDO);
            if (esDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
            }
            return response;
        }

        void _UpdateLockOut(RequestDO request, ResponseDO response)
        {
            OCMDataSource source = new OCMDataSource();
            string currentUserID = string.Empty;

            var currentUserIDParam = request.Parameters
                .Where(c => c.Name == _UserID).FirstOrDefault();
            // The "Data" parameter is required: if it is absent, FirstOrDefault yields null and
            // reading Value throws before any update.
            var data = new JavaScriptSerializer().Deserialize<CompetencyCertificationDTO>(request.Parameters
               .Where(c => c.Name == _Data).FirstOrDefault().Value);
            // A missing UserID leaves currentUserID as an empty string, which is passed on as is.
            if (currentUserIDParam != null)
            {
                currentUserID = currentUserIDParam.Value;
            }
            
            CompetencyCertificationDTO dto = new CompetencyCertificationDTO();
            dto = source.UpdateLockOut(currentUserID,data);
              
            response.Data = dto;
        }
    }

}
