/*
 * Turns audit trail domain objects into transfer objects, one at a time or as a list. Detail text
 * is read as '~'-separated segments, each made of '&'-separated parts, and only the first segment
 * is summarized. The list method calls the single converter for each item, so one item's null or
 * failure never stops the others.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.Framework.Deprecated
{
    public class AuditTrailConverters
    {
        /// <summary>
        /// convert audittrail Domain object to datatransfer object
        /// </summary>
        /// <param name="trail"></param>
        /// <returns></returns>
        public static AuditTrailDTO AuditTrailDOtoDTO(AuditTrailDDO trail)
        {
            AuditTrailDTO trailDTO = null;
            string[] oldNew;
            string[] code;
            try
            {
                // A null input yields null; the list method adds that null as an item rather than
                // skipping it.
                if (trail == null)
                {
                    return null;
                }

                trailDTO = new AuditTrailDTO();
                trailDTO.ID = trail.ID.ToString();
                trailDTO.Time = DateUtilities.ConvertToDateTimeString(trail.CreateTime);
                trailDTO.Updator = trail.UserLogin;
                // Several '~' segments: the first is summarized and "..." is appended. For
                // "Status&o:Open&n:Closed~Name&o:A&n:B" the result is "Status:Open ==> Closed...".
                if (trail.Detail.Split('~').Length > 1)
                {//as multiple modify
                    oldNew = trail.Detail.Split('~')[0].Split('&');
                    // Substring(2) drops the first two characters of the old and new parts, for
                    // example "o:" and "n:"; a part shorter than two characters throws and ends up
                    // in the catch below.
                    trailDTO.LogInformation = oldNew[0] + ":" + oldNew[1].Substring(2) + " ==> " + oldNew[2].Substring(2) + "...";
                }
                else
                {
                    // Single segment with '&': "Status&o:Open&n:Closed" becomes "Status:Open ==>
                    // Closed"; with no '&', Detail is copied unchanged.
                    if (trail.Detail.Split('~')[0].Split('&').Length > 1)
                    {
                        code = trail.Detail.Split('~')[0].Split('&');
                        trailDTO.LogInformation = code[0] + ":" + code[1].Substring(2) + " ==> " + code[2].Substring(2);
                    }
                    else
                    {
                        trailDTO.LogInformation = trail.Detail;
                    }
                }
                // Convert.ToBoolean on a null IsException returns false, so null shows as "No".
                trailDTO.Error = Convert.ToBoolean(trail.IsException) ? "Yes" : "No";
                trailDTO.FunctionType = trail.FunctionType;
                trailDTO.EventName = trail.EventName;
                trailDTO.ObjectID = trail.ObjectID;
                trailDTO.AppID = trail.AppID;
                trailDTO.ObjectName = trail.ObjectName;
            }
            catch (Exception ex)
            {
                // After logging, the partly filled DTO is still returned, and fields set after the
                // failing step stay unset.
                TraceLog.LogInfo("AuditTrailDOtoDTO:" + trail.Detail, ex.Message);
            }
            return trailDTO;
        }
        
        /// <summary>
        /// convert doamin model list to data transfer object list
        /// </summary>
        /// <param name="trails"></param>
        /// <returns></returns>
        public static List<AuditTrailDTO> AuditTrailsDOsToDTOs(List<AuditTrailDDO> trails)
        {
            List<AuditTrailDTO> trailDTOs = new List<AuditTrailDTO>();
            if (trails != null)
            {
                foreach (AuditTrailDDO trail in trails)
                {
                    trailDTOs.Add(AuditTrailDOtoDTO(trail));
                }
            }
            return trailDTOs;
        }
        
    }
}
