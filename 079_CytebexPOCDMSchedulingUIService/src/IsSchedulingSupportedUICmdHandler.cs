/*
 * Answers whether scheduling is supported using Utility.IsSQLExpressRunning, not the agent check
 * used by the IsSQLServerAgentRunning command. The result becomes response.Data. No request
 * parameters are read, and a failed excStatus replaces Data with its message and sets Error.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class IsSchedulingSupportedUICmdHandler : BaseHandler, ISchedulingUICmd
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

                    // The value of this check is what callers receive as the answer to
                    // IsSchedulingSupported.
                    response.Data = Utility.IsSQLExpressRunning();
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
            get { return "IsSchedulingSupported"; }
        }
        
        #endregion
    }
}
