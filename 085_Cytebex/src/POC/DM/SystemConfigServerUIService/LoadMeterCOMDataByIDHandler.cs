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
    /// This handle is used to load the detail of meter com whose pkid matches request parameter.
    /// </summary>
    public  class LoadMeterCOMDataByIDHandler:BaseHandler
    {
        /// <summary>
        /// The main handler for the LoadMeterCOMDataByIDHandler command. 
        /// The method reads  the meter com whose pkid matches specific value
        /// from database.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                // A missing parameter passes a null ID to the lookup.
                CommandParameterDO parameter = request.Parameters.Where(c => c.Name == "MeterCOMServerPKID").FirstOrDefault();

                string meterCOMServerPKID = (parameter != null ? parameter.Value : null);
                MeterCOMServerDS ds = new MeterCOMServerDS();
                // Same lookup as the detail handler; the reply holds only the single record, not
                // the grid.
                response.Data = ds.GetMeterCOMDataByID(meterCOMServerPKID);

            }, resCode);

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
