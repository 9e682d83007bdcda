/*
 * Declares the monitor lifecycle: initialize with an interval, start, stop, uninitialize.
 */
namespace Cytebex.POC.DM.DeviceManagement
{
    public interface IDeviceMonitor
    {
        void Initialize(int interval);
        void UnInitialize();

        void StartMonitoring();
        void StopMonitoring();

    }
}
