namespace Cytebex.POC.DM.DeviceManagement
{
    /// <summary>
    /// The lists a device takes from the data manager; an upload topic is matched by these names.
    /// </summary>
    public enum UploadElementName
    {
        Patients,
        Operators,
        LotList,
        MeterCannedComments,
        MeterConfig
    }

    /// <summary>
    /// What the device paths do on a device's behalf.
    /// </summary>
    public static class DeviceContext
    {
        /// <summary>
        /// The user that devices registering themselves are created under, as other automatic
        /// jobs record "System".
        /// </summary>
        public const string DEFAULT_USER = "System";
    }
}
