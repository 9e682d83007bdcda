/*
 * Saves a meter COM server record from three request parameters: an ID, a name and a
 * tilde-separated list of locations. Unlike the load handlers, it puts nothing in response.Data on
 * success and copies no request identity fields. Only Error is set, plus a formatted message on
 * failure.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class SaveMeterCOMServerHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();
            //execute
            DMExceptionMgr.Process(() =>
            {
                CommandParameterDO meterCOMIDparam = request.Parameters.Where(c => c.Name == "MeterCOMID").FirstOrDefault();
                // ID and name are optional: a missing parameter gives null rather than an
                // exception.
                string meterCOMID = meterCOMIDparam != null ? meterCOMIDparam.Value : null;
                CommandParameterDO meterCOMNameparam = request.Parameters.Where(c => c.Name == "MeterCOMName").FirstOrDefault();
                string meterCOMName = meterCOMNameparam != null ? meterCOMNameparam.Value : null;
                CommandParameterDO locsparam=request.Parameters.Where(c => c.Name == "locs").FirstOrDefault();
                // The locs parameter itself must be present, because its Value is read without a
                // null check; an empty value is turned into null.
                string locs = string.IsNullOrEmpty(locsparam.Value) ? null : locsparam.Value;
                // For example, locs A~B~C becomes the list A, B, C; an empty value passes a null
                // list, not an empty one.
                List<string> locslst = string.IsNullOrEmpty(locs) ? null : locs.Split('~').ToList();

                MeterCOMServerDS ds = new MeterCOMServerDS();
                ds.SaveMeterCOMServer(meterCOMID,meterCOMName,locslst);

            }, exceptionStatus);
            //Gerneral exception handling
            if (exceptionStatus.Success)
            {
                response.Error = false;

            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new String[] { exceptionStatus.Message });
            }
            return response;
        }

    }
}
