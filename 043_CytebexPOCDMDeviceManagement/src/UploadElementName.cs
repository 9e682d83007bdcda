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
    /// Device model names that the device paths treat apart; IDL gets no not-downloaded alert.
    /// </summary>
    public static class DeviceProductTypes
    {
        public const string IDL = "i-STATDL";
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
