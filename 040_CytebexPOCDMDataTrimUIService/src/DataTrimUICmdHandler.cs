using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.DataTrimUIService
{
    public class DataTrimUICmdHandler : IClientCmdHandler
    {
        #region Process
        /// <summary>
        /// The incoming request took us here
        /// </summary>
        public ResponseDO Process(RequestDO request)
        {
            IClientCmdHandler handler = CmdTypeToHandler.Lookup(request.Command);

            var response = handler.Process(request);

            return response;
        }
        #endregion
    }

    public interface IDataTrimUICmd
    {
        string CmdName { get; }
    }
}
