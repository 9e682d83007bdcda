using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using System.Linq.Expressions;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// This handle is used to load the id of  the last added meter com.
    /// </summary>
    public class LoadMeterCOMIDHandler:BaseHandler
    {
        /// <summary>
        /// The main handler for the LoadMeterCOMIDHandler command. 
        /// The method reads  the id of  the last added meter com from database.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                MeterCOMServerDS ds = new MeterCOMServerDS();
                // Returns the highest stored ID, which callers use as the most recently added
                // server.
                response.Data = ds.GetMaxMeterCOMID();

            }, resCode);

            // On failure Data changes from the ID to the error text, so clients must check Error
            // before reading it.
            if (resCode.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                       new string[] { resCode.Message });
            }

            return response;
        }
    }
}
