/*
 * Returns a user's saved combo-filter configuration for the criteria, profile or tracker screen.
 * The user id comes from parameter position 1, and the Data parameter chooses which data source
 * answers. The lookup runs inside DMExceptionMgr.Process. After the status check, the tracker data
 * source has its database connection closed; it is the only source kept outside the lambda.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class LoadComboFilterConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();
            // Declared outside the lambda so it can be closed after the guarded block, whether the
            // lookup succeeded or threw.
            CompetencyTrackerDataSource trackersource = null;
            DMExceptionMgr.Process(() =>
            {
               // The user id is taken by position, so the caller must place it at index 1.
               string userID = request.Parameters[1].Value;
               string data = request.Parameters.Where(c => c.Name == CommomPageParameters.Data).FirstOrDefault().Value;
               // An unmatched Data value assigns no data and still counts as success.
               switch (data)
               {
                   case "CompetencyCriteria":
                       CompetencyCriteriaDataSource source = new CompetencyCriteriaDataSource();
                       response.Data = source.GetComboFilterConfig(userID);
                       break;
                   case "CompetencyProfile":
                       CompetencyProfileDataSource profilesource = new CompetencyProfileDataSource();
                       response.Data = profilesource.GetComboFilterConfig(userID);
                       break;
                   case "CompetencyTracker":
                       trackersource = new CompetencyTrackerDataSource();
                       response.Data = trackersource.GetComboFilterConfig(userID);
                       break;
               }
            }, exceptionStatusDO);


            if (!exceptionStatusDO.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }
            // Only the tracker branch assigns this variable, so CloseDb runs only when
            // "CompetencyTracker" was requested and its data source was constructed.
            if (trackersource != null)
            {
                trackersource.CloseDb();
            }
            return response;
        }
    }
}
