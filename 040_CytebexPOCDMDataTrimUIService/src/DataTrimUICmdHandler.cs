/*
 * Entry point for data-trim UI requests: it resolves the handler for request.Command through
 * CmdTypeToHandler and returns that handler's response unchanged.
 */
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

            return handler.Process(request);
        }
        #endregion
    }

    /// <summary>
    /// Supplies the name a handler is registered under.
    /// </summary>
    public interface IDataTrimUICmd
    {
        string CmdName { get; }
    }
}
