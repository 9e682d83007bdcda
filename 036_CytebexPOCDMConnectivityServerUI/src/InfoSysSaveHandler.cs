namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    using System.Web;
    using Cytebex.POC.Common.InformationSysMgr;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    // Class InfoSysSaveHandler. 
    // Handle save command for Information sys, to save the connectivity specific settings.
    // Usage: Called by client request, used to save all connectivity specific settings provided by the client.
    // Param - required one JSON chunk , which contains save information for even connectivity item.
    // It is implementing the abstract class BaseHandler and Interface IInfoSysCommand.
    internal class InfoSysSaveHandler : BaseHandler, IInfoSysCommand
    {
        /// <summary>
        /// Gets command name.
        /// </summary>
        public string CmdName
        {
            get
            {
                return "Save";
            }
        }

        /// <summary>
        /// Main processing
        /// Save all connectivity specific settings provided by the client.
        /// </summary>
        /// <param name="request">RequestDO</param>
        /// <returns>ResponseDO</returns>
        public override ResponseDO Process(RequestDO request)
        {
            // Handles the Save command, which stores every connectivity setting in one call.
            var responseDO = CreateResponseDO(request);
            var e = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                responseDO.RequestGuid = request.RequestGuid;
                responseDO.RequestType = request.RequestType;
                responseDO.Command = request.Command;

                // Only the first parameter is read, whatever its name. It must be a JSON chunk
                // covering all items. An empty parameter list or malformed JSON throws and is
                // reported through e.
                var data = InfoSysConfigUtility.JSONObjectParse(request.Parameters[0].Value);
                var infoSysMgr = InformationSysMgr.Instance;
                infoSysMgr.Save(data);
                // The success label is set only after Save returns without throwing.
                responseDO.Data = DMSysLabelConstants.success;
            }, e);

            // A failure overwrites Data with the parameterized failure label.
            if (!e.Success)
            {
                responseDO.Error = true;
                responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, e.Message);
                return responseDO;
            }

            return responseDO;
        }
    }
}
