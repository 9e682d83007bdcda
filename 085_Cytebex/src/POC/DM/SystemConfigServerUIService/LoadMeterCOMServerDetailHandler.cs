using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// This handler is used to load the meter com detail.
    /// </summary>
    public class LoadMeterCOMServerDetailHandler:BaseHandler
    {
        /// <summary>
        /// The main handler for the LoadMeterCOMServerDetailHandler command. 
        /// The method reads  the meter com  from database.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                // A missing ID parameter gives null, which is passed on to the lookup unchanged.
                CommandParameterDO parameter = request.Parameters.Where(c => c.Name == "MeterCOMServerPKID").FirstOrDefault();

                string meterCOMServerPKID = (parameter != null ? parameter.Value : null);
                MeterCOMServerDS ds = new MeterCOMServerDS();
                // The result or, on failure, the localized error message is the entire reply
                // payload.
                response.Data =ds.GetMeterCOMDataByID(meterCOMServerPKID);

            },resCode);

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
