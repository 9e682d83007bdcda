/*
 * Handles the StopConnection client command by reading the id parameter, parsing it as an integer
 * and passing it to the shared InformationSysMgr instance. A missing or non-numeric id, or a
 * failure in StartConnection, is caught by the exception wrapper and turned into an error response
 * whose data is the failure label with the exception message.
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

    internal class InfoSysStartConnectionHandler : BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get
            {
                return "StartConnection";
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
                // The id must parse as an int: "7" starts connection 7, while "7a" makes int.Parse
                // throw a FormatException that the wrapper catches.
                infoSysMgr.StartConnection(int.Parse(id));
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
