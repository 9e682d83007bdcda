/*
 * Saves a status change for one operator's competency tracker and returns the validation result
 * together with refreshed grid data. The CmpTrackerDTO parameter carries JSON, which is
 * deserialized into a status DTO before saving. Both results are packed into one content object,
 * which becomes the response data only on success. On failure the data is a formatted failure
 * label, and the tracker data source is closed either way.
 */
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.OCMServerUIService
{
   public class UpdateCmpTrackerHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            string userId = string.Empty;

            CommandParameterDO useridParam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (useridParam != null) userId = useridParam.Value;

            CommandParameterDO trackerDtoParam = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CmpTrackerDTO).FirstOrDefault();
            // The DTO parameter is required; without it this line throws before the wrapper,
            // outside the error handling.
            string trackerDtoStr = trackerDtoParam.Value;

            ActionValidationContentData<CompetencyTrackerDTO> contentData = new ActionValidationContentData<CompetencyTrackerDTO>();

            CompetencyTrackerDataSource ds = null;
            DMExceptionMgr.Process(() =>
            {
                ds = new CompetencyTrackerDataSource();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                CompetencyTrackerStatusDTO dto = serializer.Deserialize<CompetencyTrackerStatusDTO>(trackerDtoStr);
                contentData.ValidationResult = ds.SaveSingleOprCmpTracker(userId, dto);
                // The grid is reloaded after the save so the returned rows reflect the change.
                contentData.GridData = ds.LoadGridData(request);
            }, expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
                response.Data = contentData;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message }); ;
            }
            if (ds != null)
                ds.CloseDb();
            return response;
        }
    }
}
