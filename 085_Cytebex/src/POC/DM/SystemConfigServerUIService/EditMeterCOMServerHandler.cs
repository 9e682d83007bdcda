using System;
using System.Collections.Generic;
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
    /// This handler is used to edit meter com services.
    /// </summary>
    public class EditMeterCOMServerHandler : BaseHandler
    {
        /// <summary>
        /// The main handler for the EditMeterCOMServerHandler command. 
        /// The method processes the edit operation of the meter com servers 
        /// and store in the database.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(Cytebex.POC.DM.Framework.RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                // The name parameters are optional and become null when absent.
                CommandParameterDO parameter = request.Parameters.Where(c => c.Name == "MeterCOMServerPKID").FirstOrDefault();
                string meterCOMServerPKID = (parameter != null ? parameter.Value : null);

                parameter = request.Parameters.Where(c => c.Name == "MeterCOMName").FirstOrDefault();
                string meterCOMName = (parameter != null ? parameter.Value : null);
                // Unlike the other parameters, "locs" is dereferenced without a null check, so a
                // request without it fails inside the wrapper.
                CommandParameterDO parameterLoc = request.Parameters.Where(c => c.Name == "locs").FirstOrDefault();
                string locs = string.IsNullOrEmpty(parameterLoc.Value) ? null : parameterLoc.Value;
                // Locations travel as one '~'-separated string, e.g. "3~7~12" gives
                // ["3","7","12"]; an empty value yields null instead of an empty list.
                List<string> locations = string.IsNullOrEmpty(locs) ? null : locs.Split(new char[] { '~' }).ToList();

                MeterCOMServerDS ds = new MeterCOMServerDS();
                ds.EditMeterCOMServer(meterCOMServerPKID, meterCOMName, locations);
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
