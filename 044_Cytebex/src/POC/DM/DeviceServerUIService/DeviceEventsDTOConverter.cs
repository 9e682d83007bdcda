/*
 * Converts device event records into display objects, one object per record. DDOs2DTOs walks the
 * list and hands each record to DDO2DTO, which copies and formats the fields. It also looks up
 * location and operator names through the AppCacheMgr singleton. A null list gives an empty list,
 * and a null record gives an object with no fields set.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceEventsDTOConverter
    {
        public static List<DeviceEventsDTO> DDOs2DTOs(List<DeviceEventsDDO> records)
        {
            List<DeviceEventsDTO> dtos = new List<DeviceEventsDTO>();
            if (records != null)
            {
                foreach (DeviceEventsDDO record in records)
                {
                    DeviceEventsDTO dto = DDO2DTO(record);
                    dtos.Add(dto);
                }
            }
            return dtos;
        }

        private static DeviceEventsDTO DDO2DTO(DeviceEventsDDO record)
        {
            DeviceEventsDTO dto = new DeviceEventsDTO();

            if (record != null)
            {
                dto.ID = record.ID;

                // Description - get runtime label if needed
                if (record.DeviceModelName == "Pegasus")
                {
                    // Description
                    string Description = string.Empty;
                    string[] token = record.EventName.Split(new char[] { '-' }, 2);//Given a max of 2 strings to split
                    if (token.Length > 1 && !string.IsNullOrEmpty(token[1]))
                        Description = token[1];
                    // Example: "E1-Door open" splits to "E1" and "Door open", giving "E1-" plus
                    // the runtime label for "Door open". With no dash or nothing after it, the
                    // result is just "E1-". Because the split is capped at two parts, later dashes
                    // stay in the labelled part, so "A-B-C" labels "B-C".
                    dto.Description = String.IsNullOrEmpty(Description) ? token[0] + "-" : token[0] + "-" + LabelMgr.GetRuntimeLabel(Description);
                }
                else
                {
                    dto.Description = TestCommonUtils.DashNullOrEmpty(record.EventName);
                }

                dto.EventType = TestCommonUtils.DashNullOrEmpty(record.EventType);
                dto.Severity = TestCommonUtils.DashNullOrEmpty(record.Severity);
                dto.EventDateTime = DateUtilities.ConvertToDateTimeString(record.EventDateTime);

                dto.SerialNum = TestCommonUtils.DashNullOrEmpty(record.SerialID);
                dto.DeviceModelName = TestCommonUtils.DashNullOrEmpty(record.DeviceModelName);
                dto.DeviceModelDescription = TestCommonUtils.DashNullOrEmpty(record.DeviceModelDescription);
                // Only a value equal to true maps to true; every other value gives false.
                dto.Acknowledged = ((record.Acknowledged == true) ? true : false);
                dto.AcknowledgedBy = TestCommonUtils.DashNullOrEmpty(record.AcknowledgedBy);
                dto.AcknowledgedDateTime = ((record.AcknowledgedDateTime == null) ? "-"
                                                : DateUtilities.ConvertToDateTimeString(record.AcknowledgedDateTime));

                // When facility and location IDs differ, the text joins the facility name and the
                // department name with " -> ", e.g. "Main -> Lab". Otherwise only one name is
                // used.
                if (record.FacilityPKID != record.LocationPKID)
                {
                    dto.Location = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.FacilityPKID)).Name + " -> " + AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.DeptPKID)).Name;
                }
                else
                {
                    // A null DeptPKID makes the comparison false, so a missing department falls
                    // through to the location name.
                    if (record.DeptPKID > 0 && record.DeptPKID != null)
                    {
                        dto.Location = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.DeptPKID)).Name;
                    }
                    else
                    {
                        dto.Location = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(record.LocationPKID)).Name;
                    }
                }
                // OperatorID
                if (record.OperatorPKID.HasValue)
                {
                    dto.OperatorID = AppCacheMgr.GetInstance().GetCachedOperator(Convert.ToInt64(record.OperatorPKID)).OperatorID;
                }
                else
                {
                    // A null nullable prints as an empty string, so this passes the empty-string
                    // case to DashNullOrEmpty.
                    dto.OperatorID = TestCommonUtils.DashNullOrEmpty(record.OperatorPKID.ToString());
                }
            }

            return dto;
        }
    }
}
