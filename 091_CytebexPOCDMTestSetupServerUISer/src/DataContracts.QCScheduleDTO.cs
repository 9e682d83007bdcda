/*
 * Names a QC schedule with an ID and a description, and is marked serializable.
 */
using System;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    [Serializable]
    public class QCScheduleDTO
    {
        public int ScheduleID { get; set; }
        public string ScheduleName { get; set; }
        public string Description { get; set; }
    }
}
