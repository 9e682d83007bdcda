namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    using System.Web;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    // Class InfoSysUIFactoryHandler. 
    // Handle UIFactory command for Information sys, to get the widgets need to be displayed in UI.
    // Usage: Called by client request, used to get the widgets need to be displayed in UI.
    // Param - Optional[], no param required.
    // It is implementing the abstract class BaseHandler and Interface IInfoSysCommand.
    internal class InfoSysUIFactoryHandler : BaseHandler, IInfoSysCommand
    {
        /// <summary>
        /// Gets command name.
        /// </summary>
        public string CmdName
        {
            get
            {
                return "UIFactory";
            }
        }

        /// <summary>
        /// Main processing
        /// Get the widgets need to be displayed in UI.
        /// </summary>
        /// <param name="request">RequestDO</param>
        /// <returns>ResponseDO</returns>
        public override ResponseDO Process(RequestDO request)
        {
            var responseDO = CreateResponseDO(request);
            var e = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                responseDO.RequestGuid = request.RequestGuid;
                responseDO.RequestType = request.RequestType;
                responseDO.Command = request.Command;

                // Returns the shared factory's widget collection as it is. No request parameters
                // are used.
                InfoSysConfigUIFactory ins = InfoSysConfigUIFactory.Instance;
                responseDO.Data = ins.Widgets;
            }, e);

            // On failure, the widget data is replaced by the failure label.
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
