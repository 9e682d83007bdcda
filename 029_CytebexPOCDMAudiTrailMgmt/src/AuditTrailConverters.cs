/*
 * Converts audit trail records between their stored form and a display DTO, and converts DTOs back
 * into framework records for saving. On the read side, a display string is built from the record's
 * Detail: it is split on '~' into change segments and on '&' into name and values, and the first
 * segment is shown as "name:old ==> new". On the write side, each detail string is built from the
 * DTO's log information list, app and user defaults are filled in, and the object name is
 * title-cased. The list helper maps each stored record through the single-record converter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Cytebex.POC.DM.Framework;
using DS = Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.LogManagement;

namespace Cytebex.POC.DM.AudiTrailMgmt
{
    public class AuditTrailConverters
    {
        public static AuditTrailDTO AuditTrailDOtoDTO(AuditTrailDDO trail)
        {
            AuditTrailDTO item = null;
            try
            {
                if (trail == null)
                {
                    return null;
                }

                item = new AuditTrailDTO();

                item.ID = trail.ID.ToString(); // primary key value
                item.Time = DateUtilities.ConvertToDateTimeString(trail.CreateTime); // operation time
                item.Updator = CommonLabelConstants.OutputUserNameDisplay(trail.UserLogin);
                // More than one '~' segment means several changes were recorded, so only the first
                // is shown and "..." marks the rest. Substring(2) drops the first two characters
                // of each value part, and a part shorter than two characters throws into the catch
                // below.
                if (trail.Detail.Split('~').Length>1)
                {
                    var fieldValues =  trail.Detail.Split('~')[0];
                    var values = fieldValues.Split('&');
                    
                      item.LogInformation = values[0] + ":" + TestCommonUtils.ReplaceEscapeChar(HTMLTagEncoder.Encode(values[1].Substring(2))) +
                                          " ==> " + TestCommonUtils.ReplaceEscapeChar(HTMLTagEncoder.Encode(values[2].Substring(2))) + "...";
                }
                else
                {
                    var data = trail.Detail.Split('~')[0];
                    // A single segment with '&' parts gets the same "name:old ==> new" format
                    // without the trailing "...". A Detail with no '&' is shown unchanged.
                    if (data.Split('&').Length > 1)
                    {
                        var fieldValues = trail.Detail.Split('~')[0];
                        var values = fieldValues.Split('&');
                        string str = TestCommonUtils.ReplaceEscapeChar(HTMLTagEncoder.Encode(values[1].Substring(2)));
                      string st2 = TestCommonUtils.ReplaceEscapeChar(HTMLTagEncoder.Encode(values[2].Substring(2)));
                        item.LogInformation =  values[0] + ":" + str +
                                          " ==> " + st2;
                    }
                    else
                {
                    item.LogInformation = trail.Detail;
                }
                }
                // Convert.ToBoolean maps a false or null IsException to "No".
                item.Error = Convert.ToBoolean(trail.IsException) ? "Yes" : "No";

                item.FunctionType = trail.FunctionType;
                item.EventName = trail.EventName;
                item.ObjectID = trail.ObjectID;
                item.AppID = trail.AppID;
                item.ObjectName = trail.ObjectName;
            }
            catch (Exception ex)
            {

                // The item was created before any parsing step that can throw, so a failure
                // returns a partly filled DTO with ID, Time and Updator set rather than null.
                DS.TraceLog.LogInfo("AuditTrailDOtoDTO:"+trail.Detail, ex.Message);
            }

            return item;

        }

        public static List<AuditTrailDTO> AuditTrailsDOsToDTOs(List<AuditTrailDDO> trails)
        {
            List<AuditTrailDTO> dtos = new List<AuditTrailDTO>();
            if (trails != null)
            {
                foreach (AuditTrailDDO trail in trails)
                {
                    // A null element maps to a null entry, so the output keeps the input's length.
                    // A null input list yields an empty list.
                    dtos.Add(AuditTrailDOtoDTO(trail));
                }
            }
            return dtos;
        }

        public static List<DS.AuditTrailDO> AuditTrailDTOsToDOs(IList<AuditTrailDTO> trails, string userId)
        {
            List<DS.AuditTrailDO> items = new List<DS.AuditTrailDO>();
            foreach (AuditTrailDTO dtoTrail in trails)
            {
                string strDetail = string.Empty;

                bool isSpecialChar = false;
                // For "DMSpecSheetUrl" objects, matched in any case, detected special characters
                // leave Detail as an empty string instead of being constructed.
                if (dtoTrail.ObjectName.Equals("DMSpecSheetUrl", StringComparison.OrdinalIgnoreCase))
                {
                    isSpecialChar = AudittrailUtil.CheckForSpecialCharacters(dtoTrail.LogInformationList);
                }
                if (!isSpecialChar)
                {
                    strDetail = AudittrailUtil.ConstructDetailString(dtoTrail.LogInformationList);
                }

                if (dtoTrail.AppID == null)
                {
                    // The default is written back onto the caller's DTO, not only onto the new
                    // record.
                    dtoTrail.AppID = "WEB";
                }

                // UserID becomes "System" when Updator is blank and the given userId otherwise.
                // IsException is always false for records built here.
                DS.AuditTrailDO item = new DS.AuditTrailDO()
                {
                    EventName = dtoTrail.EventName.ToString(),
                    FunctionType = dtoTrail.FunctionType.ToString(),
                    UserID = string.IsNullOrWhiteSpace(dtoTrail.Updator) ? "System" : userId,
                    IsException = false,
                    Detail = strDetail,
                    ObjectID = dtoTrail.ObjectID,
                    ObjectName = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(dtoTrail.ObjectName),
                    AppID = dtoTrail.AppID
                };
                items.Add(item);
            }
            return items;
        }
    }
}
