/*
 * Loads the details of one competency tracker record by the CmpTrackerID request parameter. A
 * missing ID returns an error response at once, before any data source is created. Otherwise the
 * load runs inside DMExceptionMgr.Process and the Error flag follows expStatus. The tracker data
 * source's database handle is closed last, whether the load succeeded or not.
 */
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class LoadOprCompetencyDetailsHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            string id = string.Empty;

            // The ID is passed on as a string, and no parsing happens in this handler.
            CommandParameterDO trackerIdParam = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CmpTrackerID).FirstOrDefault();
            if (trackerIdParam != null) id = trackerIdParam.Value;
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message }); ;
                return response;
            }

            CompetencyTrackerDataSource ds = null;
            DMExceptionMgr.Process(() =>
            {
                ds = new CompetencyTrackerDataSource();
                response.Data = ds.LoadDetailsByID(id);
            },
            expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message });
            }

            // ds is still null if the exception came before construction finished, so CloseDb is
            // only called on a created source.
            if (ds != null)
                ds.CloseDb();

            return response;
        }
    }
}
