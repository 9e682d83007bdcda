/*
 * Sends a device-events UI request to the handler registered for its command name. Process calls
 * Init first, so the static command map is filled once under a lock before any lookup. All
 * instances and threads share one handler object per command.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceEventsCmdHandler : IClientCmdHandler
    {
        private static bool _initialized = false;
        /// <summary>
        /// Static, so it is shared by every DeviceEventsCmdHandler and its handlers live for the
        /// life of the process.
        /// </summary>
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();

        public DeviceEventsCmdHandler()
        {
        }

        public ResponseDO Process(RequestDO request)
        {
            Init();

            // An unregistered command name throws KeyNotFoundException here.
            IClientCmdHandler handler = _HandlerMap[request.Command];
            return handler.Process(request);
        }

        private static void Init()
        {
            // The lock ensures that two concurrent first requests cannot both add entries, which
            // would throw on duplicate keys.
            lock (_HandlerMap)
            if (_initialized == false)
            {
                _HandlerMap.Add(DeviceEventsUICommand.InitialLoad.ToString(), new DeviceEventsInitialLoadHandler());
                _HandlerMap.Add(DeviceEventsUICommand.SaveControlConfig.ToString(), new DeviceEventsSaveControlConfigHandler());
                // Five filter commands map to the same handler type, each with its own instance.
                // That handler has to tell them apart from the request's command.
                _HandlerMap.Add(DeviceEventsUICommand.LoadComboFilterConfig.ToString(), new DeviceEventsComboFilterHandler());
                _HandlerMap.Add(DeviceEventsUICommand.ApplyComboFilter.ToString(), new DeviceEventsComboFilterHandler());
                _HandlerMap.Add(DeviceEventsUICommand.SaveComboFilter.ToString(), new DeviceEventsComboFilterHandler());
                _HandlerMap.Add(DeviceEventsUICommand.ApplySavedComboFilter.ToString(), new DeviceEventsComboFilterHandler());
                _HandlerMap.Add(DeviceEventsUICommand.DeleteSavedComboFilter.ToString(), new DeviceEventsComboFilterHandler());
                _HandlerMap.Add(DeviceEventsUICommand.Acknowledge.ToString(), new DeviceEventsAcknowledgeHandler());
                _initialized = true;
            }
        }
    }
}
