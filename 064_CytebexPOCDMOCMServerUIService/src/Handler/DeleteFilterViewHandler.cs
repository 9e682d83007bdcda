/*
 * Deletes a saved filter view for one of three competency screens: criteria, profile or tracker.
 * The view id and user name are read by position, and the Data parameter picks which data source's
 * DeleteSavedComboFilter is called. The call runs inside DMExceptionMgr.Process. Its status object
 * then decides between a fixed success message key and a formatted failure label.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.OCMServerUIService.Handler
{
    public class DeleteFilterViewHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Parameters are read by position, not by name, so the caller must send the view
                // id at index 1 and the user name at index 2; index 0 is not read here.
                string viewId = request.Parameters[1].Value;
                string userName = request.Parameters[2].Value;
                string dataName = request.Parameters.Where(c => c.Name == CommomPageParameters.Data).FirstOrDefault().Value;
                // A Data value that is not one of the three names matches no case, so nothing is
                // deleted; since nothing throws, the request still takes the success branch.
                switch (dataName)
                {
                    case "CompetencyCriteria":
                        var criteriaDataSource = new CompetencyCriteriaDataSource();
                        response.Data = criteriaDataSource.DeleteSavedComboFilter(viewId, userName);
                        break;
                    case "CompetencyProfile":
                        var profileDataSource = new CompetencyProfileDataSource();
                        response.Data = profileDataSource.DeleteSavedComboFilter(viewId, userName);
                        break;
                    case "CompetencyTracker":
                        var trackerDataSource = new CompetencyTrackerDataSource();
                        response.Data = trackerDataSource.DeleteSavedComboFilter(viewId, userName);
                        break;
                }
            }, exceptionStatusDO);


            if (exceptionStatusDO.Success)
            {
                // This replaces whatever DeleteSavedComboFilter returned in the switch, so on
                // success the caller always receives the key "Msg_DeleteViewSuccess".
                response.Data = "Msg_DeleteViewSuccess";
            }
            else
            {
                response.Error = true;
                // The exception message recorded by DMExceptionMgr is formatted into the generic
                // failure label.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }
            return response;
        }
    }
}
