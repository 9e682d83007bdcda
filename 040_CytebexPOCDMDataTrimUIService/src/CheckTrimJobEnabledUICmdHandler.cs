/*
 * Reports whether data trimming is enabled, returning an object with a single Enabled flag from
 * TrimUtility.IsTrimmingEnabled.
 */
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class CheckTrimJobEnabledUICmdHandler : BaseHandler, IDataTrimUICmd
    {
        public string CmdName
        {
            get
            {
                return "CheckTrimJobEnabled";
            }
        }

        #region Process
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO state = new ExceptionStatusDO();
            // No error key is passed here. If the check fails, the Enabled object is replaced by
            // the status message text and Error is set, so callers must test Error before reading
            // Enabled.
            DMExceptionMgr.Process(
                ()=>
                {
                    response.Data = new { Enabled = TrimUtility.IsTrimmingEnabled() };
                }, 
                state);

            if (!state.Success)
            {
                response.Error = true;
                response.Data = state.Message;
            }

            return response;
        }
        #endregion
    }

}
