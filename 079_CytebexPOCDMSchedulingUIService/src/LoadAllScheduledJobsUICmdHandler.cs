/*
 * Returns the scheduled jobs for one category. It reads the Category parameter, calls
 * DBScheduler.GetAllScheduledJobs with it, and puts the resulting list of ScheduledJobDTO in
 * response.Data. Category is read without an Exists check or default. A failed excStatus sets
 * Error and swaps Data for the message text.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class LoadAllScheduledJobsUICmdHandler : BaseHandler, ISchedulingUICmd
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

                    string category = request.Parameters.Where(n => string.Compare(n.Name, "Category", true) == 0).FirstOrDefault().Value;


                    // The list goes out as Data unchanged.
                    List<ScheduledJobDTO> list = scheduler.GetAllScheduledJobs(category);

                    response.Data = list;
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
            get { return "LoadAllScheduledJobs"; }
        }
        
        #endregion
    }
}
