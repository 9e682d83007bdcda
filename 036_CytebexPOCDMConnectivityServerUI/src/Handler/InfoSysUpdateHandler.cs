namespace Cytebex.POC.DM.ConnectivityServerUIService.Handler
{
    using System.Linq;
    using System.Web;
    using Cytebex.POC.Common.InformationSysMgr;
    using Cytebex.POC.DM.ConnectivityServerUIService;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    // Class InfoSysUpdateHandler. 
    // Handle update command for Information sys, to update a value of a connection information item, which is client request.
    // Usage: Called by client request, used to update a value of a connection information item.
    // Params - 
    //              1st key, required, the key value provided by the connection item.
    //              2nd value, required, the value provided by the connection item.
    //              3rd selectIndex, required, the index of the selected value.
    // It is implementing the abstract class BaseHandler and Interface IInfoSysCommand.
    internal class InfoSysUpdateHandler : BaseHandler, IInfoSysCommand
    {
        /// <summary>
        /// Gets command name.
        /// </summary>
        public string CmdName
        {
            get
            {
                return "Update";
            }
        }

        /// <summary>
        /// Main processing
        /// Update a value of a connection information item, which is client request.
        /// </summary>
        /// <param name="request">RequestDO</param>
        /// <returns>ResponseDO</returns>
        public override ResponseDO Process(RequestDO request)
        {
            
            var responseDO = CreateResponseDO(request);
            var e = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // Parameters are matched by name, case-insensitively. A missing key, value or
                // selectIndex, a selectIndex that is not a number, or a failing Update throws here,
                // inside the exception wrapper, so an error response is returned.
                string key = request.Parameters
                                    .Where(c => string.Compare(c.Name, "key", true) == 0)
                                    .FirstOrDefault().Value;

                string value = request.Parameters
                                    .Where(c => string.Compare(c.Name, "value", true) == 0)
                                    .FirstOrDefault().Value;
                string valueIndex = request.Parameters
                                    .Where(c => string.Compare(c.Name, "selectIndex", true) == 0)
                                    .FirstOrDefault().Value;

                var infoSysMgr = InformationSysMgr.Instance;

                infoSysMgr.Update(key, value, int.Parse(valueIndex));

                // "update success" is sent only when Update returned normally.
                responseDO.RequestGuid = request.RequestGuid;
                responseDO.RequestType = request.RequestType;
                responseDO.Command = request.Command;
                responseDO.Data = new MainDTO() { Message = "update success", Success = "1" };
            }, e);

            // Unlike the other handlers, an error here is reported as a MainDTO with Success "0"
            // and the raw exception message, not as a label.
            if (!e.Success)
            {
                responseDO.Error = true;
                responseDO.Data = new MainDTO() { Message = e.Message, Success = "0" };
            }

            return responseDO;
        }

        /// <summary>
        /// Success is the string "1" or "0", not a boolean, and the client parses the value in that
        /// form.
        /// </summary>
        class MainDTO
        {
            public string Success { get; set; }
            public string Message { get; set; }
        }
    }
}
