/*
 * Loads the content for the group certify editor. It reads an optional device model id, using a
 * default when the id is absent, and a JSON list of tracker ids. It then asks a
 * CompetencyTrackerDataSource for content tied to the first tracker id. The fetch runs inside
 * DMExceptionMgr.Process, which records the outcome in an ExceptionStatusDO. The Success flag then
 * decides whether the response carries the content or a formatted failure message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;


namespace Cytebex.POC.DM.OCMServerUIService
{
    public class LoadGrpCertifyEditorHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exception = new ExceptionStatusDO();
            if (request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault() != null)
            {
                string userId = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault().Value;
            }
            long deviceModelID = 0;
            var deviceModelParm = request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
            if (deviceModelParm != null)
            {
                // A value that is present but not numeric, such as "abc", ends the request here
                // with an error label. A missing parameter instead falls through to the default id
                // below.
                if (!long.TryParse(deviceModelParm.Value, out deviceModelID))
                {
                    response.Error = true;
                    response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { CommonBusinessLabel.InvalidDeviceModelID });
                    return response;
                }
            }
            else
            {
                deviceModelID = OCMCommonMgr.DefaultDeviceModelId;
            }
            var cmpTracker = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CmpTrackerIDs).FirstOrDefault();
            JavaScriptSerializer js = new JavaScriptSerializer();
            // The parameter value is parsed as a JSON array of strings, so ["12","15"] becomes a
            // two-element list.
            var trackerIds = js.Deserialize<List<string>>(cmpTracker.Value);
            GrpCertifyEditorContentData content = new GrpCertifyEditorContentData();
            CompetencyTrackerDataSource ds = null;

            DMExceptionMgr.Process(() =>
            {
                ds = new CompetencyTrackerDataSource();
                // Only the first id is used, so ["12","15"] loads content for "12". An empty array
                // makes FirstOrDefault pass null.
                response.Data = ds.GetGrpCertifyEditorContent(deviceModelID, trackerIds.FirstOrDefault());
                ds.CloseDb();
            }, exception);

            if (exception.Success)
            {
                response.Error = false;
            }
            else
            {
                // This replaces any data set inside the lambda with the message built from the
                // caught exception.
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exception.Message });
            }
            // ds is non-null once the constructor has run, so this close also covers a fetch that
            // threw before the close inside the lambda.
            if (ds != null)
            {
                ds.CloseDb();
            }
            return response;
        }
    }
}
