/*
 * Deletes one job, named by the JobName parameter, through DBScheduler.DeleteJob. Data is set to a
 * SchedulesLabelConstants success or failure label. A false return from DeleteJob sets Error with
 * the fixed failure label. A failed excStatus sets Error with the exception message instead.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class DeleteJobUICmdHandler : BaseHandler, ISchedulingUICmd
    {
        #region ISchedulingUICmd

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);

            Cytebex.POC.Framework.ExceptionStatusDO excStatus = new Cytebex.POC.Framework.ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
                {
                    response.RequestGuid = request.RequestGuid;
                    response.RequestType = request.RequestType;
                    response.Command = request.Command;
                    DBScheduler scheduler = DBScheduler.Instance;

                    string jobname = request.Parameters.Where(n => string.Compare(n.Name, "JobName", true) == 0).FirstOrDefault().Value;
                    
                    // The return leaves only the lambda, so the success label below is skipped
                    // while the rest of Process still runs.
                    if (!scheduler.DeleteJob(jobname))
                    {
                        response.Error = true;
                        response.Data = SchedulesLabelConstants.Msg_UnableToDeleteJob;
                        return;
                    }
                    response.Data = SchedulesLabelConstants.Msg_JobDeletedSuccessfully;
                }, excStatus);

            if (!excStatus.Success)
            {
                response.Error = true;
                response.Data = excStatus.Message;
            }

            return response;
        }

        public string CmdName
        {
            get { return "DeleteJob"; }
        }
        
        #endregion
    }
}
