namespace Cytebex.POC.DM.InventoryManagement
{
    /// <summary>
    /// Names of the inventory filter fields, as the page sends them in a combo filter.
    /// </summary>
    public class ConstantsDO
    {
        public const string DeviceModelPKID = "DeviceModelPKID";
        public const string RCMTrackingStatusPKID = "RCMTrackingStatusPKID";
    }
}
