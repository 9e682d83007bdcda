/*
 * Ten options with implicit values, from All at 0 to ReInitializeBackend at 9.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.UI
{
    public enum ShutDownParameter
    {
        All,
        Frontend,
        Backend,
        RestartAll,
        Logout,
        OSRestart,
        OSShutDown,
        CloseDoor,
        OpenDoor,
        ReInitializeBackend
    }
}
