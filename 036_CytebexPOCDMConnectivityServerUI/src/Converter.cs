/*
 * Maps framework data objects to the DTOs sent to the UI. The option mapping copies its fields
 * straight across and keeps only the setting type's name. The connectivity mapping combines the
 * record's own fields with its first setting, and looks up display text through the
 * information-system manager, label manager and date utilities.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using ABB = Cytebex.POC.Framework;
using ABT = Cytebex.POC.DM.TemplateService;
using ABU = Cytebex.POC.DM.Utilities;
using ABIS = Cytebex.POC.Common.InformationSysMgr;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    internal class Converter
    {
        /// <summary>
        /// ConnSettingType must be non-null, because only its Name is read into Type. Dereferencing
        /// null there throws a NullReferenceException.
        /// </summary>
        public static ConnSettingOptionDTO DOToDTO(ABB.ConSettingOptionDO conSettingOptionDO)
        {
            ConnSettingOptionDTO result = new ConnSettingOptionDTO()
            {
                Name = conSettingOptionDO.Name,
                Description = conSettingOptionDO.Description,
                MaxCharLeng4Validation = conSettingOptionDO.MaxCharLeng4Validation,
                MaxValue4Validation = conSettingOptionDO.MaxValue4Validation,
                MinValue4Validation = conSettingOptionDO.MinValue4Validation,
                Type = conSettingOptionDO.ConnSettingType.Name,
                UIType = conSettingOptionDO.UIType,
                Value = conSettingOptionDO.Value
            };
            return result;
        }

        /// <summary>
        /// Maps a connectivity record using only its first setting. All setting fields guard
        /// against a record with no settings and fall back to empty or default values.
        /// </summary>
        public static ConnectivityDTO DOToDTO(ABB.ConnectivityDO connectivityDO)
        {
            ConnectivityDTO result;
            // FirstOrDefault takes the first setting in collection order and yields null for an
            // empty collection. ConnectivitySettings itself must not be null, or this call throws
            // before any mapping happens.
            var activeSetting = connectivityDO.ConnectivitySettings.FirstOrDefault();
            result = new ConnectivityDTO()
            {                
                Active = activeSetting == null ? false : activeSetting.Active,                
                Name = connectivityDO.Name,
                Description = string.IsNullOrWhiteSpace(connectivityDO.Description) ? "" : connectivityDO.Description,
                ID = connectivityDO.ID,
                IsDefaultLocation = connectivityDO.isDefaultLocation,

                ISType = connectivityDO.ISType,                
                ISTypeDescription = ABIS.InformationSysMgr.Instance.GetISTypeDescription(connectivityDO.ISType),
                LinkType = connectivityDO.LinkType,
                MessageType = connectivityDO.MessageType,
                MessageTypeDescription = connectivityDO.MessageType == "ORUR30" ? "ORUR30 / ORUR32" : "",
                Protocol = connectivityDO.Protocol,

                CodingType = connectivityDO.CodingType.IsNullOrEmpty() ? string.Empty :
                                 ABT.LabelMgr.GetRuntimeLabel(connectivityDO.CodingType),

                BaudRate = activeSetting == null ? string.Empty : activeSetting.BaudRate,
                Channel = activeSetting == null ? string.Empty : activeSetting.Channel,
                ConnectRetry = activeSetting == null ? (int?)null : activeSetting.ConnectRetry,
                ConnectTimeout = activeSetting == null ? (int?)null : activeSetting.ConnectTimeout,
                HostAddress = activeSetting == null ? string.Empty : activeSetting.HostAddress,
                Login = activeSetting == null ? string.Empty : activeSetting.Login,
                Parity = activeSetting == null ? string.Empty : activeSetting.Parity,
                SettingName = activeSetting == null ? string.Empty : activeSetting.Name,
                Password = activeSetting == null ? string.Empty : activeSetting.Password,
                Port = activeSetting == null ? Int32.MinValue : activeSetting.Port,
                SendRetry = activeSetting == null ? (int?)null : activeSetting.SendRetry,
                SendTimeout = activeSetting == null ? (int?)null : activeSetting.SendTimeout,
                SendResponseTimeout = activeSetting == null ? (int?)null : activeSetting.SendResponseTimeout,
                Connected = activeSetting == null ? false : activeSetting.Connected,
                ServerChannelLastActivityDTTM = activeSetting == null || !activeSetting.ServerChannelLastActivityDTTM.HasValue ? string.Empty :
                                                ABU.DateUtilities.ConvertToDateTimeString(activeSetting.ServerChannelLastActivityDTTM)
            };
            return result;
        }
    }

}
