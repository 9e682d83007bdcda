/*
 * Maps one critical-notification input DTO to a data object, parsing its notification time, and
 * wraps the result in a list.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class CriticalNotificationPersister
    {
        /// <summary>
        /// Returns an empty list for a null DTO, otherwise a list holding exactly one object.
        /// </summary>
        public static List<CriticalNotificationDO> Save(CriticalNotificationInputDTO criticalNotificationDTO)
        {
            var criticalNotificationDOs = new List<CriticalNotificationDO>();

            if (criticalNotificationDTO != null)
            {
                var noteDO = new CriticalNotificationDO()
                {
                    PatientFullName = criticalNotificationDTO.PatientFulName,
                    NotifiedCareGiver = criticalNotificationDTO.NotifiedCareGiver,
                    ReadBack = System.Convert.ToBoolean(criticalNotificationDTO.ReadBack),
                };
                // When the special time string converts, the value fills NotifiedDTTM; otherwise
                // the raw string is kept in NotifedDTTUserAction so the entered text is not lost.
                DFDTTSpecialStringDTO dTTDTO = DateUtilities.ConvertDFSpecialDTTString(criticalNotificationDTO.NotificationTime);
                if (dTTDTO.ConvertedDTT != null) noteDO.NotifiedDTTM = dTTDTO.ConvertedDTT;
                else noteDO.NotifedDTTUserAction = criticalNotificationDTO.NotificationTime;
                noteDO.Comment = criticalNotificationDTO.Comment;
                criticalNotificationDOs.Add(noteDO);
            }
            return criticalNotificationDOs;
        }
    }
}
