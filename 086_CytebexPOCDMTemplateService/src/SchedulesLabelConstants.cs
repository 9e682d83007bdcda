/*
 * Job and schedule deletion messages, each a reassignable static string localized once when the
 * class is first used.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class SchedulesLabelConstants
    {
        /// <summary>
        /// Singular and plural messages use separate keys, so one job and several jobs each get
        /// their own field.
        /// </summary>
        public static string Msg_UnableToDeleteJobs = GlobalMgr.Localize("Msg_UnableToDeleteJobs");
        public static string Msg_JobsDeletedSuccessfully = GlobalMgr.Localize("Msg_JobsDeletedSuccessfully");
        public static string Msg_UnableToDeleteJob = GlobalMgr.Localize("Msg_UnableToDeleteJob");
        public static string Msg_JobDeletedSuccessfully = GlobalMgr.Localize("Msg_JobDeletedSuccessfully");
        public static string Msg_SchedulesDeletedSuccessfully = GlobalMgr.Localize("Msg_SchedulesDeletedSuccessfully");

    }
}
