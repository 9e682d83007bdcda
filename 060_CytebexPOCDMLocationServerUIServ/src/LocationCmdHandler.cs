/*
 * Dispatches location UI requests to a handler for each command. The first Process call fills a
 * static map from command name to one handler instance, and every call then looks up
 * request.Command and forwards the request unchanged. Because the map is static, each handler
 * instance is shared by all requests and by every LocationCmdHandler object.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationCmdHandler : IClientCmdHandler
    {               
        /// <summary>
        /// Set only after every entry has been added, so Init does its work once per process.
        /// </summary>
        private static bool _INIT = false;
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();

        public LocationCmdHandler()
        {

        }

        public POC.DM.Framework.ResponseDO Process(POC.DM.Framework.RequestDO request)
        {
            // Init runs under the map's lock so that two concurrent first calls cannot both add
            // entries; a second Add with the same key would throw ArgumentException.
            lock (_HandlerMap) Init();
            string requestCmd = request.Command;
            string handlerkey = "Location" + requestCmd + "Handler";
            // The key is the raw command string, which must equal a LocationUICommand name as
            // produced by ToString. An unknown command throws KeyNotFoundException.
            IClientCmdHandler handler = _HandlerMap[request.Command];

            return handler.Process(request);
        }

        private static void Init()
        {
            if (_INIT) return;

            _HandlerMap.Add(LocationUICommand.Add.ToString(), new LocationAddHandler());
            _HandlerMap.Add(LocationUICommand.Delete.ToString(), new LocationDeleteHandler());
            _HandlerMap.Add(LocationUICommand.Edit.ToString(), new LocationEditHandler());
            _HandlerMap.Add(LocationUICommand.FindLocationName.ToString(), new LocationFindLocationNameHandler());
            _HandlerMap.Add(LocationUICommand.FindLocationType.ToString(), new LocationFindLocationTypeHandler());
            _HandlerMap.Add(LocationUICommand.InitializeLocation.ToString(), new LocationInitializeLocationHandler());
            _HandlerMap.Add(LocationUICommand.Load.ToString(), new LocationLoadHandler());
            _HandlerMap.Add(LocationUICommand.TreeView.ToString(), new LocationTreeHandler());
            _HandlerMap.Add(LocationUICommand.GlobalTreeView.ToString(), new LocationGlobalTreeHandler());
            _HandlerMap.Add(LocationUICommand.DeviceLocationTreeView.ToString(), new DeviceLocationTreeViewHandler());
            _HandlerMap.Add(LocationUICommand.ReportLocationTreeView.ToString(), new ReportLocationTreeViewHandler());
            _HandlerMap.Add(LocationUICommand.Update.ToString(), new LocationUpdateHandler());
            _HandlerMap.Add(LocationUICommand.TwoLevelLocationsTreeView.ToString(), new TwoLevelLocationsTreeViewHandler());
            _HandlerMap.Add(LocationUICommand.LoadProfileReference.ToString(), new LoadProfileReferenceHandler());
            _HandlerMap.Add(LocationUICommand.LoadAddLocationEditor.ToString(), new LoadAddLocationEditorHandler());
            
            _INIT = true;
        }
    }
}
