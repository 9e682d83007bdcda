/*
 * Applies a saved filter view to one of three competency pages and returns that page's filtered
 * list. The view name and user are read by position from the parameters, and the page is read from
 * the Data parameter. The data source for the matching page runs the filter. Any failure is turned
 * into an error label in the response.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// ApplySavedComboFilter: runs a saved filter view (Parameters[1] the view name, Parameters[2]
    /// the user) on the page named by Data, as DeleteFilterViewHandler reads them.
    /// </summary>
    public class ApplyFilterViewHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();
            CompetencyTrackerDataSource trackerDS = null;
            DMExceptionMgr.Process(() =>
            {
                // Index 1 must be the view name and index 2 the user; fewer than three parameters
                // throws inside Process and produces the error response.
                string viewName = request.Parameters[1].Value;
                string userId = request.Parameters[2].Value;
                string dataName = request.Parameters.Where(c => c.Name == CommomPageParameters.Data).FirstOrDefault().Value;
                // A Data value matching none of the cases leaves response.Data as CreateResponseDO
                // set it, and no error is flagged.
                switch (dataName)
                {
                    case CommomPageParameters.OCM.CompetencyCriteria:
                        response.Data = new CompetencyCriteriaDataSource().GetFilterViewList(userId, viewName);
                        break;
                    case CommomPageParameters.OCM.CompetencyProfile:
                        response.Data = new CompetencyProfileDataSource().GetFilterViewList(userId, viewName);
                        break;
                    case "CompetencyTracker":
                        trackerDS = new CompetencyTrackerDataSource();
                        // The tracker call also takes a filter function type, OCM_Tracker, that
                        // the other two pages do not pass.
                        response.Data = trackerDS.GetFilterViewList(userId, FilterMgr.FilterFunctonType.OCM_Tracker.ToString(), viewName);
                        break;
                }
            }, exceptionStatusDO);

            // Closed outside Process, so the tracker's database is closed even when
            // GetFilterViewList threw after the source was created.
            if (trackerDS != null)
                trackerDS.CloseDb();

            // On success Error is left as CreateResponseDO set it.
            if (!exceptionStatusDO.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }
            return response;
        }
    }
}
