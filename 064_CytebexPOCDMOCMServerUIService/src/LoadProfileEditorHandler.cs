/*
 * Fetches the dynamic editor content for a competency profile. It parses an optional profile id
 * and an optional device model id from the request parameters. The call runs inside
 * DMExceptionMgr.Process, and its ExceptionStatusDO decides whether the response holds the content
 * or an error label. Unlike the tracker loaders, a missing device model id is not replaced by a
 * default here. Both ids simply stay at 0.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;



namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    ///     OCM LoadProfileEditorHandler
    /// </summary>
    public class LoadProfileEditorHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exception = new ExceptionStatusDO();
            if (request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault() != null)
            {
                string userId = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault().Value;
            }

            long profileId = 0;

            // When the ProfileID parameter is absent, profileId stays 0. That 0 is what reaches
            // GetEditorDynamicContent.
            var profileIdParm = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.ProfileID).FirstOrDefault();
            if (profileIdParm != null)
            {
                // A profile id that fails to parse returns the profile-specific invalid-id label
                // before the device model id is examined. When both ids are bad, only this message
                // is reported.
                if (!long.TryParse(profileIdParm.Value, out profileId))
                {
                    response.Error = true;
                    response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { OCMLabel.OCM.Profile_InvalidProfileID });
                    return response;
                }
            }
            long deviceModelId = 0;
            // This lookup behaves like the profile id one: absent means 0, and unparsable returns
            // an error.
            var deviceModelIdPm=request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
            if(deviceModelIdPm!=null)
            {
                if (!long.TryParse(deviceModelIdPm.Value, out deviceModelId))
                {
                    response.Error = true;
                    response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { CommonBusinessLabel.InvalidDeviceModelID });
                    return response;
                }
            }

            DMExceptionMgr.Process(() =>
                {
                    CompetencyProfileDataSource ds = new CompetencyProfileDataSource();
                    // The data source is created inside the lambda, so a failure in its
                    // constructor is captured in the same exception status as a failure in the
                    // content call.
                    response.Data = ds.GetEditorDynamicContent(deviceModelId, profileId);
                }, exception);

            if (exception.Success)
            {
                response.Error = false;                
            }
            else
            {
                // On failure, the exception message is inserted into the Msg_FailedException_1
                // label and returned as the response data.
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exception.Message });
            }
            return response;
        }
    }
}
