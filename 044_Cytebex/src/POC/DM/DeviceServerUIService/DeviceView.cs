/*
 * Enumerates the device list views the UI can select.
 */
namespace Cytebex.POC.DM.DeviceServerUIService
{
	public enum DeviceView
	{
		AllDevices,
		NotDownloaded,
		InRepair,
		Alerts,
		Downloader
	}
}
