#region File Header
/***************************************************************
*
* Title       : Update Config Handler
* Filename    : UpdateConfigHandler.cs
* Created     : 2013-11-19
*
***************************************************************/
#endregion


using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.DM.UserServerUIService;


namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class UpdateConfigHandler : BaseHandler
    {
        /// <summary>
        /// The update runs inside DMExceptionMgr.Process, which reports the outcome through
        /// statusDO. On failure, Data is replaced by a localized message carrying statusDO.Message,
        /// so any partly built result is discarded.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO statusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                () =>
                {
                    _UpdateConfig(request, response);
                }, statusDO);

            if (statusDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { statusDO.Message });
            }

            return response;
        }

        /// <summary>
        /// Reads the config name from Parameters[1] and the new value from Parameters[2];
        /// Parameters[0] is not read. A request with fewer than three parameters throws here.
        /// </summary>
        private void _UpdateConfig(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            SystemConfigMgr systemConfigMgr = new SystemConfigMgr();
            DataAccessor da = DataAccessor.GetInstance();

            var userID = UserRoleMgr.GetCurrentLoginUserID();
            var configName = request.Parameters[1].Value;
            var configValue = request.Parameters[2].Value;

            SysConfigValueDO val = new SysConfigValueDO();
            // First() throws InvalidOperationException when no SysConfigValueDO has that name.
            // OverwriteChanges makes the query return store values rather than cached entity
            // state.
            var configID = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == configName).First().ID;
            val = systemConfigMgr.UpdateConfig(configID, configValue, userID);

            // Republish event and commands
            MainDTO mainDTO = new MainDTO();

            // Branches on the Name of the record that UpdateConfig returned. Names not listed here
            // get no side effect and only receive the refreshed cache maps below.
            switch (val.Name)
            {
                case "iSTATDEEnabled":
                    DMSysConfigChangeEvent sysconfigEvent = new DMSysConfigChangeEvent();
                    sysconfigEvent.ConfigName = "ISTATDE";
                    sysconfigEvent.ConfigValue = val.Value;
                    // Any value other than the exact string "0" counts as enabled, e.g. "1" or
                    // "true" both publish Action "Add".
                    sysconfigEvent.Action = (val.Value == "0") ? "Delete" : "Add";
                    CommunicatorEventReceiver CommunicatorEventReceiver = new CommunicatorEventReceiver();
                    CommunicatorEventReceiver.PublishEvent(sysconfigEvent, CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
                    break;
                // Each of these four interval settings publishes an UpdateCommand whose
                // CommandType names the matching operator or patient timer, complete or
                // incremental.
                case "OperatorCompleteDLDInterval":
                    UpdateCommand command = new UpdateCommand()
                    {
                        CommandType = UpdateCommandType.OperatorAllTimerIntervalUpdate
                    };
                    CommunicatorEventReceiver = new CommunicatorEventReceiver();
                    CommunicatorEventReceiver.PublishCommand(command, CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
                    break;
                case "OperatorIncDLDInterval":
                    command = new UpdateCommand()
                    {
                        CommandType = UpdateCommandType.OperatorIncTimerIntervalUpdate
                    };
                    CommunicatorEventReceiver = new CommunicatorEventReceiver();
                    CommunicatorEventReceiver.PublishCommand(command, CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
                    break;
                case "PatientCompleteDLDInterval":
                    command = new UpdateCommand()
                    {
                        CommandType = UpdateCommandType.PatientAllTimerIntervalUpdate
                    };
                    CommunicatorEventReceiver = new CommunicatorEventReceiver();
                    CommunicatorEventReceiver.PublishCommand(command, CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
                    break;
                case "PatientIncDLDInterval":
                    command = new UpdateCommand()
                    {
                        CommandType = UpdateCommandType.PatientIncTimerIntervalUpdate
                    };
                    CommunicatorEventReceiver = new CommunicatorEventReceiver();
                    CommunicatorEventReceiver.PublishCommand(command, CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
                    break;
                // A serial number change recomputes HostID through the license manager and saves
                // it to the HostID config row. If that row is missing, nothing is saved and
                // mainDTO.HostID stays null.
                case "ProductSerialsNum":
                    var sysVal = da.LoadQuery<SysConfigValueDO>(
                                MergeOption.OverwriteChanges).Where(c => c.Name == "HostID")
                                .FirstOrDefault();
                    if (sysVal != null)
                    {
                        var licenseMgr = LicenseMgr.GetInstance("UICaller");
                        sysVal.Value = licenseMgr.GetHostID();
                        mainDTO.HostID = sysVal.Value;
                        sysVal.SetState(DOState.Updated);
                        da.SaveChanges(sysVal);
                    }

                    break;
            }

            mainDTO.Success = "1";
            // The validation rules map is attached only for the four ID length settings; for every
            // other name RulesMap stays null in the response.
            if (val.Name == "OperatorIDMinLength" || val.Name == "OperatorIDMaxLength" || val.Name == "PatientIDMinLength" || val.Name == "PatientIDMaxLength")
            {
                mainDTO.RulesMap = AppCacheMgr.GetInstance().GetCachedValidationItemMap();
            }

            // The config value map is attached on every successful update, after the switch has
            // run.
            mainDTO.ValuesMap = AppCacheMgr.GetInstance().GetCachedConfigItemMap();
            response.Data = mainDTO;

            da.Dispose();
        }

        /// <summary>
        /// Shape of response.Data on success. Success is the string "1", not a boolean.
        /// </summary>
        private class MainDTO
        {
            public string Success { get; set; }

            public IDictionary<string, CachedItemDTO> RulesMap { get; set; }

            public IDictionary<string, CachedItemDTO> ValuesMap { get; set; }

            /// <summary>
            /// Set only by the ProductSerialsNum branch when the HostID row exists.
            /// </summary>
            public string HostID { get; set; }
        }
    }
}
