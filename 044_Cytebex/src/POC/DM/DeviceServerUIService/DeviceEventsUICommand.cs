/*
 * Enumerates the kinds of request the device events UI handles: loading, saving, combo filter work
 * and acknowledgement.
 */
namespace Cytebex.POC.DM.DeviceServerUIService
{
    public enum DeviceEventsUICommand
    {
        InitialLoad,
        SaveControlConfig,
        LoadComboFilterConfig,
        ApplyComboFilter,
        SaveComboFilter,
        ApplySavedComboFilter,
        DeleteSavedComboFilter,
        Acknowledge
    }
}
