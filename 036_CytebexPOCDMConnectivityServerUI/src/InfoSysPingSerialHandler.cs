/*
 * Handles the PingSerial command. It reads the port and button name parameters, runs an
 * exception-wrapped step, and returns the response with Error set only when that step reports
 * failure.
 */
using System;
using System.Linq;
using ABD = Cytebex.POC.DM.Framework;
using ABA = Cytebex.POC.DM.AppCacheMgmt;
using ABT = Cytebex.POC.DM.TemplateService;
using ABDE = Cytebex.POC.DM.ExceptionManagement;
using ABU = Cytebex.POC.DM.Utilities;
using ABDF = Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    internal class InfoSysPingSerialHandler : ABD.BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get { return "PingSerial"; }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {
            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABDF.ExceptionStatusDO();

            // The port is parsed before the exception wrapper. A missing parameter, non-numeric
            // text such as "COM1", or a value outside int's range throws out of Process instead of
            // producing an error response.
            var port = int.Parse(request.Parameters.Where(c => String.Compare(c.Name, "port", true) == 0).FirstOrDefault().Value);

            var btnName = request.Parameters.Where(c => String.Compare(c.Name, "btnName", true) == 0).FirstOrDefault().Value;

            string errorMsg = string.Empty;

            ABDE.DMExceptionMgr.Process((() =>
            {

            }), exceptionStatus);
            if (!exceptionStatus.Success)
            {
                message.Error = true;
            }

            return message;
        }
    }
}
