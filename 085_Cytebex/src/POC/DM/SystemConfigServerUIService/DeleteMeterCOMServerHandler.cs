using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using System.Linq.Expressions;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// This handler is used to delete meter com server.
    /// </summary>
    public class DeleteMeterCOMServerHandler : BaseHandler
    {
        /// <summary>
        /// The main handler for the DeleteMeterCOMServerHandler command. 
        /// The method processes the delete operation of the meter com server 
        /// from database.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            // Stays successful unless the wrapped action fails; the success check below reads it
            // after the lambda has run.
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                // A missing parameter gives a null key, which is still passed to
                // DeleteMeterCOMServer rather than rejected here.
                CommandParameterDO parameter = request.Parameters.Where(c => c.Name == "MeterCOMServerPKID").FirstOrDefault();
                string meterCOMServerPKID = (parameter != null ? parameter.Value : null);

                MeterCOMServerDS ds = new MeterCOMServerDS();
                ds.DeleteMeterCOMServer(meterCOMServerPKID); 
            }, resCode);

            if (resCode.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // On failure the client receives only the localized message text, so any partial
                // result is replaced.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                       new string[] { resCode.Message });
            }
            return response;
        }
    }
}
