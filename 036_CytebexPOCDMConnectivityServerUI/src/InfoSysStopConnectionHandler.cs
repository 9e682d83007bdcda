/*
 * Handles the StopConnection client command, mirroring the start handler: the id parameter is
 * matched by name ignoring case, parsed as an integer and passed to StopConnection on the shared
 * InformationSysMgr instance. On success no Data is assigned here, so the response keeps what
 * CreateResponseDO gave it.
 */
namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    using System.Linq;
    using System.Web;
    using Cytebex.POC.Common.InformationSysMgr;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    internal class InfoSysStopConnectionHandler : BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get
            {
                return "StopConnection";
            }
        }

        public override ResponseDO Process(RequestDO request)
        {
            var responseDO = CreateResponseDO(request);
            var e = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                responseDO.RequestGuid = request.RequestGuid;
                responseDO.RequestType = request.RequestType;
                responseDO.Command = request.Command;
                var id = request.Parameters
                    .Where(c => string.Compare(c.Name, "id", true) == 0)
                    .FirstOrDefault().Value;

                var infoSysMgr = InformationSysMgr.Instance;
                // A non-numeric or missing id throws inside the wrapper, so the response gets
                // Error set and the failure label with the exception message.
                infoSysMgr.StopConnection(int.Parse(id));
            }, e);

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
