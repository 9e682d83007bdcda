/*
 * Routes each inventory UI request to the handler registered for its Command string. Process first
 * makes sure the shared static table is filled, then looks up the handler and passes it the whole
 * request. The table and its handler instances are static, so one instance of each handler serves
 * every request on every thread.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class InventoryCmdHandler: IClientCmdHandler
    {
        public InventoryCmdHandler()
        {           
        }
        
        public ResponseDO Process(RequestDO request)
        {
            Init();

            // The indexer throws KeyNotFoundException for a Command that has no entry; there is no
            // fallback handler.
            var commandHandler = _HandlerMap[request.Command];
            return commandHandler.Process(request);
        }

        /// <summary>
        /// _initialized is set only after every Add has succeeded, and it is read and written only
        /// while holding the lock on _HandlerMap.
        /// </summary>
        private static bool _initialized = false;
        private static Dictionary<String, IClientCmdHandler> _HandlerMap = new Dictionary<String, IClientCmdHandler>();
        private static void Init()
        {
            // Every call takes the lock, so two first requests cannot both run the Adds; because
            // Dictionary.Add throws on a duplicate key, a second pass would fail.
            lock (_HandlerMap)
            if (!_initialized)
            {
                _HandlerMap.Add(InventoryUICommand.LoadAllCartridgeLot.ToString(), new LoadAllCartridgeLotHandler());
                _HandlerMap.Add(InventoryUICommand.AddCartridgeLot.ToString(), new AddCartridgeLotHandler());
                _HandlerMap.Add(InventoryUICommand.UpdateCartridgeLot.ToString(), new UpdateCartridgeLotHandler());
                // UpdateCartridgeLotRCM reuses the UpdateCartridgeLotHandler type; the handler
                // still receives the full request, including its Command.
                _HandlerMap.Add(InventoryUICommand.UpdateCartridgeLotRCM.ToString(), new UpdateCartridgeLotHandler());
                _HandlerMap.Add(InventoryUICommand.UpdateCartridgeType.ToString(), new UpdateCartridgeTypeHandler());
                _HandlerMap.Add(InventoryUICommand.LoadDetailbySelectedID.ToString(), new LoadDetailbySelectedIDHandler());
                _HandlerMap.Add(InventoryUICommand.LoadComboFilterConfig.ToString(), new LoadComboFilterConfigHandler());
                _HandlerMap.Add(InventoryUICommand.ApplyComboFilter.ToString(), new ApplyComboFilterHandler());
                _HandlerMap.Add(InventoryUICommand.SaveComboFilter.ToString(), new SaveComboFilterHandler());
                _HandlerMap.Add(InventoryUICommand.ApplySavedComboFilter.ToString(), new ApplySavedComboFilterHandler());
                _HandlerMap.Add(InventoryUICommand.DeleteSavedComboFilter.ToString(), new DeleteSavedComboFilterHandler());
                _HandlerMap.Add(InventoryUICommand.SaveControlConfig4Cartridge.ToString(), new SaveControlConfig4CartridgeHandler());
                _HandlerMap.Add(InventoryUICommand.LoadRCMConfiguration.ToString(), new LoadRCMConfigurationHandler());
                _HandlerMap.Add(InventoryUICommand.SaveRCMConfiguration.ToString(), new SaveRCMConfigurationHandler());
                _HandlerMap.Add(InventoryUICommand.LoadQCTracking.ToString(), new LoadQCTrackingHandler());
                _HandlerMap.Add(InventoryUICommand.LoadQCHistory.ToString(), new LoadQCHistoryHandler());
                // The three comment commands each get their own CartridgeLotCommentHandler
                // instance of the same type.
                _HandlerMap.Add(InventoryUICommand.LoadCannedCommentsList.ToString(), new CartridgeLotCommentHandler());
                _HandlerMap.Add(InventoryUICommand.UpdateInsertCannedComment.ToString(), new CartridgeLotCommentHandler());
                _HandlerMap.Add(InventoryUICommand.LoadCommentsList.ToString(), new CartridgeLotCommentHandler());                
                _HandlerMap.Add(InventoryUICommand.LoadAllControl.ToString(), new LoadAllControlHandler());
                _HandlerMap.Add(InventoryUICommand.DeleteLot.ToString(), new DeleteLotHandler());
                _HandlerMap.Add(InventoryUICommand.LoadLotDetails.ToString(), new LoadLotDetailsHandler());
                _HandlerMap.Add(InventoryUICommand.AddLot.ToString(), new AddLotHandler());
                _HandlerMap.Add(InventoryUICommand.EditLot.ToString(), new EditLotHandler());
                _initialized = true;
            }
        }
    }

}
