/*
 * Two request handlers load and save a cartridge type's RCM configuration. The load handler parses
 * the type ID from the first request parameter, reads the type inside one DataAccessor scope, and
 * flattens it into an RCMConfigureDTO. That DTO holds control liquids, per-phase QC setups, a
 * deserialized schedule and fixed pick lists. The save handler deserializes the DTO from JSON in
 * the first parameter and passes it, with an optional userID parameter, to
 * InventoryMgr.UpdateRCMSchedule. Both run their work under DMExceptionMgr and turn a captured
 * failure into an error flag and a label message.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadRCMConfigurationHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            // DMExceptionMgr runs the loader and records the outcome in exceptionStatus, so a
            // thrown exception is reported through Success and Message rather than escaping
            // Process.
            DMExceptionMgr.Process(() =>
            {
                _LoadDetail(request, response);
            }, exceptionStatus);

            //if no exception, return success, else return exception
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // On failure the message text goes into Data in place of a DTO, so callers must
                // check Error before reading Data as configuration.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new[] { exceptionStatus.Message });
            }

            return response;
        }

        private void _LoadDetail(RequestDO request, ResponseDO response)
        {
            long cartridgeTypeId = 0;
            // TryParse leaves cartridgeTypeId at 0 for non-numeric text, so "abc" gives 0. Zero or
            // negative IDs skip loading, leaving Data as the new ResponseDO had it while Error
            // stays false.
            Int64.TryParse(request.Parameters[0].Value, out cartridgeTypeId);
            if (cartridgeTypeId > 0)
            {
                // The conversion runs inside this using block, so the accessor is still open while
                // the DTO is built.
                using (DataAccessor dataAccessor = new DataAccessor())
                {
                    InventoryMgr inventoryMgr = new InventoryMgr();
                    CartridgeTypeDO cartridgeType = inventoryMgr.LoadCartridgeTypeByID(cartridgeTypeId, dataAccessor);
                    response.Data = _ConvertDO2RCMConfigureDTO(cartridgeType);

                }
            }

        }

        /// <summary>
        /// Returns null for a null type. Otherwise nullable numbers become strings, with an empty
        /// string when missing. Missing setup-active flags default to true, while a missing
        /// temperature flag defaults to false.
        /// </summary>
        private RCMConfigureDTO _ConvertDO2RCMConfigureDTO(CartridgeTypeDO type)
        {
            RCMConfigureDTO result = null;
            InventoryMgr inventoryMgr = new InventoryMgr();
            if (type != null)
            {
                result = new RCMConfigureDTO()
                {
                    ID = type.ID,
                    CartridgeType = string.IsNullOrEmpty(type.Name) ? string.Empty : type.Name,
                    QCInitialWindow = type.InitialQCTimeWindow == null ? string.Empty : type.InitialQCTimeWindow.Value.ToString(),
                    QCWindow = type.InitialQCTimeWindow == null ? string.Empty : type.InitialQCTimeWindow.Value.ToString(),
                    QCDueWarning = type.QCDueWarning == null ? string.Empty : type.QCDueWarning.Value.ToString(),
                    AfterIntialPassRequiremnt = type.AfterInitialPassAction,
                    TestingDueTime = type.TestingDueTime == null ? string.Empty : type.TestingDueTime.ToString(),
                    GracePeriod = type.GracePeriodHours == null ? string.Empty : type.GracePeriodHours.Value.ToString(),
                    IsRequireTempMonitorPass = type.TemperatureMonitorRequired == null ? false : type.TemperatureMonitorRequired.Value,
                    isIntialSetup = type.RCMInitialCriteriaSetupActive == null ? true : type.RCMInitialCriteriaSetupActive.Value,
                    isPeriodicSetup = type.RCMPeriodicCriteriaSetupActive == null ? true : type.RCMPeriodicCriteriaSetupActive.Value,
                    ControlLiquids = new List<KeyValue>(),
                    InitialControlLiquids = new List<ControlTypeDTO>(),
                    PeriodicControlLiquids = new List<ControlTypeDTO>(),
                };



                // TestingDueTime is first copied as a string, then replaced by the Convert2Time
                // result whenever it is non-empty, so the first copy only survives as an empty
                // string.
                if (!string.IsNullOrEmpty(type.TestingDueTime))
                {
                    result.TestingDueTime = InventoryMgr.Convert2Time(type.TestingDueTime);
                }

                List<ControlTypeDO> controlTypes = inventoryMgr.LoadControlTypes(type);

                // Each control type becomes an ID/label pair, with the label resolved at runtime
                // from its RSKey.
                foreach (ControlTypeDO control in controlTypes)
                {
                    KeyValue item = new KeyValue();
                    item.ID = control.ID.ToString();
                    item.Value = LabelMgr.GetRuntimeLabel(control.RSKey);
                    result.ControlLiquids.Add(item);
                }

                // These replace the empty lists set in the initializer with the setups whose
                // RCMPhase is exactly "Initial" or "Periodic".
                result.InitialControlLiquids = _getControlTypeDTOByPhase(type, "Initial");
                result.PeriodicControlLiquids = _getControlTypeDTOByPhase(type, "Periodic");



                // A stored schedule string is deserialized into RCMSchedular, and an empty one
                // gives a new RCMSchedular, so QCFrequency is never null for a non-null type.
                if (!string.IsNullOrEmpty(type.RCMSchedule))
                {
                    result.QCFrequency = Serializer.SerializeFromString<RCMSchedular>(type.RCMSchedule);
                }
                else
                {
                    result.QCFrequency = new RCMSchedular();
                }


                // Keys are the strings "1" to "5", paired in order with the runtime labels for Sun
                // through Thu.
                result.DaysOfWeek = new List<KeyValue>();
                result.DaysOfWeek.Add(new KeyValue("1", LabelMgr.GetRuntimeLabel(WeekDay.Sun.ToString())));
                result.DaysOfWeek.Add(new KeyValue("2", LabelMgr.GetRuntimeLabel(WeekDay.Mon.ToString())));
                result.DaysOfWeek.Add(new KeyValue("3", LabelMgr.GetRuntimeLabel(WeekDay.Tue.ToString())));
                result.DaysOfWeek.Add(new KeyValue("4", LabelMgr.GetRuntimeLabel(WeekDay.Wed.ToString())));
                result.DaysOfWeek.Add(new KeyValue("5", LabelMgr.GetRuntimeLabel(WeekDay.Thu.ToString())));

                result.WeeksOfMonth = new List<KeyValue>();
                result.WeeksOfMonth.Add(new KeyValue("1", LabelMgr.GetRuntimeLabel(WeekOfMonth.First.ToString())));
                result.WeeksOfMonth.Add(new KeyValue("2", LabelMgr.GetRuntimeLabel(WeekOfMonth.Second.ToString())));
                result.WeeksOfMonth.Add(new KeyValue("3", LabelMgr.GetRuntimeLabel(WeekOfMonth.Third.ToString())));
                result.WeeksOfMonth.Add(new KeyValue("4", LabelMgr.GetRuntimeLabel(WeekOfMonth.Fourth.ToString())));

                // The action keys are fixed strings; only their display labels come from LabelMgr.
                result.ActionsIntialRequirements = new List<KeyValue>();
                result.ActionsIntialRequirements.Add(new KeyValue("AutoActivate", LabelMgr.GetRuntimeLabel("ChangeLotStatusToAccepted")));
                result.ActionsIntialRequirements.Add(new KeyValue("NoAction", LabelMgr.GetRuntimeLabel("NoAction")));
            }

            return result;
        }

        /// <summary>
        /// Builds one ControlTypeDTO per QC setup of the given phase, or an empty list for a null
        /// type or no match. For example, a setup with ReplicaCount null and ControlType ID 7 gives
        /// Replicate 1 and ControlTypeID 7.
        /// </summary>
        private List<ControlTypeDTO> _getControlTypeDTOByPhase(CartridgeTypeDO cartridgeType, string rcmPhase)
        {
            List<ControlTypeDTO> resultList = new List<ControlTypeDTO>();
            if (cartridgeType != null)
            {
                // RCMQCSetups and each matching setup's ControlType are dereferenced without
                // checks, so both must be non-null.
                IEnumerable<RCMQCSetupDO> rcmQCSetups = cartridgeType.RCMQCSetups.Where(c => c.RCMPhase == rcmPhase);
                if (rcmQCSetups != null && rcmQCSetups.Count() > 0)
                {
                    foreach (RCMQCSetupDO rcmQC in rcmQCSetups)
                    {
                        ControlTypeDTO item = new ControlTypeDTO();
                        item.Replicate = rcmQC.ReplicaCount.HasValue ? rcmQC.ReplicaCount.Value : 1;
                        item.ControlTypeID = rcmQC.ControlType.ID;
                        resultList.Add(item);
                    }
                }
            }
            return resultList;
        }
    }

    /// <summary>
    /// Saves the RCM configuration handler.
    /// </summary>
    public class SaveRCMConfigurationHandler : BaseHandler
    {
        /// <summary>
        /// Processes this instance.
        /// </summary>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            AuditTrailMgr AuditMgr = new AuditTrailMgr();
            // As in the load handler, a failure replaces Data with the label message built from
            // exceptionStatus.
            DMExceptionMgr.Process(() =>
            {
                _SaveConfiguration(request, response);
            }, exceptionStatus);

            // if no exception, return success, else return exception      
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new[] { exceptionStatus.Message });
            }

            return response;
        }

        private void _SaveConfiguration(RequestDO request, ResponseDO response)
        {
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The first parameter must hold the JSON of an RCMConfigureDTO, while the user ID is
            // found by name rather than by position.
            RCMConfigureDTO rcmConfigure = serializer.Deserialize<RCMConfigureDTO>(request.Parameters[0].Value);
            InventoryMgr _CartridgeMgr = new InventoryMgr();
            string _userId = "";
            // Without a parameter named exactly "userID", the update runs with an empty user ID;
            // if several parameters match, the first one wins.
            CommandParameterDO _userIdCommand = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault();
            if (_userIdCommand != null)
            {
                _userId = _userIdCommand.Value;
            }
            // On success, whatever UpdateRCMSchedule returns becomes the response data.
            response.Data = _CartridgeMgr.UpdateRCMSchedule(rcmConfigure, _userId);



        }
    }
}
