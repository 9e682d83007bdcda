namespace Cytebex.POC.Common.POCT1BaseConnector
{
    /// <summary>
    /// Names of the device alerts the meter sessions raise through DMNotify.CreateDeviceAlert;
    /// each is matched against the stored alert names.
    /// </summary>
    public class DeviceAlertSubtype
    {
        public const string DST_MSG_ERR = "DST_MSG_ERR";
        public const string EVS_MSG_ERR = "EVS_MSG_ERR";
    }
}
