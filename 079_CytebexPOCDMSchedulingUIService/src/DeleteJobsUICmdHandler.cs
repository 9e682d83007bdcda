/*
 * Deletes several jobs named in the comma-separated JobNames parameter, one at a time through
 * DBScheduler.DeleteJob. It reports the plural success label only if every deletion returns true.
 * Failures are reported either by the fixed failure label or, when excStatus fails, by its
 * message.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class DeleteJobsUICmdHandler : BaseHandler, ISchedulingUICmd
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

                    string jobNamesStr = request.Parameters.Where(n => string.Compare(n.Name, "JobNames", true) == 0).FirstOrDefault().Value;
                    // "a,b" gives two names. Names are not trimmed, so "a, b" passes " b" with its
                    // leading space, and a trailing comma adds an empty name.
                    string[] jobsNames = jobNamesStr.Split(',');

                    for (int i = 0; i < jobsNames.Length; i++)
                    {
                        // Processing stops at the first false result. Jobs earlier in the list
                        // stay deleted and later ones are not attempted.
                        if (!scheduler.DeleteJob(jobsNames[i]))
                        {
                            response.Error = true;
                            response.Data = SchedulesLabelConstants.Msg_UnableToDeleteJobs;
                            return;
                        }
                    }
                    response.Data = SchedulesLabelConstants.Msg_JobsDeletedSuccessfully;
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
            get { return "DeleteJobs"; }
        }
        
        #endregion
    }
}
