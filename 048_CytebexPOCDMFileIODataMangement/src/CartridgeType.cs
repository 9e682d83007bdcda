/*
 * Carries one parsed cartridge type row for CartridgeTypeUpdater, which copies each property onto
 * the stored type matched by name. The numeric settings are nullable so that an empty cell can
 * stay null, and each of the two flags is true only when its cell is "1".
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System;
    using Cytebex.POC.DM.DeviceManagement;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    internal class CartridgeType : BaseDO
    {
        public virtual System.Nullable<int> ActiveInterval { get; set; }
        public virtual System.Nullable<int> GracePeriodHours { get; set; }
        public string AfterInitPassOption { get; set; }
        public virtual string RCMSchedule { get; set; }
        public virtual System.Nullable<int> QCDueWarning { get; set; }
        public virtual System.Nullable<int> InitialQCTimeWindow { get; set; }
        public bool RCMInitialCriteriaSetupActive { get; set; }
        public bool RCMPeriodicCriteriaSetupActive { get; set; }
        public virtual string TestingDueTime { get; set; }
    }
}
