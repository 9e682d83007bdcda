/*
 * Saves the assignment of competency profiles to operators and returns the validation result plus
 * a reloaded tracker grid. The user id and device model id are read first, and a non-numeric
 * device model id ends the request. The assignment arrives as JSON in the GrpAssignProfileToOpr
 * parameter and is deserialized into CmpProfileToOprContentData. The save and the grid reload run
 * together inside DMExceptionMgr.Process on one tracker data source, which is closed after the
 * outcome is written.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class SaveProfileToOperatorHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO responseDO = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();

            string userId = string.Empty;
            // A missing UserId does not stop the request; the empty string is passed to
            // SaveUserAssignedProfileToOprs.
            CommandParameterDO cmdParamDO = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (cmdParamDO != null)
            {
                userId = cmdParamDO.Value;
            }

            long deviceModelID = 0;
            CommandParameterDO modelIDParam = request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
            if (modelIDParam != null)
            {
                // A present but non-numeric value, such as "x1", returns InvalidDeviceModelID
                // before any JSON or database work; an absent parameter keeps 0 and continues.
                if (!long.TryParse(modelIDParam.Value, out deviceModelID))
                {
                    responseDO.Error = true;
                    responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { CommonBusinessLabel.InvalidDeviceModelID });
                    return responseDO;  
                }
            }
            
            CommandParameterDO param = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.GrpAssignProfileToOpr).FirstOrDefault();
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // JavaScriptSerializer fills only those CmpProfileToOprContentData properties whose
            // names match keys in the JSON text.
            CmpProfileToOprContentData grpAssignProfileToOprs = serializer.Deserialize<CmpProfileToOprContentData>(param.Value);

            var validationContentData = new ActionValidationContentData<CompetencyTrackerDTO>();
            // Declared outside the lambda so the connection can be closed after the guarded block,
            // whether the save succeeded or threw.
            CompetencyTrackerDataSource trackersource = null;

            DMExceptionMgr.Process(()=>
            {
                trackersource = new CompetencyTrackerDataSource();

                //Validate and save the data
                validationContentData.ValidationResult = trackersource.SaveUserAssignedProfileToOprs(userId, grpAssignProfileToOprs);

                // The grid is loaded on the same data source after the save, so its rows are read
                // once the assignment has run; both results go back together.
                validationContentData.GridData = trackersource.LoadGridData(request);
            }
            , exceptionStatusDO);


            if (exceptionStatusDO.Success)
            {
                responseDO.Error = false;
                responseDO.Data = validationContentData;
            }
            else
            {
                responseDO.Error = true;
                // On failure the validation result and the grid are dropped, and Data carries only
                // the formatted exception message.
                responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }

            if (trackersource != null)
            {
                // Closing here, after the status check, covers both outcomes.
                trackersource.CloseDb();
            }

            return responseDO;
        }
    }
}
