/*
 * Three power states numbered implicitly: Sleep 0, MonitorToStandby 1, MonitorOn 2.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.SystemPowerState
{
    public enum SystemPowerState { Sleep = 0, MonitorToStandby, MonitorOn }
}
