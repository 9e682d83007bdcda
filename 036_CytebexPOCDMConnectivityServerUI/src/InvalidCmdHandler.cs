namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    using System.Web;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;

    /// <summary>
    /// Invalid Command
    /// </summary>
    internal class InvalidCmdHandler : IClientCmdHandler
    {
        /// <summary>
        /// Process request
        /// </summary>
        /// <param name="request">request object</param>
        /// <returns>
        /// response object
        /// </returns>
        public ResponseDO Process(RequestDO request)
        {
            // Used for command names that no handler claims. The request identifiers are echoed
            // and Data carries the invalid-command label, but Error is not set here.
            return new ResponseDO()
            {
                RequestGuid = request.RequestGuid,
                RequestType = request.RequestType,
                Command = request.Command,
                Data = CommonLabelConstants.InvalidCommand
            };
        }
    }
}
