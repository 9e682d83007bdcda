/*
 * Saves edited tracker data for a group of operators and returns the refreshed tracker grid. The
 * user id is optional and the device model id is validated when present. The GrpEditTracker JSON
 * is deserialized into GrpTrackerDataEditorContentData. A single CompetencyTrackerDataSource then
 * saves that data and reloads the grid inside DMExceptionMgr.Process. The exception status picks
 * between sending the combined result and sending an error label, and the data source is closed at
 * the end if it was created.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// SaveGrpTrackerDataEditorHandler
    /// </summary>
    public class SaveGrpTrackerDataEditorHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exception = new ExceptionStatusDO();

            string userId = string.Empty;
            if (request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault() != null)
            {
                // userId is passed to SaveGrpOprCmpTrackerData, and an empty string is sent when
                // no UserId parameter exists.
                userId = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault().Value;
            }
            long deviceModelId = 0;
            var deviceModelParm = request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
            if (deviceModelParm != null)
            {
                // A value such as "x1" fails the parse, and the handler returns the invalid device
                // model label at once. An absent parameter leaves deviceModelId at 0.
                if (!long.TryParse(deviceModelParm.Value, out deviceModelId))
                {
                    response.Error = true;
                    response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { CommonBusinessLabel.InvalidDeviceModelID});
                    return response;
                }
            }

            var grpAssignProfileToOprsValue = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.GrpEditTracker).FirstOrDefault();
            JavaScriptSerializer js = new JavaScriptSerializer();
            // The GrpEditTracker parameter holds JSON for GrpTrackerDataEditorContentData, and it
            // is deserialized before the data source is opened.
            GrpTrackerDataEditorContentData grpEditTracker = js.Deserialize<GrpTrackerDataEditorContentData>(grpAssignProfileToOprsValue.Value);
            ActionValidationContentData<CompetencyTrackerDTO> content = new ActionValidationContentData<CompetencyTrackerDTO>();
            CompetencyTrackerDataSource ds = null;
            DMExceptionMgr.Process(() =>
            {
                ds = new CompetencyTrackerDataSource();
                // The save runs before the grid reload so that the returned rows include the
                // edits. An exception here skips the reload.
                content.ValidationResult = ds.SaveGrpOprCmpTrackerData(userId, grpEditTracker);
                // The grid is rebuilt from the original request's parameters using the same data
                // source instance as the save.
                content.GridData = ds.LoadGridData(request);
            }, exception);

            if (exception.Success)
            {
                response.Error = false;
                // content carries both the validation result and the grid rows, and the client
                // receives them together.
                response.Data = content;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] {exception.Message});
            }
            if (ds != null)
            {
                // The data source is closed whenever it was constructed, whether the save
                // succeeded or failed.
                ds.CloseDb();
            }

            return response;
        }
    }
}
