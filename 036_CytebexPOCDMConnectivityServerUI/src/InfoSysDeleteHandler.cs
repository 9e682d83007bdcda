/*
 * Handles a delete request: it copies the request's identifiers onto the response, deletes the
 * record at the "index" parameter, and returns all remaining connectivity records as DTOs. The
 * work runs inside DMExceptionMgr.Process, and a failed status turns the response into an error
 * that carries a formatted message.
 */
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
  internal class InfoSysDeleteHandler : BaseHandler, IInfoSysCommand
  {
    public string CmdName
    {
      get
      {
        return "Delete";
      }
    }

    public override ResponseDO Process(RequestDO request)
    {
      ResponseDO response = base.CreateResponseDO(request);

      ExceptionStatusDO status = new ExceptionStatusDO();

      ExceptionManagement.DMExceptionMgr.Process(() =>
      {
        response.RequestGuid = request.RequestGuid;
        response.RequestType = request.RequestType;
        response.Command = request.Command;

        var im = InformationSysMgr.Instance;

        // The parameter name is matched ignoring case, and its value must parse as an int.
        string index = request.Parameters.Where(c => string.Compare(c.Name, "index", true) == 0).FirstOrDefault().Value;
        im.Delete(int.Parse(index));
        response.Data = InfoSysConfigUtility.ConvertRecsToDTO(im.RetrieveAllConnectivityRecords());
      }, status, null);

      if (!status.Success)
      {
        response.Error = true;
        response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
      }

      return response;
    }
  }
}
