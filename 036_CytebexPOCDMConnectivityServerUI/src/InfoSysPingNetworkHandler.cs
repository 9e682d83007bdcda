/*
 * Answers the PingNetwork command. It reads the target address and the calling button's name, asks
 * the information-system manager to ping the address, and returns an anonymous object the UI can
 * match back to the address. A failed ping and an exception both set Error, but their payloads
 * differ.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.InformationSysMgr;
using ABD = Cytebex.POC.DM.Framework;
using ABA = Cytebex.POC.DM.AppCacheMgmt;
using ABT = Cytebex.POC.DM.TemplateService;
using ABDE = Cytebex.POC.DM.ExceptionManagement;
using ABU = Cytebex.POC.DM.Utilities;
using ABDF = Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    internal class InfoSysPingNetworkHandler : ABD.BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get { return "PingNetwork"; }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {
            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABDF.ExceptionStatusDO();

            // Both parameters are read before the exception wrapper. If either is missing, the
            // resulting NullReferenceException leaves Process rather than producing an error
            // response.
            var ipAddress = request.Parameters.Where(c => String.Compare(c.Name, "ipAddress", true) == 0).FirstOrDefault().Value;
            var btnName = request.Parameters.Where(c => String.Compare(c.Name, "btnName", true) == 0).FirstOrDefault().Value;
            
            string errorMsg = string.Empty;

            ABDE.DMExceptionMgr.Process((() =>
            {
                message.RequestGuid = request.RequestGuid;
                message.RequestType = request.RequestType;
                message.Command = request.Command;

                InformationSysMgr isMgr = InformationSysMgr.Instance;

                // ExecuteNetworkPing reports failure by returning false with the reason in
                // errorMsg. Only the failure payload carries btnName back to the UI.
                if (!isMgr.ExecuteNetworkPing(ipAddress, out errorMsg))
                {
                    message.Error = true;
                    message.Data = new { ipAddress = ipAddress,
                                         btnName = btnName,
                                         message = errorMsg };
                }
                else
                {
                    message.Data = new { ipAddress = ipAddress,
                                         message = string.Empty };
                }

            }), exceptionStatus);

            // The exception payload keeps ipAddress but omits btnName, and wraps the exception
            // text in the failure label.
            if (!exceptionStatus.Success)
            {
                message.Error = true;
                message.Data = new
                {
                    ipAddress = ipAddress,
                    message = ABT.LabelMgr.GetParameterizedLabel(ABT.MsgConstants.Msg_FailedException_1, exceptionStatus.Message)
                };
            }
            return message;
        }
    }
}
