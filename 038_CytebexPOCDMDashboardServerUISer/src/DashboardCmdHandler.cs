using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// Dispatches dashboard commands to their handlers.
    /// </summary>
    public class DashboardCmdHandler : IClientCmdHandler
    {
        /// <summary>
        /// The map and flag are static and shared by every instance. Init fills the map under a
        /// lock on the map, so two first requests arriving together add each key only once.
        /// </summary>
        private static bool _initialized = false;
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public DashboardCmdHandler()
        {
            
        }

        /// <summary>
        /// get the handler.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseDO Process(RequestDO request)
        {   
            // The map is filled lazily on the first request, not in the constructor.
            Init();

            // The indexer throws KeyNotFoundException for a command not registered in Init. That
            // exception is not caught here.
            var handler = _HandlerMap[request.Command];
            return handler.Process(request);
        }

        /// <summary>
        /// initialize handler.
        /// </summary>
        /// <returns></returns>
        private static void Init()
        {
            lock (_HandlerMap)
            {
            if (!_initialized)
            {
                // The map keys are the enum names from ToString, so request.Command must match
                // those names exactly.
                _HandlerMap.Add(DashboardUICommand.GetAlertData.ToString(), new GetAlertDataHandler());
                _HandlerMap.Add(DashboardUICommand.GetDeviceData.ToString(), new GetDeviceDataHandler());
                _HandlerMap.Add(DashboardUICommand.GetDeviceModelData.ToString(), new GetDeviceModelDataHandler());
                _HandlerMap.Add(DashboardUICommand.GetOperatorData.ToString(), new GetOperatorDataHandler());
                
                _HandlerMap.Add(DashboardUICommand.GetTestResultData.ToString(), new GetTestResultDataHandler());
                _HandlerMap.Add(DashboardUICommand.GetDashboardData.ToString(), new GetDashboardDataHandler());

                _HandlerMap.Add(DashboardUICommand.GetQCData.ToString(), new GetQCDataHandler());
                _HandlerMap.Add(DashboardUICommand.GetPieChartData.ToString(), new GetPieChartDataHandler());
                // The flag is set only after every Add succeeds. If one Add throws, the entries
                // already added stay in the map, and the next call fails on a duplicate key.
                _initialized = true;
            }
            }
        }
    }
}
