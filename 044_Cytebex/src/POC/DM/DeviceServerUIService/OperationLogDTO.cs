/*
 * Carries one operation log entry to the UI: its own ID, the device ID, time, log text and the
 * operator's name, both as separate parts and as one string.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class OperationLogDTO
    {
        public int DeviceID { get; set; }
        public DateTime Time { get; set; }
        /// <summary>
        /// Filled by OperationLogDTOConverter as the first, middle and last names joined by single
        /// spaces.
        /// </summary>
        public string Operator { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Log { get; set; }
        public int OperationLogID { get; set; }

    }
}
