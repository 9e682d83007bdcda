/*
 * Dispatches system-configuration UI commands to per-command handlers. Every Process call first
 * makes sure the shared static map from command string to handler is built. It then looks up
 * request.Command and hands the whole request to that handler. The map and its handler instances
 * are static, so one handler object serves every request for its command across all instances of
 * this class and must not hold per-request state.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigServerUIService;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// SystemConfigCmdHandler
    /// </summary>
    public class SystemConfigCmdHandler : IClientCmdHandler
    {
        #region Construction
        /// <summary>
        /// SystemConfigCmdHandler
        /// </summary>
        public SystemConfigCmdHandler()
        {

        }
        #endregion
        #region Implementation
        /// <summary>
        /// Process
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseDO Process(RequestDO request)
        {
            Init();
            // Command must match an enum name exactly, because the keys come from
            // SystemConfigUICommand ToString and the dictionary compares strings ordinally and
            // case-sensitively. An unknown command makes the indexer throw KeyNotFoundException,
            // which is not caught here.
            IClientCmdHandler ciHandler = _HandlerMap[request.Command];
            return ciHandler.Process(request);
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Init
        /// </summary>
        private static void Init()
        {
            // The check and the build happen under one lock, so concurrent first calls register
            // the handlers only once. Without the flag, a second call would re-add the keys and
            // Dictionary.Add would throw ArgumentException on the duplicate.
            lock (_HandlerMap) if (!_initialized)
            {
                //1st parameter is the command string,
                //2nd parameter is registered handler processing this command.
                _HandlerMap.Add(SystemConfigUICommand.LoadAllConfig.ToString(), new LoadAllConfigHandler());

                // Each key is the enum member name: SystemConfigUICommand.UpdateConfig registers
                // under the string UpdateConfig.
                _HandlerMap.Add(SystemConfigUICommand.UpdateConfig.ToString(), new UpdateConfigHandler());
                _HandlerMap.Add(SystemConfigUICommand.LoadAllEvaluationSetting.ToString(), new LoadAllEvaluationSettingHandler());
                _HandlerMap.Add(SystemConfigUICommand.UpdateEvaluationSetting.ToString(), new UpdateEvaluationSettingHandler());
                _HandlerMap.Add(SystemConfigUICommand.LabelManagement.ToString(), new LabelManagementHandler());
                _HandlerMap.Add(SystemConfigUICommand.LoadADTLocationConfig.ToString(), new LoadADTLocationConfigHandler());
                _HandlerMap.Add(SystemConfigUICommand.LoadSpecificBaseList.ToString(), new LoadSpecificBaseListHandler());
                _HandlerMap.Add(SystemConfigUICommand.UpdateADTLocationList.ToString(), new UpdateADTLocationListHandler());
                _HandlerMap.Add(SystemConfigUICommand.SearchADTLocation.ToString(), new SearchADTLocationHandler());

                _HandlerMap.Add(SystemConfigUICommand.LoadDeviceModelRCMSetting.ToString(), new LoadDeviceModelRCMSettingHandler());
                _HandlerMap.Add(SystemConfigUICommand.UpdateDeviceModelRCMSupport.ToString(), new UpdateDeviceModelRCMSupportHandler());
                _HandlerMap.Add(SystemConfigUICommand.UpdateDropdownOptions.ToString(), new UpdateDropdownOptionsHandler());
                _HandlerMap.Add(SystemConfigUICommand.DeviceAlertSubscription.ToString(), new DeviceAlertSubscriptionHandler());
                _HandlerMap.Add(SystemConfigUICommand.UpdateDeviceAlertSubscription.ToString(), new UpdateDeviceAlertSubscriptionHandler());

                _HandlerMap.Add(SystemConfigUICommand.LoadMeterCOMServer.ToString(), new LoadMeterCOMServerHandler());
                _HandlerMap.Add(SystemConfigUICommand.LoadMeterCOMID.ToString(), new LoadMeterCOMIDHandler());
                _HandlerMap.Add(SystemConfigUICommand.SaveMeterCOMServer.ToString(), new SaveMeterCOMServerHandler());
                _HandlerMap.Add(SystemConfigUICommand.LoadMeterCOMDataByID.ToString(), new LoadMeterCOMDataByIDHandler());
                _HandlerMap.Add(SystemConfigUICommand.EditMeterCOMServer.ToString(), new EditMeterCOMServerHandler());
                _HandlerMap.Add(SystemConfigUICommand.DeleteMeterCOMServer.ToString(), new DeleteMeterCOMServerHandler());
                _HandlerMap.Add(SystemConfigUICommand.LoadMeterCOMServerDetail.ToString(), new LoadMeterCOMServerDetailHandler());
                // Set only after every Add has succeeded, so the map is marked as built only when
                // it holds all entries.
                _initialized = true;
            }
        }
        #endregion
        #region Data Member
        // flag for if the handler is initialized.
        static bool _initialized = false;
        /// <summary>
        /// Written only inside Init under its own lock; once built, Process reads it without
        /// locking.
        /// </summary>
        static Dictionary<String, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();
        #endregion

    }
}
